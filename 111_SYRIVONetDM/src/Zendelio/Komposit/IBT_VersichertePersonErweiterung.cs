/*
 * Adds three nullable integer Altersklasse values to an insured person: current, at entry and
 * before a conversion.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    public interface IBT_VersichertePersonErweiterung
    {
        Nullable<Int32> AltersklasseAktuell { get; set; }
        
        Nullable<Int32> AltersklasseEintritt { get; set; }
        
        Nullable<Int32> AltersklasseVorUmstellung { get; set; }
    }
}
