using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Schnittstelle;



namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary>
	/// Response zur Anforderung von Fragen zur Kalkulationsaufforderung.
	/// Die Kalkulationsaufforderung geht aus dem Request hervor.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="getQuoteQuestionsResponse", Namespace="http://www.bipro.net/namespace/tarifierung")]
	public class BT_getQuoteQuestionsResponse
	{
		/// <summary>
		/// Excluded from XML so that only the Response property below is written.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_QuoteResponse m_Response;

		/// <summary>
		/// Antwortdaten auf der Kalkulationsaufforderung.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Response", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_QuoteResponse Response
		{
			// Returns null until a response is assigned. No default object is created here.
			get
			{
				return this.m_Response;
			}
			set
			{
				this.m_Response = value;
			}
		}
	}
}
