/*
 * Wraps a single BT_STE_BetriebsartBasis value as a BT_EnumItem and maps its text form back to
 * that item; any other text raises an error.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasseAttribute()]
    public class BT_EnumBetriebsartBasis : BT_EnumItem
    {
        /// <summary>
        /// Because this property is expression-bodied, every read builds a new instance instead of
        /// sharing one.
        /// </summary>
        public static BT_EnumBetriebsartBasis KeineZuschlagspflichtige_000000 => new BT_EnumBetriebsartBasis { Wert = BT_STE_BetriebsartBasis.KeineZuschlagspflichtige_000000, EnumTyp = typeof(BT_STE_BetriebsartBasis) };

		public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			// Exact, case-sensitive string match; a null input never matches and falls through to
			// the throw.
			if (enumItem == KeineZuschlagspflichtige_000000.Wert.ToString()) return KeineZuschlagspflichtige_000000;
			throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
		}
		}
}
