/*
 * Wraps the three values of BT_STE_AusbildungsartBasis as BT_EnumItem objects, with each property
 * building a new instance per read and setting Wert and EnumTyp. GetEnumItem maps a string back to
 * one of them by exact, case-sensitive comparison with the string form of each Wert, and throws
 * BT_Exception when none match.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SerializableAttribute = System.SerializableAttribute;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Item fürs Enum
    /// </summary>
    [BT_EnumKlasseAttribute]
	//Diese Klasse wurde durch ein Genertorprogramm generiert.

	public class BT_EnumAusbildungsartBasis : BT_EnumItem
    {
		
		/// <summary>
		/// SchulischeAusbildung
		/// </summary>
		public static BT_EnumAusbildungsartBasis SchulischeAusbildung 
		{
	        get
	        {
				return new BT_EnumAusbildungsartBasis(){Wert = BT_STE_AusbildungsartBasis.SchulischeAusbildung, EnumTyp = typeof(BT_STE_AusbildungsartBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// BeruflicheAusbildung
		/// </summary>
		public static BT_EnumAusbildungsartBasis BeruflicheAusbildung 
		{
	        get
	        {
				return new BT_EnumAusbildungsartBasis(){Wert = BT_STE_AusbildungsartBasis.BeruflicheAusbildung, EnumTyp = typeof(BT_STE_AusbildungsartBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Studium
		/// </summary>
		public static BT_EnumAusbildungsartBasis Studium 
		{
	        get
	        {
				return new BT_EnumAusbildungsartBasis(){Wert = BT_STE_AusbildungsartBasis.Studium, EnumTyp = typeof(BT_STE_AusbildungsartBasis)};
            }
	    }
	    	    		

        /// <summary>
        /// Zugriff auf die Items anhand des strings
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
			// Tests run in the order SchulischeAusbildung, BeruflicheAusbildung, Studium. A
			// Studium string takes three comparisons, building three throwaway instances before a
			// fourth is returned.
			if (enumItem == SchulischeAusbildung.Wert.ToString())
			{
				return SchulischeAusbildung;
			}
		
			if (enumItem == BeruflicheAusbildung.Wert.ToString())
			{
				return BeruflicheAusbildung;
			}
		
			if (enumItem == Studium.Wert.ToString())
			{
				return Studium;
			}
		
            // Reached for any unmatched string, including null, which the format call writes as
            // empty text. The method never returns null.
            var factory = BT_Singleton<BT_MeldungsFactory>.Instance;
            var meldungsText = String.Format(Resources.EnummemberNichtGefunden, enumItem);
            throw new BT_Exception(factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldungsText));
        }
    }
}
