/*
 * Reply of getOrder, returning its payload as one raw XmlElement body.
 */
using System.ServiceModel;
using System.Xml;
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [MessageContract]
    public class GetOrderResponse
    {
        [DataMember]
        [MessageBodyMember]
        public XmlElement Data { get; set; }
    }
}
