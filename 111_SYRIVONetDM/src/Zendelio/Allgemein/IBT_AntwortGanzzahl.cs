/*
 * Holds a nullable integer answer together with a BT_WertMitID value.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_AntwortGanzzahl
    {
        Nullable<Int32> Zahl { get; set; }
        
        BT_WertMitID WertMitID { get; set; }
    }
}
