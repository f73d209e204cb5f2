/*
 * Extends BT_EnumBedingungenBasis with two further values. Each static property builds a fresh
 * item whose Wert is the matching BT_STE_BedingungenErweitert member and whose EnumTyp records
 * that enum type. GetEnumItem maps a string back to one of these items and passes any other string
 * to the base lookup.
 */
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [BT_EnumKlasse()]
    public class BT_EnumBedingungenErweitert : BT_EnumBedingungenBasis
    {
        public static BT_EnumBedingungenErweitert AKB201003_201003
        {
            get
            {
                // A new object is made on every read, so two reads are equal in content but never
                // the same reference.
                BT_EnumBedingungenErweitert enumWert = new BT_EnumBedingungenErweitert();
                enumWert.Wert = BT_STE_BedingungenErweitert.AKB201003_201003;
                enumWert.EnumTyp = typeof(BT_STE_BedingungenErweitert);
                return enumWert;
            }
        }
        public static BT_EnumBedingungenErweitert AKB201010_201010
        {
            get
            {
                BT_EnumBedingungenErweitert enumWert = new BT_EnumBedingungenErweitert();
                enumWert.Wert = BT_STE_BedingungenErweitert.AKB201010_201010;
                enumWert.EnumTyp = typeof(BT_STE_BedingungenErweitert);
                return enumWert;
            }
        }

        /// <summary>
        /// Hides the base lookup with new, so a call made through
        /// BT_EnumBedingungenBasis.GetEnumItem runs only the base version.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == AKB201003_201003.Wert.ToString())
            {
                return AKB201003_201003;
            }
            else
            if (enumItem == AKB201010_201010.Wert.ToString())
            {
                return AKB201010_201010;
            }
            else
            {
                return BT_EnumBedingungenBasis.GetEnumItem(enumItem);
            }
        }

        public BT_EnumBedingungenErweitert() : base ()
        {
        }
    }
}
