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
    
    public interface IBT_ProduktbausteinErweiterung
    {
        string TKZ
        {
            get;
            set;
        }
        
        string ID
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> Tarifdatum_DateTime
        {
            get;
            set;
        }
        
        System.Nullable<int> Tarifjahr
        {
            get;
            set;
        }
        
        System.Nullable<bool> DynamikAusVoreinstellungen
        {
            get;
            set;
        }
        
        System.Nullable<bool> VarianteAusVoreinstellungen
        {
            get;
            set;
        }
        
        System.Nullable<decimal> APSumme
        {
            get;
            set;
        }
        
        System.Nullable<decimal> Lebenswert
        {
            get;
            set;
        }
        
        System.Nullable<bool> Substitutiv
        {
            get;
            set;
        }
        
        System.Nullable<bool> ErstelleKeinAngebot
        {
            get;
            set;
        }
        
        System.Nullable<bool> BeginnNichtBekannt
        {
            get;
            set;
        }
        
        BT_UebertragungswerteBerechnet UebertragungswerteBerechnet
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_Kosten> Kosten
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_ReductionInYield> ReductionInYield
        {
            get;
            set;
        }
    }
    
}
