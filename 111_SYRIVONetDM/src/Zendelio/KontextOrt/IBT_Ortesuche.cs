/*
 * Holds the Postleitzahl string that an Ortesuche starts from.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.KontextOrt
{
    public interface IBT_Ortesuche
    {
        String Postleitzahl { get; set; }
    }
}
