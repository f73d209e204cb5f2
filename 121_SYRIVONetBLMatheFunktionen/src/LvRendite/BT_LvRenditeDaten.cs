namespace SYRIVO.Net.BL.MatheFunktionen.LvRendite
{
    /// <summary>
    /// Input and result container for the life-insurance yield; durations are whole years, amounts
    /// in EUR.
    /// </summary>
    public class BT_LvRenditeDaten
    {
                /// <summary>
        /// "Laufzeit"
        /// </summary>
        public int Laufzeit { get; set; }

        /// <summary>
        /// "Zahldauer" / "Beitragszahldauer"
        /// </summary>
        public int Zahldauer { get; set; }

        /// <summary>
        /// "Zahlweise"
        /// </summary>
        public string Zahlweise { get; set; }

        /// <summary>
        /// "Betrag"
        /// </summary>
        public decimal Beitrag { get; set; }

        /// <summary>
        /// "DynamikProzent"
        /// </summary>
        public decimal DynamikProzent { get; set; }

        /// <summary>
        /// "Dynamikbeginn"
        /// </summary>
        public int Dynamikbeginn { get; set; }

        /// <summary>
        /// "Dynamikende"
        /// </summary>
        public int Dynamikende { get; set; }

        /// <summary>
        /// "Depoteinzahlung"
        /// </summary>
        public decimal Depoteinzahlung { get; set; }

        /// <summary>
        /// "Depotdauer" / "Anlagedauer"
        /// </summary>
        public int Depotdauer { get; set; }

        /// <summary>
        /// "Ablaufleistung" / "Wunschablaufleistung"
        /// </summary>
        public decimal Ablaufleistung { get; set; }

        /// <summary>
        /// Das Ergebnis der LV-Rendite-Rechnung.
        /// </summary>
        public decimal? LvRenditeErgebnis { get; set; }
    }
}
