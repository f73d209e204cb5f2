/*
 * Gives BT_Partnerrolle its own XML type name in the Tarifierung namespace without adding data.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "EmpfehlungFuer", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
	public class BT_EmpfehlungFuer : BT_Partnerrolle {

		#region Konstruktoren...

		public BT_EmpfehlungFuer()
			: base() {
		}

		public BT_EmpfehlungFuer(bool _initFlag)
			: base(_initFlag) {
			if (_initFlag) Initialize();
		}

		#endregion


		/// <summary>
		/// Empty, so constructing with true adds nothing beyond what the base constructor does.
		/// </summary>
		public override void Initialize() {
		}
	}
}
