/*
 * Declares the Sonderausstattung item class without any item properties. Its GetEnumItem has
 * nothing to compare, so every input, null included, ends in a BT_Exception with a Fehler message.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Sonderausstattungsgrad
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumSonderausstattungBasis : BT_EnumItem
    {
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // enumItem is used only to fill the message text and is never compared.
            string meldung = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
            IBT_Meldung bt_Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung);
            throw new BT_Exception(bt_Meldung);
        }
    }
}
