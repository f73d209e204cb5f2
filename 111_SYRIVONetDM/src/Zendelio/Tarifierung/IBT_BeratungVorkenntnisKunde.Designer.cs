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
    
    public interface IBT_BeratungVorkenntnisKunde
    {
        System.Nullable<bool> BenoetigtUmfassendeBeratung
        {
            get;
            set;
        }
        
        System.Nullable<bool> VertrautAufgrundBeruf
        {
            get;
            set;
        }
        
        System.Nullable<bool> DurchSpezialistenAufgeklaert
        {
            get;
            set;
        }
        
        string AufgeklaertDurch
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> AufgeklaertAm_DateTime
        {
            get;
            set;
        }
        
        string VerwendeteInformation
        {
            get;
            set;
        }
    }
    
}
