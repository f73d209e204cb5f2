using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Allgemein {
	/// <summary>
	/// Abstract base for additional object data; it has no fields of its own, only the shared init
	/// pattern.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "ZusaetzlicheGegenstandsdaten", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public abstract class BT_ZusaetzlicheGegenstandsdaten : BT_Objekt {

		public BT_ZusaetzlicheGegenstandsdaten() {
		}

		/// <summary>
		/// Initialisierung mit "true"
		/// </summary>
		public BT_ZusaetzlicheGegenstandsdaten(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		/// <summary>
		/// Feldinhalte mit Defaultwerten initialisieren, alle Pflicht-Strings und Pflicht-SYRIVO-Struct-Elemente werden beschrieben
		/// </summary>
		public override void Initialize() {
		}
	}
}
