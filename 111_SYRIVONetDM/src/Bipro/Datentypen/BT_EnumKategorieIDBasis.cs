namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500161</para>
    /// 
    /// <para>Beschreibung: Die Kategorie-ID ist eindeutig vergeben durch den SpartenKatalog 
    /// (beschrieben in Accounting-Suite v2.1, Kap. 3.6.3.5)</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /PRODUKTINFORMATION/INFO/ASSEKU/KATEGORIEID
    /// Berechnung (BiPRO): /PRODUKTINFORMATION/DECKUNGSVARIANTEN/DECKUNGSVARIANTE/KATEGORIEID
    /// Berechnung (BiPRO): /NORMIERTE/DECKUNGSVARIANTE/KATEGORIEID
    /// Berechnung (BiPRO): /ALTERNATIVTARIF/KATEGORIEID
    /// Berechnung (BiPRO): /KUNDEN_STAMM/SPARTE_KUNDE_LISTE/SPARTE_KUNDE/KATEGORIEID</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumKategorieIDBasis : BT_EnumItem
    {
        /// <summary>
        /// Every read of this property builds a new instance, so two reads are never the same
        /// reference. Compare items by Wert, not by reference.
        /// </summary>
        public static BT_EnumKategorieIDBasis Abschlag
        {
            get
            {
                // EnumTyp is set next to Wert so that code holding only the BT_EnumItem base can
                // still tell which enum Wert belongs to.
                return new BT_EnumKategorieIDBasis { Wert = BT_STE_KategorieIDBasis.Abschlag, EnumTyp = typeof(BT_STE_KategorieIDBasis) };
            }
        }

        public static BT_EnumKategorieIDBasis Zuschlag
        {
            get
            {
                return new BT_EnumKategorieIDBasis { Wert = BT_STE_KategorieIDBasis.Zuschlag, EnumTyp = typeof(BT_STE_KategorieIDBasis) };
            }
        }
        
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // The match is on the text of Wert, which for an enum value is the member name, such
            // as "Abschlag". The == test is ordinal and case-sensitive, so "abschlag" or "
            // Abschlag" falls through to the exception.
            if (enumItem == Abschlag.Wert.ToString())
            {
                // This returns a new instance, not the one used in the comparison above.
                return Abschlag;
            }
            if (enumItem == Zuschlag.Wert.ToString())
            {
                return Zuschlag;
            }
				// Null, empty or unknown text all reach this point. The resource text is a format
				// string whose {0} receives the input text.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				// The lookup never returns null. A caller that wants a fallback must catch
				// BT_Exception.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
