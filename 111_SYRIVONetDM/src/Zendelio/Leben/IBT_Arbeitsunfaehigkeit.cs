/*
 * Holds a nullable flag, a period as two nullable DateTime values and a free-text reason; either
 * end of the period may be null.
 */
using System;


namespace SYRIVO.Net.DM.Zendelio.Leben
{

    /// <summary>
    /// Angaben zur Arbeitsunfähigkeit.
    /// </summary>
    public interface IBT_Arbeitsunfaehigkeit
    {

        bool? Arbeitsunfaehig { get; set; }

        DateTime? Von_DateTime  { get; set; }
        DateTime? Bis_DateTime  { get; set; }
        string Grund            { get; set; }

    }

}
