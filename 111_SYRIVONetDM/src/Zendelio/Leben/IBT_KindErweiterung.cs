/*
 * Child extension with a GeborenAb2008 flag and a BT_KindZuordnung, both marked [DataMember].
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_KindErweiterung
    {
        [DataMember]
        bool? GeborenAb2008 { get; set; }

        [DataMember]
        BT_KindZuordnung Zuordnung { get; set; }
    }
}
