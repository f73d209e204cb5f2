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
    
    public interface IBT_TAAErweiterung
    {
        System.Nullable<BT_ST_Berechnungsmodus> Berechnungsmodus
        {
            get;
            set;
        }
        
        string SonstigeZahlungsart
        {
            get;
            set;
        }
        
        System.Nullable<bool> ScanAntrag
        {
            get;
            set;
        }
        
        System.Nullable<bool> ManuellerRisikozuschlag
        {
            get;
            set;
        }
        
        string GewuenschtesKompassProdukt
        {
            get;
            set;
        }
        
        System.Nullable<bool> ErstelltVonNCC
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA> WeitereTAAs
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_Finanzierung> Finanzierung
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Partner.BT_Personengruppe> Personengruppen
        {
            get;
            set;
        }
    }
    
}
