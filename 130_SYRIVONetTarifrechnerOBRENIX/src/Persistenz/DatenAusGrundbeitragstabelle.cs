namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Enthält die Ergebnisdaten beim Zugriff auf die Grundbeitragstabelle
    /// </summary>
    internal struct DatenAusGrundbeitragstabelle
    {
        #region Properties

        /// <summary>
        /// Der Beitragssatz der Regel in Euro.
        /// </summary>
        public decimal BeitragssatzEuro
        { get; set; }

        #endregion Properties
    }
}
