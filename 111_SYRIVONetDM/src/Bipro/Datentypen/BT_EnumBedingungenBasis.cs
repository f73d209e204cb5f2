/*
 * Declares an enum item class with no members of its own, so its GetEnumItem throws a BT_Exception
 * for every input, null and empty strings included.
 */
using System.Xml.Serialization;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	/// <summary>
	/// Eine Spezielle Liste
	/// </summary>
 	[BT_EnumKlasse()]
	public class BT_EnumBedingungenBasis : BT_EnumItem
	{
        public static BT_EnumItem GetEnumItem(string enumItem)
		{
			throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, string.Format(Resources.EnummemberNichtGefunden, enumItem)));
		}
	}
}
