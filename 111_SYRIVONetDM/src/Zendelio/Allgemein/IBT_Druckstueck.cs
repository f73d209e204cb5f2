/*
 * Describes one Druckstueck listed by IBT_DokumentInfo: its number, version, short and long
 * labels, a nullable page count and a nullable AusgefuelltJN flag.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_Druckstueck
    {
        String DruckstueckNummer { get; set; }
        
        String Version { get; set; }
        
        String KurzBezeichnung { get; set; }
        
        String LangBezeichnung { get; set; }
        
        Nullable<Int32> SeitenAnzahl { get; set; }
        
        Nullable<bool> AusgefuelltJN { get; set; }
    }
}
