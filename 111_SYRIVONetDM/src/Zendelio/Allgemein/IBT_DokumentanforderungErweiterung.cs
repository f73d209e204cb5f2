/*
 * Extends a document request with the fields that select documents and shape their output; every
 * value is optional, with strings and lists null and numbers Nullable.
 */
using System;
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_DokumentanforderungErweiterung
    {
        String ProduktID { get; set; }
        
        BT_List<String> DokumentID { get; set; }
        
        Nullable<BT_ST_Dokumentquelle> Dokumentquelle { get; set; }
        
        String Freitext { get; set; }
        
        /// <summary>
        /// ErsteSeitenNummer and LetzteSeitenNummer are separate nullables, so either end of the
        /// range may stay unset.
        /// </summary>
        Nullable<Int32> ErsteSeitenNummer { get; set; }
        
        Nullable<Int32> LetzteSeitenNummer { get; set; }
        
        String Postnummer { get; set; }
        
        Nullable<Int32> Nummerierung { get; set; }
        
        String DruckstueckNummerFuerFusszeile { get; set; }
    }
}
