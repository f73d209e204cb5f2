using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// One pension commitment.
    /// </summary>
    public interface IBT_Versorgung 
    {
        /// <summary> Ausfinanzierungsgrad </summary>
        [DataMember]
        decimal? Ausfinanzierungsgrad { get; set; }

        /// <summary>   Auszahlungsweise</summary>
        [DataMember]
        BT_ST_Zahlungsweise? Auszahlungsweise { get; set; }

        /// <summary> Betrag der Kapitalisierung (Einmalbetrag, Rentenzahlung) </summary>
        [DataMember]
        decimal? Betrag { get; set; }

        /// <summary>   Rückzudeckende Leistung</summary>
        [DataMember]
        decimal? RuckzudeckendeLeistung { get; set; }

        /// <summary> Alter zum Ende der Versorgung (Rentenbeginn) </summary>
        [DataMember]
        int? Endalter { get; set; }

        /// <summary> Prozentsatz der Leistung (Gesamtversorgungsart, Versorgungsart je Beitragssatzzusage) </summary>
        [DataMember]
        decimal? Prozentsatz { get; set; }
        
        /// <summary>   Rente aus Kapital</summary>
        BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag> RenteAusKapital { get; set; }

        /// <summary>
        /// Increase and Steigerung have no DataMember attribute.
        /// </summary>
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik LeistungsErhoehung { get; set; }

        BT_Steigerung Steigerung { get; set; }
    }
}
