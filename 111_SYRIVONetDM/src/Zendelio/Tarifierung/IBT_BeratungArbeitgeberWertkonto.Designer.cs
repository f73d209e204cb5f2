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
    
    public interface IBT_BeratungArbeitgeberWertkonto
    {
        
        System.Nullable<bool> BestehendeVereinbarungBezuschussen
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> DatumTreuhandvertrag_DateTime
        {
            get;
            set;
        }
        
        System.Nullable<bool> UebertragungBAV
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_ST_ArtDesAnsparens> ArtDesAnsparens
        {
            get;
            set;
        }
        
        System.Nullable<bool> EntsparenSabbatical
        {
            get;
            set;
        }
        
        System.Nullable<bool> EntsparenVorzeitigerRuhestand
        {
            get;
            set;
        }
        
        System.Nullable<bool> InsolvenzsicherungSVBeitrag
        {
            get;
            set;
        }
        
        System.Nullable<bool> InsolvenzsicherungTreuhandmodell
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> Zahlweisen
        {
            get;
            set;
        }
        
        BT_BestehendesWertkonto BestehendesWertkonto
        {
            get;
            set;
        }
    }
    
}
