/*
 * Wraps each value of BT_STE_BeitragBasis in a BT_EnumItem and turns the value's string form back
 * into such an item. Every static property builds a new instance on each read, with Wert set to
 * one value and EnumTyp set to that enum type. GetEnumItem compares the input against each
 * property's Wert.ToString() in turn and throws a BT_Exception when nothing matches.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using CalneDex.Specifications.Services.VelteNix.Basis;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
	[BT_EnumKlasse]
	public class BT_EnumBeitragBasis : BT_EnumItem
	{
		/// <summary>
		/// Returns a new object on every read, so two reads are never the same reference, and
		/// changing Wert on one copy leaves later reads untouched.
		/// </summary>
		public static BT_EnumBeitragBasis GesamtbeitragGemaessInkl_01
		{
			get
			{
				return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.GesamtbeitragGemaessInkl_01, EnumTyp = typeof(BT_STE_BeitragBasis) };
			}
		}

		public static BT_EnumBeitragBasis Nettobeitrag_ZuZahlender_02
		{
			get
			{
				return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.Nettobeitrag_ZuZahlender_02, EnumTyp = typeof(BT_STE_BeitragBasis) };
			}
		}

		public static BT_EnumBeitragBasis TarifbeitragOhneGesetzlichen_04
		{
			get
			{
				return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.TarifbeitragOhneGesetzlichen_04, EnumTyp = typeof(BT_STE_BeitragBasis) };
			}
		}

		public static BT_EnumBeitragBasis BeiFondsgebundenenDerGem_05
		{
			get
			{
				return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.BeiFondsgebundenenDerGem_05, EnumTyp = typeof(BT_STE_BeitragBasis) };
			}
		}

		public static BT_EnumBeitragBasis BeiFondsgebundenenDerDer_06
		{
			get
			{
				return new BT_EnumBeitragBasis { Wert = BT_STE_BeitragBasis.BeiFondsgebundenenDerDer_06, EnumTyp = typeof(BT_STE_BeitragBasis) };
			}
		}

		/// <summary>
		/// Hides the base GetEnumItem rather than overriding it. The string == used here is ordinal
		/// and case-sensitive, so an input that differs only in letter case, or a null input,
		/// matches none of the five checks and ends in the exception.
		/// </summary>
		public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			if (enumItem == GesamtbeitragGemaessInkl_01.Wert.ToString()) return GesamtbeitragGemaessInkl_01;
			if (enumItem == Nettobeitrag_ZuZahlender_02.Wert.ToString()) return Nettobeitrag_ZuZahlender_02;
			if (enumItem == TarifbeitragOhneGesetzlichen_04.Wert.ToString()) return TarifbeitragOhneGesetzlichen_04;
			if (enumItem == BeiFondsgebundenenDerGem_05.Wert.ToString()) return BeiFondsgebundenenDerGem_05;
			if (enumItem == BeiFondsgebundenenDerDer_06.Wert.ToString()) return BeiFondsgebundenenDerDer_06;
			throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), "EnummemberNichtGefunden " + enumItem));
		}
	}
}
