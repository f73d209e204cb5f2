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
    
    public interface IBT_Finanzierung
    {
        string FinanzierungID
        {
            get;
            set;
        }
        
        System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform> FinanzierungArt
        {
            get;
            set;
        }

        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag VorgabeMischfinanzierung
        {
            get;
            set;
        }
    }
    
}
