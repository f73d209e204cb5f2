using System;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenTOP.SimplexAlgorithmus;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen
{
    /// <summary>
    /// Diese Kombination enthält:<br />
    /// Todesfall<br />
    /// oder<br />
    /// Berufsunfähigkeitsrente, Beitragsbefreiung und Todesfall<br />
    /// oder<br />
    /// Berufsunfähigkeitsrente und Todesfall
    /// </summary>
    /// <remarks>Berufsunfähigkeitsrente inkludiert gemäß IBIPRO Datenstandards die BB, das heißt es kann entweder BUZ oder BUZ, BB und Tod ausgefüllt werden.</remarks>
    internal class ZvKombo2 : IZvKombination
    {
        /// <summary>
        /// Property, wenn die Kombinationsart "Todesfall und (BUZ oder BUZ+BB)" bearbeitet wird<br />
        /// 1 = beides<br />
        /// 0 = nur Todesfall
        /// </summary>
        public bool Buz { get; set; }

        /// <summary>
        /// Der Zusatzvertrag Rente ist in dem Tarif immer enthalten.
        /// </summary>
        public bool Rz { get; set; }

        /// <summary>
        /// Der Zusatzvertrag Teilrente ist nicht in dem Tarif enthalten.
        /// </summary>
        public bool Tz { get; set; }

        private readonly ZvKomboBasis _komboBasis;

        /// <summary>
        /// Rz and Tz are fixed here and never depend on the constructor arguments.
        /// </summary>
        public ZvKombo2(Versicherungsdaten daten, bool buz)
        {
            Buz = buz;
            Rz = true;
            Tz = false;
            _komboBasis = new ZvKomboBasis(daten);
        }

        #region Interface Implementierung

        public void BelegeSimplexTableau(ITarif tarif, Simplextableau tableau)
        {
            // The counter step must come first, because the bound rows are written at Om and then
            // advance it.
            BelegeSimplexTableauZaehler(tarif, tableau);
            BelegeSimplexTod(tarif, tableau);
            BelegeSimplexAblauf(tarif, tableau);
            BelegeSimplexBuz(tarif, tableau);
            BelegeSimplexHvBegrenzungen(tarif, tableau);
            BelegeZielfunktion(tarif, tableau);
        }

        public void BelegeZvDatenDefault(BT_Leben leben)
        {
            BelegeZvDatenLeistungsunabhaengig(leben);
            BelegeWerteZvsDefault(leben);
        }

        public void BelegeZvDatenNeu(BT_Leben leben, EinschlussProzentZvs prozente)
        {
            BelegeZvDatenLeistungsunabhaengig(leben);
            BelegeWerteZvsNeu(leben, prozente);
        }

        public void TempErgebnisseAusSimplexAlgoInTarifSchreiben(ITarif tarif, SimplexErgebnis simplexErgebnis)
        {
            // Without disability, or when the rider variable is not in the basis, the disability
            // share is 0 before rounding.
            tarif.Properties.ProzentZvs.ProzBuz = 0;
            if (Buz)
            {
                for (var j = 1; j <= simplexErgebnis.Om; j++)
                {
                    if (simplexErgebnis.Mue[j] != 2)
                        continue;
                    // Unlike ZvKombo1, there is no fallback when the sum insured is not positive.
                    // For example, sum 50000 and monthly value 250 give 100 / 50000 * 250 * 12 = 6
                    // percent. The last matching row wins.
                    tarif.Properties.ProzentZvs.ProzBuz = 100/tarif.Properties.TempVersicherungssumme*simplexErgebnis.Gamma[j + 1, 1] * 12;
                }
            }
            tarif.Properties.ProzentZvs.RundenUndBegrenzen(tarif.Properties, this, true);
        }
        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Belegt im Simplextableau die Zaehler für die Zeilenindexgrenzen
        /// </summary>
        /// <param name="tarif">Der Tarif deren Versicherungsdaten verwendet werden</param>
        /// <param name="tableau">Das Simplextableau</param>
        private void BelegeSimplexTableauZaehler(ITarif tarif, Simplextableau tableau)
        {
            var daten = tarif.Properties.Vorgabe.Daten;
            // With duration D and disability, Om becomes D + 8, with rows D + 3 to D + 5 holding
            // the disability conditions. Without disability, Om becomes D + 5. The bound rows
            // start at that Om.
            if (Buz)
            {
                tableau.Oq = 3;
                tableau.Om = daten.TermineUndDauern.DauerInJahren + 7;
            }
            else
            {
                tableau.Oq = 2;
                tableau.Om = daten.TermineUndDauern.DauerInJahren + 4;
            }
            tableau.Om++;
        }

        /// <summary>
        /// Belegt im Simplextableau die Bedingungen für die Versicherungssumme (und Berufsunfähigkeitsrente) bei Tod
        /// </summary>
        /// <param name="tarif">Der Tarif deren Versicherungsdaten verwendet werden</param>
        /// <param name="tableau">Das Simplextableau</param>
        private void BelegeSimplexTod(ITarif tarif, Simplextableau tableau)
        {
            var dauern = tarif.Properties.Vorgabe.Daten;
            var wunsch = tarif.Properties.Vorgabe.Wunsch;

            // Here the death rows are always written, regardless of Todesfallleistung.
            var vz = 1;
            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.KostenGesamt)
            {
                // lt. Anleitung: wenn eine bestimmte Kostengrenze zu optimieren ist, dann entsprechende Vorzeichen setzen
                vz = -1;
            }

            // Years 0 and 1 by default, or 0 to D with TodAlleJahre. The rate and wish arrays must
            // cover that range.
            var m = (tarif.Properties.Vorgabe.Optimierungseigenschaften.TodAlleJahre) ? dauern.TermineUndDauern.DauerInJahren : 1;
            for (var j = 0; j <= m; j++)
            {
                var i = j + 1;
                tableau.Oa[i, 1] = vz*tarif.Properties.Promillesaetze.PromTodHv[j];
                // Without disability, column 2 of these rows is not written and keeps whatever the
                // tableau already holds.
                if (Buz)
                {
                    tableau.Oa[i, 2] = vz*tarif.Properties.Promillesaetze.PromTodBr[j];
                }
                tableau.Ob[i] = vz*wunsch.Todeswunsch[j];
            }
        }

        /// <summary>
        /// Belegt im Simplextableau die Bedingungen für die Versicherungssumme bei Ablauf
        /// </summary>
        /// <param name="tarif">Der Tarif deren Versicherungsdaten verwendet werden</param>
        /// <param name="tableau">Das Simplextableau</param>
        private void BelegeSimplexAblauf(ITarif tarif, Simplextableau tableau)
        {
            var daten = tarif.Properties.Vorgabe.Daten;
            var wunsch = tarif.Properties.Vorgabe.Wunsch;

            // The maturity row follows the largest possible death row (D + 1).
            var i = daten.TermineUndDauern.DauerInJahren + 2;
            var vz = 1;

            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.KostenGesamt)
            {
                // lt. Anleitung: wenn eine bestimmte Kostengrenze zu optimieren ist, dann entsprechende Vorzeichen setzen
                vz = -1;
            }

            tableau.Oa[i, 1] = vz*tarif.Properties.Promillesaetze.PromAlHv;

            // Without disability, column 2 of this row is left unchanged.
            if (Buz)
                tableau.Oa[i, 2] = vz*tarif.Properties.Promillesaetze.PromAlBr;

            tableau.Ob[i] = vz*tarif.Kapitalisierung(wunsch.Ablaufwunsch);
        }

        /// <summary>
        /// Belegt im Simplextableau die Bedingungen für die Berufsunfähigkeitsrente
        /// </summary>
        /// <param name="tarif">Der Tarif deren Versicherungsdaten verwendet werden</param>
        /// <param name="tableau">Das Simplextableau</param>
        private void BelegeSimplexBuz(ITarif tarif, Simplextableau tableau)
        {
            if (!Buz)
            {
                return;
            }

            var wunschDaten = tarif.Properties.Vorgabe.Wunsch;
            var dauern = tarif.Properties.Vorgabe.Daten;
            var begrenzungen = tarif.Properties.Begrenzungen;

            var i = dauern.TermineUndDauern.DauerInJahren + 3;
            var vz = 1;

            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.KostenGesamt)
            {
                // lt. Anleitung: wenn eine bestimmte Kostengrenze zu optimieren ist, dann entsprechende Vorzeichen setzen
                vz = -1;
            }

            tableau.Oa[i, 1] = 0;
            tableau.Oa[i, 2] = vz*1;
            tableau.Oa[i, 3] = 0;
            // Column 3 is explicitly zeroed in every disability row, so the third variable does
            // not take part in them.
            tableau.Ob[i] = vz*Math.Max(wunschDaten.Invalidenwunsch, begrenzungen.RMinsum);

            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.VsumAbLimit)
            {
                tableau.Ob[i] = vz*Math.Min(wunschDaten.Invalidenwunsch, begrenzungen.RMaxsum);
            }

            i++;
            tableau.Oa[i, 1] = 0;
            tableau.Oa[i, 2] = 1;
            tableau.Oa[i, 3] = 0;
            tableau.Ob[i] = begrenzungen.RMaxsum;

            // The row is emptied instead of removed, so the row count set in the counter step
            // still holds.
            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.VsumAbLimit)
            {
                tableau.Oa[i, 2] = 0;
                tableau.Ob[i] = 0;
            }

            i++;
            // This relates 12 times the monthly pension to RMaxProz percent of the sum insured.
            // For example, 10 percent of 100000 is 10000.
            tableau.Oa[i, 1] = -(begrenzungen.RMaxProz/100);
            tableau.Oa[i, 2] = 12;
            tableau.Oa[i, 3] = 0;
            tableau.Ob[i] = 0;
        }

        private static void BelegeSimplexHvBegrenzungen(ITarif tarif, Simplextableau tableau)
        {
            var begrenzungen = tarif.Properties.Begrenzungen;

            // mindestens der anteilige Garantiefaktoren pro Jahr der Versicherungsdauer (MinHV)
            tableau.Oa[tableau.Om, 1] = -1;
            tableau.Ob[tableau.Om] = -begrenzungen.HvMinsum;

            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.VsumAbLimit)
            {
                // VsumAbLimit setzt keine Mindestbegrenzung
                tableau.Oa[tableau.Om, 1] = 0;
                tableau.Ob[tableau.Om] = 0;
            }

            tableau.Om += 1;

            // maximaler Garantiefaktoren pro Jahr der Versicherungsdauer (MaxHV)
            tableau.Oa[tableau.Om, 1] = 1;
            tableau.Ob[tableau.Om] = begrenzungen.HvMaxsum;
        }

        /// <summary>
        /// Belegt im Simplextableau die Zielfunktion.
        /// </summary>
        /// <param name="tarif">Der Tarif deren Versicherungsdaten verwendet werden</param>
        /// <param name="tableau">Das Simplextableau</param>
        private void BelegeZielfunktion(ITarif tarif, Simplextableau tableau)
        {
            switch (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg)
            {
                case BT_ST_AusfinanzierungArt.KostenGesamt:
                    // es ist eine bestimmte Kostengrenze einzuhalten, eine Ablaufleistung soll nicht den Garantiesetzungen genügen
                    BelegeSimplexBeitragsPromillesaetze(tarif, tableau);
                    break;
                case BT_ST_AusfinanzierungArt.VsumAbLimit:
                    BelegeGewichteteVersicherungsleistungen(tarif, tableau);
                    break;
            }
        }

        /// <summary>
        /// Belegt die Beitrags- und Aufwendungsprozentsätze in Promille.
        /// </summary>
        /// <param name="tarif">Der Tarif deren Versicherungsdaten verwendet werden</param>
        /// <param name="tableau">Das Simplextableau</param>
        private void BelegeSimplexBeitragsPromillesaetze(ITarif tarif, Simplextableau tableau)
        {
            // Only the sum-insured column and, with disability, the pension column get cost
            // factors. Per mille is divided by 1000.
            tableau.Oc[1] = tarif.Properties.Promillesaetze.OpromHv / 1000;

            if (Buz)
                tableau.Oc[2] = tarif.Properties.Promillesaetze.OpromBr / 1000;
        }

        /// <summary>
        /// Optimierungsweg VsumAbLimit
        /// </summary>
        /// <param name="tarif">Der Tarif deren Versicherungsdaten verwendet werden</param>
        /// <param name="tableau">Das Simplextableau</param>
        private void BelegeGewichteteVersicherungsleistungen(ITarif tarif, Simplextableau tableau)
        {
            var daten = tarif.Properties.Vorgabe.Daten;
            var wunsch = tarif.Properties.Vorgabe.Wunsch;

            // Maturity is weighted by 100, or 1000 as a pension. Death is weighted by 1, or 10 as
            // a pension.
            var kostenrenteAbl = wunsch.AblaufleistungRente ? 1000 : 100;
            var kostenrenteTod = wunsch.TodesfallleistungRente ? 10 : 1;

            // m is at most 1, so only the years 0 and 1 death rates count.
            var m = Math.Min(daten.TermineUndDauern.DauerInJahren, 1);

            var vsumAbTemp = -tarif.Properties.Promillesaetze.PromAlHv * kostenrenteAbl;

            // The death rates enter the objective unconditionally. Only Oc[1] is set, and the
            // pension column gets no objective weight here.
            for (var j = 0; j <= m; j++)
            {
                vsumAbTemp -= tarif.Properties.Promillesaetze.PromTodHv[j] * kostenrenteTod;
            }

            tableau.Oc[1] = vsumAbTemp;
        }

        /// <summary>
        /// The disability data replaces the premium-waiver data. Only one of the two is filled in.
        /// </summary>
        private void BelegeZvDatenLeistungsunabhaengig(BT_Leben leben)
        {
            if (Buz)
                _komboBasis.BelegeBuzDatenLeistungsunabhaengig(leben);
            else
            {
                _komboBasis.BelegeBeitragsbefreiungsDatenLeistungsunabhaengig(leben);
            }
        }

        private void BelegeWerteZvsDefault(BT_Leben leben)
        {
            if(Buz)
                _komboBasis.BelegeWerteBuzDefault(leben);
        }

        private void BelegeWerteZvsNeu(BT_Leben leben, EinschlussProzentZvs prozente)
        {
            if (Buz)
                _komboBasis.BelegeWerteBuzNeu(leben, prozente.ProzBuz);
        }
        #endregion
    }
}
