/*
 * Defines the housing situation as an object role that adds no fields of its own, so only the base
 * class data is serialized, under the type name "Wohnsituation". Initialize sets nothing, so the
 * init flag only affects the base constructor.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Analyse {
	/// <summary>
	/// Bipro-Datentyp BT_Wohnsituation
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Wohnsituation",
				Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_Wohnsituation : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstandsrolle {

		/// <summary>
		/// Defaultkonstruktor.
		/// </summary>
		public BT_Wohnsituation(): base() {}

		/// <summary>
		/// Konstruktor mit optionaler Initialisierung.
		/// </summary>
		public BT_Wohnsituation(bool _initFlag) : base(_initFlag)  {
			
			if (_initFlag)
				Initialize();
			
		}
		
		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize() {
			
		}
	}
}
