/*
 * Defines public string constants used as keys for field groups, individual fields and selectable
 * values. Because they are `const`, the values are compiled into any assembly that uses them, so
 * changing one needs those callers to be rebuilt.
 */
namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public static class BetrieblicheErfassungsfeldSchluessel
    {
        public const string GruppeUnternehmensAngabenKey = "GruppeUnternehmensAngaben";
        public const string GruppeVersSchutzKey = "GruppeVersSchutz";
        public const string GruppeProdukteKey = "GruppeProdukte";
        /// <summary>
        /// Unlike the other group keys, this value has no "Gruppe" prefix, so the stored string
        /// differs from the constant's name.
        /// </summary>
        public const string GruppeTarifeKey = "Tarife";
        public const string HatMiniJobberKey = "HatMiniJobber";
        public const string BeitragsberechnungKey = "Beitragsberechnung";
        public const string CsvKey = "CSV";
        public const string EagKey = "EAG";
        public const string ButtonDateiLadenKey = "ButtonDateiLadenSchluessel";
        public const string FinanzierungsKey = "Finanzierung";
        /// <summary>
        /// These three values are lowercase, unlike most other keys here, so any case-sensitive
        /// comparison must use exactly this casing.
        /// </summary>
        public const string AgFinanziertKey = "arbeitgeberfinanziert";
        public const string AnFinanziertKey = "arbeitnehmerfinanziert";
        public const string MischFinanziertKey = "mischfinanziert";
        public const string AgAnteilKey = "AgAnteil";
        public const string AnAnteilKey = "AnAnteil";
        public const string AgAnteilArtKey = "AgAnteilArt";
        public const string AgAnteilArtEuroKey = "Euro";
        public const string AgAnteilArtProzKey = "Prozent";
        public const string HatWeitereFinanzierungKey = "HatWeitereFinanzierung";
    }
}
