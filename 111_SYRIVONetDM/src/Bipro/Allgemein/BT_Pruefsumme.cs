/*
 * Holds a checksum type and value for XML and data-contract serialization. The value is checked by
 * a validator whenever it is set, and the flag constructor fills it with a default.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Allgemein {
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Pruefsumme", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public class BT_Pruefsumme : BT_Objekt {

		[XmlIgnore]
		private Datentypen.BT_ST_Pruefsummetyp? m_Typ = null;
		[DataMember(Name = "Typ")]
		[XmlElement(ElementName = "Typ", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public Datentypen.BT_ST_Pruefsummetyp? Typ {
			get {
				return m_Typ;
			}
			set {
				m_Typ = value;
			}
		}
		[XmlIgnore]
		private string m_Wert = null;
		[DataMember(Name = "Wert")]
		[XmlElement(ElementName = "Wert", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "1")]
		public string Wert {
			get {
				return m_Wert;
			}
			set {
				// Validation runs only when the value changes and is not null, so null clears the
				// field unchecked and reassigning the current value skips the check.
				if ((m_Wert != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Pruefsumme.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_Wert = value;
			}
		}

		public BT_Pruefsumme() {
		}

		/// <summary>
		/// Initialisierung mit "true"
		/// </summary>
		public BT_Pruefsumme(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		/// <summary>
		/// Feldinhalte mit Defaultwerten initialisieren, alle Pflicht-Strings und Pflicht-SYRIVO-Struct-Elemente werden beschrieben
		/// </summary>
		public override void Initialize() {
			// Goes through the setter, so this default must itself pass the BT_ST_Pruefsumme
			// validator.
			Wert = "Test";
		}
	}
}
