/*
 * Body of a getQuote call, holding one BT_QuoteRequest as the Request element in the tarifierung
 * namespace.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Schnittstelle;



namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary>
	/// Request zur Anforderung einer Kalkulation.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="getQuote", Namespace="http://www.bipro.net/namespace/tarifierung")]
	public class BT_getQuote
	{
		/// <summary>
		/// Not initialized by the class; until a request is assigned, serialization omits the
		/// non-nullable Request element.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_QuoteRequest m_Request;

		/// <summary>
		/// Kalkulationsaufforderung.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Request", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_QuoteRequest Request
		{
			get
			{
				return this.m_Request;
			}
			set
			{
				this.m_Request = value;
			}
		}
	}
}
