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
    
    public interface IBT_KonditionErweiterung
    {
        string Ausloeser
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> AbspracheDatum_DateTime
        {
            get;
            set;
        }
        
        string KlauselTextKurz
        {
            get;
            set;
        }
        
        string KlauselTextLang
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis ArtIDGrund
        {
            get;
            set;
        }
        
        System.Nullable<bool> ManuelleErfassung
        {
            get;
            set;
        }
        
        string Vorabanfrage
        {
            get;
            set;
        }
        
        string KlassifizierungGrund
        {
            get;
            set;
        }
        
        System.Nullable<BT_ST_MehrVertragsNachlassDeckelID> MehrVertragsNachlassDeckelID
        {
            get;
            set;
        }
        
        BT_EntsprechendePerson EntsprechendePerson
        {
            get;
            set;
        }
        
        BT_AbspracheMit AbspracheMit
        {
            get;
            set;
        }
    }
    
}
