/*
 * Holds the Niederlassungsdaten that IBT_VermittlerErweiterung attaches to an intermediary, mostly
 * as plain strings with one nullable flag.
 */
using System;
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_Niederlassungsdaten
    {
        String Auswerter { get; set; }
        
        String Betreuung { get; set; }
        
        String EigeneAgentur { get; set; }
        
        String Erfasser { get; set; }
        
        String Geschaerftsfuehrer { get; set; }
        
        Nullable<bool> HaftungsdachpartnerDerFFPB { get; set; }
        
        String Inkasso { get; set; }
        
        String Registergericht { get; set; }
        
        String WeitereInfos { get; set; }
        
        String MitarbeiterNrTemp { get; set; }
        
        String PartnerLogoPfad { get; set; }
        
        String Filialnummer { get; set; }
        
        /// <summary>
        /// Antragsbegleitschein is a list of IBT_Antragsbegleitschein entries, and
        /// AbweichenderProvisionsverteiler holds a BT_Provisionsverteiler with its own
        /// ProvisionsEbene list.
        /// </summary>
        BT_List<BT_Antragsbegleitschein> Antragsbegleitschein { get; set; }
        
        BT_Provisionsverteiler AbweichenderProvisionsverteiler { get; set; }
    }
}
