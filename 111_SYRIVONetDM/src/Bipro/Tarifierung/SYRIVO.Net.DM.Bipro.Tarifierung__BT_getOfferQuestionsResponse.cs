using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Schnittstelle;



namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary>
	/// Response zur Anforderung von Fragen der Angebotsaufforderung.
	/// Die Angebotsaufforderung geht aus dem Request hervor.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="getOfferQuestionsResponse", Namespace="http://www.bipro.net/namespace/tarifierung")]
	public class BT_getOfferQuestionsResponse
	{
		/// <summary>
		/// Excluded from XML so that only the Response property below is written.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_OfferResponse m_Response;

		/// <summary>
		/// Antwortdaten auf der Angebotsaufforderung.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Response", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_OfferResponse Response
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
