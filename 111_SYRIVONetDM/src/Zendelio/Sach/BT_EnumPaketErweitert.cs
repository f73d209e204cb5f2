/*
 * Extends the base package enumeration with three items, each built fresh on every property
 * access; two of them hide base properties of the same name. Strings are resolved by checking
 * these three items before deferring to BT_EnumPaketBasis.GetEnumItem.
 */
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;


namespace SYRIVO.Net.DM.Zendelio.Sach
{
	/// <summary>
	/// Es stehen folgende enumerierten Werte zur Verfügung:
	/// Komfort
	/// Kompakt
	/// Wohnungsschutzbrief
	/// <para />
	/// </summary>
	[BT_EnumKlasseAttribute()]
	public class BT_EnumPaketErweitert : BT_EnumPaketBasis
	{
		/// <summary>
		/// Komfort
		/// </summary>
        public static new BT_EnumPaketErweitert Komfort { get { return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.Komfort, EnumTyp = typeof(BT_STE_PaketErweitert) }; } }

		/// <summary>
		/// Kompakt
		/// </summary>
        public static new BT_EnumPaketErweitert Kompakt { get { return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.Kompakt, EnumTyp = typeof(BT_STE_PaketErweitert) }; } }

        /// <summary>
        /// Unlike Komfort and Kompakt, this property hides nothing in the base class and exists
        /// only on the extended type.
        /// </summary>
        public static BT_EnumPaketErweitert Wohnungsschutzbrief { get { return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.Wohnungsschutzbrief, EnumTyp = typeof(BT_STE_PaketErweitert) }; } }
        		
        /// <summary>
        /// Liefert den enumerierten Wert anhand des übergebenen Wertes.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // These checks come before the base lookup, so a string matching an extended item
            // yields a BT_EnumPaketErweitert rather than whatever the base would return.
            if (enumItem == BT_EnumPaketErweitert.Komfort.Wert.ToString())
            {
                return BT_EnumPaketErweitert.Komfort;
            }
            if (enumItem == BT_EnumPaketErweitert.Kompakt.Wert.ToString())
            {
                return BT_EnumPaketErweitert.Kompakt;
            }
            if (enumItem == BT_EnumPaketErweitert.Wohnungsschutzbrief.Wert.ToString())
            {
                return BT_EnumPaketErweitert.Wohnungsschutzbrief;
            }
            // Unmatched strings, including null, go to the base lookup, which decides the result
            // for unknown input.
            return BT_EnumPaketBasis.GetEnumItem(enumItem);
        }
    }
}
