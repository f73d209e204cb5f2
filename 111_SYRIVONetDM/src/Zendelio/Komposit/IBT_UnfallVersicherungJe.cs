/*
 * Describes one UnfallVersicherungJe entry by three dates and lists of Bipro BT_Kondition and
 * BT_Beitrag entries. Each date is a Nullable<DateTime>, so an absent date is null rather than
 * DateTime.MinValue.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    public interface IBT_UnfallVersicherungJe
    {
        Nullable<DateTime> Ausschlussdatum_DateTime { get; set; }
        
        Nullable<DateTime> Einschlussdatum_DateTime { get; set; }
        
        Nullable<DateTime> Aenderungsdatum_DateTime { get; set; }

        BT_List<BT_Kondition> Kondition { get; set; }

        BT_List<BT_Beitrag> Beitrag { get; set; }
    }
}
