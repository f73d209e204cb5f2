/*
 * Extends the base deductible enumeration with the Karenzzeit value and a string lookup that
 * checks that value first and then falls back to the base class lookup.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DB;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    [BT_EnumKlasse()]
    public class BT_EnumSelbstbeteiligungErweitert : BT_EnumSelbstbeteiligungBasis
    {
        public static BT_EnumSelbstbeteiligungErweitert Karenzzeit { get { return new BT_EnumSelbstbeteiligungErweitert { Wert = BT_STE_SelbstbeteiligungErweitert.Karenzzeit, EnumTyp = typeof(BT_STE_SelbstbeteiligungErweitert) }; } }
        /// <summary>
        /// A string equal to the Karenzzeit Wert string yields a new Karenzzeit item, and anything
        /// else is passed to the base lookup.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(String enumItem)
        {
            if (enumItem == BT_EnumSelbstbeteiligungErweitert.Karenzzeit.Wert.ToString()) return BT_EnumSelbstbeteiligungErweitert.Karenzzeit;

            return BT_EnumSelbstbeteiligungBasis.GetEnumItem(enumItem);
        }
    }
}
