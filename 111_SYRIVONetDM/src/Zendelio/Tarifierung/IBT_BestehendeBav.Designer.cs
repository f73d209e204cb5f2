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
    
    public interface IBT_BestehendeBav
    {
        System.Nullable<int> AnzahlEntgeltumwandlungen
        {
            get;
            set;
        }
        
        System.Nullable<bool> ArbeitgeberbeitragAufgrundTarifvertrag
        {
            get;
            set;
        }
        
        System.Nullable<bool> AufklaerungDokumentiert
        {
            get;
            set;
        }
        
        string GruppenVertragBei
        {
            get;
            set;
        }
        
        System.Nullable<bool> GruppenVertragVorhanden
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> LetzteInformierung_DateTime
        {
            get;
            set;
        }
        
        System.Nullable<bool> UmwandlungSonderzahlungInBav
        {
            get;
            set;
        }
        
        System.Nullable<bool> UmwandlungVwlInBav
        {
            get;
            set;
        }
        
        string WeitereInformationen
        {
            get;
            set;
        }
        
        string LetzteInformierungZeitraum
        {
            get;
            set;
        }
        
        System.Nullable<bool> Neuordnung
        {
            get;
            set;
        }
        
        System.Nullable<bool> Ueberpruefung
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_InformationArbeitnehmer> InformationArbeitnehmer
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_BestehenderBavVertrag> BestehenderBavVertrag
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_RegelungBav> RegelungBav
        {
            get;
            set;
        }
    }
    
}
