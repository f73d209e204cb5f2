/*
 * Declares an enum-item class that has no items, so its lookup has nothing to compare against and
 * fails for every input.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasseAttribute()]
    public class BT_EnumBerufsgruppeBasis : BT_EnumItem
    {
		public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			// No check comes before this throw, so this method always throws.
			throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
		}
    }
}
