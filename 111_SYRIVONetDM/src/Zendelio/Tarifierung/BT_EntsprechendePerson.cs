/*
 * Declares a BT_Partnerrolle subtype in the nvg-tarifierung XML namespace that adds no members of
 * its own. Its Initialize override is empty, so the true-flag constructor keeps only what the base
 * constructor set.
 */
using System;
using SYRIVO.Net.DM.Basis;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName = "EntsprechendePerson", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_EntsprechendePerson : Bipro.Partner.BT_Partnerrolle {
		public BT_EntsprechendePerson() {
		}
		
			public BT_EntsprechendePerson(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		public
			override 
			void Initialize() {
			}
	}
}
