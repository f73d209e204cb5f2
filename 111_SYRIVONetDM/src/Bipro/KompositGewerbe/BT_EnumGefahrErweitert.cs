/*
 * Adds three hazard values to the base hazard enumeration. The lookup maps a string to one of them
 * and passes any unmatched string on to the base lookup.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    [BT_EnumKlasse()]
    public class BT_EnumGefahrErweitert : BT_EnumGefahrBasis
    {
        /// <summary>
        /// Each read builds a new instance whose Wert holds the enum member and whose EnumTyp names
        /// its enum type, so two reads never return the same object.
        /// </summary>
        public static BT_EnumGefahrErweitert ECZusatzGefahr { get { return new BT_EnumGefahrErweitert { Wert = BT_STE_GefahrErweitert.ECZusatzGefahr, EnumTyp = typeof(BT_STE_GefahrErweitert) }; } }
        public static BT_EnumGefahrErweitert ExistenzBU { get { return new BT_EnumGefahrErweitert { Wert = BT_STE_GefahrErweitert.ExistenzBU, EnumTyp = typeof(BT_STE_GefahrErweitert) }; } }
        public static BT_EnumGefahrErweitert Elektronik { get { return new BT_EnumGefahrErweitert { Wert = BT_STE_GefahrErweitert.Elektronik, EnumTyp = typeof(BT_STE_GefahrErweitert) }; } }

        /// <summary>
        /// Matching is an exact, case-sensitive comparison with the string form of each Wert. For
        /// example, text equal to ExistenzBU's Wert string returns a new ExistenzBU item, and any
        /// other text goes to the base class.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(String enumItem)
        {
            if (enumItem == BT_EnumGefahrErweitert.ECZusatzGefahr.Wert.ToString()) return BT_EnumGefahrErweitert.ECZusatzGefahr;
            if (enumItem == BT_EnumGefahrErweitert.ExistenzBU.Wert.ToString()) return BT_EnumGefahrErweitert.ExistenzBU;
            if (enumItem == BT_EnumGefahrErweitert.Elektronik.Wert.ToString()) return BT_EnumGefahrErweitert.Elektronik;

            return BT_EnumGefahrBasis.GetEnumItem(enumItem);
        }
    }
}
