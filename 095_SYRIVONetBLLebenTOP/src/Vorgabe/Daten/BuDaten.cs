/*
 * Collects the disability (BU) settings of a company-pension tariff optimisation into read-only
 * properties. The constructor takes the tariff-optimisation block of the pension product and fills
 * every set value once through GetBuDaten. Most values are copied from the optional Bu block and
 * fall back to null or false when it is absent. The BU end age and BU duration are derived from
 * the insured person's occupation, the user's rights and the terms passed in.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    internal class BuDaten
    {
        private readonly BT_Produkt _produkt;
        private readonly BT_TarifOptimierung _top;

        public BT_Dauer Karenzzeit { get; private set; }
        public BT_EnumUnfaehigkeitsZusatzAuspraegungBasis BuAuspraegung { get; private set; }
        public Int32? BuEndalter { get; private set; }
        public Boolean Beitragsbefreiung { get; private set; }
        public BT_Dauer BuDauer { get; private set; }
        public BT_ST_BUStaffel? Staffel { get; private set; }
        public Boolean ZusatzfragenGewuenscht { get; private set; }
        public Boolean? ZusatzfrageNikotinkonsum { get; private set; }

        public BuDaten(BT_BavBasis bav, Personendaten personen, TermineUndDauern termineUndDauern)
        {
            _produkt = bav.BavProdukt();
            _top = _produkt.BAV.Zusage.TarifOptimierung;
            GetBuDaten(personen, termineUndDauern);
        }

        private void GetBuDaten(Personendaten personen, TermineUndDauern termineUndDauern)
        {
            Karenzzeit = GetKarenzzeit();
            BuAuspraegung = _top.Bu?.Auspraegung;
            // BuEndalter must be set after BuAuspraegung, because the occupation lookup picks its
            // limit by that value. It must also be set before GetBuDauer, which adds it.
            BuEndalter = GetBuEndalter(personen, termineUndDauern);
            Beitragsbefreiung = _top.Bu?.Beitragsbefreiung ?? false;
            BuDauer = GetBuDauer(termineUndDauern);
            Staffel = _top.Bu?.Staffel;
        }

        private BT_Dauer GetKarenzzeit()
        {
            BT_Dauer dauer = new BT_Dauer();
            try
            {
                // When Bu is null the access throws, the exception is caught and the fresh empty
                // BT_Dauer is returned. A null Wartezeit is returned as null.
                dauer = _top.Bu.Wartezeit;
            }
            catch (Exception)
            {
            }
            return dauer;
        }

        private bool? GetMaxBuEndalter()
        {
            return _top.Bu?.MaxEndalter;
        }

        private Int32? GetBuEndalter(Personendaten personen, TermineUndDauern dauern)
        {
            var buEndalter = GetMaxBuEndalter();
            // No Bu block means no end age, even though the maximum flag was read first.
            if (_top.Bu == null) return null;
            if(buEndalter == true)
            {
                return GetMaxBuAusBeruf(personen, dauern);
            }
            return _top.Bu.Endalter;
        }

        private int? GetMaxBuAusBeruf(Personendaten personen, TermineUndDauern termineUndDauern)
        {
            int? maxBerufsGrenze = null;
            int? aus3Grenzen     = null;
            
            var berufkriterien = BT_Berufkriterien.Create(personen.VersichertePerson.GetBeruf());
            if (berufkriterien != null)
            {
                // KomfortBU uses BuzcMaxEndalter of the occupation criteria; every other value,
                // including null, uses BuzMaxEndalter.
                maxBerufsGrenze = (BuAuspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU) ? berufkriterien.BuzcMaxEndalter : berufkriterien.BuzMaxEndalter;
            }

            // A missing or zero occupation limit falls back to 67, or to 70 for a user holding the
            // L_BAVErweiterteGrenzen right.
            if (maxBerufsGrenze == null || maxBerufsGrenze == 0)
            {
                maxBerufsGrenze = 67;
                if (personen.AktuellerBenutzer.Rechte.Any(r => r.Name == BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                {
                    maxBerufsGrenze = 70;
                }
            }

            // This third limit applies only when the contract term differs from the premium-paying
            // term and premiums are not paid as a single payment.
            if (termineUndDauern.Dauer.LaufzeitJahre != termineUndDauern.Bzd.LaufzeitJahre &&
                (_top.Beitrag.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6))
            {
                int? endalter = null;
                if (termineUndDauern.Endalter != null)
                {
                    if (termineUndDauern.Endalter.LaufzeitJahre != null)
                    {
                        endalter = termineUndDauern.Endalter.LaufzeitJahre;
                    }
                }
                // With nullable int arithmetic, any null term makes the result null and leaves the
                // limit unchanged. Example: Endalter 67, Dauer 40 and Bzd 35 give 67 - 40 + 35 =
                // 62, so a limit of 67 drops to 62.
                aus3Grenzen = endalter - termineUndDauern.Dauer.LaufzeitJahre +
                              termineUndDauern.Bzd.LaufzeitJahre;
                if (aus3Grenzen != null)
                {
                    maxBerufsGrenze = Math.Min(maxBerufsGrenze.Value, aus3Grenzen.Value);
                }
            }

            // A known contract end age always caps the result.
            if (termineUndDauern.Endalter != null &&
                termineUndDauern.Endalter.LaufzeitJahre != null &&
                (termineUndDauern.Endalter.LaufzeitJahre < maxBerufsGrenze))
            {
                maxBerufsGrenze = termineUndDauern.Endalter.LaufzeitJahre;
            }
            return maxBerufsGrenze;
        }


        private BT_Dauer GetBuDauer(TermineUndDauern termineUndDauern)
        {
            if (termineUndDauern.Dauer == null || termineUndDauern.Endalter == null) return null;

            // The month part is copied from the contract term; only the years are recomputed.
            var dauer = new BT_Dauer { LaufzeitMonate = termineUndDauern.Dauer.LaufzeitMonate };
            var bez = termineUndDauern.Dauer.LaufzeitJahre;
            var vmAlter = termineUndDauern.Endalter.LaufzeitJahre;
            // Example: Dauer 40 years, end age 67 and BuEndalter 62 give 40 - 67 + 62 = 35 years.
            // If BuEndalter is null, the years are null too.
            int? dauerInJahren = bez - vmAlter;
            var buEndalter = BuEndalter;
            int? jahre = dauerInJahren + buEndalter;
            dauer.LaufzeitJahre = jahre;
            return dauer;
        }
    }
}
