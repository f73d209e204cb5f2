/*
 * Widow benefit: a flag for individual calculation and one BT_Hinterbliebener reference without
 * [DataMember].
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_WitwenVersorgung
    {
        [DataMember]
        bool? BerechnungsmethodeIndividuell { get; set; } 

        SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener Witwe { get; set; }
    }
}
