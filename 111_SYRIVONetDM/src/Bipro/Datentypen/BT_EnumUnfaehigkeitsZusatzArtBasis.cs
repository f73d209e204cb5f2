/*
 * Offers the two BT_STE_UnfaehigkeitsZusatzArtBasis members, Rente and Beitragsbefreiung, as newly
 * built BT_EnumItem objects. GetEnumItem maps a string back to one of them by comparing it with
 * each Wert text and throws a BT_Exception otherwise.
 */
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse()]
    public class BT_EnumUnfaehigkeitsZusatzArtBasis : BT_EnumItem
    {
        public static  BT_EnumUnfaehigkeitsZusatzArtBasis Rente
        {
        	 get
        	  {
                 return new BT_EnumUnfaehigkeitsZusatzArtBasis()
                 {
                     Wert = BT_STE_UnfaehigkeitsZusatzArtBasis.Rente,
                     EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzArtBasis)
                 };
        	  }
        }
        public static  BT_EnumUnfaehigkeitsZusatzArtBasis Beitragsbefreiung
        {
        	 get
        	  {
                 return new BT_EnumUnfaehigkeitsZusatzArtBasis()
                 {
                     Wert = BT_STE_UnfaehigkeitsZusatzArtBasis.Beitragsbefreiung,
                     EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzArtBasis)
                 };
        	  }
        }
        
        /// <summary>
        /// Makes at most two checks. A Rente text returns after two allocations and a
        /// Beitragsbefreiung text after three. Any other text, compared ordinally and
        /// case-sensitively, ends in the Fehler-kind BT_Exception.
        /// </summary>
        public static  BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == Rente.Wert.ToString())
                return Rente;
            if (enumItem == Beitragsbefreiung.Wert.ToString())
                return Beitragsbefreiung;
            else
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
        }
    }
}
