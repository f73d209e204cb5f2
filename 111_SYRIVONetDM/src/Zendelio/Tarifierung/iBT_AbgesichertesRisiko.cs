/*
 * Requires a settable ArtID taken from the analysis namespace's Versorgungsart enum. It is
 * nullable, so an unset value stays null rather than becoming the enum's first member.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using SYRIVO.Net.DM.Bipro.Analyse;
    
    
    public interface IBT_AbgesichertesRisiko
    {
        
        System.Nullable<SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart> ArtID { get; set; }
    }
}
