namespace SYRIVO.Net.BL.BavBasis
{
    /// <summary>
    /// Datenklasse zur Aufnahme einzelner Grafikwerte für die Berechnung/Darstellung von Pensionszusageleistungen
    /// </summary>
    public class BT_GrafikwertPensionszusage
    {
        /// <summary>
        /// The fields are readonly and set only in the internal constructor, so each chart value
        /// stays fixed once built.
        /// </summary>
        private readonly int jahr;
        private readonly decimal zusage;
        private readonly decimal leistung;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="jahr">Jahr des entsprechenden Grafikwertes</param>
        /// <param name="zusage">Zusage im entsprechenden Jahr in EUR (Monatsrente)</param>
        /// <param name="leistung">Versicherungsleistung im entsprechenden Jahr in EUR / Rentenzahlung</param>
        internal BT_GrafikwertPensionszusage(int jahr, decimal zusage, decimal leistung)
            {
            // The pledge is a monthly pension in euros; the benefit is the insurance benefit or
            // pension payment for the same year.
            this.jahr = jahr;
            this.zusage = zusage;
            this.leistung = leistung;
        }

        /// <summary>
        /// Jahr des Grafikwertes
        /// </summary>
        public int Jahr
        {
            get
            {
                return jahr;
            }
        }

        /// <summary>
        /// Zusage im entsprechenden Jahr in EUR
        /// </summary>
        public decimal Zusage
        {
            get
            {
                return zusage;
            }
        }

        /// <summary>
        /// Versicherungsleistung im entsprechenden Jahr in EUR
        /// </summary>
        public decimal Leistung
        {
            get
            {
                return leistung;
            }
        }
    }
}
