/*
 * Represents an insured object of the komposit schema as a BT_Gegenstandsrolle with no members of
 * its own, serialized under the type name VersichertesObjekt.
 */
using System;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Serialisierung;
namespace SYRIVO.Net.DM.Bipro.Komposit {
	[System.Serializable]
	[DataContract,XmlType(TypeName="VersichertesObjekt",Namespace="http://www.bipro.net/namespace/komposit")]
	public class BT_VersichertesObjekt:BT_Gegenstandsrolle {
		/// <summary>Konstruktor</summary>
		public BT_VersichertesObjekt() {
		}
		/// <summary>
		/// Initialize is empty, so any initial state comes from the base constructor receiving the
		/// flag.
		/// </summary>
		public BT_VersichertesObjekt(bool _initFlag)
			: base(_initFlag) {
			if(_initFlag)
			{
				Initialize();
			}
		}
		#region Methoden
		public override void Initialize() {
		}
		#endregion
	}
}
