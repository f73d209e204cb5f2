/*
 * Extends BT_Erweiterung with one optional decimal amount, Betrag6NK. When the amount is null it
 * is written as an xsi:nil element.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben{
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using System;
	
	
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="VerlaufsEintragErweiterung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_VerlaufsEintragErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung {
		
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Betrag6NK;
		
		public BT_VerlaufsEintragErweiterung() {
		}
		
		public BT_VerlaufsEintragErweiterung(bool _initFlag)
			: 
				base(_initFlag) {
			if (_initFlag) {
				this.Initialize();
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Betrag6NK", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public System.Nullable<decimal> Betrag6NK {
			get {
				return this.m_Betrag6NK;
			}
			// The setter neither rounds nor checks the value, so the decimal keeps the scale it
			// was assigned with.
			set {
				this.m_Betrag6NK = value;
			}
		}
		
		/// <summary>
		/// Sets the amount to 1.99 when the object is built with the init flag; the parameterless
		/// constructor leaves it null.
		/// </summary>
		public override void Initialize() {
			this.Betrag6NK = new System.Nullable<decimal>(1.99m);
		}
	}
}
