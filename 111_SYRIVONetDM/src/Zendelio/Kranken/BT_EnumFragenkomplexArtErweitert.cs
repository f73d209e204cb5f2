/*
 * Adds the single value Sonstige to BT_EnumFragenkomplexArtBasis, building a new item on each read
 * and mapping its string form back to it in GetEnumItem.
 */
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    [BT_EnumKlasse()]
    public class BT_EnumFragenkomplexArtErweitert : BT_EnumFragenkomplexArtBasis
    {
        public static BT_EnumFragenkomplexArtErweitert Sonstige
        {
            get
            {
                BT_EnumFragenkomplexArtErweitert enumWert = new BT_EnumFragenkomplexArtErweitert();
                enumWert.Wert = BT_STE_FragenkomplexArtErweitert.Sonstige;
                enumWert.EnumTyp = typeof(BT_STE_FragenkomplexArtErweitert);
                return enumWert;
            }
        }

        /// <summary>
        /// Hides the base method. Any string other than the string form of Sonstige, null included,
        /// goes to the base lookup; matching here is ordinal and case-sensitive.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == Sonstige.Wert.ToString())
            {
                return Sonstige;
            }
            else
            {
                return BT_EnumFragenkomplexArtBasis.GetEnumItem(enumItem);
            }
        }

        public BT_EnumFragenkomplexArtErweitert() : base ()
        {
        }
    }
}
