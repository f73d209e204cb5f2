namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using System;
    using System.Xml.Serialization;
    using SYRIVO.Net.DB;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Partner;
    
    public interface IBT_BestehendesWertkonto
    {
        System.Nullable<int> AnzahlMitarbeiter
        {
            get;
            set;
        }
        
        string ArtRueckdeckung
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> DatumVereinbarung_DateTime
        {
            get;
            set;
        }
        
        System.Nullable<bool> RueckdeckungAltersteilzeit
        {
            get;
            set;
        }
        
        System.Nullable<bool> VereinbarungAltersteilzeit
        {
            get;
            set;
        }
        
        BT_InformationArbeitnehmer InformationArbeitnehmer
        {
            get;
            set;
        }
    }
    
}
