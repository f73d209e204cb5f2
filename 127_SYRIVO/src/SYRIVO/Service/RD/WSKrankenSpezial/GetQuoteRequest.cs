/*
 * Request of getQuote, passing its payload as one raw XmlElement body.
 */
using System.ServiceModel;
using System.Xml;
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [MessageContract]
    public class GetQuoteRequest
    {
        [DataMember]
        [MessageBodyMember]
        public XmlElement Data { get; set; }
    }
}
