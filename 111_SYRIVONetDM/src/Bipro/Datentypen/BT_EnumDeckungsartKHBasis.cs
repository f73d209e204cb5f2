/*
 * Wraps seven values of BT_STE_DeckungsartKHBasis as BT_EnumItem objects and parses their text
 * back into items, throwing a BT_Exception for unknown text. The properties and the checks in
 * GetEnumItem appear in the same order. A match on the last value therefore costs six failed
 * comparisons before it succeeds.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasseAttribute()]
    public class BT_EnumDeckungsartKHBasis : BT_EnumItem
    {
        /// <summary>
        /// Like every property here, this one builds a new item on each access. The numeric
        /// suffixes are not consecutive (11, 13, 16, 17, 18, 51, 52), and nothing in this class
        /// derives them from Wert or checks them against it.
        /// </summary>
        public static BT_EnumDeckungsartKHBasis UnbegrenzteDeckung_11 => new BT_EnumDeckungsartKHBasis { Wert = BT_STE_DeckungsartKHBasis.UnbegrenzteDeckung_11, EnumTyp = typeof(BT_STE_DeckungsartKHBasis) };

        public static BT_EnumDeckungsartKHBasis Mindestdeckungssummen250_13 => new BT_EnumDeckungsartKHBasis { Wert = BT_STE_DeckungsartKHBasis.Mindestdeckungssummen250_13, EnumTyp = typeof(BT_STE_DeckungsartKHBasis) };

        public static BT_EnumDeckungsartKHBasis SonstigeDeckungssummen_16 => new BT_EnumDeckungsartKHBasis { Wert = BT_STE_DeckungsartKHBasis.SonstigeDeckungssummen_16, EnumTyp = typeof(BT_STE_DeckungsartKHBasis) };

        public static BT_EnumDeckungsartKHBasis GesetzlicheDeckungssummen_17 => new BT_EnumDeckungsartKHBasis { Wert = BT_STE_DeckungsartKHBasis.GesetzlicheDeckungssummen_17, EnumTyp = typeof(BT_STE_DeckungsartKHBasis) };

        public static BT_EnumDeckungsartKHBasis Euro2500000Personenschaeden_18 => new BT_EnumDeckungsartKHBasis { Wert = BT_STE_DeckungsartKHBasis.Euro2500000Personenschaeden_18, EnumTyp = typeof(BT_STE_DeckungsartKHBasis) };

        public static BT_EnumDeckungsartKHBasis Euro50000000Pauschal12_51 => new BT_EnumDeckungsartKHBasis { Wert = BT_STE_DeckungsartKHBasis.Euro50000000Pauschal12_51, EnumTyp = typeof(BT_STE_DeckungsartKHBasis) };

        public static BT_EnumDeckungsartKHBasis Euro100000000Pauschal12_52 => new BT_EnumDeckungsartKHBasis { Wert = BT_STE_DeckungsartKHBasis.Euro100000000Pauschal12_52, EnumTyp = typeof(BT_STE_DeckungsartKHBasis) };

		/// <summary>
		/// Returns a freshly built item for the first exact, case-sensitive match between the input
		/// and an item's Wert text. Each comparison reads a property, so a hit on
		/// Euro100000000Pauschal12_52 constructs eight items: seven for the comparisons and one for
		/// the result.
		/// </summary>
		public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			if (enumItem == UnbegrenzteDeckung_11.Wert.ToString()) return UnbegrenzteDeckung_11;
			if (enumItem == Mindestdeckungssummen250_13.Wert.ToString()) return Mindestdeckungssummen250_13;
			if (enumItem == SonstigeDeckungssummen_16.Wert.ToString()) return SonstigeDeckungssummen_16;
			if (enumItem == GesetzlicheDeckungssummen_17.Wert.ToString()) return GesetzlicheDeckungssummen_17;
			if (enumItem == Euro2500000Personenschaeden_18.Wert.ToString()) return Euro2500000Personenschaeden_18;
			if (enumItem == Euro50000000Pauschal12_51.Wert.ToString()) return Euro50000000Pauschal12_51;
			if (enumItem == Euro100000000Pauschal12_52.Wert.ToString()) return Euro100000000Pauschal12_52;
			// Also reached for a null input, which equals none of the seven item texts.
			throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
		}
		}
}
