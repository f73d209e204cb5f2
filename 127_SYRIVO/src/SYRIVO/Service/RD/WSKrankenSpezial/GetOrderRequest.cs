/*
 * Request of getOrder, passing its payload as one raw XmlElement body.
 */
using System.ServiceModel;
using System.Xml;
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [MessageContract]
    public class GetOrderRequest
    {
        [DataMember]
        [MessageBodyMember]
        public XmlElement Data { get; set; }
    }
}
