/*
 * Declares the settable members an implementing type exposes: two nullable enum codes, where null
 * means none was given, a list of BT_VerlaufsEintrag entries and a BT_Dynamik value.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using System;
    
    
    public interface IBT_ZusageVerlauf
    {

         System.Nullable<BT_ST_Versorgungsart> ArtID {get; set;}
        
         System.Nullable<BT_ST_Zahlungsweise> Auszahlungsweise {get; set;}
        
         BT_List<BT_VerlaufsEintrag> Verlaufseintrag {get; set;}

         BT_Dynamik LeistungsErhoehung {get; set;}
    }
}
