/*
 * Wraps the six BT_STE_UnfaehigkeitsZusatzAuspraegungBasis members as BT_EnumItem objects, one
 * static property each, and resolves a string back to one of them. Every property read creates a
 * new item carrying the member in Wert and the enum type in EnumTyp. GetEnumItem relies on those
 * properties for both the comparison text and the returned object. No state is kept between calls.
 * Unmatched input leads to a BT_Exception.
 */
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse()]
    public class BT_EnumUnfaehigkeitsZusatzAuspraegungBasis : BT_EnumItem
    {
        /// <summary>
        /// Most property names repeat an abbreviation after the underscore, while KomfortBU has
        /// none. The lookup depends only on the Wert text, so this naming difference has no effect
        /// on it.
        /// </summary>
        public static  BT_EnumUnfaehigkeitsZusatzAuspraegungBasis EU_EU
        {
        	 get
        	  {
                 return new BT_EnumUnfaehigkeitsZusatzAuspraegungBasis()
                 {
                     Wert = BT_STE_UnfaehigkeitsZusatzAuspraegungBasis.EU_EU,
                     EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzAuspraegungBasis)
                 };
        	  }
        }
        public static  BT_EnumUnfaehigkeitsZusatzAuspraegungBasis EM_EM
        {
        	 get
        	  {
                 return new BT_EnumUnfaehigkeitsZusatzAuspraegungBasis()
                 {
                     Wert = BT_STE_UnfaehigkeitsZusatzAuspraegungBasis.EM_EM,
                     EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzAuspraegungBasis)
                 };
        	  }
        }
        public static  BT_EnumUnfaehigkeitsZusatzAuspraegungBasis BU_BU
        {
        	 get
        	  {
                 return new BT_EnumUnfaehigkeitsZusatzAuspraegungBasis()
                 {
                     Wert = BT_STE_UnfaehigkeitsZusatzAuspraegungBasis.BU_BU,
                     EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzAuspraegungBasis)
                 };
        	  }
        }
        public static  BT_EnumUnfaehigkeitsZusatzAuspraegungBasis KomfortBU
        {
        	 get
        	  {
                 return new BT_EnumUnfaehigkeitsZusatzAuspraegungBasis()
                 {
                     Wert = BT_STE_UnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                     EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzAuspraegungBasis)
                 };
        	  }
        }
        public static  BT_EnumUnfaehigkeitsZusatzAuspraegungBasis UnfallBU_UBU
        {
        	 get
        	  {
                 return new BT_EnumUnfaehigkeitsZusatzAuspraegungBasis()
                 {
                     Wert = BT_STE_UnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU,
                     EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzAuspraegungBasis)
                 };
        	  }
        }
        public static  BT_EnumUnfaehigkeitsZusatzAuspraegungBasis DreadDisease_DD
        {
        	 get
        	  {
                 return new BT_EnumUnfaehigkeitsZusatzAuspraegungBasis()
                 {
                     Wert = BT_STE_UnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD,
                     EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzAuspraegungBasis)
                 };
        	  }
        }
        
        /// <summary>
        /// Tests the members in declared order and returns a fresh item for the first Wert text
        /// equal to enumItem. DreadDisease_DD is checked sixth, so its text leads to five failed
        /// checks, one match and one return read, seven objects in all. Unmatched text throws after
        /// six checks.
        /// </summary>
        public static  BT_EnumItem GetEnumItem(string enumItem)
        {
            // The comparison is ordinal and case-sensitive. Input in a different letter case from
            // the Wert text, for example all lower case, is not found.
            if (enumItem == EU_EU.Wert.ToString())
                return EU_EU;
            if (enumItem == EM_EM.Wert.ToString())
                return EM_EM;
            if (enumItem == BU_BU.Wert.ToString())
                return BU_BU;
            if (enumItem == KomfortBU.Wert.ToString())
                return KomfortBU;
            if (enumItem == UnfallBU_UBU.Wert.ToString())
                return UnfallBU_UBU;
            if (enumItem == DreadDisease_DD.Wert.ToString())
                return DreadDisease_DD;
            else
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
        }
    }
}
