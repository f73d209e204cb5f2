/*
 * Defines XML- and DataContract-serializable data classes in the analyse namespace. One class
 * holds a net history: product IDs, a set of history attributes, and yearly entries, with helpers
 * to find, replace, delete and clear entries. Three contract classes carry nullable bool flags and
 * build comma-separated German labels from them. A pension-component class maps its legal form to
 * a label. Each class has an empty constructor for serializers, and a bool constructor that calls
 * Initialize when the flag is true; Initialize fills in fixed default or sample values.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace SYRIVO.Net.DM.Bipro.Analyse {
	#region BT_NettoVerlauf

	/// <summary>
	/// Container for yearly history entries, each keyed by payment frequency (Zeitraum) and year.
	/// After insertion through NeuerVerlaufseintrag, the entries are kept sorted by year.
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContract()]
	[System.Xml.Serialization.XmlType(TypeName = "NettoVerlauf", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_NettoVerlauf : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {

		#region Felder

		/// <summary>
		/// Backing fields are excluded from XML directly; only the public properties are
		/// serialized, and their getters create the lists on demand.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private Basis.BT_List<string> m_ProduktID;

		[System.Xml.Serialization.XmlIgnore()]
		private Basis.BT_List<BT_ST_NettoVerlaufAttribut> m_NettoVerlaufArt;

		[System.Xml.Serialization.XmlIgnore()]
		private Basis.BT_List<BT_Verlaufseintrag> m_Verlaufseintrag;

		#endregion // Felder

		#region Konstruktoren

		public BT_NettoVerlauf() {}
		/// <summary>
		/// Initialize runs only after the base constructor has finished, and only when the flag is
		/// true; the parameterless constructor leaves every field null.
		/// </summary>
		public BT_NettoVerlauf(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		#endregion // Konstruktoren

		#region Eigenschaften

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "ProduktID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_Valid(MinLaenge="1")]
		public Basis.BT_List<string> ProduktID {
			// Lazy creation means callers can Add without a null check, and reading the property
			// never returns null, even after null was assigned.
			get {
				if (m_ProduktID == null) {
					 m_ProduktID = new Basis.BT_List<string>();
				}
				return m_ProduktID;
			}
			set {
				// Only a new, non-null list is checked, one element at a time, and the first
				// invalid ID throws before assignment, so the old list stays in place. Elements
				// added later through ProduktID.Add bypass this check, as Initialize does with its
				// sample ID.
				if ((m_ProduktID != value) && (value != null)) {
					for (int i = 0; i < value.Count; i++) {
						Global.Meldung.BT_Exception exception;
						if (!Bipro.Datentypen.BT_ST_ID.IsValid(value[i], out exception)) {
							throw exception;
						}
					}
				}
				m_ProduktID = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "NettoVerlaufArt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
		public Basis.BT_List<BT_ST_NettoVerlaufAttribut> NettoVerlaufArt {
			get {
				if (m_NettoVerlaufArt == null) {
					 m_NettoVerlaufArt = new Basis.BT_List<BT_ST_NettoVerlaufAttribut>();
				}
				return m_NettoVerlaufArt;
			}
			set {
				m_NettoVerlaufArt = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Verlaufseintrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
		public Basis.BT_List<BT_Verlaufseintrag> Verlaufseintrag {
			get {
				if (m_Verlaufseintrag == null) {
					 m_Verlaufseintrag = new Basis.BT_List<BT_Verlaufseintrag>();
				}
				return m_Verlaufseintrag;
			}
			set {
				m_Verlaufseintrag = value;
			}
		}

		#endregion // Eigenschaften

		#region Methoden

		/// <summary>
		/// Fills in one sample product ID and one entry built with its own init flag.
		/// NettoVerlaufArt is not touched and stays lazily empty.
		/// </summary>
		public override void Initialize() {
			ProduktID = new Basis.BT_List<string>();
			ProduktID.Add("Test");
			Verlaufseintrag = new Basis.BT_List<BT_Verlaufseintrag>();
			Verlaufseintrag.Add(new BT_Verlaufseintrag(true));
		}

		/// <summary>
		/// Gibt den Verlaufseintrag mit gegebener Zahlungsweise und gegebenem Jahr zurück. 
		/// Falls es keinen solchen Verlaufseintrag gibt, wird null zurückgegeben.
		/// </summary>
		/// <param name="zw">Zahlungsweise</param>
		/// <param name="jahr">kalendarisches Jahr</param>
		/// <returns>passender Verlaufseintrag oder null</returns>
		public BT_Verlaufseintrag GetVerlaufseintrag(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise zw, int jahr) {
			// Linear scan that returns the first match in list order. An entry whose Jahr is null
			// never equals an int year, so such entries are never found here.
			return Verlaufseintrag.FirstOrDefault(item =>
				item.Zeitraum == zw &&
				item.Jahr == jahr
				);
		}

		/// <summary>
		/// Gibt den frühesten Verlaufseintrag mit gegebener Zahlungsweise zurück. 
		/// Falls es keinen solchen Verlaufseintrag gibt, wird null zurückgegeben.
		/// </summary>
		/// <param name="zw">Zahlungsweise</param>
		/// <returns>passender Verlaufseintrag oder null</returns>
		public BT_Verlaufseintrag GetErstenVerlaufseintrag(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise zw) {
			// Entries without a year are filtered out first. The query is deferred and is
			// enumerated again by Any, Min and FirstOrDefault. Example: entries for zw with years
			// 2021, 2019 and null leave 2021 and 2019, Min gives 2019, and that entry is returned.
			IEnumerable<BT_Verlaufseintrag> pik =
				from item in Verlaufseintrag
				where (item.Zeitraum == zw) && item.Jahr.HasValue
				select item;

			// Min throws InvalidOperationException on an empty sequence, so the empty case must
			// return null before Min is reached.
			if (!pik.Any()) {
				return null;
			}
			// If several entries share the earliest year, FirstOrDefault returns the one that
			// comes first in list order.
			int erstesJahr = pik.Min(item => item.Jahr.Value);
			return pik.FirstOrDefault(item => item.Jahr == erstesJahr);
		}

		/// <summary>
		/// Erzeugt einen neuen Verlaufseintrag für das gegebene Jahr.
		/// Ist bereits ein Eintrag für dieses Jahr vorhanden, so wird dieser überschrieben.
		/// </summary>
		/// <param name="_zw">Zahlungsweise</param>
		/// <param name="_jahr">Jahr</param>
		/// <returns></returns>
		public BT_Verlaufseintrag NeuerVerlaufseintrag(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise _zw, int _jahr) {
			// ggf. vorhandenen Eintrag löschen
			LoescheVerlaufseintrag(_zw, _jahr);
			// neuen Eintrag machen
			BT_Verlaufseintrag v = new BT_Verlaufseintrag {
				Zeitraum = _zw,
				Jahr = _jahr
			};
			// The sort compares years only, so entries of different payment frequencies end up
			// interleaved by year; the added entry is returned, not its position.
			Verlaufseintrag.Add(v);
			// sortieren
			Verlaufseintrag.Sort(CompareVerlaufseintraegePerJahr);
			return v;
		}

		/// <summary>
		/// löscht einen vorhandenen Verlaufseintrag
		/// </summary>
		/// <param name="_zw">Zahlungsweise</param>
		/// <param name="_jahr">Jahr</param>
		/// <returns>Wurde ein vorhandener Eintrag gelöscht?</returns>
		public bool LoescheVerlaufseintrag(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise _zw, int _jahr) {
			// Repeats the lookup after each removal, so every duplicate with the same frequency
			// and year is removed. Each pass rescans from the start of the list.
			bool wurdeGeloescht = false;
			for (
				BT_Verlaufseintrag v = GetVerlaufseintrag(_zw, _jahr);
				v != null;
				v = GetVerlaufseintrag(_zw, _jahr))
			{
				// Remove is only called on an entry that was just found, so it returns true. The
				// result is therefore true exactly when at least one entry was deleted, and false
				// if the loop never ran.
				wurdeGeloescht = Verlaufseintrag.Remove(v);
			}
			return wurdeGeloescht;
		}

		/// <summary>
		/// Entfernt alle Daten im Unterblock Versorgung,
		/// sowie alle Zulagen, die ja in allen Netto-VA-Produkten stecken können.
		/// </summary>
		public void LoescheVersorgungen() {
			// Clears the contribution and allowance values on every entry but keeps the entries
			// themselves, with their year and frequency, in the list.
			foreach (var item in Verlaufseintrag) {
				item.Versorgungsbeitrag = null;
				item.Zulage = null;
				item.PartnerZulage = null;
				item.ZulageJanuar = null;
				item.PartnerZulageJanuar = null;
			}
		}

		/// <summary>
		/// Vergleicht 2 Verlaufseinträge nach ihrem Jahr
		/// </summary>
		/// <param name="_eintrag1">Verlaufseintrag 1</param>
		/// <param name="_eintrag2">Verlaufseintrag 2</param>
		/// <returns></returns>
		private static int CompareVerlaufseintraegePerJahr(BT_Verlaufseintrag _eintrag1, BT_Verlaufseintrag _eintrag2) {
			// A null entry, or one without a year, sorts before any entry with a year, and two
			// such entries compare as equal. Example: (no year, 2020) gives -1, (2020, no year)
			// gives 1, and (2019, 2020) gives -1 via CompareTo.
			if ((_eintrag1 == null) || !_eintrag1.Jahr.HasValue) {
				if ((_eintrag2 == null) || !_eintrag2.Jahr.HasValue) {
					return 0;
				} else {
					return -1;
				}
			} else {
				if ((_eintrag2 == null) || !_eintrag2.Jahr.HasValue) {
					return 1;
				} else {
					int i1 = _eintrag1.Jahr.Value;
					return i1.CompareTo(_eintrag2.Jahr.Value);
				}
			}
		}

		/// <summary>
		/// Fügt die NettoVerlaufArt hinzu, aber nur dann, wenn sie nicht schon vorhanden ist
		/// </summary>
		/// <param name="_attribut">NettoVerlaufArt</param>
		public void AddAttribut(BT_ST_NettoVerlaufAttribut _attribut) {
			// Contains uses the type's equality, so adding the same attribute twice leaves one
			// element. The getter guarantees the list exists.
			if (!NettoVerlaufArt.Contains(_attribut)) {
				NettoVerlaufArt.Add(_attribut);
			}
		}

		#endregion // Methoden

	}

	#endregion // BT_NettoVerlauf

	#region BT_HausratVertrag

	/// <summary>
	/// Household-contents contract with five optional peril flags, where null means not specified.
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContract()]
	[System.Xml.Serialization.XmlType(TypeName = "HausratVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_HausratVertrag : BT_KompositVertrag {

		#region Felder

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Elementar;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Ueberspannung;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Fahrrad;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Rueckstau;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Elektronik;

		#endregion // Felder

		#region Methoden

		/// <summary>
		/// erzeugt einen string für die von diesem Vertrag versicherten Gefahren
		/// </summary>
		/// <returns>Versicherte Gefahren</returns>
		public string VersicherteGefahren() {
			// The label covers only Elementar, Ueberspannung and Fahrrad; Rueckstau and Elektronik
			// are not read. A comparison with == true treats null the same as false. Example:
			// Elementar true and Fahrrad true give "Elementar, Fahrrad". With no flag true, the
			// result is an empty string.
			StringBuilder erg = new StringBuilder();
			if (Elementar == true) {
				erg.Append("Elementar");
			}
			if (Ueberspannung == true) {
				// The separator is written only when something precedes it, so the label never
				// starts with ", ".
				if (erg.Length > 0) {
					erg.Append(", ");
				}
				erg.Append("Überspannung");
			}
			if (Fahrrad == true) {
				if (erg.Length > 0) {
					erg.Append(", ");
				}
				erg.Append("Fahrrad");
			}
			return erg.ToString();
		}

		#endregion // Methoden

		#region Konstruktoren

		public BT_HausratVertrag() {}
		/// <summary>
		/// Same pattern as above: base construction first, then Initialize when the flag is set.
		/// </summary>
		public BT_HausratVertrag(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		#endregion // Konstruktoren

		#region Eigenschaften

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Elementar", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Elementar {
			get {
				return m_Elementar;
			}
			set {
				m_Elementar = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Ueberspannung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Ueberspannung {
			get {
				return m_Ueberspannung;
			}
			set {
				m_Ueberspannung = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Fahrrad", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Fahrrad {
			get {
				return m_Fahrrad;
			}
			set {
				m_Fahrrad = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Rueckstau", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Rueckstau {
			get {
				return m_Rueckstau;
			}
			set {
				m_Rueckstau = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Elektronik", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Elektronik {
			get {
				return m_Elektronik;
			}
			set {
				m_Elektronik = value;
			}
		}

		#endregion // Eigenschaften

		/// <summary>
		/// Sets explicit false instead of null, so the serialized elements hold false values rather
		/// than nil markers.
		/// </summary>
		public override void Initialize() {
			Elementar = false;
			Ueberspannung = false;
			Fahrrad = false;
			Rueckstau = false;
			Elektronik = false;
		}
	}

	#endregion // BT_HausratVertrag

	#region BT_RechtschutzVertrag

	/// <summary>
	/// Legal-expenses contract with five optional coverage-area flags.
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContract()]
	[System.Xml.Serialization.XmlType(TypeName = "RechtschutzVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_RechtschutzVertrag : BT_KompositVertrag {

		#region Felder

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Verkehr;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Beruf;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Privat;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_GrundstueckMiete;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Strafrechtsschutz;

		#endregion // Felder

		#region Methoden

		/// <summary>
		/// erzeugt einen string für die Privat-/Verkehrs-/Berufs-/Grundstück-/Miet Rechtsschutzversicherung
		/// </summary>
		/// <returns>Versicherte Gefahren</returns>
		public string Versicherungsart() {
			// Collects the true areas in the fixed order Privat, Beruf, Verkehr, GrundstueckMiete
			// as hyphenated prefixes, then always appends "Rechtsschutz". Example: Privat and
			// Verkehr true give "Privat-, Verkehrs-Rechtsschutz", and no flag true gives
			// "Rechtsschutz". Strafrechtsschutz is not read.
			StringBuilder erg = new StringBuilder();
			if (Privat == true) {
				erg.Append("Privat-");
			}
			if (Beruf == true) {
				if (erg.Length > 0) {
					erg.Append(", ");
				}
				erg.Append("Berufs-");
			}
			if (Verkehr == true) {
				if (erg.Length > 0) {
					erg.Append(", ");
				}
				erg.Append("Verkehrs-");
			}
			if (GrundstueckMiete == true) {
				if (erg.Length > 0) {
					erg.Append(", ");
				}
				erg.Append("Grundstück-/Miet-");
			}
			// Appended unconditionally, so the result is never empty.
			erg.Append("Rechtsschutz");
			return erg.ToString();
		}

		#endregion // Methoden

		#region Konstruktoren

		public BT_RechtschutzVertrag() {}
		public BT_RechtschutzVertrag(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		#endregion // Konstruktoren

		#region Eigenschaften

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Verkehr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Verkehr {
			get {
				return m_Verkehr;
			}
			set {
				m_Verkehr = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Beruf", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Beruf {
			get {
				return m_Beruf;
			}
			set {
				m_Beruf = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Privat", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Privat {
			get {
				return m_Privat;
			}
			set {
				m_Privat = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "GrundstueckMiete", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> GrundstueckMiete {
			get {
				return m_GrundstueckMiete;
			}
			set {
				m_GrundstueckMiete = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Strafrechtsschutz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Strafrechtsschutz {
			get {
				return m_Strafrechtsschutz;
			}
			set {
				m_Strafrechtsschutz = value;
			}
		}

		#endregion // Eigenschaften

		/// <summary>
		/// Every flag starts as explicit false, so Versicherungsart then returns only
		/// "Rechtsschutz".
		/// </summary>
		public override void Initialize() {
			Verkehr = false;
			Beruf = false;
			Privat = false;
			GrundstueckMiete = false;
			Strafrechtsschutz = false;
		}
	}

	#endregion // BT_RechtschutzVertrag

	#region BT_VorhandenerVersorgungsbaustein

	/// <summary>
	/// An existing pension component whose only own data is its nullable legal form.
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContract()]
	[System.Xml.Serialization.XmlType(TypeName = "VorhandenerVersorgungsbaustein", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_VorhandenerVersorgungsbaustein : BT_Versorgungsbaustein {

		#region Felder

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<BT_ST_RechtlicheGestaltung> m_RechtlicheGestaltung;

		#endregion // Felder

		#region Methoden

		/// <summary>
		/// Gibt true zurück, wenn der Versorgungsbaustein eine der 40b/63/Pensionsfonds/PK/Pensionszusage/UK/Wertkonto zugeordnet ist
		/// </summary>
		/// <returns>Boolean</returns>
		public bool IstBav()
		{
			// Returns true only for the seven listed forms. A null form, PrivateVersicherung,
			// Sonstige or any other value gives false.
			if (this.RechtlicheGestaltung.HasValue)
			{
				if ((RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Direktversicherung3_63) ||
					(RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Direktversicherung40b) ||
					(RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Pensionsfonds) ||
					(RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Pensionskasse) ||
					(RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Pensionszusage) ||
					(RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Unterstuetzungskasse) ||
					(RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Wertkonto))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns null when no form is set. Four forms get fixed German text, and Sonstige appends
		/// the inherited Beschreibung when it is non-empty. Every other value falls back to its
		/// enum name. Example: Sonstige with Beschreibung "Fonds" gives "sonstige Vorsorge: Fonds",
		/// and Pensionskasse gives "Pensionskasse".
		/// </summary>
		public string GetRechtlicheGestaltungText()
		{
			if (this.RechtlicheGestaltung.HasValue) {
				if (RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Direktversicherung3_63) {
					return "Direktversicherung nach §3.63";
				}
				if (RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Direktversicherung40b) {
					return "Direktversicherung nach §40b";
				}
				if (RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Unterstuetzungskasse) {
					return "Unterstützungskasse";
				}
				if (RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivateVersicherung) {
					return "private Versicherung";
				}
				if (RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Sonstige) {
					if (string.IsNullOrEmpty(Beschreibung)) {
						return "sonstige Vorsorge";
					} else {
						return "sonstige Vorsorge: " + Beschreibung;
					}
				}
				// This fallback covers the forms without a fixed text above, such as
				// Pensionsfonds, Pensionszusage and Wertkonto.
				return RechtlicheGestaltung.Value.ToString();
			} else {
				return null;
			}
		}

		#endregion // Methoden

		#region Konstruktoren

		public BT_VorhandenerVersorgungsbaustein() {}
		public BT_VorhandenerVersorgungsbaustein(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		#endregion // Konstruktoren

		#region Eigenschaften

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "RechtlicheGestaltung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<BT_ST_RechtlicheGestaltung> RechtlicheGestaltung {
			get {
				return m_RechtlicheGestaltung;
			}
			set {
				m_RechtlicheGestaltung = value;
			}
		}

		#endregion // Eigenschaften

		/// <summary>
		/// Does nothing, so the init flag leaves RechtlicheGestaltung null and IstBav false.
		/// </summary>
		public override void Initialize() {}
	}

	#endregion // BT_VorhandenerVersorgungsbaustein

	#region BT_WohngebaeudeVertrag

	/// <summary>
	/// Residential-building contract with two optional amounts and four optional peril flags.
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContract()]
	[System.Xml.Serialization.XmlType(TypeName = "WohngebaeudeVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_WohngebaeudeVertrag : BT_KompositVertrag {

		#region Felder

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Wert1914;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_WertHeute;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Feuer;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Leitungswasser;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Sturm;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool> m_Elementar;

		#endregion // Felder

		#region Methoden

		/// <summary>
		/// erzeugt einen string für die von diesem Vertrag versicherten Gefahren
		/// </summary>
		/// <returns>Versicherte Gefahren</returns>
		public string VersicherteGefahren() {
			// Lists the true perils in the order Feuer, Leitungswasser, Sturm, Elementar,
			// separated by ", ". Null counts as false. Example: Feuer and Sturm true give "Feuer,
			// Sturm". With none true, the result is an empty string.
			StringBuilder erg = new StringBuilder();
			if (Feuer == true) {
				erg.Append("Feuer");
			}
			if (Leitungswasser == true) {
				if (erg.Length > 0) {
					erg.Append(", ");
				}
				erg.Append("Leitungswasser");
			}
			if (Sturm == true) {
				if (erg.Length > 0) {
					erg.Append(", ");
				}
				erg.Append("Sturm");
			}
			if (Elementar == true) {
				if (erg.Length > 0) {
					erg.Append(", ");
				}
				erg.Append("Elementar");
			}
			return erg.ToString();
		}

		#endregion // Methoden

		#region Konstruktoren

		public BT_WohngebaeudeVertrag() {}
		public BT_WohngebaeudeVertrag(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		#endregion // Konstruktoren

		#region Eigenschaften

		/// <summary>
		/// Nicht dynamisierter Versicherungsbetrag und Versicherungssumme nach Wert 1914
		/// Genauigkeit bis 0,01€ (2 Nachkommastellen)
		/// max. Wert: 9999999999.99
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Wert1914", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_Valid(
			MaxNachkommastellen="2",
			MaxWert="9999999999.99")]
		public System.Nullable<decimal> Wert1914 {
			get {
				return m_Wert1914;
			}
			set {
				// The check runs only for a changed, non-null value, and clearing to null skips
				// it. The check is delegated to BT_ST_Betrag.IsValid, and its exception is thrown
				// before assignment, so the old amount is kept on failure.
				if ((m_Wert1914 != value) && value.HasValue) {
					Global.Meldung.BT_Exception exception;
					if (!Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception)) {
						throw exception;
					}
				}
				m_Wert1914 = value;
			}
		}

		/// <summary>
		/// Dynamisierter Versicherungsbetrag und heutiger vereinbarter Wert
		/// Genauigkeit bis 0,01€ (2 Nachkommastellen)
		/// max. Wert: 9999999999.99
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "WertHeute", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_Valid(
			MaxNachkommastellen="2",
			MaxWert="9999999999.99")]
		public System.Nullable<decimal> WertHeute {
			get {
				return m_WertHeute;
			}
			set {
				// Same rule as Wert1914: only changed, non-null amounts are validated, and a
				// rejected value leaves the field unchanged.
				if ((m_WertHeute != value) && value.HasValue) {
					Global.Meldung.BT_Exception exception;
					if (!Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception)) {
						throw exception;
					}
				}
				m_WertHeute = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Feuer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Feuer {
			get {
				return m_Feuer;
			}
			set {
				m_Feuer = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Leitungswasser", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Leitungswasser {
			get {
				return m_Leitungswasser;
			}
			set {
				m_Leitungswasser = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Sturm", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Sturm {
			get {
				return m_Sturm;
			}
			set {
				m_Sturm = value;
			}
		}

		[System.Runtime.Serialization.DataMember()]
		[System.Xml.Serialization.XmlElement(ElementName = "Elementar", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Elementar {
			get {
				return m_Elementar;
			}
			set {
				m_Elementar = value;
			}
		}

		#endregion // Eigenschaften
		/// <summary>
		/// The sample amounts go through the validating setters, so they must pass
		/// BT_ST_Betrag.IsValid or Initialize throws. The peril flags start as explicit false.
		/// </summary>
		public override void Initialize() {
			Wert1914 = 1.99M;
			WertHeute = 1.99M;
			Feuer = false;
			Leitungswasser = false;
			Sturm = false;
			Elementar = false;
		}
	}

	#endregion // BT_WohngebaeudeVertrag
}
