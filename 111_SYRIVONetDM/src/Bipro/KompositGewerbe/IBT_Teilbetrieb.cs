using System;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Sub-business within a group. Flaechenanteil is its area share, and one entry is expected to
    /// be flagged as the main business.
    /// </summary>
    public  interface IBT_Teilbetrieb
    {
        /// <summary>
        /// Flächenanteil des Teilbetriebs im Gruppenbetrieb
        /// </summary>
        Nullable<decimal> Flaechenanteil { get; set; }
        /// <summary>
        /// Gibt an, ob der Teilbetrieb der Hauptbetrieb ist.
        /// </summary>
        Nullable<bool> Hauptbetrieb { get; set; }
    }
}
