/*
 * Defines serializable data classes for XML and data-contract exchange in one fixed XML namespace,
 * covering advice on ending an insurance, the customer's prior knowledge, a reduction in yield,
 * and two partner roles. Each class keeps its values in private fields marked XmlIgnore and
 * exposes them through properties that carry the XmlElement and DataMember attributes, so both
 * serializers read and write through the property accessors and their checks. String setters pass
 * new values to a BT_ST_ validator and throw the BT_Exception it returns. Each class has a
 * parameterless constructor for deserializers and a bool constructor that, when true, calls
 * Initialize to fill fixed values; composite classes build their nested objects with true, so one
 * call fills the whole tree.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
/// <summary>
/// Answers to a set of yes/no questions as nullable booleans, where null means not answered; also
/// one free-text field and a nested BT_BeratungFuer partner role.
/// </summary>
[Serializable]
[XmlType(TypeName = "BeratungBeendigungVersicherung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
[DataContract]
public class BT_BeratungBeendigungVersicherung : BT_Objekt {
	/// <summary>
	/// Backing fields start as null, and nothing is filled until a setter, a deserializer or
	/// Initialize runs.
	/// </summary>
	[XmlIgnore()]
	private Boolean? m_SollVersicherungWeiterbestehen;
	[XmlIgnore()]
	private Boolean? m_NeueAbschlusskosten;
	[XmlIgnore()]
	private Boolean? m_NeueProvisionskosten;
	[XmlIgnore()]
	private Boolean? m_Stornokosten;
	[XmlIgnore()]
	private Boolean? m_VerlustHoherGarantieverzinsung;
	[XmlIgnore()]
	private Boolean? m_WegfallVersicherterRisiken;
	[XmlIgnore()]
	private Boolean? m_NeueGesundheitspruefung;
	[XmlIgnore()]
	private Boolean? m_HoehererBeitrag;
	[XmlIgnore()]
	private Boolean? m_SteuerlicheAuswirkung;
	[XmlIgnore()]
	private Boolean? m_KvVerlustAltersrueckstellung;
	[XmlIgnore()]
	private String m_NachteilFreieEingabe;
	[XmlIgnore()]
	private Boolean? m_VerlustAnspruchBeitragsrueckerstattung;
	[XmlIgnore()]
	private Boolean? m_HaftungArbeitgeber;
	[XmlIgnore()]
	private BT_BeratungFuer m_BeratungFuer;
	[XmlIgnore()]
	private Boolean? m_BestehtBereitsVersicherung;

	#region Kapselung

	/// <summary>
	/// With IsNullable=true, XmlSerializer writes a null value as an empty element marked xsi:nil
	/// rather than leaving the element out.
	/// </summary>
	[DataMember]
	[XmlElement(ElementName = "SollVersicherungWeiterbestehen", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? SollVersicherungWeiterbestehen {
		get { return m_SollVersicherungWeiterbestehen; }
		set { m_SollVersicherungWeiterbestehen = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "NeueAbschlusskosten", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? NeueAbschlusskosten {
		get { return m_NeueAbschlusskosten; }
		set { m_NeueAbschlusskosten = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "NeueProvisionskosten", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? NeueProvisionskosten {
		get { return m_NeueProvisionskosten; }
		set { m_NeueProvisionskosten = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "Stornokosten", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? Stornokosten {
		get { return m_Stornokosten; }
		set { m_Stornokosten = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "VerlustHoherGarantieverzinsung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? VerlustHoherGarantieverzinsung {
		get { return m_VerlustHoherGarantieverzinsung; }
		set { m_VerlustHoherGarantieverzinsung = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "WegfallVersicherterRisiken", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? WegfallVersicherterRisiken {
		get { return m_WegfallVersicherterRisiken; }
		set { m_WegfallVersicherterRisiken = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "NeueGesundheitspruefung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? NeueGesundheitspruefung {
		get { return m_NeueGesundheitspruefung; }
		set { m_NeueGesundheitspruefung = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "HoehererBeitrag", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? HoehererBeitrag {
		get { return m_HoehererBeitrag; }
		set { m_HoehererBeitrag = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "SteuerlicheAuswirkung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? SteuerlicheAuswirkung {
		get { return m_SteuerlicheAuswirkung; }
		set { m_SteuerlicheAuswirkung = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "KvVerlustAltersrueckstellung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? KvVerlustAltersrueckstellung {
		get { return m_KvVerlustAltersrueckstellung; }
		set { m_KvVerlustAltersrueckstellung = value; }
	}

	/// <summary>
	/// IsNullable=false on a string means a null value is left out of the XML entirely instead of
	/// being written as nil.
	/// </summary>
	[DataMember]
	[XmlElement(ElementName = "NachteilFreieEingabe", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=false)]
	[BT_ValidAttribute(MaxLaenge = "255", MinLaenge = "0")]
	public String NachteilFreieEingabe {
		get { return m_NachteilFreieEingabe; }
		// Validation runs only when the new value differs from the stored one and is not null, so
		// null always clears the field and assigning the current value again skips the check. A
		// rejected value throws before the assignment, so the field keeps its previous content.
		set { if (m_NachteilFreieEingabe != value && value != null) {BT_Exception exception; if (!BT_ST_Text255.IsValid(value, out exception)) throw exception;} m_NachteilFreieEingabe = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "VerlustAnspruchBeitragsrueckerstattung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? VerlustAnspruchBeitragsrueckerstattung {
		get { return m_VerlustAnspruchBeitragsrueckerstattung; }
		set { m_VerlustAnspruchBeitragsrueckerstattung = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "HaftungArbeitgeber", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? HaftungArbeitgeber {
		get { return m_HaftungArbeitgeber; }
		set { m_HaftungArbeitgeber = value; }
	}

	/// <summary>
	/// Reference-typed element, null until it is set; Initialize creates it with the flag true.
	/// </summary>
	[DataMember]
	[XmlElement(ElementName = "BeratungFuer", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=false)]
	[BT_NichtOeffentlichAttribute]
	public BT_BeratungFuer BeratungFuer {
		get { return m_BeratungFuer; }
		set { m_BeratungFuer = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "BestehtBereitsVersicherung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? BestehtBereitsVersicherung {
		get { return m_BestehtBereitsVersicherung; }
		set { m_BestehtBereitsVersicherung = value; }
	}
	#endregion
	/// <summary>
	/// Default Konstruktor der Klasse BT_BeratungBeendigungVersicherung
	/// </summary>
	public BT_BeratungBeendigungVersicherung() {
	}

	/// <summary>
	/// Konstruktor mit initialisierung (optional) der Klasse BT_BeratungBeendigungVersicherung
	/// </summary>
	/// <param name="_initFlag">Objekt mit Daten füllen (für Testzwecke)</param>
	public BT_BeratungBeendigungVersicherung(bool _initFlag) : base(_initFlag) {
		// Runs after the base constructor has received the same flag; because Initialize is
		// virtual, the override of the concrete class is the one that is called.
		if (_initFlag) Initialize();
	}

	/// <summary>
	/// Assigns through the properties rather than the fields, so the string validators run on the
	/// fixed values too; "Test" has 4 characters, within the 255 limit.
	/// </summary>
	public override void Initialize() {
		SollVersicherungWeiterbestehen = false;
		NeueAbschlusskosten = false;
		NeueProvisionskosten = false;
		Stornokosten = false;
		VerlustHoherGarantieverzinsung = false;
		WegfallVersicherterRisiken = false;
		NeueGesundheitspruefung = false;
		HoehererBeitrag = false;
		SteuerlicheAuswirkung = false;
		KvVerlustAltersrueckstellung = false;
		NachteilFreieEingabe = "Test";
		VerlustAnspruchBeitragsrueckerstattung = false;
		HaftungArbeitgeber = false;
		BestehtBereitsVersicherung = false;
		// BT_BeratungFuer has an empty Initialize, so whatever data this nested object gets comes
		// from its base class constructor being passed true.
		BeratungFuer = new BT_BeratungFuer(true);
	}
}

/// <summary>
/// Records how the customer was informed: whether full advice is needed, by whom and on what date
/// they were informed, and which information was used.
/// </summary>
[Serializable]
[XmlType(TypeName = "BeratungVorkenntnisKunde", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
[DataContract]
public class BT_BeratungVorkenntnisKunde : BT_Objekt {
	[XmlIgnore()]
	private Boolean? m_BenoetigtUmfassendeBeratung;
	[XmlIgnore()]
	private Boolean? m_VertrautAufgrundBeruf;
	[XmlIgnore()]
	private String m_AufgeklaertDurch;
	/// <summary>
	/// Single storage for the date; AufgeklaertAm_DateTime, AufgeklaertAm and AufgeklaertAm_Datum
	/// are all views of this one field.
	/// </summary>
	[XmlIgnore()]
	private DateTime? m_AufgeklaertAm_DateTime;
	[XmlIgnore()]
	private String m_VerwendeteInformation;
	[XmlIgnore()]
	private Boolean? m_DurchSpezialistenAufgeklaert;

	#region Kapselung

	[DataMember]
	[XmlElement(ElementName = "BenoetigtUmfassendeBeratung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? BenoetigtUmfassendeBeratung {
		get { return m_BenoetigtUmfassendeBeratung; }
		set { m_BenoetigtUmfassendeBeratung = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "VertrautAufgrundBeruf", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? VertrautAufgrundBeruf {
		get { return m_VertrautAufgrundBeruf; }
		set { m_VertrautAufgrundBeruf = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "AufgeklaertDurch", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=false)]
	[BT_ValidAttribute(MaxLaenge = "80", MinLaenge = "0")]
	public String AufgeklaertDurch {
		get { return m_AufgeklaertDurch; }
		// Same skip rule as the other string setters, here with the 80-character text validator.
		set { if (m_AufgeklaertDurch != value && value != null) {BT_Exception exception; if (!BT_ST_Text080.IsValid(value, out exception)) throw exception;} m_AufgeklaertDurch = value; }
	}

	/// <summary>
	/// Not serialized by either serializer; it reads and writes the field directly, without any
	/// format check.
	/// </summary>
	[XmlIgnore()]
	public DateTime? AufgeklaertAm_DateTime {
		get { return m_AufgeklaertAm_DateTime; }
		set { m_AufgeklaertAm_DateTime = value; }
	}

	/// <summary>
	/// The string form that actually travels in XML and data contracts; the DateTime view is
	/// ignored by both.
	/// </summary>
	[DataMember]
	[XmlElement(ElementName = "AufgeklaertAm", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=false)]
	public String AufgeklaertAm {
		// Formats as ISO year-month-day, e.g. 1 January 2000 gives "2000-01-01"; returns null when
		// no date is stored, so the element is left out.
		get { if (m_AufgeklaertAm_DateTime.HasValue) { return m_AufgeklaertAm_DateTime.Value.ToString("yyyy-MM-dd"); } else return null; }
		// A null value leaves the stored date unchanged, so clearing the date has to go through
		// AufgeklaertAm_DateTime. Otherwise the string is first checked by BT_ST_Datum and then
		// parsed with DateTime.TryParse in the current culture; a parse failure throws a
		// BT_Exception carrying the FalschesDatumsFormat resource message.
		set { if (value != null) { BT_Exception exception; if(!BT_ST_Datum.IsValid(value, out exception)) throw exception; DateTime date = new DateTime(); if(DateTime.TryParse(value, out date)) m_AufgeklaertAm_DateTime = date; else throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); }}	}

	[XmlIgnore()]
	public String AufgeklaertAm_Datum {
		// German day.month.year display form of the same date, e.g. "01.01.2000"; null when no
		// date is stored.
		get { if (m_AufgeklaertAm_DateTime.HasValue) { return m_AufgeklaertAm_DateTime.Value.ToString("dd.MM.yyyy"); } else return null; }
		// The unescaped dots in the pattern match any character, so "01x02x2000" passes the regex
		// and is left for DateTime.TryParse to reject. The pattern isn't anchored, so a longer
		// string containing a match also gets through. A value that doesn't match, or null, is
		// silently ignored. DateTime.TryParse reads it with the German culture.
		set { Regex datum = new Regex (@"[0-3][0-9].[0-1][0-9].\d{4}"); if ((value != null) && datum.IsMatch(value)) { DateTime date = new DateTime(); if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out date)) m_AufgeklaertAm_DateTime = date; else throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); }}	}

	/// <summary>
	/// Free text of up to 1000 characters, checked by BT_ST_Text1000 under the same rule as the
	/// other string setters.
	/// </summary>
	[DataMember]
	[XmlElement(ElementName = "VerwendeteInformation", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=false)]
	[BT_ValidAttribute(MaxLaenge = "1000", MinLaenge = "0")]
	public String VerwendeteInformation {
		get { return m_VerwendeteInformation; }
		set { if (m_VerwendeteInformation != value && value != null) {BT_Exception exception; if (!BT_ST_Text1000.IsValid(value, out exception)) throw exception;} m_VerwendeteInformation = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "DurchSpezialistenAufgeklaert", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Boolean? DurchSpezialistenAufgeklaert {
		get { return m_DurchSpezialistenAufgeklaert; }
		set { m_DurchSpezialistenAufgeklaert = value; }
	}
	#endregion
	/// <summary>
	/// Default Konstruktor der Klasse BT_BeratungVorkenntnisKunde
	/// </summary>
	public BT_BeratungVorkenntnisKunde() {
	}

	/// <summary>
	/// Konstruktor mit initialisierung (optional) der Klasse BT_BeratungVorkenntnisKunde
	/// </summary>
	/// <param name="_initFlag">Objekt mit Daten füllen (für Testzwecke)</param>
	public BT_BeratungVorkenntnisKunde(bool _initFlag) : base(_initFlag) {
		if (_initFlag) Initialize();
	}

	/// <summary>
	/// Sets the date through AufgeklaertAm_DateTime, bypassing the string setters, so AufgeklaertAm
	/// then serializes as "2000-01-01" and AufgeklaertAm_Datum reads "01.01.2000".
	/// </summary>
	public override void Initialize() {
		BenoetigtUmfassendeBeratung = false;
		VertrautAufgrundBeruf = false;
		DurchSpezialistenAufgeklaert = false;
		AufgeklaertDurch = "Test";
		AufgeklaertAm_DateTime = new DateTime(2000, 1, 1);
		VerwendeteInformation = "Test";
	}
}

/// <summary>
/// Declares no members of its own; its content and serialized elements all come from
/// BT_Partnerrolle, and the subclass gives the role its own XML type name.
/// </summary>
[Serializable]
[XmlType(TypeName = "BeratungFuer", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
[DataContract]
public class BT_BeratungFuer : BT_Partnerrolle {
	#region Kapselung

	#endregion
	/// <summary>
	/// Default Konstruktor der Klasse BT_BeratungFuer
	/// </summary>
	public BT_BeratungFuer() {
	}

	/// <summary>
	/// Konstruktor mit initialisierung (optional) der Klasse BT_BeratungFuer
	/// </summary>
	/// <param name="_initFlag">Objekt mit Daten füllen (für Testzwecke)</param>
	public BT_BeratungFuer(bool _initFlag) : base(_initFlag) {
		if (_initFlag) Initialize();
	}

	/// <summary>
	/// Nothing to fill at this level; any filling for the flag happens in the base constructor.
	/// </summary>
	public override void Initialize() {
	}
}

/// <summary>
/// Holds one yield-reduction entry as a kind, a decimal value and the unit that value is given in;
/// all three are nullable.
/// </summary>
[Serializable]
[XmlType(TypeName = "ReductionInYield", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
[DataContract]
public class BT_ReductionInYield : BT_Objekt {
	[XmlIgnore()]
	private BT_ST_ReductionInYieldArt? m_ArtID;
	[XmlIgnore()]
	private Decimal? m_Wert;
	[XmlIgnore()]
	private BT_ST_Werteinheit? m_Werteinheit;

	#region Kapselung

	[DataMember]
	[XmlElement(ElementName = "ArtID", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public BT_ST_ReductionInYieldArt? ArtID {
		get { return m_ArtID; }
		set { m_ArtID = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "Wert", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public Decimal? Wert {
		get { return m_Wert; }
		set { m_Wert = value; }
	}

	[DataMember]
	[XmlElement(ElementName = "Werteinheit", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=true)]
	public BT_ST_Werteinheit? Werteinheit {
		get { return m_Werteinheit; }
		set { m_Werteinheit = value; }
	}
	#endregion
	/// <summary>
	/// Default Konstruktor der Klasse BT_ReductionInYield
	/// </summary>
	public BT_ReductionInYield() {
	}

	/// <summary>
	/// Konstruktor mit initialisierung (optional) der Klasse BT_ReductionInYield
	/// </summary>
	/// <param name="_initFlag">Objekt mit Daten füllen (für Testzwecke)</param>
	public BT_ReductionInYield(bool _initFlag) : base(_initFlag) {
		// Same pattern as the other classes: the base constructor gets the flag first, and the
		// override below then fills this class's own fields.
		if (_initFlag) Initialize();
	}

	/// <summary>
	/// Only Wert is filled; ArtID and Werteinheit stay null and, because their elements are
	/// nullable, serialize as nil elements.
	/// </summary>
	public override void Initialize() {
		Wert = 1.99m;
	}
}

/// <summary>
/// Links a partner, by its ID, to a separate set of answers about ending an insurance, so the same
/// questions can be recorded for more people than the main subject.
/// </summary>
[Serializable]
[XmlType(TypeName = "BeratungBeendigungVersicherungWeiterePersonen", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
[DataContract]
public class BT_BeratungBeendigungVersicherungWeiterePersonen : BT_Objekt {
	[XmlIgnore()]
	private String m_PartnerID;
	[XmlIgnore()]
	private BT_BeratungBeendigungVersicherung m_BeratungBeendigungVersicherung;

	#region Kapselung

	[DataMember]
	[XmlElement(ElementName = "PartnerID", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=false)]
	[BT_ValidAttribute(MinLaenge = "1")]
	public String PartnerID {
		get { return m_PartnerID; }
		// Checked only by BT_ST_ID.IsValid under the same skip rule; the MinLaenge attribute above
		// is not evaluated by this setter.
		set { if (m_PartnerID != value && value != null) {BT_Exception exception; if (!BT_ST_ID.IsValid(value, out exception)) throw exception;} m_PartnerID = value; }
	}

	/// <summary>
	/// Required element: with IsNullable=false a null value is omitted from the XML rather than
	/// written as nil.
	/// </summary>
	[DataMember]
	[XmlElement(ElementName = "BeratungBeendigungVersicherung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung", IsNullable=false)]
	[BT_NichtOeffentlichAttribute]
	public BT_BeratungBeendigungVersicherung BeratungBeendigungVersicherung {
		get { return m_BeratungBeendigungVersicherung; }
		set { m_BeratungBeendigungVersicherung = value; }
	}
	#endregion
	/// <summary>
	/// Default Konstruktor der Klasse BT_BeratungBeendigungVersicherungWeiterePersonen
	/// </summary>
	public BT_BeratungBeendigungVersicherungWeiterePersonen() {
	}

	/// <summary>
	/// Konstruktor mit initialisierung (optional) der Klasse BT_BeratungBeendigungVersicherungWeiterePersonen
	/// </summary>
	/// <param name="_initFlag">Objekt mit Daten füllen (für Testzwecke)</param>
	public BT_BeratungBeendigungVersicherungWeiterePersonen(bool _initFlag) : base(_initFlag) {
		if (_initFlag) Initialize();
	}

	public override void Initialize() {
		PartnerID = "Test";
		// Passing true fills the nested object and, through it, its own nested BT_BeratungFuer, so
		// serializing this object gives a fully populated tree.
		BeratungBeendigungVersicherung = new BT_BeratungBeendigungVersicherung(true);
	}
}

/// <summary>
/// Another partner role with no members of its own; everything it serializes comes from
/// BT_Partnerrolle.
/// </summary>
[Serializable]
[XmlType(TypeName = "EmpfaengerBeitragsrueckerstattung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
[DataContract]
public class BT_EmpfaengerBeitragsrueckerstattung : BT_Partnerrolle {
	#region Kapselung

	#endregion
	/// <summary>
	/// Default Konstruktor der Klasse BT_EmpfaengerBeitragsrueckerstattung
	/// </summary>
	public BT_EmpfaengerBeitragsrueckerstattung() {
	}

	/// <summary>
	/// Konstruktor mit initialisierung (optional) der Klasse BT_EmpfaengerBeitragsrueckerstattung
	/// </summary>
	/// <param name="_initFlag">Objekt mit Daten füllen (für Testzwecke)</param>
	public BT_EmpfaengerBeitragsrueckerstattung(bool _initFlag) : base(_initFlag) {
		if (_initFlag) Initialize();
	}

	/// <summary>
	/// Left empty, so a true flag adds nothing beyond what the base constructor does.
	/// </summary>
	public override void Initialize() {
	}
}
}
