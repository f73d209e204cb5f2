/*
 * Describes a Summenermittlung by two nullable decimals, Beitragssatzindex and Neuwertfaktor, and
 * a nullable BT_ST_ErmittlungsmethodeBasis method.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    public interface IBT_Summenermittlung
    {
        Nullable<Decimal> Beitragssatzindex { get; set; }
        
        Nullable<Decimal> Neuwertfaktor { get; set; }
        
        Nullable<BT_ST_ErmittlungsmethodeBasis> Summenermittlungsmethode { get; set; }
    }
}
