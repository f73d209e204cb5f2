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
    
    public interface IBT_UebertragungswerteBerechnet
    {
        System.Nullable<decimal> UebertragungswertAmbulant
        {
            get;
            set;
        }
        
        System.Nullable<decimal> UebertragungswertStationaer
        {
            get;
            set;
        }
        
        System.Nullable<decimal> UebertragungswertZahn
        {
            get;
            set;
        }
        
        System.Nullable<decimal> AnrechenbarerUebertragungswertAmbulant
        {
            get;
            set;
        }
        
        System.Nullable<decimal> AnrechenbarerUebertragungswertStationaer
        {
            get;
            set;
        }
        
        System.Nullable<decimal> AnrechenbarerUebertragungswertZahn
        {
            get;
            set;
        }
    }
    
}
