/*
 * Transfer setting for three benefit types (Alter, Invaliden and Witwen), each an optional
 * BT_ST_Uebertragung.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Uebertragung
    {
        [DataMember]
        BT_ST_Uebertragung? Alter { get; set; }

        [DataMember]
        BT_ST_Uebertragung? Invaliden { get; set; }

        [DataMember]
        BT_ST_Uebertragung? Witwen { get; set; }
    }
}
