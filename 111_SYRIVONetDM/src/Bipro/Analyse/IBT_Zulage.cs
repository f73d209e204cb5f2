/*
 * Describes allowances as Nullable decimal amounts plus a per-child list.
 */
using System;


using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    public interface IBT_Zulage
    {
        Nullable<decimal> BerufseinsteigerBonus { get; set; }
        Nullable<decimal> Grundzulage { get; set; }
        Nullable<decimal> Kinderzulage { get; set; }
        Nullable<decimal> KinderzulageAlsEigenbeitrag { get; set; }
        Nullable<decimal> DavonAusZuzahlung { get; set; }

        /// <summary>
        /// This list is not Nullable-wrapped because it is a reference type, so an unset list is
        /// simply null.
        /// </summary>
        BT_List<BT_KinderZulage> ZulageProKind { get; set; }
    }
}
