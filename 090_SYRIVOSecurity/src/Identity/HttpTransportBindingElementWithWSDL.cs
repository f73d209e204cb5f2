/*
 * HTTP transport binding element that hands policy export to a new HttpsTransportBindingElement,
 * so exported metadata describes an HTTPS transport while the element itself stays plain HTTP.
 * Clone goes through the private copy constructor so that the base class copies every transport
 * setting.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace SYRIVO.Security.Identity
{
    public class HttpTransportBindingElementWithWSDL : HttpTransportBindingElement, ITransportTokenAssertionProvider, IPolicyExportExtension
    {
		public HttpTransportBindingElementWithWSDL() : base()
		{
		}

		private HttpTransportBindingElementWithWSDL(HttpTransportBindingElementWithWSDL elementToBeCloned) : base(elementToBeCloned)
		{
		}

		public override BindingElement Clone()
		{
			return new HttpTransportBindingElementWithWSDL(this);
		}

		public XmlElement GetTransportTokenAssertion()
		{
			const string overMsgNsUri = "http://schemas.microsoft.com/ws/06/2004/policy/http";
			XmlDocument xd = new XmlDocument();
			XmlElement retVal = xd.CreateElement("http", "Transport", overMsgNsUri);
			return retVal;
		}

		void IPolicyExportExtension.ExportPolicy(MetadataExporter exporter, PolicyConversionContext context)
		{
			((IPolicyExportExtension)new HttpsTransportBindingElement()).ExportPolicy(exporter, context);
		}
    }
}
