using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Enthält die Ergebnisdaten beim Zugriff auf die Beitragstabelle
    /// </summary>
    internal struct DatenAusBeitragstabelle
    {
        #region Properties

        /// <summary>
        /// Der Beitragssatz der Regel in Euro.
        /// </summary>
        public decimal BeitragssatzEuro
        { get; set; }

        /// <summary>
        /// Der Beitragssatz der Regel in Promille.
        /// </summary>
        public decimal BeitragssatzPromille
        { get; set; }

        /// <summary>
        /// Eine Erläuterung zum Tarifatz.
        /// </summary>
        public string Erläuterung
        { get; set; }

        /// <summary>
        /// Der Faktor für den Beitrag.
        /// </summary>
        public decimal Faktor
        { get; set; }

        /// <summary>
        /// Der maximal mögliche Beitrag der Regel.
        /// </summary>
        public decimal Maximalbeitrag
        { get; set; }

        /// <summary>
        /// Der minimal mögliche Beitrag der Regel.
        /// </summary>
        public decimal Mindestbeitrag
        { get; set; }

        /// <summary>
        /// Die Schrittweite zwischen den Beiträgen mit Faktor.
        /// </summary>
        public decimal Schrittweite
        {
            // The step size is not stored separately; it is always the same as Faktor.
            get { return this.Faktor; }
        }

        #endregion Properties

        #region Methoden

        /// <summary>
        /// Gibt die Ergebnisdaten beim Zugriff auf die Beitragstabelle als String zurück.
        /// </summary>
        /// <returns>Die Ergebnisdaten beim Zugriff auf die Beitragstabelle als String</returns>
        public override string ToString()
        {
            // The arguments are placed by index, not in order of appearance: {2} is the maximum
            // and {3} the minimum, so the text prints {3} as Min and {2} as Max.
            string zuRückzugebenderString = string.Format(AllgemeinesPrüfungsModul.Kultur,
                "{5} - {1} Prom., {0}, Min {3}, Max {2}, Faktor {4}",
                this.BeitragssatzEuro.ToString("C", AllgemeinesPrüfungsModul.Kultur),
                this.BeitragssatzPromille,
                this.Maximalbeitrag.ToString("C", AllgemeinesPrüfungsModul.Kultur),
                this.Mindestbeitrag.ToString("C", AllgemeinesPrüfungsModul.Kultur),
                this.Faktor,
                this.Erläuterung
                );

            return zuRückzugebenderString;
        }

        #endregion Methoden
    }
}
