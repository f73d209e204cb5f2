/*
 * One entry of a group BAV result, holding its values as a string list.
 */
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_GruppeBavEinzelErgebnis
    {
        [DataMember]
        BT_List<string> Wert { get; set; }
    }
}
