/*
 * An enum item class without any named values, whose lookup therefore fails for every string it is
 * given.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse()]
    public class BT_EnumTarifgenerationBasis : BT_EnumItem
    {
        /// <summary>
        /// Every call throws the Fehler-kind BT_Exception, with enumItem formatted into the
        /// message.
        /// </summary>
        public static  BT_EnumItem GetEnumItem(string enumItem)
        {
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
        }
    }
}
