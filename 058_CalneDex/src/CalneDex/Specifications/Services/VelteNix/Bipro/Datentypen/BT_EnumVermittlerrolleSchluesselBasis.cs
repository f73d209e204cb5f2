/*
 * Declares an enum item class with no values of its own, so its GetEnumItem has nothing to compare
 * against and turns every string, null included, into a BT_Exception naming the input.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using CalneDex.Specifications.Services.VelteNix.Basis;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
	[BT_EnumKlasse]
	public class BT_EnumVermittlerrolleSchluesselBasis : BT_EnumItem
	{
		/// <summary>
		/// Gibt EnumItem von einem string zurück
		/// </summary>
		/// <param name="enumItem">string</param>
		/// <returns>BT_EnumItem</returns>
		public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), "EnummemberNichtGefunden " + enumItem));
		}
	}
}
