/*
 * Describes an employer consultation. It holds the arrangements for a new bAV as a BT_List of
 * BT_ST_RegelungBav values, further agreements as free text, a nullable Vorhanden flag, and links
 * to employee information, an existing bAV, wishes and the contact partner.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    
    
    public interface IBT_BeratungArbeitgeber
    {
        
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_RegelungBav> RegelungNeueBav { get; set; }
        
        string WeitereVereinbarungen { get; set; }
        
        System.Nullable<bool> Vorhanden { get; set; }
        
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_InformationArbeitnehmer> InformationArbeitnehmer { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BestehendeBav BestehendeBav { get; set; }
        
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Wunsch> Wunsch { get; set; }
        
        SYRIVO.Net.DM.Zendelio.Tarifierung.BT_GespraechsPartner Gespraechspartner { get; set; }
    }
}
