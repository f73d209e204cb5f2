namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using System.Xml.Serialization;
    using SYRIVO.Net.DB;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Partner;
    
    public interface IBT_Empfehlung
    {
        string Beschreibung
        {
            get;
            set;
        }
        
        BT_EmpfehlungFuer EmpfehlungFuer
        {
            get;
            set;
        }
        
        SYRIVO.Net.DM.Basis.BT_List<BT_Grund> Grund
        {
            get;
            set;
        }
    }
    
}
