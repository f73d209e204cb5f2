/*
 * Holds one optional BT_ST_Steuerfinanziert value, Beitragsart, as a serializable data object with
 * no validation.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben{
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using System;
	
	
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="BasisRenteDaten", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_BasisRenteDaten : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
		
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<BT_ST_Steuerfinanziert> m_Beitragsart;
		
		public BT_BasisRenteDaten() {
		}
		
		public BT_BasisRenteDaten(bool _initFlag)
			: 
				base(_initFlag) {
			if (_initFlag) {
				this.Initialize();
			}
		}
		
		/// <summary>
		/// With IsNullable=true, an unset value is written as an xsi:nil element rather than
		/// omitted. Initialize sets nothing, so this is still the state after construction with
		/// true.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Beitragsart", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public System.Nullable<BT_ST_Steuerfinanziert> Beitragsart {
			get {
				return this.m_Beitragsart;
			}
			set {
				this.m_Beitragsart = value;
			}
		}
		
		public override void Initialize() {
		}
	}
}
