namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500215</para>
    /// 
    /// <para>Beschreibung: Schlüsselnummern für Leistungsausschlüsse</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /PRODUKTINFORMATION/BESTEHENDEVERSICHER/BESTEHENDEVERS/LEISTAUSSCSCHL</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumLeistungsausschlussBasis : BT_EnumItem
    {
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
				// This value set defines no members, so the lookup always throws, whatever the
				// input, including null and the empty string.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				// The error is built the same way as in the other value sets, through the
				// BT_MeldungsFactory singleton with BT_Allgemein and no context object.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
