namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Formatierung für die Datenmodell-Schnittstellenklassen.
    /// Alle anderen KOmponenten nutzen die gleiche Formatierung
    /// </summary>
    public static class BT_DMSchnittstelleFormat
    {
        /// <summary>
        /// Formatstring für Ganzzahl (n) mit Punkt bei tausender Schritten
        /// </summary>
        public const string FormatNK0MitPunkt = "#,##0";

        /// <summary>
        /// Formatstring für Ganzzahl (n) ohne Punkt bei tausender Schritten
        /// </summary>
        public const string FormatNK0OhnePunkt = "###0";

        /// <summary>
        /// Formatstring für Dezimalzahl (n.0) mit Punkt bei tausender Schritten
        /// </summary>
        public const string FormatNK1MitPunkt = "#,##0.0";

        /// <summary>
        /// Formatstring für Dezimalzahl (n.0) ohne Punkt bei tausender Schritten
        /// </summary>
        public const string FormatNK1OhnePunkt = "###0.0";

        /// <summary>
        /// Formatstring für Dezimalzahl (n.00) mit Punkt bei tausender Schritten
        /// </summary>
        public const string FormatNK2MitPunkt = "#,##0.00";

        /// <summary>
        /// Formatstring für Dezimalzahl (n.00) ohne Punkt bei tausender Schritten
        /// </summary>
        public const string FormatNK2OhnePunkt = "###0.00";

        /// <summary>
        /// Formatstring für Dezimalzahl (n.000) mit Punkt bei tausender Schritten
        /// </summary>
        public const string FormatNK3MitPunkt = "#,##0.000";
    }
}
