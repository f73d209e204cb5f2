/*
 * Declares the extra application data an implementing class must expose with get and set. It
 * covers the application number and place, consent and disclosure flags, free-text notes, and
 * links to enums and types of this namespace. Yes-no items are bool?, so an unanswered item (null)
 * stays distinct from false, and the enum-valued items are nullable for the same reason. The
 * interface fixes only the shape, not any rule between members.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    
    
    public interface IBT_AntragErweiterung
    {
        
        string Antragsnummer { get; set; }
        
        /// <summary>
        /// IBT_BeitragErweiterung declares ObjektID with the same type, so a class implementing
        /// both interfaces needs only one public ObjektID to satisfy both.
        /// </summary>
        string ObjektID { get; set; }
        
        string SonstigeUebergabeform { get; set; }
        
        string Antragsort { get; set; }
        
        System.Nullable<bool> EntbindungSchweigepflicht { get; set; }
        
        System.Nullable<bool> EinwilligungSteuerlicheDatenuebermittlung { get; set; }
        
        /// <summary>
        /// BesondereVereinbarung and BesondereVereinbarungText are independent members. Nothing
        /// here requires the text when the flag is true or clears it when the flag is false.
        /// </summary>
        System.Nullable<bool> BesondereVereinbarung { get; set; }
        
        string BesondereVereinbarungText { get; set; }
        
        /// <summary>
        /// EinwilligungDatenschutz and ErklaerungTodesfall both use BT_ST_Widerspruchsmoeglichkeit,
        /// so each can take any of its 11 values. Null here means no answer at all, which
        /// keineAngabe does not stand in for.
        /// </summary>
        System.Nullable<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Widerspruchsmoeglichkeit> EinwilligungDatenschutz { get; set; }
        
        System.Nullable<bool> EinwilligungDatenschutzTodesfall { get; set; }
        
        System.Nullable<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Widerspruchsmoeglichkeit> ErklaerungTodesfall { get; set; }
        
        System.Nullable<bool> GesundheitsfragenSelbstAusgefuellt { get; set; }
        
        System.Nullable<bool> BeiblaetterVerwendet { get; set; }
        
        System.Nullable<bool> ZulageberechtigungPflegetarif { get; set; }
        
        System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_BedingungUebergabeform> ZusatzformulareUebergabeform { get; set; }
        
        /// <summary>
        /// UebergabeformDokumente uses this namespace's BT_ST_Uebergabeform, while
        /// ZusatzformulareUebergabeform above uses a type from Bipro.Datentypen. The two types are
        /// not interchangeable.
        /// </summary>
        System.Nullable<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Uebergabeform> UebergabeformDokumente { get; set; }
        
        System.Nullable<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_UnterzeichnenderBav> Unterzeichnender { get; set; }
        
        System.Nullable<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ElektronischeUnterschriftArt> ElektronischeUnterschriftArt { get; set; }
        
        System.Nullable<bool> ZusatzFormulareAusfuellenJN { get; set; }
        
        System.Nullable<bool> BedingungAusgehaendigt { get; set; }
        
        System.Nullable<bool> ZusaetzlicheInformationenAusgehaendigt { get; set; }
        
        System.Nullable<bool> WerbungErwuenscht { get; set; }
        
        System.Nullable<bool> EinwilligungSpeicherungDateiupload { get; set; }
        
        System.Nullable<bool> BelehrungAkzeptiert { get; set; }
        
        System.Nullable<bool> PersonMitPEP { get; set; }
        
        System.Nullable<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_HerkunftVermoegenswerte> HerkunftVermoegenswerte { get; set; }
        
        string SonstigeHerkunftVermoegenswerte { get; set; }
        
        string SonstigeVereinbarungen { get; set; }
        
        string ZweckDerVersicherung { get; set; }
        
        string AbschlussGrund { get; set; }
        
        string ConsumerKey { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_AbweichenderPostempfaenger AbweichenderPostempfaenger { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Erfasser ErfasserVU { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_GruppenvertragspartnerId GruppenvertragspartnerId { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_EmpfaengerBeitragsrueckerstattung EmpfaengerBeitragsrueckerstattung { get; set; }
    }
}
