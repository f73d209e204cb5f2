/*
 * Holds three optional strings, Versicherungsscheinnummer, a print-formatted variant of it and
 * VorgangsnummerVU, serialized through both XML and data contract. Each setter checks a changed,
 * non-null value with its own validator and throws the returned BT_Exception on failure.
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
	[XmlType(TypeName = "Vertragsnummer", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public class BT_Vertragsnummer : BT_Objekt {

		[XmlIgnore]
		private string m_Versicherungsscheinnummer = null;
		/// <summary>
		/// With IsNullable false, a null number is left out of the XML instead of being written as
		/// nil.
		/// </summary>
		[DataMember(Name = "Versicherungsscheinnummer")]
		[XmlElement(ElementName = "Versicherungsscheinnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
		public string Versicherungsscheinnummer {
			get {
				return m_Versicherungsscheinnummer;
			}
			set {
				// Assigning null skips the validator and clears the number; reassigning the
				// current value also skips it.
				if ((m_Versicherungsscheinnummer != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Versicherungsscheinnummer.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_Versicherungsscheinnummer = value;
			}
		}
		[XmlIgnore]
		private string m_DruckaufbereiteteVersicherungsscheinnummer = null;
		/// <summary>
		/// Allowed up to 30 characters by its attribute and BT_ST_Text030, so it can be longer than
		/// the 17 allowed for Versicherungsscheinnummer.
		/// </summary>
		[DataMember(Name = "DruckaufbereiteteVersicherungsscheinnummer")]
		[XmlElement(ElementName = "DruckaufbereiteteVersicherungsscheinnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public string DruckaufbereiteteVersicherungsscheinnummer {
			get {
				return m_DruckaufbereiteteVersicherungsscheinnummer;
			}
			set {
				if ((m_DruckaufbereiteteVersicherungsscheinnummer != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Text030.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_DruckaufbereiteteVersicherungsscheinnummer = value;
			}
		}
		[XmlIgnore]
		private string m_VorgangsnummerVU = null;
		/// <summary>
		/// Checked as generic 17-character text through BT_ST_Text017, not by a dedicated number
		/// validator.
		/// </summary>
		[DataMember(Name = "VorgangsnummerVU")]
		[XmlElement(ElementName = "VorgangsnummerVU", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
		public string VorgangsnummerVU {
			get {
				return m_VorgangsnummerVU;
			}
			set {
				if ((m_VorgangsnummerVU != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Text017.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_VorgangsnummerVU = value;
			}
		}

		public BT_Vertragsnummer() {
		}

		/// <summary>
		/// Initialisierung mit "true"
		/// </summary>
		public BT_Vertragsnummer(bool _initFlag) : base(_initFlag) {
			// Initialize runs only after the base constructor has finished with the flag.
			if (_initFlag) {
				Initialize();
			}
		}

		/// <summary>
		/// Feldinhalte mit Defaultwerten initialisieren, alle Pflicht-Strings und Pflicht-SYRIVO-Struct-Elemente werden beschrieben
		/// </summary>
		public override void Initialize() {
			// Each default passes through its validator; Test has 4 characters, within the limits
			// of 0 to 17 and 0 to 30.
			Versicherungsscheinnummer = "Test";
			DruckaufbereiteteVersicherungsscheinnummer = "Test";
			VorgangsnummerVU = "Test";
		}
	}
}
