/*
 * Extends BT_Grund with one optional ArtID of type BT_ST_Erlaeuterung, serialized as the ArtID
 * element in the nvg-tarifierung namespace. Initialize is empty, so even the true-flag constructor
 * leaves ArtID null.
 */
using System;
using SYRIVO.Net.DM.Basis;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using System.Xml;
namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName = "Erlaeuterung", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_Erlaeuterung : BT_Grund {
		public BT_Erlaeuterung() {
		}
		
			public BT_Erlaeuterung(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		#region Properties
		[XmlIgnoreAttribute()]
		private BT_ST_Erlaeuterung? m_ArtID;
		/// <summary>
		/// Because ArtID is a nullable value type with IsNullable = true, an unset value is written
		/// as an xsi:nil element rather than left out.
		/// </summary>
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public BT_ST_Erlaeuterung? ArtID  {
			get { 
				return this.m_ArtID;
			}
			set {
				m_ArtID = value;
			}
		}
		#endregion
		
		public
			override 
			void Initialize() {
			}
	}
}
