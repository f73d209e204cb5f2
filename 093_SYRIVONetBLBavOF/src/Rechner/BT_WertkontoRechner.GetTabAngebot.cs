/*
 * Builds the input-field trees for the offer, application and closing tabs of a value-account
 * calculator, and holds helpers that read and write overtime and vacation savings entries,
 * consultation wishes and explanations. When the product has no Verlauf yet, GetTabAngebot runs a
 * fixed sequence of corrections, contribution set-up, offer calculation and cache clearing before
 * it fetches the offer fields. Overtime and vacation entries are told apart by type and by whether
 * their Beitrag counts as a single payment. Their amounts are the count times Stundensatz, with
 * vacation days first turned into hours through weekly hours divided by 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Analyse;
using BiProDatentypen = SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {

        #region GetTab

        public BT_ErfassungsfeldInfo GetTabAngebot()
        {
            var container = new BT_ErfassungsfeldInfo("Angebot");
            BT_ErfassungsfeldInfo info;

            // The whole recalculation runs only while the product's Verlauf is empty; once it
            // holds entries, the tab just rebuilds its fields from the existing data.
            if (!BavProdukt().Verlauf.Any())
            {
                Autokorrekturen();
                // NettoVerlauf is emptied before the contributions are rebuilt, so the calculation
                // below does not build on rows from an earlier run.
                AnalyseDaten.NettoVerlauf.Clear();

                BeitraegeBestuecken();
                SozVersProduktEntfernen();

                // These flags record which parts of the Aufbau withdrawal the user left empty, so
                // they can be emptied again after the calculation steps have run.
                var wertkontoleer = false;
                var angebotleer = false;

                // Only the first planned withdrawal of type Aufbau is checked; a missing Zeitraum
                // and a missing Prozent are remembered separately.
                var entnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Aufbau);
                if (entnahme != null)
                {
                    if (entnahme.Zeitraum == null) wertkontoleer = true;
                    if (entnahme.Prozent == null) angebotleer = true;
                }

                // RechneAngebot runs first; alteWerteLoeschen then drops the four cached
                // references that were in place during it.
                RechneAngebot();
                alteWerteLoeschen();

                BeitragszahldauernSetzen();
                SozVersProduktErstellen();

                // First is used here because each flag is set only when an Aufbau withdrawal
                // existed before the calculation.
                if (wertkontoleer)
                    Wertkonto.GeplanteEntnahme.First(x => x.ArtID == BT_ST_EntnahmeArt.Aufbau).Zeitraum = null;
                if (angebotleer)
                    Wertkonto.GeplanteEntnahme.First(x => x.ArtID == BT_ST_EntnahmeArt.Aufbau).Prozent = null;
            }

            // The offer field tree is fetched after any recalculation, so it reflects the values
            // just computed.
            container.KindInfos.AddRange(HoleAngebotErfassungsfelder(false));
            info = container.KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeAngebotsausgabe");
            // The outer group and its nested "GruppeAngebotAntrag" group each get the Expander
            // mark only when they exist.
            if (info != null) info.AddKennzeichen(BT_Kennzeichen.Expander);
            // The nested group is looked up only when the "GruppeAngebotsausgabe" group exists.
            if (info != null)
                info = info.KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeAngebotAntrag");
            if (info != null) info.AddKennzeichen(BT_Kennzeichen.Expander);

            return container;
        }

        public BT_ErfassungsfeldInfo GetTabAntrag()
        {
            var container = new BT_ErfassungsfeldInfo("Antrag");
            container.KindInfos.AddRange(BLLebenOF.GetAntragErfassungsfelder(false));
            return container;
        }

        public BT_ErfassungsfeldInfo GetTabAbschluss()
        {
            var container = new BT_ErfassungsfeldInfo("Abschluss");
            container.KindInfos.AddRange(BLLebenOF.GetAbschlussErfassungsfelder(false));
            return container;
        }
        #endregion

        /// <summary>
        /// Nulls the cached employer, company and both consultation-form references.
        /// </summary>
        private void alteWerteLoeschen()
        {
            arbeitgeber = null;
            unternehmensdaten = null;
            beratungsbogenArbeitgeber = null;
            beratungsbogenArbeitnehmer = null;
        }

        /// <summary>
        /// Returns the Anzahl of the first overtime entry whose single-payment status equals
        /// einmalig, skipping entries that istZuzahlungUeberstunden flags; returns null when none
        /// matches.
        /// </summary>
        private Decimal? GetUeberstunden(Boolean einmalig)
        {
            var eintrag = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(
                x => istEinmalbeitrag(x.Beitrag) == einmalig && !istZuzahlungUeberstunden(x));

            if (eintrag != null) return eintrag.Anzahl;
            else return null;
        }

        private Decimal? GetUrlaub(Boolean einmalig)
        {
            var eintrag = Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(
                x => istEinmalbeitrag(x.Beitrag) == einmalig && !istZuzahlungUrlaub(x));

            if (eintrag != null) return eintrag.Anzahl;
            else return null;
        }

        /// <summary>
        /// A null count removes every overtime entry of the requested kind. Otherwise it updates
        /// the first matching entry, or adds a new one, and recomputes its amount from Stundensatz.
        /// </summary>
        private void SetUeberstunden(Decimal? betrag, Boolean einmalig)
        {
            if (betrag == null)
            {
                Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Ueberstunden && istEinmalbeitrag(x.Beitrag) == einmalig);
                return;
            }

            var ansparbaustein = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(
                x => istEinmalbeitrag(x.Beitrag) == einmalig);

            if (ansparbaustein == null)
                Wertkonto.Ansparbaustein.Add(ansparbaustein = new BT_Ueberstunden());

            ansparbaustein.Anzahl = betrag.Value;

            if (einmalig)
            {
                if (ansparbaustein.Beitrag == null)
                    ansparbaustein.Beitrag = erzeugeEinmalbeitrag();
            }
            else
            {
                // A new regular contribution takes its payment mode and start from the product,
                // its end from Beitragszahlungsende and its kind from Beitragsart.
                if (ansparbaustein.Beitrag == null)
                {
                    BT_Produkt produkt = BavProdukt();
                    ansparbaustein.Beitrag = new BT_Beitrag()
                    {
                        Zahlungsweise = produkt.GewuenschteZahlungsweise,
                        Beginn_DateTime = produkt.Beginn_DateTime,
                        Ablauf_DateTime = Beitragszahlungsende,
                        ArtID = Beitragsart
                    };
                }
            }

            // Example: 10 hours at a Stundensatz of 25.50 gives 255.00, rounded to 2 places with
            // midpoints away from zero; without a rate the amount is cleared.
            if (Stundensatz != null)
                ansparbaustein.Beitrag.Betrag = Math.Round(betrag.Value * Stundensatz.Value, 2, MidpointRounding.AwayFromZero);
            else
                ansparbaustein.Beitrag.Betrag = null;
        }

        /// <summary>
        /// Refreshes the amounts of the first overtime and first vacation entry with the current
        /// Stundensatz. An entry is touched only if it already has an amount, and unlike the
        /// setters the result is not rounded.
        /// </summary>
        private void UeberstundenUrlaubWertAktualisieren()
        {
            if (Stundensatz == null) return;

            var ueberstunden = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault();
            var urlaub = Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault();

            if (ueberstunden != null && ueberstunden.Anzahl != null && ueberstunden.Beitrag != null && ueberstunden.Beitrag.Betrag != null)
                ueberstunden.Beitrag.Betrag = ueberstunden.Anzahl.Value * Stundensatz.Value;

            // If Wochenstunden is null, the lifted nullable arithmetic yields null and the amount
            // is cleared.
            if (urlaub != null && urlaub.Anzahl != null && urlaub.Beitrag != null && urlaub.Beitrag.Betrag != null)
                urlaub.Beitrag.Betrag = urlaub.Anzahl.Value * Einkommen.Wochenstunden / 5 * Stundensatz.Value;
        }

        /// <summary>
        /// Works like SetUeberstunden, but the count is vacation days, which are converted into
        /// hours before pricing.
        /// </summary>
        private void SetUrlaub(Decimal? anzahl, Boolean einmalig)
        {
            if (anzahl == null)
            {
                Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Urlaub && istEinmalbeitrag(x.Beitrag) == einmalig);
                return;
            }

            var ansparbaustein = Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(
                x => istEinmalbeitrag(x.Beitrag) == einmalig);

            if (ansparbaustein == null)
                Wertkonto.Ansparbaustein.Add(ansparbaustein = new BT_Urlaub());

            ansparbaustein.Anzahl = anzahl.Value;

            if (einmalig)
            {
                if (ansparbaustein.Beitrag == null)
                    ansparbaustein.Beitrag = erzeugeEinmalbeitrag();
            }
            else
            {
                if (ansparbaustein.Beitrag == null)
                {
                    BT_Produkt produkt = BavProdukt();
                    ansparbaustein.Beitrag = new BT_Beitrag()
                    {
                        Zahlungsweise = produkt.GewuenschteZahlungsweise,
                        Beginn_DateTime = produkt.Beginn_DateTime,
                        Ablauf_DateTime = Beitragszahlungsende,
                        ArtID = Beitragsart
                    };
                }
            }

            // Example: 3 days, 38.5 weekly hours and a rate of 30 give 3 * 38.5 / 5 * 30 = 693.00;
            // either value missing clears the amount.
            if (Stundensatz != null && Einkommen.Wochenstunden != null)
                ansparbaustein.Beitrag.Betrag = Math.Round(anzahl.Value * Einkommen.Wochenstunden.Value / 5 * Stundensatz.Value, 2, MidpointRounding.AwayFromZero);
            else
                ansparbaustein.Beitrag.Betrag = null;
        }

        /// <summary>
        /// Returns the first day of a month on or after the insured person's birthday in the year
        /// they reach alter. A birth on the 1st keeps that day, a December birth rolls into January
        /// of the next year, and any other birth moves to the 1st of the following month. Returns
        /// null without a birth date.
        /// </summary>
        private DateTime? DatumBeiAlter(Int32 alter)
        {
            var gebDat = VersichertePerson.Geburtsdatum_DateTime;
            if (gebDat != null)
            {
                if (gebDat.Value.Day == 1)
                    gebDat = new DateTime(gebDat.Value.Year + alter, gebDat.Value.Month, 1);
                else if (gebDat.Value.Month == 12)
                    gebDat = new DateTime(gebDat.Value.Year + alter + 1, 1, 1);
                else
                    gebDat = new DateTime(gebDat.Value.Year + alter, gebDat.Value.Month + 1, 1);
            }

            return gebDat;
        }

        private Int32? AlterBeiDatum(DateTime? datum)
        {
            // Only Item1 of the tuple is used as the age in years; a null tuple gives null.
            var alterBeiDatum = BT_DMErweiterungen.GetAlterPersonBeiDatum(VersichertePerson, datum);
            if (alterBeiDatum != null)
                return alterBeiDatum.Item1;

            return null;
        }

        private Boolean? GetWertWunsch(BT_ST_Wunsch wunsch)
        {
            // Reads the employer form's consent for the wish; null when the wish has no entry.
            var wert = BeratungsbogenArbeitgeber.Wunsch.FirstOrDefault(x => x.ArtId == wunsch);
            if (wert != null)
                return wert.Zustimmung;

            return null;
        }

        /// <summary>
        /// bbAG picks the employer form (true) or the employee form (false). Only the first
        /// Empfehlung is searched, and null is returned when there is none or when the explanation
        /// is absent.
        /// </summary>
        private Boolean? GetWertErlaeuterung(BT_ST_Erlaeuterung erlaeuterung, Boolean bbAG)
        {
            BT_Beratung beratung;
            if (bbAG)
                beratung = BeratungsbogenArbeitgeber;
            else
                beratung = BeratungsbogenArbeitnehmer;

            if (!beratung.Empfehlung.Any())
                return null;

            var grund = beratung.Empfehlung[0].Grund.OfType<BT_Erlaeuterung>().FirstOrDefault(x => x.ArtID == erlaeuterung);

            if (grund != null)
                return grund.Zustimmung;

            return null;
        }

        private void SetWertWunsch(BT_ST_Wunsch wunsch, BT_ErfassungsfeldInfo efi)
        {
            var wert = BeratungsbogenArbeitgeber.Wunsch.FirstOrDefault(x => x.ArtId == wunsch);

            if (wert == null)
                BeratungsbogenArbeitgeber.Wunsch.Add(wert = new BT_Wunsch() { ArtId = wunsch });

            wert.Zustimmung = efi.WertBool();
        }

        private void SetWertErlaeuterung(BT_ST_Erlaeuterung erlaeuterung, BT_ErfassungsfeldInfo efi, Boolean bbAG)
        {
            BT_Beratung beratung;
            if (bbAG)
                beratung = BeratungsbogenArbeitgeber;
            else
                beratung = BeratungsbogenArbeitnehmer;

            // Keeps exactly one Empfehlung, adding an empty one or dropping all but the first.
            // GetWertErlaeuterung reads only index 0, so values written here stay visible to it.
            if (!beratung.Empfehlung.Any())
                beratung.Empfehlung.Add(new BT_Empfehlung());
            else if (beratung.Empfehlung.Count > 1)
            {
                var first = beratung.Empfehlung[0];
                beratung.Empfehlung.Clear();
                beratung.Empfehlung.Add(first);
            }

            var grund = beratung.Empfehlung[0].Grund.OfType<BT_Erlaeuterung>().FirstOrDefault(x => x.ArtID == erlaeuterung);

            // A missing explanation is created, so repeated calls update one entry instead of
            // adding duplicates.
            if (grund == null)
            {
                grund = new BT_Erlaeuterung() { ArtID = erlaeuterung };
                beratung.Empfehlung[0].Grund.Add(grund);
            }

            grund.Zustimmung = efi.WertBool();
        }

        /// <summary>
        /// Fills only an empty field with its StandardWert and passes it to SetWert so the model
        /// gets the same value; a field that already has a value is left unchanged.
        /// </summary>
        private void StandardwertSetzen<T>(BT_ErfassungsfeldInfo<T> efi)
        {
            if (efi.Wert == null)
            {
                efi.Wert = efi.StandardWert;
                SetWert(efi);
            }
        }
    }
}
