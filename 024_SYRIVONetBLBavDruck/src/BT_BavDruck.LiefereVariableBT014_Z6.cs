/*
 * Builds the pension-plan promise description. For a benefit promise it combines the reinsurance
 * variant text from LiefereVariableBT014_Z7 with an assumed total interest rate; for a
 * contribution-oriented promise it returns a fixed phrase; otherwise it returns an empty string.
 * HatLeistungszusage is tested first, so it wins when both apply.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.BL.BavBasis;
    using System;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Zendelio.Leben;

    /// <summary>
    /// Beinhaltet Bausteine in 14. Erläuterungen
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        // -------------------------------------------------------------
        /// <summary>
        /// LiefereVariableBT014_Z6, Erläuterungen, Zusagenbeschreibung Pensionsplan
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        /// <returns>var: BT014_V6</returns>
        // -------------------------------------------------------------
        public string LiefereVariableBT014_Z6(BT_Produkt _prod)
        {
            // leistungsbezogene Leistunszusage
            if (_prod.HatLeistungszusage())
            {
                // The flag is set only when the Raldator reinsurance variant is
                // Alternative_2_Finanzwerte_mit_Maximalquote. In that case the main insurance's
                // Rechnungszins replaces Gesamtzins as the printed rate.
                Boolean lRueckVaheMaxi = false;
                // FinanzierungRaldator is accessed without a null check once Auslagerung exists.
                if (_prod.BAV != null && _prod.BAV.Zusage != null &&
                    _prod.BAV.Zusage.Auslagerung != null &&
                    _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.Alternative_2_Finanzwerte_mit_Maximalquote)
                {
                    lRueckVaheMaxi = true;
                }

                // ResetUeberschuesse runs on both paths before the text is built. A missing rate
                // prints as 0 through GetValueOrDefault, formatted with two decimals in the
                // current culture, so 3.5 becomes 3.50 or 3,50.
                this.ResetUeberschuesse(_prod);
                if (lRueckVaheMaxi)
                {
                    return
                        "Rückdeckungsvariante: " + LiefereVariableBT014_Z7(_prod, false) +
                        "; angenommener Gesamtzins: " + _prod.GetHauptVersicherung().Rechnungszins.GetValueOrDefault().ToString("N2") +
                        "  % p. a.";
                }

                return
                    "Rückdeckungsvariante: " + LiefereVariableBT014_Z7(_prod, false) +
                    "; angenommener Gesamtzins: " + this.Gesamtzins().GetValueOrDefault().ToString("N2") +
                    "  % p. a.";
            }

            // beitragsorientierte Leistungszusage
            if (_prod.HatBolz())
            {
                // This is reached only when HatLeistungszusage is false, and it prints no interest
                // rate.
                return
                    "beitragsorientierte Leistungszusage";
            }

            return "";
        }
    }
}
