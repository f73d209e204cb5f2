/*
 * Declares an enum item class with no named values, so its lookup has nothing to match and rejects
 * every input.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse()]
    public class BT_EnumTarifbezeichnungBasis : BT_EnumItem
    {
        /// <summary>
        /// Throws the not-found BT_Exception for any enumItem, a null one included.
        /// </summary>
        public static  BT_EnumItem GetEnumItem(string enumItem)
        {
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
        }
    }
}
