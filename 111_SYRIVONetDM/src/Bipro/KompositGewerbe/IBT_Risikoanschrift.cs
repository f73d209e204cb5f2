using System;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Risk address enriched with the ZÜRS zone as a plain integer.
    /// </summary>
    public  interface IBT_Risikoanschrift
    {
        /// <summary>
        /// Geltende ZÜRS-Zone der Risikoanschrift
        /// </summary>
        Nullable<int> ZuersZone { get; set; }
    }
}
