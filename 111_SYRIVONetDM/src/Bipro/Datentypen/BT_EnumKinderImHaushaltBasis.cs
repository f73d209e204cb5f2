/*
 * Wraps the three members of the BT_STE_KinderImHaushaltBasis enumeration as BT_EnumItem objects
 * and maps text back to them. Each static property builds an item holding the member in Wert and
 * its enum type in EnumTyp. GetEnumItem tests the input against those properties in declaration
 * order and throws when none matches.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500209</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /PRODUKTINFORMATION/UNFALLKOMPLIGHT/ALLGEMEIN/KINDERHH</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumKinderImHaushaltBasis : BT_EnumItem
    {
        public static BT_EnumKinderImHaushaltBasis Keine_00
        {
            get
            {
                // A new object is built on every read, so changing a returned item's Wert or
                // EnumTyp does not affect later reads of this property.
                return new BT_EnumKinderImHaushaltBasis { Wert = BT_STE_KinderImHaushaltBasis.Keine_00, EnumTyp = typeof(BT_STE_KinderImHaushaltBasis) };
            }
        }

        public static BT_EnumKinderImHaushaltBasis AlleKinderUnter14Jahre_01
        {
            get
            {
                return new BT_EnumKinderImHaushaltBasis { Wert = BT_STE_KinderImHaushaltBasis.AlleKinderUnter14Jahre_01, EnumTyp = typeof(BT_STE_KinderImHaushaltBasis) };
            }
        }

        public static BT_EnumKinderImHaushaltBasis MinEinKindIst14JahreOder_02
        {
            get
            {
                return new BT_EnumKinderImHaushaltBasis { Wert = BT_STE_KinderImHaushaltBasis.MinEinKindIst14JahreOder_02, EnumTyp = typeof(BT_STE_KinderImHaushaltBasis) };
            }
        }
        
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // String == is ordinal and case-sensitive, so input that differs from Wert.ToString()
            // only in letter case or surrounding spaces matches nothing. A null input also matches
            // nothing and reaches the throw.
            if (enumItem == Keine_00.Wert.ToString())
            {
                return Keine_00;
            }
            if (enumItem == AlleKinderUnter14Jahre_01.Wert.ToString())
            {
                return AlleKinderUnter14Jahre_01;
            }
            if (enumItem == MinEinKindIst14JahreOder_02.Wert.ToString())
            {
                return MinEinKindIst14JahreOder_02;
            }
				// Reached only when no branch matched. A member added to the enumeration needs its
				// own property and branch above, or its text ends here.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
