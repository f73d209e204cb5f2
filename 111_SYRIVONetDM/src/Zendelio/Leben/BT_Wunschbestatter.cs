/*
 * Declares a partner role with no members of its own; it inherits everything from BT_Partnerrolle
 * and serializes under the XML type name Wunschbestatter.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben{
	using SYRIVO.Net.DM.Bipro.Partner;
	using System;
	
	
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="Wunschbestatter", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Wunschbestatter : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle {
		
		public BT_Wunschbestatter() {
		}
		
		public BT_Wunschbestatter(bool _initFlag)
			: 
				base(_initFlag) {
			if (_initFlag) {
				this.Initialize();
			}
		}
		
		/// <summary>
		/// Adds nothing beyond the base constructor call.
		/// </summary>
		public override void Initialize() {
		}
	}
}
