/*
 * Exposes three independent nullable flags. Any combination can be set, including all null,
 * because nothing ties the flags together.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    
    
    public interface IBT_Anlass
    {
        
        System.Nullable<bool> Bav { get; set; }
        
        System.Nullable<bool> BavBu { get; set; }
        
        System.Nullable<bool> Wertkonto { get; set; }
    }
}
