/*
 * Requires a nullable yes-no flag for KopieDesKuendigungsschreibens, where null means unanswered,
 * and a settable reference to a BT_VorNebenVersicherung.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    
    
    public interface IBT_AnbieterWechsel
    {
        
        System.Nullable<bool> KopieDesKuendigungsschreibens { get; set; }
        
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_VorNebenVersicherung VorNebenVersicherung { get; set; }
    }
}
