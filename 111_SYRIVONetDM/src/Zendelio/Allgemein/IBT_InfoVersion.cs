/*
 * Describes version info as the strings Hauptversion, Servicepack, Sonderversion and Hotfix, plus
 * a nullable BT_ST_Herkunft and three nullable flags.
 */
using System;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_InfoVersion
    {
        String Hauptversion { get; set; }
        
        String Servicepack { get; set; }
        
        Nullable<BT_ST_Herkunft> Herkunft { get; set; }
        
        Nullable<bool> Direktlink { get; set; }
        
        Nullable<bool> Kundenrechner { get; set; }
        
        Nullable<bool> CloudErgaenzung { get; set; }

        String Sonderversion { get; set; }

        String Hotfix { get; set; }
    }
}
