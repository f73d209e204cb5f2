namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Enthält die Ergebnisdaten beim Zugriff auf die Steuerungstabelle.
    /// </summary>
    internal struct DatenAusSteuerungstabelle
    {
        #region Properties

        /// <summary>
        /// Die ermittelte Grundbeitragsermittlungsart.
        /// </summary>
        public int Grundbeitragsermittlungsart
        { get; set; }

        /// <summary>
        /// Die ermittelte Wagniskennziffer.
        /// </summary>
        public int Wagniskennziffer
        { get; set; }

        /// <summary>
        /// Die ermittelte Wagniskennziffer für den Grundbeitrag.
        /// </summary>
        public int WagniskennzifferFürGrundbeitragsermittlung
        { get; set; }

        /// <summary>
        /// Die ermittelte Untergruppe für Insassenunfall.
        /// </summary>
        public int UntergruppeFürInsassenunfall
        { get; set; }

        #endregion Properties
    }
}
