/*
 * Extends the cover enumeration of its base class with the sonstigeDeckung value and a string
 * lookup that recognizes that value before deferring to the base class lookup.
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
    public class BT_EnumDeckungErweitert : BT_EnumDeckungBasis
    {
        public static BT_EnumDeckungErweitert sonstigeDeckung { get { return new BT_EnumDeckungErweitert { Wert = BT_STE_DeckungErweitert.sonstigeDeckung, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }
        /// <summary>
        /// This static method hides the base method rather than overriding it, so only calls made
        /// through this class name reach the extra check.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(String enumItem)
        {
            if (enumItem == BT_EnumDeckungErweitert.sonstigeDeckung.Wert.ToString()) return BT_EnumDeckungErweitert.sonstigeDeckung;

            return BT_EnumDeckungBasis.GetEnumItem(enumItem);
        }
    }
}
