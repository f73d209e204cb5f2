using System;

namespace SYRIVO.Net.BL.BavBasis
{
    /// <summary>
    /// Speichert einen Wert aus der Tabelle zum Ausweis Aktiv- und Zeitwert im SYRIVO-Stornmommodell
    /// </summary>
    public class BT_ZeileAktivwert
    {
        /// <summary>
        /// Beitragsfälligkeit für die berechneten Werte in der Zeile
        /// </summary>
        public DateTime Termin { get; internal set; }

        /// <summary>
        /// Aktivwert für den bisher laufenden Vertrag bei der ursprünglichen Beitragssumme
        /// </summary>
        public Decimal AlterAktivwert { get; internal set; }

        /// <summary>
        /// Zeitwert für den bisher laufenden Vertrag bei der ursprünglichen Beitragssumme
        /// </summary>
        public Decimal AlterZeitwert
        {
            // The old time value is never stored separately; it always equals the old active
            // value.
            get { return AlterAktivwert; }
        }

        /// <summary>
        /// Aktivwert für einen neuen Vertrag mit entsprechend erhöhter Beitragssumme
        /// </summary>
        public Decimal NeuerAktivwert { get; internal set; }

        /// <summary>
        /// Zeitwert für einen neuen Vertrag mit entsprechend erhöhter Beitragssumme
        /// </summary>
        public Decimal NeuerZeitwert { get; internal set; }

        /// <summary>
        /// Für den Fall, dass der Vertrag nach der Erhöhung weiterläuft: 
        /// Angabe Aktivwert zur Darstellung Aktiv- und Zeitwert auf der zweiten Seite des BavBeratungsbogens
        /// </summary>
        public Decimal SummeAktivwert
        {
            // Example: an old active value of 1,000 plus a new one of 250 gives 1,250 for the
            // contract continuing after the increase.
            get { return AlterAktivwert + NeuerAktivwert; }
        }

        /// <summary>
        /// Für den Fall, dass der Vertrag nach der Erhöhung weiterläuft: 
        /// Angabe Zeitwert zur Darstellung Aktiv- und Zeitwert auf der zweiten Seite des BavBeratungsbogens
        /// </summary>
        public Decimal SummeZeitwert
        {
            // Because AlterZeitwert mirrors AlterAktivwert, this is the old active value plus the
            // new time value, e.g. 1,000 + 240 = 1,240.
            get { return AlterZeitwert + NeuerZeitwert; }
        }

    } // class
} // namespace
