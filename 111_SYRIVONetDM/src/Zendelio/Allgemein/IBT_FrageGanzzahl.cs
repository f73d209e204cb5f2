/*
 * Describes an integer question by a nullable Zahl, its BT_AntwortGanzzahl answer and a list of
 * BT_WertMitID pairs.
 */
using System;
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_FrageGanzzahl
    {
        Nullable<Int32> Zahl { get; set; }

        BT_AntwortGanzzahl AntwortGanzzahl { get; set; }

        BT_List<BT_WertMitID> WertMitID { get; set; }
    }
}
