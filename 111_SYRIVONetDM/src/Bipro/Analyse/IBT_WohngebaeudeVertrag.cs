/*
 * Describes a residential building contract by two decimal values and four bool flags, all
 * Nullable, so null means unset rather than zero or false.
 */
using System;


using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    public interface IBT_WohngebaeudeVertrag
    {
        Nullable<decimal> Wert1914 { get; set; }
        Nullable<decimal> WertHeute { get; set; }
        Nullable<bool> Feuer { get; set; }
        Nullable<bool> Leitungswasser { get; set; }
        Nullable<bool> Sturm { get; set; }
        Nullable<bool> Elementar { get; set; }
    }
}
