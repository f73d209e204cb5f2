/*
 * Turns the requested pension benefits of a tariff optimisation into flags and target amounts for
 * retirement, disability and death. The constructor walks the Vorgabe entries and routes each by
 * its kind to a pair of methods: the first sets the lump-sum or annuity flag, the second the
 * amount. It then clears flags whose amount ended up zero. Retirement and disability wishes are
 * single maxima, while the death wish is an array with dauer + 1 slots. The Loesche and Bestuecke
 * methods switch off death or disability wishes and later restore them from a snapshot.
 */
using System;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe
{
    internal class GewuenschteLeistungen
    {

        public bool AblaufleistungRente { get; private set; }

        public bool TodesfallleistungRente { get; private set; }

        public bool InvalidenleistungRente { get; private set; }

        public bool AblaufleistungKapital { get; private set; }

        public bool TodesfallleistungKapital { get; private set; }

        public bool InvalidenleistungKapital { get; private set; }

        public bool Ablaufleistung { get { return AblaufleistungKapital || AblaufleistungRente; } }

        public bool Todesfallleistung { get { return TodesfallleistungKapital || TodesfallleistungRente; } }

        public bool Invalidenleistung { get { return InvalidenleistungKapital || InvalidenleistungRente; } }

        public decimal Ablaufwunsch { get; private set; }

        public decimal[] Todeswunsch { get; private set; }

        public decimal Invalidenwunsch { get; private set; }

        public bool OrgTodesfallleistungRente { get; private set; }
        public bool OrgTodesfallleistungKapital { get; private set; }

        public decimal[] OrgTodeswunsch { get; private set; }

        public bool OrgInvalidenleistungRente { get; private set; }
        public bool OrgInvalidenleistungKapital { get; private set; }

        public decimal OrgInvalidenwunsch { get; private set; }

        public GewuenschteLeistungen(BT_BavBasis bav, int dauer)
        {
            // With no pension data nothing is set and Todeswunsch stays null.
            if (bav == null)
            {
                return;
            }

            // Example: dauer 4 gives an array of 5 slots.
            Todeswunsch = new decimal[(dauer + 1)];

            foreach (var btZusageVerlauf in bav.BavProdukt().BAV.Zusage.TarifOptimierung.Vorgabe)
            {
                // Entries without a kind, or with a kind outside the three cases, are ignored.
                // Several entries of the same kind accumulate: flags only ever turn on and amounts
                // keep the maximum.
                if (btZusageVerlauf.ArtID != null)
                {
                    switch (btZusageVerlauf.ArtID.Value)
                    {
                        case BT_ST_Versorgungsart.Alter:
                            BestueckeGewuenschteAltersleistungen(btZusageVerlauf);
                            break;

                        case BT_ST_Versorgungsart.Berufsunfaehigkeit:
                            BestueckeGewuenschteBuLeistungen(btZusageVerlauf);
                            break;

                        case BT_ST_Versorgungsart.Tod:
                            BestueckeGewuenschteTodesLeistungen(btZusageVerlauf);
                            break;
                    }
                }
            }
            KorrigiereBools();
        }


        private void BestueckeGewuenschteAltersleistungen(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            BestueckeAltersleistungsBool(btZusageVerlauf);
            BestueckeAltersleistungsWerte(btZusageVerlauf);
        }

        private void BestueckeGewuenschteBuLeistungen(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            BestueckeBuLeistungsBool(btZusageVerlauf);
            BestueckeBuLeistungsWerte(btZusageVerlauf);
        }

        private void BestueckeGewuenschteTodesLeistungen(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            BestueckeTodesLeistungenBool(btZusageVerlauf);
            BestueckeTodesLeistungenWerte(btZusageVerlauf);
        }
        
        //----- Altersleistung -----

        private void BestueckeAltersleistungsBool(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            if (btZusageVerlauf.Auszahlungsweise != null &&
                btZusageVerlauf.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Einmalig_6)
            {
                AblaufleistungKapital = true;
            }
            else
            {
                AblaufleistungRente = true;
            }
        }

        private void BestueckeAltersleistungsWerte(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            var verlaufseintraege = btZusageVerlauf.Verlaufseintrag;

            // The factor reads the flag set just before. With several retirement entries, an
            // annuity flag set by an earlier entry also scales later ones. Example: an annuity
            // amount of 500 counts as 6000.
            var faktor = (AblaufleistungRente) ? 12 : 1;

            foreach (var verlaufsEintrag in verlaufseintraege)
            {
                var betrag = verlaufsEintrag.Betrag * faktor;
                // A null amount counts as 0, and the wish keeps the largest scaled amount seen.
                Ablaufwunsch = Math.Max(betrag ?? 0, Ablaufwunsch);
            }

            Ablaufwunsch = Math.Max(Ablaufwunsch, 0);
        }
        
        //----- BU -----

        private void BestueckeBuLeistungsBool(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            if (btZusageVerlauf.Auszahlungsweise != null &&
                btZusageVerlauf.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Einmalig_6)
            {
                InvalidenleistungKapital = true;
            }
            else
            {
                InvalidenleistungRente = true;
            }
        }

        private void BestueckeBuLeistungsWerte(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            foreach (var verlaufsEintrag in btZusageVerlauf.Verlaufseintrag)
            {
                // Disability amounts are not scaled, unlike retirement and death annuity amounts.
                Invalidenwunsch = Math.Max(verlaufsEintrag.Betrag ?? 0, Invalidenwunsch);
            }

            Invalidenwunsch = Math.Max(Invalidenwunsch, 0);
        }

        //----- TOD -----

        private void BestueckeTodesLeistungenBool(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            if (btZusageVerlauf.Auszahlungsweise != null && 
                btZusageVerlauf.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Einmalig_6)
            {
                TodesfallleistungKapital = true;
            }
            else
            {
                TodesfallleistungRente = true;
            }
        }

        private void BestueckeTodesLeistungenWerte(DM.Zendelio.Leben.BT_ZusageVerlauf btZusageVerlauf)
        {
            var verlaufseintraege = btZusageVerlauf.Verlaufseintrag;
            var faktor = (TodesfallleistungRente) ? 12 : 1;

            var testerIndex = Todeswunsch.Length;
            var verlaufEintraegeCount = verlaufseintraege.Count;
            // Without entries the array keeps its earlier content.
            if (verlaufEintraegeCount == 0) return;

// ReSharper disable JoinDeclarationAndInitializer
            decimal hilfsWertAlt, hilfsWertNeu;
// ReSharper restore JoinDeclarationAndInitializer
            decimal? decimalWert;

            // Annuity: every slot but the last gets the earlier-dated amount, and the last slot
            // gets the later one. With more than two entries only the first is read, and a missing
            // date keeps list order. Example: 100 then 150 with five slots gives 1200, 1200, 1200,
            // 1200, 1800.
            if (TodesfallleistungRente)
            {
                decimalWert = verlaufseintraege[0].Betrag * faktor;
                hilfsWertNeu = hilfsWertAlt = Math.Max(decimalWert ?? 0, 0);

                if (verlaufseintraege.Count == 2)
                {
                    decimalWert = verlaufseintraege[1].Betrag * faktor;
                    var wertNach = Math.Max(decimalWert ?? 0, 0);

                    var termin1 = verlaufseintraege[1].Termin_DateTime;
                    var termin0 = verlaufseintraege[0].Termin_DateTime;
                    if (termin1 != null && termin0 != null && termin1 < termin0)
                    {
                        hilfsWertAlt = wertNach;
                    }
                    else
                    {
                        hilfsWertNeu = wertNach;
                    }
                }
                
                for (var i = 0; i < testerIndex - 1; i++)
                {
                    Todeswunsch[i] = hilfsWertAlt;
                }
                Todeswunsch[testerIndex - 1] = hilfsWertNeu;
            }
            else
            {
                // Lump sum: slot i takes entry i, and slots past the last entry repeat the
                // previous, already clipped, slot. Example: 50000 and 40000 with four slots give
                // 50000, 40000, 40000, 40000.
                for (var i = 0; i < testerIndex; i++)
                {
                    var betrag = (i < verlaufEintraegeCount)
                                     ? verlaufseintraege[i].Betrag*faktor
                                     : Todeswunsch[i - 1];
                    Todeswunsch[i] = betrag ?? 0;
                    // Negative amounts are clipped to 0.
                    Todeswunsch[i] = Math.Max(Todeswunsch[i], 0);
                }
            }
        }


        /// <summary>
        /// Runs after all entries are read, so a flag survives only when its wish is positive. The
        /// death wish is judged by its first slot alone.
        /// </summary>
        private void KorrigiereBools()
        {
            if (Ablaufleistung && Ablaufwunsch == 0)
            {
                AblaufleistungKapital = AblaufleistungRente = false;
            }
            if (Invalidenleistung && Invalidenwunsch == 0)
            {
                InvalidenleistungKapital = InvalidenleistungRente = false;
            }
            if (Todesfallleistung &&
                Todeswunsch.Length > 0 &&
                Todeswunsch[0] == 0)
            {
                TodesfallleistungKapital = TodesfallleistungRente = false;
            }
        }

        /// <summary>
        /// Snapshots the current death wish before clearing it, so BestueckeTodeswunsch can restore
        /// it. A second call with no restore in between overwrites the snapshot with the cleared
        /// values.
        /// </summary>
        public void LoescheTodeswunsch()
        {
            BestueckeOrgTodeswunsch();

            TodesfallleistungRente = false;
            TodesfallleistungKapital = false;
            for (int index = 0; index < Todeswunsch.Length; index++)
            {
                Todeswunsch[index] = 0;
            }
        }

        /// <summary>
        /// Needs a prior LoescheTodeswunsch, since OrgTodeswunsch is created only there. The values
        /// are copied element by element into the existing array.
        /// </summary>
        public void BestueckeTodeswunsch()
        {
            TodesfallleistungRente = OrgTodesfallleistungRente;
            TodesfallleistungKapital = OrgTodesfallleistungKapital;
            for (int index = 0; index < Todeswunsch.Length; index++)
            {
                Todeswunsch[index] = OrgTodeswunsch[index];
            }
        }

        /// <summary>
        /// Same snapshot-and-clear pattern for the disability wish. Calling BestueckeBuWunsch
        /// before any LoescheBuWunsch yields false flags and 0.
        /// </summary>
        public void LoescheBuWunsch()
        {
            BestueckeOrgBuWunsch();

            InvalidenleistungRente = false;
            InvalidenleistungKapital = false;
            Invalidenwunsch = 0;
        }

        public void BestueckeBuWunsch()
        {
            InvalidenleistungRente = OrgInvalidenleistungRente;
            InvalidenleistungKapital = OrgInvalidenleistungKapital;
            Invalidenwunsch = OrgInvalidenwunsch;
        }

        private void BestueckeOrgTodeswunsch()
        {
            OrgTodesfallleistungRente = TodesfallleistungRente;
            OrgTodesfallleistungKapital = TodesfallleistungKapital;
            OrgTodeswunsch = new decimal[Todeswunsch.Length];
            for (int index = 0; index < Todeswunsch.Length; index++)
            {
                OrgTodeswunsch[index] = Todeswunsch[index];
            }
        }

        private void BestueckeOrgBuWunsch()
        {

            OrgInvalidenleistungRente = InvalidenleistungRente;
            OrgInvalidenleistungKapital = InvalidenleistungKapital;
            OrgInvalidenwunsch = Invalidenwunsch;
        }
        /// <summary>
        /// Turns on the lump-sum flag and overrides the amount; the annuity flag keeps its value.
        /// </summary>
        public void SetzeAblaufwunsch(decimal wert)
        {
            AblaufleistungKapital = true;
            Ablaufwunsch = wert;
        }
    }
}
