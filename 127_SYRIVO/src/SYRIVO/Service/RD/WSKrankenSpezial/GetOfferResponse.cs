/*
 * Reply of getOffer, returning its payload as one raw XmlElement body.
 */
using System.ServiceModel;
using System.Xml;
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [MessageContract]
    public class GetOfferResponse
    {
        [DataMember]
        [MessageBodyMember]
        public XmlElement Data { get; set; }
    }
}
