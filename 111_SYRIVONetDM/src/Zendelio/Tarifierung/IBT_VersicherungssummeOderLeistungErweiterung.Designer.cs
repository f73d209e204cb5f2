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
    
    public interface IBT_VersicherungssummeOderLeistungErweiterung
    {
        System.Nullable<decimal> SummenFaktor
        {
            get;
            set;
        }
        
        System.Nullable<System.DateTime> Anpassungsdatum_DateTime
        {
            get;
            set;
        }
        
        System.Nullable<decimal> FreiBetrag
        {
            get;
            set;
        }

        System.Nullable<BT_ST_BestattungVorsorgeVariante> BestattungVorsorgeVariante
        {
            get;
            set;
        }
        
        System.Nullable<bool> DynamikAusVoreinstellungen
        {
            get;
            set;
        }
        
        string ObjektID
        {
            get;
            set;
        }
        
        System.Nullable<decimal> MaxWert
        {
            get;
            set;
        }
        
        System.Nullable<decimal> MaxWertDynamik
        {
            get;
            set;
        }
    }
    
}
