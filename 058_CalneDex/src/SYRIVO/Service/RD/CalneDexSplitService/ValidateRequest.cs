/*
 * Validation request contract holding the XML document as a data member; the XML constructor
 * stores it as given.
 */
using System.Runtime.Serialization;
using System.Xml.Linq;


namespace SYRIVO.Service.RD.CalneDexSplitService
{
	[DataContract()]
	[KnownType(typeof(IValidateRequest))]
	public class ValidateRequest : IValidateRequest
	{
		public ValidateRequest()
		{ }

		public ValidateRequest(XElement BiproXml)
		{
			biproelement = BiproXml;
		}

		private XElement biproelement;

		[DataMember()]
		public XElement BiPROXml
		{
			get
			{
				return biproelement;
			}
			set
			{
				biproelement = value;
			}
		}
	}
}
