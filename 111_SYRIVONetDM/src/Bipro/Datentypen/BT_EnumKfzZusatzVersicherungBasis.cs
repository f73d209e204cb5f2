namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500171</para>
    /// 
    /// <para>Beschreibung: Eigenschaft eines Fahrzeugs; boolscher Wert, ja/nein ob Grunddeckung 
    /// ausreichend/unzureichend ..
    /// 
    /// Das Attribut GRUNDDECKUNGSAUSREICHEND ist IMMER auf 0 zu setzen. 
    /// Bei Sonderklasse ist immer unzureichend *Korrektur v1.9.1</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /PRODUKTINFORMATION/FAHRZEUGINFORMATION/VDDLIST/VDD/ZUSATZDAT0</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumKfzZusatzVersicherungBasis : BT_EnumItem
    {
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
				// This value set defines no members, so every input, including null and empty,
				// ends here. Every call to this method throws.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				// The message is built through the BT_MeldungsFactory singleton with BT_Allgemein
				// and no further context object, the same as in the other value sets.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
