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
    
    public interface IBT_BeratungBeendigungVersicherung
    {
        
        System.Nullable<bool> SollVersicherungWeiterbestehen
        {
            get;
            set;
        }
        
        System.Nullable<bool> NeueAbschlusskosten
        {
            get;
            set;
        }
        
        System.Nullable<bool> NeueProvisionskosten
        {
            get;
            set;
        }
        
        System.Nullable<bool> Stornokosten
        {
            get;
            set;
        }
        
        System.Nullable<bool> VerlustHoherGarantieverzinsung
        {
            get;
            set;
        }
        
        System.Nullable<bool> WegfallVersicherterRisiken
        {
            get;
            set;
        }
        
        System.Nullable<bool> NeueGesundheitspruefung
        {
            get;
            set;
        }
        
        System.Nullable<bool> HoehererBeitrag
        {
            get;
            set;
        }
        
        System.Nullable<bool> SteuerlicheAuswirkung
        {
            get;
            set;
        }

        System.Nullable<bool> KvVerlustAltersrueckstellung
        {
            get;
            set;
        }
        
        string NachteilFreieEingabe
        {
            get;
            set;
        }
        
        System.Nullable<bool> VerlustAnspruchBeitragsrueckerstattung
        {
            get;
            set;
        }
        
        System.Nullable<bool> HaftungArbeitgeber
        {
            get;
            set;
        }
        
        System.Nullable<bool> BestehtBereitsVersicherung
        {
            get;
            set;
        }
        
        BT_BeratungFuer BeratungFuer
        {
            get;
            set;
        }
    }
    
}
