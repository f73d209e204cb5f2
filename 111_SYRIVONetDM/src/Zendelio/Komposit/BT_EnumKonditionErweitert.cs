/*
 * Adds five extra Kondition values on top of BT_EnumKonditionBasis. Each value is a static
 * property that builds a fresh wrapper pairing a BT_STE_KonditionErweitert value with that enum
 * type. GetEnumItem turns a string back into a wrapper by checking these five in order and handing
 * anything else to the base lookup, so one call resolves both extended and base items.
 */
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
	#region BT_STE_KonditionErweitert
	/// <summary>
	/// Zuordnung der Condition.
	/// </summary>
	[BT_EnumKlasseAttribute()]
	public class BT_EnumKonditionErweitert: SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKonditionBasis
	{
		/// <summary>
		/// Each read allocates a new object, so two reads are never the same reference; compare
		/// their Wert instead.
		/// </summary>
		public static BT_EnumKonditionErweitert Rahmenvertragsnachlass { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Rahmenvertragsnachlass, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
		public static BT_EnumKonditionErweitert Zahlwegzuschlag { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Zahlwegzuschlag, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
		public static BT_EnumKonditionErweitert FamilienSchutz { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.FamilienSchutz, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
		public static BT_EnumKonditionErweitert Altersbonus { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Altersbonus, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
		public static BT_EnumKonditionErweitert Beruf { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Beruf, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
		/// <summary>
		/// Declared with new rather than override, so code that calls the base class's GetEnumItem
		/// directly never reaches these five items.
		/// </summary>
		public static new BT_EnumItem GetEnumItem(string enumItem)
		{
			// The match is an exact, case-sensitive string comparison, and each test builds a
			// throwaway wrapper only to read its Wert.
			if (enumItem == BT_EnumKonditionErweitert.Rahmenvertragsnachlass.Wert.ToString())
				return BT_EnumKonditionErweitert.Rahmenvertragsnachlass;
			if (enumItem == BT_EnumKonditionErweitert.Zahlwegzuschlag.Wert.ToString())
				return BT_EnumKonditionErweitert.Zahlwegzuschlag;
			if (enumItem == BT_EnumKonditionErweitert.FamilienSchutz.Wert.ToString())
				return BT_EnumKonditionErweitert.FamilienSchutz;
			if (enumItem == BT_EnumKonditionErweitert.Altersbonus.Wert.ToString())
				return BT_EnumKonditionErweitert.Altersbonus;
			if (enumItem == BT_EnumKonditionErweitert.Beruf.Wert.ToString())
				return BT_EnumKonditionErweitert.Beruf;
			
			// A null string or one that matches none of the five falls through to the base lookup,
			// which decides the result.
			return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKonditionBasis.GetEnumItem(enumItem);
		}
	} //BT_EnumKonditionErweitert
	#endregion
}
