/*
 * Holds one string ID with its string Wert, the pair used by many answer and question lists.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_WertMitID
    {
        String ID { get; set; }
        
        String Wert { get; set; }
    }
}
