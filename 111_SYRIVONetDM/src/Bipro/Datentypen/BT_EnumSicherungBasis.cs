/*
 * Provides the three members of BT_STE_SicherungBasis as static properties that each build a new
 * BT_EnumSicherungBasis with matching Wert and EnumTyp. GetEnumItem maps text back to one of them,
 * or throws a BT_Exception with a Fehler message.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Mindestsicherung bzw. Beratung
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumSicherungBasis : BT_EnumItem
    {
        /// <summary>
        /// Mindestsicherung bzw. Beratung liegt vor
        /// </summary>
        public static BT_EnumSicherungBasis MindestsicherungBzw_01
        {
            // Each access creates a fresh object, so two reads never share a reference.
            get { return new BT_EnumSicherungBasis() { Wert = BT_STE_SicherungBasis.MindestsicherungBzw_01, EnumTyp = typeof(BT_STE_SicherungBasis) }; }
        }

        /// <summary>
        /// Mindestsicherung bzw. Beratung liegt nicht vor
        /// </summary>
        public static BT_EnumSicherungBasis MindestsicherungBzwNicht_02
        {
            get { return new BT_EnumSicherungBasis() { Wert = BT_STE_SicherungBasis.MindestsicherungBzwNicht_02, EnumTyp = typeof(BT_STE_SicherungBasis) }; }
        }

        /// <summary>
        /// Mindestsicherung bzw. Beratung wird vor Ort vereinbart
        /// </summary>
        public static BT_EnumSicherungBasis MindestsicherungBzwWird_03
        {
            get { return new BT_EnumSicherungBasis() { Wert = BT_STE_SicherungBasis.MindestsicherungBzwWird_03, EnumTyp = typeof(BT_STE_SicherungBasis) }; }
        }

        /// <summary>
        /// Compares enumItem ordinally and case-sensitively with the three items' Wert.ToString()
        /// in declaration order and returns the first match as BT_EnumItem. A match on the third
        /// test creates four items: two failed tests plus the test and return read.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == MindestsicherungBzw_01.Wert.ToString()) { return MindestsicherungBzw_01; }
            if (enumItem == MindestsicherungBzwNicht_02.Wert.ToString()) { return MindestsicherungBzwNicht_02; }
            if (enumItem == MindestsicherungBzwWird_03.Wert.ToString()) { return MindestsicherungBzwWird_03; }

            // On no match, enumItem fills the resource text EnummemberNichtGefunden, with null
            // written as empty, and the result is thrown.
            string meldung = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
            IBT_Meldung bt_Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung);
            throw new BT_Exception(bt_Meldung);
        }

    }
}
