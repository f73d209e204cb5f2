namespace Unfall
{
    /// <summary>
    /// Klasse die alle Schlüssel von Erfassungsfeldern aus Unfall enthält
    /// </summary>
    public class BT_UnfallErfassungsfeldSchluessel
    {
        /// <summary>
        /// Handwerkerschutz
        /// </summary>
        public const string Handwerkerschutz = "Handwerkerschutz";
        /// <summary>
        /// Risikogruppe
        /// </summary>
        public const string Risikogruppe = "Risikogruppe";
        /// <summary>
        /// DynamikHandwerkerschutz
        /// </summary>
        public const string DynamikHandwerkerschutz = "DynamikHandwerkerschutz";
        /// <summary>
        /// Aktiv-Schaden Hilfe
        /// </summary>
        public const string Aktivschaden = "Aktivschaden";
        /// <summary>
        /// Keys are stable identifiers for the fields, so renaming a value breaks every stored or
        /// matched field that uses it.
        /// </summary>
        public const string InvaliditaetGrundsumme = "InvaliditaetGrundsumme";

        public const string InvaliditaetHoechstsumme = "InvaliditaetHoechstsumme";

        /// <summary>
        /// The duration key is the plain word "Dauer" with no product prefix, so it must stay
        /// unique among the keys that share this field set.
        /// </summary>
        public const string Dauer = "Dauer";
    }
}
