/*
 * Pairs a level name, Ebene, with a nullable integer Wert inside a Provisionsverteiler.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_ProvisionsEbene
    {
        String Ebene { get; set; }
        
        Nullable<Int32> Wert { get; set; }
    }
}
