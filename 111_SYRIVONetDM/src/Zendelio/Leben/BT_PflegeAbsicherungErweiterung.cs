/*
 * Extends BT_ElementarproduktErweiterung with one BT_Dauer member, Wartezeit. It is stored without
 * validation and omitted from XML when null.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben{
	using SYRIVO.Net.DM.Bipro.Tarifierung;
	using System;
	
	
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="PflegeAbsicherungErweiterung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_PflegeAbsicherungErweiterung : BT_ElementarproduktErweiterung {
		
		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer m_Wartezeit;
		
		public BT_PflegeAbsicherungErweiterung() {
		}
		
		/// <summary>
		/// Passes the flag to the base type and calls Initialize only when it is true.
		/// </summary>
		public BT_PflegeAbsicherungErweiterung(bool _initFlag)
			: 
				base(_initFlag) {
			if (_initFlag) {
				this.Initialize();
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Wartezeit", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer Wartezeit {
			get {
				return this.m_Wartezeit;
			}
			set {
				this.m_Wartezeit = value;
			}
		}
		
		/// <summary>
		/// Replaces any existing Wartezeit with a new BT_Dauer built with the init flag.
		/// </summary>
		public override void Initialize() {
			this.Wartezeit = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer(true);
		}
	}
}
