namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Individuelle Erweiterung. Prüfungsdaten.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Konzept V3.0
    /// </para>
    /// </remarks>
    public interface IBT_Antragspruefung
    {

        /// <summary>
        /// Free-text technical data; none of these members is required.
        /// </summary>
        string technischeDaten { get; set; }
        bool? fragenAmPOS      { get; set; }
        /// <summary>
        /// Number of checks performed; null means unknown, not zero.
        /// </summary>
        int? AnzahlPruefungen  { get; set; }
        bool? ScanAntrag       { get; set; }
        bool? Voranfrage       { get; set; }

        /// <summary>
        /// Where the result came from is recorded by BT_ST_QuellePruefergebnis.
        /// </summary>
        BT_Pruefergebnis Pruefergebnis { get; set; }

    }

}
