/*
 * Adds a settable string ObjektID, with the same signature that IBT_AntragErweiterung declares.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    
    
    public interface IBT_BeitragErweiterung
    {
        
        string ObjektID { get; set; }
    }
}
