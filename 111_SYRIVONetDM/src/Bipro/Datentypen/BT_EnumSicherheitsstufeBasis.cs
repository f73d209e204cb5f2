/*
 * Provides one static property per member of BT_STE_SicherheitsstufeBasis, each returning a new
 * BT_EnumSicherheitsstufeBasis with Wert set to that member and EnumTyp to the enum type.
 * GetEnumItem reverses this by comparing a string with each item's Wert.ToString() in declaration
 * order. For unknown text it throws a BT_Exception carrying a Fehler message.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Sicherungsstufe des Systems (nur VdS anerkannte Einbruchmeldesysteme sind versicherbar )
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumSicherheitsstufeBasis : BT_EnumItem
    {
        /// <summary>
        /// keine Sicherheitsstufe (Abwertung 20 %)
        /// </summary>
        public static BT_EnumSicherheitsstufeBasis KeineSicherheitsstufe_01
        {
            get
            {
                // A new object is created per read, so results cannot be compared by reference,
                // and changes to one result do not reach later reads.
                return new BT_EnumSicherheitsstufeBasis() { Wert = BT_STE_SicherheitsstufeBasis.KeineSicherheitsstufe_01, EnumTyp = typeof(BT_STE_SicherheitsstufeBasis) };
            }
        }

        /// <summary>
        /// Nicht VdS anerkannt (Abwertung 10 %)
        /// </summary>
        public static BT_EnumSicherheitsstufeBasis NichtVdSAnerkannt_02
        {
            get
            {
                return new BT_EnumSicherheitsstufeBasis() { Wert = BT_STE_SicherheitsstufeBasis.NichtVdSAnerkannt_02, EnumTyp = typeof(BT_STE_SicherheitsstufeBasis) };
            }
        }

        /// <summary>
        /// VdS Klasse A Einbruchmeldeanlage
        /// </summary>
        public static BT_EnumSicherheitsstufeBasis VdSKlasseAEinbruchmeldeanlagen_03
        {
            get
            {
                return new BT_EnumSicherheitsstufeBasis() { Wert = BT_STE_SicherheitsstufeBasis.VdSKlasseAEinbruchmeldeanlagen_03, EnumTyp = typeof(BT_STE_SicherheitsstufeBasis) };
            }
        }

        /// <summary>
        /// VdS Klasse - B Einbruchmeldeanlagen
        /// </summary>
        public static BT_EnumSicherheitsstufeBasis VdSKlasseBEinbruchmeldeanlagen_04
        {
            get
            {
                return new BT_EnumSicherheitsstufeBasis() { Wert = BT_STE_SicherheitsstufeBasis.VdSKlasseBEinbruchmeldeanlagen_04, EnumTyp = typeof(BT_STE_SicherheitsstufeBasis) };
            }
        }

        /// <summary>
        /// VdS Klasse - C Einbruchmeldeanlagen
        /// </summary>
        public static BT_EnumSicherheitsstufeBasis VdSKlasseCEinbruchmeldeanlagen_05
        {
            get
            {
                return new BT_EnumSicherheitsstufeBasis() { Wert = BT_STE_SicherheitsstufeBasis.VdSKlasseCEinbruchmeldeanlagen_05, EnumTyp = typeof(BT_STE_SicherheitsstufeBasis) };
            }
        }

        /// <summary>
        /// Tests the five items in declaration order and returns the first whose string equals
        /// enumItem exactly (ordinal, case-sensitive), typed as BT_EnumItem. Example: input equal
        /// to VdSKlasseCEinbruchmeldeanlagen_05's string fails four tests, then creates one item
        /// for the fifth test and one for the result, six items in all.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == KeineSicherheitsstufe_01.Wert.ToString()) { return KeineSicherheitsstufe_01; }
            if (enumItem == NichtVdSAnerkannt_02.Wert.ToString()) { return NichtVdSAnerkannt_02; }
            if (enumItem == VdSKlasseAEinbruchmeldeanlagen_03.Wert.ToString()) { return VdSKlasseAEinbruchmeldeanlagen_03; }
            if (enumItem == VdSKlasseBEinbruchmeldeanlagen_04.Wert.ToString()) { return VdSKlasseBEinbruchmeldeanlagen_04; }
            if (enumItem == VdSKlasseCEinbruchmeldeanlagen_05.Wert.ToString()) { return VdSKlasseCEinbruchmeldeanlagen_05; }

            // Reached only without a match. enumItem fills the resource text
            // EnummemberNichtGefunden, with null written as empty text, before the message is
            // thrown.
            string meldung = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
            IBT_Meldung bt_Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung);
            throw new BT_Exception(bt_Meldung);
        }
    }
}
