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
    /// Beitragsbefreiung und Todesfall <br />
    /// oder<br />
    /// Beitragsbefreiung und Berufsunfähigkeitsrente
    /// </summary>
    internal class ZvKombo1 : IZvKombination 
    {
        private readonly ZvKomboBasis _komboBasis;

        public bool Buz { get; set; }

        public ZvKombo1(Versicherungsdaten daten, bool buz)
        {
            Buz = buz;
            _komboBasis = new ZvKomboBasis(daten);
        }

        #region Interface Implementierung

        /// <summary>
        /// The order matters. The counter step sets Om before the bound rows are written, and
        /// BelegeSimplexHvBegrenzungen writes at Om and then advances it. Running it earlier would
        /// overwrite the death, maturity or disability rows.
        /// </summary>
        public void BelegeSimplexTableau(ITarif tarif, Simplextableau tableau)
        {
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
            // Only rows whose Mue entry is 2 carry variable 2 (the monthly disability pension).
            // Its value is read from Gamma[j + 1, 1]. If several rows match, the last one wins;
            // if none does, ProzBuz is zero.
            tarif.Properties.ProzentZvs.ProzBuz = 0;
            for (var j = 1; j <= simplexErgebnis.Om; j++)
            {
                if (simplexErgebnis.Mue[j] != 2)
                    continue;
                // The pension is expressed as an annual percentage of the sum insured. For
                // example, sum 100000 and monthly value 500 give 100 / 100000 * 500 * 12 = 6
                // percent. A sum of zero or less would make the division meaningless, so the
                // percentage cap is used as the factor instead.
                if (tarif.Properties.TempVersicherungssumme > 0)
                {
                    tarif.Properties.ProzentZvs.ProzBuz = 100/tarif.Properties.TempVersicherungssumme*simplexErgebnis.Gamma[j + 1, 1] * 12;
                }
                else
                {
                    tarif.Properties.ProzentZvs.ProzBuz = tarif.Properties.Begrenzungen.RMaxProz*simplexErgebnis.Gamma[j + 1, 1] * 12;
                }
            }
            // Rounding and capping always run, even when no row matched.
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
            // Row layout with duration D: death rows 1 to D + 1, maturity at D + 2, and the three
            // disability rows at D + 3 to D + 5. The increment below makes Om = D + 6 (with
            // disability) or D + 3 (without). That is the first row for the sum-insured bounds.
            if (Buz)
            {
                tableau.Oq = 2;
                tableau.Om = daten.TermineUndDauern.DauerInJahren + 5;
            }
            else
            {
                tableau.Oq = 1;
                tableau.Om = daten.TermineUndDauern.DauerInJahren + 2;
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

            // Without a requested death benefit, the death rows stay as they already are in the
            // tableau.
            if (!wunsch.Todesfallleistung)
                return;

            var vz = 1;
            // Negating both coefficients and the right side reverses the direction of the
            // inequality for the cost-limit optimisation.
            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.KostenGesamt)
            {
                // lt. Anleitung: wenn eine bestimmte Kostengrenze zu optimieren ist, dann entsprechende Vorzeichen setzen
                vz = -1;
            }

            // By default only years 0 and 1 get a death row. With TodAlleJahre there is one row
            // per year from 0 to D, so the rate and wish arrays need at least D + 1 entries.
            var m = (tarif.Properties.Vorgabe.Optimierungseigenschaften.TodAlleJahre) ? dauern.TermineUndDauern.DauerInJahren : 1;
            for (var j = 0; j <= m; j++)
            {
                var i = j + 1;
                tableau.Oa[i, 1] = vz * tarif.Properties.Promillesaetze.PromTodHv[j];

                if (Buz)
                    tableau.Oa[i, 2] = vz * tarif.Properties.Promillesaetze.PromTodBr[j];
                else
                    tableau.Oa[i, 2] = 0;

                tableau.Ob[i] = vz * wunsch.Todeswunsch[j];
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

            // The maturity row sits right after the largest possible death row (D + 1), whether or
            // not all years are used.
            var i = daten.TermineUndDauern.DauerInJahren + 2;
            var vz = 1;
            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.KostenGesamt)
            {
                // lt. Anleitung: wenn eine bestimmte Kostengrenze zu optimieren ist, dann entsprechende Vorzeichen setzen
                vz = -1;
            }

            tableau.Oa[i, 1] = vz * tarif.Properties.Promillesaetze.PromAlHv;

            if (Buz)
                tableau.Oa[i, 2] = vz * tarif.Properties.Promillesaetze.PromAlBr;
            else
                tableau.Oa[i, 2] = 0;

            // The maturity wish is capitalised by the tariff before it becomes the right side. Its
            // coefficients are per-mille rates.
            tableau.Ob[i] = vz * tarif.Kapitalisierung(wunsch.Ablaufwunsch);
        }

        /// <summary>
        /// Belegt im Simplextableau die Bedingungen für die jährliche Berufsunfähigkeitsrente (BUZ)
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
            var begrenzungen = tarif.Properties.Begrenzungen;

            var i = tarif.Properties.Vorgabe.Daten.TermineUndDauern.DauerInJahren + 3;
            var vz = 1;
            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.KostenGesamt)
            {
                // lt. Anleitung: wenn eine bestimmte Kostengrenze zu optimieren ist, dann entsprechende Vorzeichen setzen
                vz = -1;
            }

            tableau.Oa[i, 1] = 0;
            tableau.Oa[i, 2] = vz * 1;
            // The lower bound is the larger of the wish and the minimum pension. For VsumAbLimit
            // it becomes the smaller of the wish and the maximum pension instead.
            tableau.Ob[i] = vz * Math.Max(wunschDaten.Invalidenwunsch, begrenzungen.RMinsum);

            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.VsumAbLimit)
            {
                tableau.Ob[i] = vz * Math.Min(wunschDaten.Invalidenwunsch, begrenzungen.RMaxsum);
            }

            // This upper-bound row is not sign-flipped. For VsumAbLimit it is emptied (all zeros)
            // rather than removed, so the row count stays fixed.
            i++;
            tableau.Oa[i, 1] = 0;
            tableau.Oa[i, 2] = 1;
            tableau.Ob[i] = begrenzungen.RMaxsum;

            if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.VsumAbLimit)
            {
                tableau.Oa[i, 2] = 0;
                tableau.Ob[i] = 0;
            }

            // This row ties the annual pension (12 times the monthly value) to RMaxProz percent of
            // the sum insured. For example, with 10 percent and sum 100000, 12 * x2 is compared
            // against 10000.
            i++;
            tableau.Oa[i, 1] = -(begrenzungen.RMaxProz/100);
            tableau.Oa[i, 2] = 12;
            tableau.Ob[i] = 0;
        }

        private static void BelegeSimplexHvBegrenzungen(ITarif tarif, Simplextableau tableau)
        {
            var begrenzungen = tarif.Properties.Begrenzungen;

            // mindestens der anteilige Garantiefaktoren pro Jahr der Versicherungsdauer (MinHV)
            tableau.Oa[tableau.Om, 1] = -1;
            tableau.Oa[tableau.Om, 2] = 0;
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
            // For any other optimisation path, Oc is left unchanged.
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
            // Per-mille rates are turned into factors. For example, 25 per mille gives 0.025.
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

            // Weights for the objective: maturity by 100, or 1000 when paid as a pension. Death
            // and disability are weighted by 1, or 10 when paid as a pension.
            var kostenrenteAbl = wunsch.AblaufleistungRente ? 1000 : 100;
            var kostenrenteInv = wunsch.InvalidenleistungRente ? 10 : 1;
            var kostenrenteTod = wunsch.TodesfallleistungRente ? 10 : 1;

            // m is never above 1, so at most the death rates of years 0 and 1 enter the objective.
            var m = Math.Min(daten.TermineUndDauern.DauerInJahren, 1);

            // The contributions are subtracted, so the coefficients are negative sums of the
            // weighted rates.
            decimal vsumAbTemp = -tarif.Properties.Promillesaetze.PromAlHv * kostenrenteAbl;

            if (tarif.Properties.Vorgabe.Wunsch.Todesfallleistung)
            {
                for (var j = 0; j <= m; j++)
                {
                    vsumAbTemp -= tarif.Properties.Promillesaetze.PromTodHv[j] * kostenrenteTod;
                }
            }

            tableau.Oc[1] = vsumAbTemp;

            if (!Buz)
                return;

            var vsumAbBuzTemp = -tarif.Properties.Promillesaetze.PromAlBr * kostenrenteAbl;

            if (tarif.Properties.Vorgabe.Wunsch.Todesfallleistung)
            {
                for (var j = 0; j <= m; j++)
                {
                    // The death rates for the pension column are added without the death
                    // weighting.
                    vsumAbBuzTemp -= tarif.Properties.Promillesaetze.PromTodBr[j];
                }
            }

            // Each unit of disability pension adds the invalidity weight once.
            vsumAbBuzTemp -= (1) * kostenrenteInv;
            tableau.Oc[2] = vsumAbBuzTemp;
        }

        /// <summary>
        /// Without disability, only the premium-waiver data is filled in. Pension values are set
        /// only when Buz is true.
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
            if (Buz)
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
