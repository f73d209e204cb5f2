/*
 * Holds one Ortesuche result: an Ort and its Zulassungsbezirk, both strings.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.KontextOrt
{
    public interface IBT_OrtesucheErgebnis
    {
        String Ort { get; set; }
        
        String Zulassungsbezirk { get; set; }
    }
}
