/*
 * Status of a BerechneZahnZusatzResponse; OK is 0 and therefore the default.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [DataContract]
    public enum MeldungsArt
    {
        [EnumMember]
        OK = 0,
        [EnumMember]
        Fehler = 1,
        [EnumMember]
        Exception = 2
    }
}
