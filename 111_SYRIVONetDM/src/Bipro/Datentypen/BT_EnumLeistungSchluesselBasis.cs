namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500198</para>
    /// 
    /// <para>Beschreibung: Schlüssel für Leistungsarten und weitere Unterscheidungsmerkmale in 
    /// Verbindung mit dem GJ-Schlüssel</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /PRODUKTINFORMATION/BEDINGUNGEN/BEDINGUNG/LEISTUNG/LEISTUNGSCHL</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumLeistungSchluesselBasis : BT_EnumItem
    {
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
				// No members are defined, so every call ends here and throws. This holds for null
				// and empty input as well.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				// Callers get a BT_Exception, never null. A lookup against this set cannot succeed
				// until members and branches are added.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
