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
    
    public interface IBT_Unternehmensdaten
    {
        System.Nullable<int> AnzahlFamilienangehoerige
        {
            get;
            set;
        }
        
        System.Nullable<int> AnzahlGeschaeftsfuehrer
        {
            get;
            set;
        }
        
        System.Nullable<int> AnzahlHaupterwerb
        {
            get;
            set;
        }
        
        System.Nullable<int> AnzahlUeberBbgGrv
        {
            get;
            set;
        }
        
        System.Nullable<bool> BavVorhanden
        {
            get;
            set;
        }
        
        System.Nullable<bool> Betriebsrat
        {
            get;
            set;
        }
        
        string Branche
        {
            get;
            set;
        }
        
        System.Nullable<int> Fluktuationsrate
        {
            get;
            set;
        }
        
        System.Nullable<bool> Mindestlohn
        {
            get;
            set;
        }
        
        System.Nullable<bool> Tarifvertrag
        {
            get;
            set;
        }
        
        string TarifvertragName
        {
            get;
            set;
        }
        
        System.Nullable<decimal> VwlArbeitgeberBeitrag
        {
            get;
            set;
        }
        
        System.Nullable<decimal> VwlAzubis
        {
            get;
            set;
        }
        
        System.Nullable<int> AnzahlSonstigerArbeitnehmer
        {
            get;
            set;
        }
        
        string MindestlohnText
        {
            get;
            set;
        }
        
        string ArbeitsvertraglicheBindung
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_Sonderzahlung> Sonderzahlung
        {
            get;
            set;
        }
    }
    
}
