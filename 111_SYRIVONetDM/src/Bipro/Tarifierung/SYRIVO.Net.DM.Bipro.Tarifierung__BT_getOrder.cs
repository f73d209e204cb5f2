/*
 * Wraps one BT_OrderRequest as the body of a getOrder call, with the Request element in the
 * tarifierung namespace for both XML and data contract serialization.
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
	/// Request zur Anforderung einer Bindung.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="getOrder", Namespace="http://www.bipro.net/namespace/tarifierung")]
	public class BT_getOrder
	{
		/// <summary>
		/// Null until assigned, because the class has no constructor logic; a null value leaves the
		/// Request element out of the XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_OrderRequest m_Request;

		/// <summary>
		/// Bindeaufforderung.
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
