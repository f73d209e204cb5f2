/*
 * Orphan benefit: a serialized list of BT_Hinterbliebener entries from the Zendelio Partner
 * namespace.
 */
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_WaisenVersorgung 
    { 
        [DataMember]
        BT_List<SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener> Waise { get; set; }
    }
}
