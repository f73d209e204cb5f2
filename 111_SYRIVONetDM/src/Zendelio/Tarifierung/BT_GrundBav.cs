/*
 * Extends BT_Grund with one optional ArtID of type BT_ST_GrundBav, mapped to the ArtID XML
 * element. The empty Initialize means both constructors leave that value null.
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
	[XmlType(TypeName = "GrundBav", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_GrundBav : BT_Grund {
		public BT_GrundBav() {
		}
		
			public BT_GrundBav(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		#region Properties
		[XmlIgnoreAttribute()]
		private BT_ST_GrundBav? m_ArtID;
		/// <summary>
		/// The setter stores any value without a check. A null value is serialized as an xsi:nil
		/// ArtID element because IsNullable is true.
		/// </summary>
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public BT_ST_GrundBav? ArtID  {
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
