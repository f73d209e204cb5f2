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
    
    public interface IBT_VorNebenVersicherungErweiterung
    {
        System.Nullable<decimal> KBU_VSSU
        {
            get;
            set;
        }
        
        System.Nullable<decimal> VSSU
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> GekuendigtZum_DateTime
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> Versicherungsablauf_DateTime
        {
            get;
            set;
        }
        
        System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Vertragsstatus> Vorvertragsstatus
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> BestandsauszugDatum_DateTime
        {
            get;
            set;
        }
        
        string BeschreibungZweck
        {
            get;
            set;
        }
        
        BT_GekuendigtVon GekuendigtVon
        {
            get;
            set;
        }
    }
    
}
