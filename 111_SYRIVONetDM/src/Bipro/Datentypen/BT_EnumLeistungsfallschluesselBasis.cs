/*
 * Maps the three members of the BT_STE_LeistungsfallschluesselBasis enumeration onto BT_EnumItem
 * objects and back. Each static property builds a new item holding the member in Wert and the enum
 * type in EnumTyp. GetEnumItem checks in declaration order and returns the item whose
 * Wert.ToString() equals the given string, or throws a BT_Exception with an error message.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500202</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /PRODUKTINFORMATION/BEDINGUNGEN/BEDINGUNG/LEISTUNG/LEISTUNGSFALL</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumLeistungsfallschluesselBasis : BT_EnumItem
    {
        public static BT_EnumLeistungsfallschluesselBasis Pflegebeduerftigkeit1
        {
            get
            {
                // A fresh object per read means callers never share an item through this property
                // and may change its Wert or EnumTyp without affecting later reads.
                return new BT_EnumLeistungsfallschluesselBasis { Wert = BT_STE_LeistungsfallschluesselBasis.Pflegebeduerftigkeit1, EnumTyp = typeof(BT_STE_LeistungsfallschluesselBasis) };
            }
        }

        public static BT_EnumLeistungsfallschluesselBasis Pflegebeduerftigkeit2
        {
            get
            {
                return new BT_EnumLeistungsfallschluesselBasis { Wert = BT_STE_LeistungsfallschluesselBasis.Pflegebeduerftigkeit2, EnumTyp = typeof(BT_STE_LeistungsfallschluesselBasis) };
            }
        }

        public static BT_EnumLeistungsfallschluesselBasis Pflegebeduerftigkeit3
        {
            get
            {
                return new BT_EnumLeistungsfallschluesselBasis { Wert = BT_STE_LeistungsfallschluesselBasis.Pflegebeduerftigkeit3, EnumTyp = typeof(BT_STE_LeistungsfallschluesselBasis) };
            }
        }
        
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // String equality here is ordinal and case-sensitive. For example, input that differs
            // in letter case from the Wert text of Pflegebeduerftigkeit1 falls through all three
            // tests to the throw.
            if (enumItem == Pflegebeduerftigkeit1.Wert.ToString())
            {
                return Pflegebeduerftigkeit1;
            }
            if (enumItem == Pflegebeduerftigkeit2.Wert.ToString())
            {
                return Pflegebeduerftigkeit2;
            }
            if (enumItem == Pflegebeduerftigkeit3.Wert.ToString())
            {
                return Pflegebeduerftigkeit3;
            }
				// Null input also ends here, since it equals none of the three texts, and its
				// place in the formatted message is left empty.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
