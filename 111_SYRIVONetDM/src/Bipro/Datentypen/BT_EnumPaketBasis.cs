namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500172</para>
    /// 
    /// <para>Beschreibung: Beschreibung v.1.8 gelöscht da PAKETID wird nicht mehr verwendet.
    /// 
    /// Bei AGENTUR (Kommunikationspartner) –&gt; PAKETID wird bei OBJEKTANGABEN 
    /// übernommen. 
    /// 
    /// Datentyp zu A 1100252 von N3 auf AN5</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /BESTANDSINFORMATION/TRAEGER/VERTRAG/OBJEKTHERKUNFT/100237
    /// Berechnung (BiPRO): /BESTANDSINFORMATION/OBJEKTIVE_VERSICHERUNGSDATEN/VTRG_P_VSTRK_LST/VTRG_P_VSTRK/VTRGPVSTRK_K_VERSTRAEGER/VTRG_K_VERSTRAEGER/100237</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumPaketBasis : BT_EnumItem
    {
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
				// No members are defined for this value set, so the method always throws, for
				// every input including null and the empty string.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				// As in the other value sets, the message uses BT_Allgemein with no context
				// object. Callers never receive null from this lookup.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
