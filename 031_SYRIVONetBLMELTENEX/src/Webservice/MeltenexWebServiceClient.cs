namespace SYRIVO.Net.BL.MELTENEX.Webservice
{
    using System.ServiceModel;

    /// <summary>
    /// SOAP contract of the MELTENEX web service (EVNENEX_WebService.asmx).
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "Webservice.IMeltenexWebService")]
    public interface IMeltenexWebService
    {
        /// <summary>
        /// Sends the InitClass XML and returns the Init_Ergebnis XML with the AVB print pieces.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetAvbs", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string GetAvbs(string xmlString);
    }

    /// <summary>
    /// Client of the MELTENEX web service at the given address.
    /// </summary>
    public class MeltenexWebServiceClient : ClientBase<IMeltenexWebService>, IMeltenexWebService
    {
        public MeltenexWebServiceClient(string _adresse)
            : base(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max },
                   new EndpointAddress(_adresse))
        {
        }

        public string GetAvbs(string xmlString)
        {
            return Channel.GetAvbs(xmlString);
        }
    }
}
