/*
 * Group BAV result: a list of Schluessel strings, an optional Beitrag, and the single-result
 * entries, each with its own Wert list.
 */
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_GruppeBavErgebnis
    {
        [DataMember]
        BT_List<string> Schluessel { get; set; }

        [DataMember]
        decimal? Beitrag { get; set; }

        [DataMember]
        BT_List<BT_GruppeBavEinzelErgebnis> GruppeBavEinzelErgebnis { get; set; }
    }
}
