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
    
    public interface IBT_BestehenderBavVertrag
    {
        string Anbieter
        {
            get;
            set;
        }
        
        System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg> Durchfuehrungsweg
        {
            get;
            set;
        }
        
        System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform> Finanzierungsform
        {
            get;
            set;
        }
        
        System.Nullable<BT_ST_StellungImBerufBav> StellungImBeruf
        {
            get;
            set;
        }
        
        string WeitereInformationen
        {
            get;
            set;
        }
        
        System.Nullable<bool> Paragraph40b
        {
            get;
            set;
        }
        
        string DurchfuehrungswegText
        {
            get;
            set;
        }
        
        string WeitereAngaben
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Bipro.Leben.BT_VorgabeBerechnung VorgabeBerechnung
        {
            get;
            set;
        }

        SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung VersicherungssummeOderLeistung
        {
            get;
            set;
        }
    }
    
}
