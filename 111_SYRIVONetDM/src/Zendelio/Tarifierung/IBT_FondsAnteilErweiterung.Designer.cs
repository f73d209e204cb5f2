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
    
    public interface IBT_FondsAnteilErweiterung
    {
        System.Nullable<BT_ST_Anlageschwerpunkt> Anlageschwerpunkt
        {
            get;
            set;
        }
        
        string Bezeichnung
        {
            get;
            set;
        }
        
        System.Nullable<int> Fondsnummer
        {
            get;
            set;
        }
        
        System.Nullable<int> Kategorie
        {
            get;
            set;
        }
        
        System.Nullable<decimal> Volatilitaet
        {
            get;
            set;
        }
        
        System.Nullable<int> Fondsrisikoklasse
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> Stand_DateTime
        {
            get;
            set;
        }
        
        string Fondsstrategie
        {
            get;
            set;
        }
        
        string WKN
        {
            get;
            set;
        }
        
        string KAG
        {
            get;
            set;
        }
        
        string Rating
        {
            get;
            set;
        }
        
        System.Nullable<decimal> Wertentwicklung
        {
            get;
            set;
        }
        
        System.Nullable<decimal> Wertentwicklung1
        {
            get;
            set;
        }
        
        System.Nullable<decimal> Wertentwicklung3
        {
            get;
            set;
        }
        
        System.Nullable<decimal> Wertentwicklung5
        {
            get;
            set;
        }
        
        System.Nullable<decimal> Wertentwicklung10
        {
            get;
            set;
        }
        
        System.Nullable<decimal> Wertentwicklung20
        {
            get;
            set;
        }
        
        System.Nullable<int> VolatilitaetJahre
        {
            get;
            set;
        }
        
        System.Nullable<BT_ST_AnlageKategorie> AnlageKategorie
        {
            get;
            set;
        }
        
        System.Nullable<BT_ST_AnlageRegion> AnlageRegion
        {
            get;
            set;
        }
        
        System.Nullable<BT_ST_AnlageBesonderheit> AnlageBesonderheit
        {
            get;
            set;
        }
        
        System.Nullable<int> Fondskostenklasse
        {
            get;
            set;
        }
    }
    
}
