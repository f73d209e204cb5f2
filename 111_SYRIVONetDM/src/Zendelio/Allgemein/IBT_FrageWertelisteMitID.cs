/*
 * Describes a value-list question by its BT_WertMitID list, the chosen answer and the same
 * nullable MehrfachAntwortErlaubt flag that IBT_FrageWertelisteErweiterung declares.
 */
using System;
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_FrageWertelisteMitID
    {
        Nullable<bool> MehrfachAntwortErlaubt { get; set; }
        
        BT_AntwortWertelisteMitID AntwortWertelisteMitID { get; set; }
        
        BT_List<BT_WertMitID> WertMitID { get; set; }
    }
}
