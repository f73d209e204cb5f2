/*
 * Holds Nummer, Name, Ort, Geschaeftsstelle, Nummernart and PartnerID, and each string is checked
 * by its own validator when a new non-null value is set. KonzerngesellschaftText and
 * Konzerngesellschaft are not stored in fields of this class. They live in the extension object
 * held in the inherited Erweiterung, reached through a private accessor that creates or converts
 * that object on demand. GetName chooses a display name from Name first, then from those two
 * extension values.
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
	[XmlType(TypeName = "Versicherungsunternehmen", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public class BT_Versicherungsunternehmen : BT_Objekt {

		[XmlIgnore]
		private string m_Nummer = null;
		[DataMember(Name = "Nummer")]
		[XmlElement(ElementName = "Nummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
		public string Nummer {
			get {
				return m_Nummer;
			}
			set {
				// Like every string setter here, it validates only a changed, non-null value and
				// throws the BT_Exception the validator returns.
				if ((m_Nummer != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_VUNummer.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_Nummer = value;
			}
		}
		[XmlIgnore]
		private string m_Name = null;
		[DataMember(Name = "Name")]
		[XmlElement(ElementName = "Name", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
		public string Name {
			get {
				return m_Name;
			}
			set {
				if ((m_Name != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Text060.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_Name = value;
			}
		}
		[XmlIgnore]
		private string m_Ort = null;
		[DataMember(Name = "Ort")]
		[XmlElement(ElementName = "Ort", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public string Ort {
			get {
				return m_Ort;
			}
			set {
				if ((m_Ort != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Text030.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_Ort = value;
			}
		}
		[XmlIgnore]
		private string m_Geschaeftsstelle = null;
		/// <summary>
		/// The attribute's pattern is four digits, which the Initialize default 0000 meets; the
		/// check actually done on set is BT_ST_Geschaeftsstellennummer.
		/// </summary>
		[DataMember(Name = "Geschaeftsstelle")]
		[XmlElement(ElementName = "Geschaeftsstelle", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(Pattern = "\\d{4}")]
		public string Geschaeftsstelle {
			get {
				return m_Geschaeftsstelle;
			}
			set {
				if ((m_Geschaeftsstelle != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Geschaeftsstellennummer.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_Geschaeftsstelle = value;
			}
		}
		[XmlIgnore]
		private Datentypen.BT_ST_VUNummernart? m_Nummernart = null;
		/// <summary>
		/// Nullable enum; with IsNullable true, null is written as an xsi:nil element.
		/// </summary>
		[DataMember(Name = "Nummernart")]
		[XmlElement(ElementName = "Nummernart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public Datentypen.BT_ST_VUNummernart? Nummernart {
			get {
				return m_Nummernart;
			}
			set {
				m_Nummernart = value;
			}
		}
		[XmlIgnore]
		private string m_PartnerID = null;
		/// <summary>
		/// The attribute gives a minimum length of 1, unlike the other strings here, which allow 0.
		/// </summary>
		[DataMember(Name = "PartnerID")]
		[XmlElement(ElementName = "PartnerID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MinLaenge = "1")]
		public string PartnerID {
			get {
				return m_PartnerID;
			}
			set {
				if ((m_PartnerID != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_ID.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_PartnerID = value;
			}
		}
		/// <summary>
		/// Erweiterung ermitteln.
		/// </summary>
		[XmlIgnore]
		private Zendelio.Allgemein.BT_VersicherungsunternehmenErweiterung VersicherungsunternehmenErweiterung {
			get {
				// Reading or writing either extension-backed property goes through this accessor
				// and creates an extension when none exists, so even a getter can change
				// Erweiterung.
				if (Erweiterung == null) {
					Erweiterung = new Zendelio.Allgemein.BT_VersicherungsunternehmenErweiterung();
				}

				//alte -> neue Erweiterung
				Zendelio.Allgemein.BT_VersicherungsunternehmenErweiterung erw = Erweiterung as Zendelio.Allgemein.BT_VersicherungsunternehmenErweiterung;
				// An extension of another type is passed to ErweiterungUmwandeln; if that yields
				// null, the error message names the actual type of Erweiterung.
				if (erw == null) {
					erw = ErweiterungUmwandeln<Zendelio.Allgemein.BT_VersicherungsunternehmenErweiterung>();
				}

				if (erw == null) {
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name)));
				}
				return erw;
			}
		}

		//ERWEITERUNGEN
		[XmlIgnore]
		[BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
		public string KonzerngesellschaftText {
			get {
				return VersicherungsunternehmenErweiterung.KonzerngesellschaftText;
			}
			set {
				VersicherungsunternehmenErweiterung.KonzerngesellschaftText = value;
			}
		}
		[XmlIgnore]
		public Zendelio.Allgemein.BT_ST_Konzerngesellschaft? Konzerngesellschaft {
			get {
				return VersicherungsunternehmenErweiterung.Konzerngesellschaft;
			}
			set {
				VersicherungsunternehmenErweiterung.Konzerngesellschaft = value;
			}
		}
		public BT_Versicherungsunternehmen() {
		}

		/// <summary>
		/// Initialisierung mit "true"
		/// </summary>
		public BT_Versicherungsunternehmen(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		/// <summary>
		/// Feldinhalte mit Defaultwerten initialisieren, alle Pflicht-Strings und Pflicht-SYRIVO-Struct-Elemente werden beschrieben
		/// </summary>
		public override void Initialize() {
			// Every value goes through its validator, so each default has to be accepted; for
			// example, Test has 4 characters, within Nummer's limit of 17.
			Nummer = "Test";
			Name = "Test";
			Ort = "Test";
			Geschaeftsstelle = "0000";
			PartnerID = "Test";
		}

		/// <summary>
		/// Funktionen zusammengesetztem Objekt aus Konzerngesellschaft, Konzerngesellschaft-Text.
		/// </summary>
		public BT_Versicherungsunternehmen(string _name) {
			// This constructor does not chain to the flag constructor, so Initialize is not run;
			// only Name is set, checked by BT_ST_Text060.
			SetName(_name);
		}
		public void SetName(string _name) {
			Name = _name;
		}
		/// <summary>
		/// Versicherungsunternehmensname aus Konzerngesellschaft zurückgeben.
		/// </summary>
		public string GetName() {
			// IsNullOrEmpty makes an empty Name fall through to the extension text, and an empty
			// text fall through to the code.
			if (!string.IsNullOrEmpty(Name)) {
				return Name;
			} else if (!string.IsNullOrEmpty(KonzerngesellschaftText)) {
				return KonzerngesellschaftText;
			} else if (Konzerngesellschaft.HasValue) {
				// Six listed codes map to fixed display names; any other code, or no code at all,
				// makes GetName return null.
				switch (Konzerngesellschaft.Value) {
					case Zendelio.Allgemein.BT_ST_Konzerngesellschaft.Dranetra:
						return "Dranetra";
					case Zendelio.Allgemein.BT_ST_Konzerngesellschaft.NAV:
						return "EVRIDEX Allgemeine";
					case Zendelio.Allgemein.BT_ST_Konzerngesellschaft.NBA:
						return "EVRIDEX Beamten";
					case Zendelio.Allgemein.BT_ST_Konzerngesellschaft.NBL:
						return "EVRIDEX Beamten Leben";
					case Zendelio.Allgemein.BT_ST_Konzerngesellschaft.NLV:
						return "EVRIDEX Leben";
					case Zendelio.Allgemein.BT_ST_Konzerngesellschaft.NRV:
						return "EVRIDEX Rechtsschutz";
				}

			}
			return null;
		}
	}
}
