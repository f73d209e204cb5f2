/*
 * Message body for getOrderQuestions: one BT_OrderRequest in the tarifierung namespace, shaped
 * like getOrder.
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
	/// Has no base class and no initialization, so Request is null on a new instance.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="getOrderQuestions", Namespace="http://www.bipro.net/namespace/tarifierung")]
	public class BT_getOrderQuestions
	{
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_OrderRequest m_Request;

		/// <summary>
		/// A null Request produces no Request element in the XML, since IsNullable is false.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Request", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_OrderRequest Request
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
