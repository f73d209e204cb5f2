/*
 * Declares the settable properties an implementing class must expose. There are three nullable
 * scalars, where null means no value was given, and references to list, parameter and result types
 * from the imported namespaces. No behaviour lives here, and callers read or assign each property
 * on its own.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using System;
    
    
    public interface IBT_Zusage
    {

         System.Nullable<bool> Gehaltsabhaengig {get; set;}
        
         System.Nullable<decimal> Leistungssteigerung {get; set;}
        
         System.Nullable<BT_ST_Zusagekuerzung> KuerzungBeiAusscheiden {get; set;}
        
         BT_TarifOptimierung TarifOptimierung {get; set;}
        
         BT_List<BT_Versorgung> BisherigeRueckdeckung {get; set;}
        
         BT_VerlaufsEintrag Rueckstellung {get; set;}
        
         BT_AltersleistungsBeginn AltersleistungsBeginn {get; set;}
        
         BT_List<BT_Versorgung> Versorgung {get; set;}
        
         BT_Auslagerung Auslagerung {get; set;}
        
         BT_List<BT_BarwertErgebnis> BarwertErgebnis {get; set;}
        
         /// <summary>
         /// Barwert, BarwertFirma and BarwertGgf share one parameter type, so each can hold its own
         /// separate parameter set.
         /// </summary>
         BT_BarwertParameter Barwert {get; set;}
        
         BT_BarwertParameter BarwertFirma {get; set;}
        
         BT_BarwertParameter BarwertGgf {get; set;}
        
         BT_Bilanz BilanzBisherigeRueckdeckung {get; set;}
    }
}
