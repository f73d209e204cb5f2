/*
 * Holds one string key and value pair, listed by IBT_TechnischeDaten.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_SchluesselWert
    {
        String Schluessel { get; set; }
        
        String Wert { get; set; }
    }
}
