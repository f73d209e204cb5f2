/*
 * Test contract holding a BT_Wunschbestatter reference and a plain string, both marked
 * [DataMember].
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Testklasse
    {
        [DataMember]
        BT_Wunschbestatter Wunschbestatter { get; set; }

        [DataMember]
        string Teststring { get; set; }
    }
}
