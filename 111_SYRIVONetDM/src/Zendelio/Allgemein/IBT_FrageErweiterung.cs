/*
 * Adds two nullable flags to a question, Optional and Wiederholbar, each unset while null.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_FrageErweiterung
    {
        Nullable<bool> Optional { get; set; }
        
        Nullable<bool> Wiederholbar { get; set; }
    }
}
