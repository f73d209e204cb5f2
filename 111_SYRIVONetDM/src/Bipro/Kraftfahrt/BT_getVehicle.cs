/*
 * Wraps a BT_VehicleRequest as the single Request element of the getVehicle message in the
 * kraftfahrt namespace, for DataContract and XmlSerializer.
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
	[XmlType(TypeName = "getVehicle", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_getVehicle
	{

		[XmlIgnore] 
		private BT_VehicleRequest m_Request;

		/// <summary>
		/// IsNullable false: a null Request is left out of the XML instead of being written as nil.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Request", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=false)]
		public BT_VehicleRequest Request 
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

    } // END CLASS

} // END NAMESPACE
