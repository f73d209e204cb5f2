/*
 * Defines the serializable message types for a host-file exchange. There are two request shapes
 * and one response. Both requests carry an XML element and an insurance application item, and
 * differ only in the item's type and the interface they implement. The response returns file bytes
 * together with a result code. Only members marked DataMember take part in data-contract
 * serialization, and the constructors do nothing but set properties.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    [DataContract]
    [KnownType(typeof(IGetHostFileRequest))]
    public class GetHostFileRequestNeu : IGetHostFileRequest
    {
        [DataMember] public XElement BiPROXml { get; set; }
        [DataMember] public InsuranceApplicationItemHost ApplicationItem { get; set; }

        public GetHostFileRequestNeu()
           : base()
        { }

        /// <summary>
        /// Leaves ApplicationItem null, so callers that need the item use the two-argument
        /// constructor.
        /// </summary>
        public GetHostFileRequestNeu(XElement BiproXml)
        {
            this.BiPROXml = BiproXml;
        }
        public GetHostFileRequestNeu(XElement BiproXml, InsuranceApplicationItemHost AppItem)
        {
            this.BiPROXml = BiproXml;
            this.ApplicationItem = AppItem;
        }

    }

    [DataContract]
    [KnownType(typeof(IGetHostFileRequestAlt))]
    public class GetHostFileRequest : IGetHostFileRequestAlt
    {
        [DataMember]
        public XElement BiPROXml { get; set; }

        /// <summary>
        /// Unlike GetHostFileRequestNeu, this holds an InsuranceApplicationItem rather than an
        /// InsuranceApplicationItemHost.
        /// </summary>
        [DataMember]
        public InsuranceApplicationItem ApplicationItem { get; set; }

        public GetHostFileRequest()
            : base()
        { }

        public GetHostFileRequest(XElement BiproXml)
        {
            this.BiPROXml = BiproXml;
        }
        public GetHostFileRequest(XElement BiproXml, InsuranceApplicationItem AppItem)
        {
            this.BiPROXml = BiproXml;
            this.ApplicationItem = AppItem;
        }

    }

    [DataContract]
    [KnownType(typeof(IGetHostFileResponse))]
    public class GetHostFileResponse : IGetHostFileResponse
    {

        /// <summary>
        /// No constructor sets this, so it stays null until assigned.
        /// </summary>
        [DataMember]
        public Byte[] DatFile { get; set; }

        [DataMember]
        public GetHostFileResult Result { get; set; }

        /// <summary>
        /// OK is 0, so a response whose Result is never assigned reads as OK.
        /// </summary>
        public enum GetHostFileResult
        {
            OK = 0,
            NoHostTransfer = 1
        }

        public GetHostFileResponse()
            : base()
        { }
    }
}
