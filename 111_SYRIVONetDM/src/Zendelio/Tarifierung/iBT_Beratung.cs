/*
 * Describes a consultation record an implementer must expose: follow-up and signature dates,
 * interest flags, amounts, places, and lists of participants and recommendations. Dates are
 * DateTime? and amounts are decimal?, so null marks a missing entry rather than MinValue or zero.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using System;
    
    
    public interface IBT_Beratung
    {
        
        System.Nullable<System.DateTime> FolgeTermin_DateTime { get; set; }
        
        System.Nullable<bool> InteresseTerminLeben { get; set; }
        
        System.Nullable<bool> InteresseTerminKranken { get; set; }
        
        System.Nullable<bool> InteresseTerminSchaden { get; set; }
        
        /// <summary>
        /// InteresseTermin is a separate bool? beside the three line-specific interest flags; the
        /// interface does not derive it from them.
        /// </summary>
        System.Nullable<bool> InteresseTermin { get; set; }
        
        string InteresseTerminBeschreibung { get; set; }
        
        /// <summary>
        /// GespraechBeginn and GespraechEnde are plain strings, unlike the DateTime? members. The
        /// type therefore imposes no format on them and no order between start and end.
        /// </summary>
        string GespraechBeginn { get; set; }
        
        string GespraechEnde { get; set; }
        
        System.Nullable<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_BruttoNetto> Bedarfsanalyse { get; set; }
        
        System.Nullable<decimal> GewuenschteAbsicherung { get; set; }
        
        string Hinweise { get; set; }
        
        System.Nullable<decimal> MaximalerAufwand { get; set; }
        
        /// <summary>
        /// OrtDerBeratung and OrtDerBeratungAuswahl are separate strings, and nothing here keeps
        /// them consistent.
        /// </summary>
        string OrtDerBeratung { get; set; }
        
        System.Nullable<System.DateTime> DatumDerBeratung_DateTime { get; set; }
        
        string OrtDerBeratungAuswahl { get; set; }
        
        string OrtUnterschriftKunde { get; set; }
        
        System.Nullable<System.DateTime> DatumUnterschriftKunde_DateTime { get; set; }
        
        string OrtUnterschriftVermittler { get; set; }
        
        System.Nullable<System.DateTime> DatumUnterschriftVermittler_DateTime { get; set; }
        
        System.Nullable<bool> Beratungsverzicht { get; set; }
        
        /// <summary>
        /// The list-valued members are settable BT_List references, so either null or a list can be
        /// assigned to them.
        /// </summary>
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_GespraechsPartner> WeitereGespraechsTeilnehmer { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungBeendigungVersicherung BeratungBeendigungVersicherung { get; set; }
        
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Empfehlung> Empfehlung { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungVorkenntnisKunde BeratungVorkenntnisKunde { get; set; }
        
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungBeendigungVersicherungWeiterePersonen> BeratungBeendigungVersicherungWeiterePersonen { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Anlass Anlass { get; set; }
    }
}
