/*
 * Data contract enum whose two members are published through EnumMember attributes.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [DataContract()]
    public enum Geschlecht
    {
        [EnumMember()]
        Männlich = 0,
        [EnumMember()]
        Weiblich = 1
    }
}
