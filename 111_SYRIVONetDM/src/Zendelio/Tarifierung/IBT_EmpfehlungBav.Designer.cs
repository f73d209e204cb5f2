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
    
    public interface IBT_EmpfehlungBav
    {
        string WeitereGesellschaften
        {
            get;
            set;
        }
        
        string WeitereTarife
        {
            get;
            set;
        }
        
        System.Nullable<bool> ZuschussBestehendeEntgeltumwandlung
        {
            get;
            set;
        }
        
        System.Nullable<bool> ZuzahlungEingefuehrteBav
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_AbgesichertesRisiko> AbgesichertesRisiko
        {
            get;
            set;
        }

        SYRIVO.Net.DM.Basis.BT_List<BT_EinfuehrungBav> EinfuehrungBav
        {
            get;
            set;
        }
    }
    
}
