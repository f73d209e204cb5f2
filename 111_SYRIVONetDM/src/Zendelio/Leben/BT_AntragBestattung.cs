/*
 * Attaches a Wunschbestatter partner role to the additional application data inherited from
 * BT_ZusaetzlicheAntragsdaten and serializes it in the zendelio-leben namespace.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben{
	using SYRIVO.Net.DM.Bipro.Tarifierung;
	using System;
	
	
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="AntragBestattung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_AntragBestattung : SYRIVO.Net.DM.Bipro.Tarifierung.BT_ZusaetzlicheAntragsdaten {
		
		[System.Xml.Serialization.XmlIgnore()]
		private BT_Wunschbestatter m_Wunschbestatter;
		
		public BT_AntragBestattung() {
		}
		
		public BT_AntragBestattung(bool _initFlag)
			: 
				base(_initFlag) {
			if (_initFlag) {
				this.Initialize();
			}
		}
		
		/// <summary>
		/// Stored without any check. Because IsNullable is false, a null value drops the element
		/// from the XML.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Wunschbestatter", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public BT_Wunschbestatter Wunschbestatter {
			get {
				return this.m_Wunschbestatter;
			}
			set {
				this.m_Wunschbestatter = value;
			}
		}
		
		/// <summary>
		/// The constructor taking true calls this, and it builds a fresh BT_Wunschbestatter with
		/// the init flag; that type's own Initialize sets nothing further.
		/// </summary>
		public override void Initialize() {
			this.Wunschbestatter = new BT_Wunschbestatter(true);
		}
	}
}
