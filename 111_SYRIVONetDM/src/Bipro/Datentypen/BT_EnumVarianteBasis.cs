/*
 * Declares an enum item class with no named values. Its lookup can therefore never succeed and
 * fails for any string.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse()]
    public class BT_EnumVarianteBasis : BT_EnumItem
    {
        /// <summary>
        /// Always throws the not-found BT_Exception, whatever enumItem holds, including null.
        /// </summary>
        public static  BT_EnumItem GetEnumItem(string enumItem)
        {
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
        }
    }
}
