/*
 * Message body for getOfferQuestions, holding the same BT_OfferRequest shape as getOffer under its
 * own XML type name.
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
	/// A plain container with no base class or initialization, so Request stays null until
	/// assigned.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="getOfferQuestions", Namespace="http://www.bipro.net/namespace/tarifierung")]
	public class BT_getOfferQuestions
	{
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_OfferRequest m_Request;

		/// <summary>
		/// The element is not nullable, so when Request is null the XmlSerializer writes no Request
		/// element at all.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Request", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_OfferRequest Request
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
