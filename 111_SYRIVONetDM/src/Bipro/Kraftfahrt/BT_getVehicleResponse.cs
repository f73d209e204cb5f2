/*
 * Wraps a BT_VehicleResponse as the single Response element of the getVehicleResponse message in
 * the kraftfahrt namespace, for DataContract and XmlSerializer.
 */
namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.Global.Meldung;
	using System.Xml;
	using SYRIVO.Net.DM.Basis;

	[Serializable]
	[DataContract]
	[XmlType(TypeName = "getVehicleResponse", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_getVehicleResponse
	{

		[XmlIgnore] 
		private BT_VehicleResponse m_Response;

		/// <summary>
		/// With IsNullable false, XmlSerializer omits the Response element when it is null rather
		/// than marking it nil.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Response", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=false)]
		public BT_VehicleResponse Response 
		{ 
			get 
			{
				return this.m_Response;
			}
			
			set 
			{
				this.m_Response = value;
			}
		}

    } // END CLASS

} // END NAMESPACE
