/*
 * Wraps the five members of BT_STE_BeitragBasis as BT_EnumItem instances and converts member text
 * back into them. Each property returns a new object on every read. GetEnumItem tests the
 * properties in order and throws a BT_Exception when none matches.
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
	public class BT_EnumBeitragBasis : BT_EnumItem
	{
		/// <summary>
		/// In der Zahlungsweise wurde der Gesamtbeitrag gemäß Inkasso-Settings für der Antragspositionart Hauptvertrag und Zusatz ermittelt.
		/// </summary>
		public static BT_EnumBeitragBasis GesamtbeitragGemaessInkl_01
		{
			// Wert holds the enum member and EnumTyp holds its type. Both are set on a new object
			// each time, so returned items are never shared between callers.
			get { return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.GesamtbeitragGemaessInkl_01, EnumTyp = typeof(BT_STE_BeitragBasis) }; }
		}

		public static BT_EnumBeitragBasis Nettobeitrag_ZuZahlender_02
		{
			get { return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.Nettobeitrag_ZuZahlender_02, EnumTyp = typeof(BT_STE_BeitragBasis) }; }
		}

		public static BT_EnumBeitragBasis TarifbeitragOhneGesetzlichen_04
		{
			get { return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.TarifbeitragOhneGesetzlichen_04, EnumTyp = typeof(BT_STE_BeitragBasis) }; }
		}

		public static BT_EnumBeitragBasis BeiFondsgebundenenDerGem_05
		{
			get { return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.BeiFondsgebundenenDerGem_05, EnumTyp = typeof(BT_STE_BeitragBasis) }; }
		}

		public static BT_EnumBeitragBasis BeiFondsgebundenenDerDer_06
		{
			get { return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.BeiFondsgebundenenDerDer_06, EnumTyp = typeof(BT_STE_BeitragBasis) }; }
		}

		/// <summary>
		/// The input must equal a member name exactly. For example, "Nettobeitrag_ZuZahlender_02"
		/// matches on the second test. A value such as "02", or the name in different casing, falls
		/// through to the exception.
		/// </summary>
		public static BT_EnumItem GetEnumItem(string enumItem)
		{
			if (enumItem == GesamtbeitragGemaessInkl_01.Wert.ToString())
				return BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;

			if (enumItem == Nettobeitrag_ZuZahlender_02.Wert.ToString())
				return BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02;

			if (enumItem == TarifbeitragOhneGesetzlichen_04.Wert.ToString())
				return BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04;

			if (enumItem == BeiFondsgebundenenDerGem_05.Wert.ToString())
				return BT_EnumBeitragBasis.BeiFondsgebundenenDerGem_05;

			if (enumItem == BeiFondsgebundenenDerDer_06.Wert.ToString())
				return BT_EnumBeitragBasis.BeiFondsgebundenenDerDer_06;

			// Null input also ends here. The message text embeds the input through the
			// EnummemberNichtGefunden resource format.
			throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, string.Format(Resources.EnummemberNichtGefunden, enumItem)));
		}
	}
}
