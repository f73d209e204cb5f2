/*
 * Pairs a Text with a nullable integer Wert and a TechnischeID string.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_TextMitGanzzahl
    {
        String Text { get; set; }
        
        Nullable<Int32> Wert { get; set; }
        
        String TechnischeID { get; set; }
    }
}
