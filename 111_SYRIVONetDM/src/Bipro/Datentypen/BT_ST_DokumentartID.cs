/*
 * Declares the ST_DokumentartID values for DataContractSerializer, which writes each EnumMember
 * string, and XmlSerializer, which writes member names under the namespace given in XmlType. Most
 * wire strings equal the member name, and where a string holds a character that a C# identifier
 * cannot hold, the member name uses an underscore in its place. Integers are implicit and follow
 * declaration order from Angebot at 0, so code that stores or casts them relies on new members
 * being added only at the end.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_DokumentartID", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_DokumentartID
	{
		[EnumMember(Value="Angebot")]
		Angebot,

		[EnumMember(Value="Nachversichererbescheinigung")]
		Nachversichererbescheinigung,

		[EnumMember(Value="AntragVVG")]
		AntragVVG,

		[EnumMember(Value="Antrag")]
		Antrag,

		[EnumMember(Value="PiBVI")]
		PiBVI,

		[EnumMember(Value="MELTENEX")]
		MELTENEX,

		[EnumMember(Value="VorschlagVVG")]
		VorschlagVVG,

		[EnumMember(Value="Vorschlag")]
		Vorschlag,

		[EnumMember(Value="VorlaeufigeDeckung")]
		VorlaeufigeDeckung,

		[EnumMember(Value="Police")]
		Police,

		[EnumMember(Value="Deckungsnote")]
		Deckungsnote,

		[EnumMember(Value="Versicherungsbestaetigung")]
		Versicherungsbestaetigung,

		[EnumMember(Value="Annahmebestaetigung")]
		Annahmebestaetigung,

		[EnumMember(Value="EmpfangsbestaetigungVVGDokumente")]
		EmpfangsbestaetigungVVGDokumente,

		[EnumMember(Value="InternesDokumentFuerVermittler")]
		InternesDokumentFuerVermittler,

		[EnumMember(Value="Fragebogen")]
		Fragebogen,

		[EnumMember(Value="SonstigesDokument")]
		SonstigesDokument,

		[EnumMember(Value="Kompaktvorschlag")]
		Kompaktvorschlag,

		[EnumMember(Value="Angebotsanforderung")]
		Angebotsanforderung,

		[EnumMember(Value="BesondereBedingungen")]
		BesondereBedingungen,

		[EnumMember(Value="Klauseln")]
		Klauseln,

		[EnumMember(Value="Beratungsprotokoll")]
		Beratungsprotokoll,

		[EnumMember(Value="Datenschutzerklaerung")]
		Datenschutzerklaerung,

		[EnumMember(Value="Prospekt")]
		Prospekt,

		[EnumMember(Value="Risikofragebogen")]
		Risikofragebogen,

		[EnumMember(Value="Unterschriftenblatt")]
		Unterschriftenblatt,

		[EnumMember(Value="Aenderungsantrag")]
		Aenderungsantrag,

		[EnumMember(Value="Eingangsbestaetigung ")]
		Eingangsbestaetigung,

		[EnumMember(Value="Nachtrag")]
		Nachtrag,

		/// <summary>
		/// The wire string contains a hyphen, which a C# identifier cannot, so the member name uses
		/// an underscore instead; the same holds for the next three members. XmlSerializer writes
		/// the underscore form.
		/// </summary>
		[EnumMember(Value="A-Bescheinigung")]
		A_Bescheinigung,

		[EnumMember(Value="B-Bescheinigung")]
		B_Bescheinigung,

		[EnumMember(Value="VZR-Bescheinigung")]
		VZR_Bescheinigung,

		[EnumMember(Value="SFR-Uebertragungsformular")]
		SFR_Uebertragungsformular,

		[EnumMember(Value="Fuehrerscheinkopie")]
		Fuehrerscheinkopie,

		[EnumMember(Value="Zulassungsbescheinigung")]
		Zulassungsbescheinigung,

		[EnumMember(Value="Risikoanalyse")]
		Risikoanalyse,

		[EnumMember(Value="Rechnung")]
		Rechnung,

		[EnumMember(Value="Allgemein")]
		Allgemein,
		[EnumMember(Value="Andere")]
		Andere,
		[EnumMember(Value="Anlage")]
		Anlage,
		[EnumMember(Value="Antragsdokumente")]
		Antragsdokumente,
		[EnumMember(Value="Beratungsdokumente")]
		Beratungsdokumente,
		[EnumMember(Value="Erledigung")]
		Erledigung,
		[EnumMember(Value="Risikoabsicherung")]
		Risikoabsicherung,
		[EnumMember(Value="P003")]
		P003,
		[EnumMember(Value="BT_E_Kundeninformationsdokument")]
		BT_E_Kundeninformationsdokument,
		/// <summary>
		/// These five members carry the enum's own type name as a prefix in both the member name
		/// and the wire string; their integers are 46 to 50.
		/// </summary>
		[EnumMember(Value="BT_ST_DokumentartID_D001")]
		BT_ST_DokumentartID_D001,
		[EnumMember(Value="BT_ST_DokumentartID_D100")]
		BT_ST_DokumentartID_D100,
		[EnumMember(Value="BT_ST_DokumentartID_D200")]
		BT_ST_DokumentartID_D200,
		[EnumMember(Value="BT_ST_DokumentartID_D400")]
		BT_ST_DokumentartID_D400,
		[EnumMember(Value="BT_ST_DokumentartID_D920")]
		BT_ST_DokumentartID_D920,
		[System.Runtime.Serialization.EnumMember(Value="AngebotMitAllgBedingungen")]
		AngebotMitAllgBedingungen,
		[System.Runtime.Serialization.EnumMember(Value="AntragAllgemein")]
		AntragAllgemein,
		[System.Runtime.Serialization.EnumMember(Value="AntragProduktspezifisch")]
		AntragProduktspezifisch,
		[System.Runtime.Serialization.EnumMember(Value="Beratungsdokumentation")]
		Beratungsdokumentation,
		[System.Runtime.Serialization.EnumMember(Value="Hinweis")]
		Hinweis,
		[System.Runtime.Serialization.EnumMember(Value="Mitteilung_A")]
		Mitteilung_A,
		[System.Runtime.Serialization.EnumMember(Value="BeratungsdokumentationMedizin")]
		BeratungsdokumentationMedizin,
		[System.Runtime.Serialization.EnumMember(Value="EEAntrag")]
		EEAntrag,
		[System.Runtime.Serialization.EnumMember(Value="Poststueck")]
		Poststueck,
		/// <summary>
		/// Sonstige is 60 here, while BT_ST_Bezugsrecht has a member of the same name with integer
		/// 23, so casting an integer from one enum to the other does not carry the meaning across.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="Sonstige")]
		Sonstige,
		[System.Runtime.Serialization.EnumMember(Value="Dokument")]
		Dokument,
		[System.Runtime.Serialization.EnumMember(Value="VerbraucherinformationGuV")]
		VerbraucherinformationGuV,
		/// <summary>
		/// This member's integer is 63; the digit in its name is not its value.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="ST_0")]
		ST_0,
		[System.Runtime.Serialization.EnumMember(Value="Angebotsliste")]
		Angebotsliste,
		[System.Runtime.Serialization.EnumMember(Value="Datenschutzeinverstaendnis")]
		Datenschutzeinverstaendnis,
		[System.Runtime.Serialization.EnumMember(Value="PDF")]
		PDF,
	    [System.Runtime.Serialization.EnumMember(Value="Formular")]
	    Formular,
	    [System.Runtime.Serialization.EnumMember(Value="Vermittlungsauftrag")]
	    Vermittlungsauftrag,
	    [System.Runtime.Serialization.EnumMember(Value="Item1_6_0_Ausweisdokument_zur_Identifikation")]
	    Item1_6_0_Ausweisdokument_zur_Identifikation,
		[System.Runtime.Serialization.EnumMember(Value = "SonstigeVdUnterlagen")]
		SonstigeVdUnterlagen,
		/// <summary>
		/// A C# identifier cannot begin with a digit, so the name starts with an underscore, and
		/// the wire string keeps that same leading underscore.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "_13_Biproergänzungsmodul_ist_im_PDF_ausgabe")]
		_13_Biproergänzungsmodul_ist_im_PDF_ausgabe,
		[System.Runtime.Serialization.EnumMember(Value = "Deckblatt")]
		Deckblatt,
		// Appended for the bAV front end (093).
		[System.Runtime.Serialization.EnumMember(Value = "Leer_1_Dokumentenartleer")]
		Leer_1_Dokumentenartleer,
		/// <summary>
		/// The explicit 74 is the value implicit numbering would already give after
		/// Leer_1_Dokumentenartleer at 73. The following members count on to
		/// seite_23_Druckausgabe_ohne_Anrede at 81, and Produktübersicht after them is 82.
		/// Inserting a member above would make two members share 74. None of these eight members
		/// has an EnumMember, so they are not part of the data contract, unlike Produktübersicht.
		/// </summary>
		AdditionalTermsAndConditions = 74,
		DokumentErstberatung,
		Kopie,
		Scan,
		ausfullbanterForm,
		seite_01_Antrag,
		seite_05_Sonstige,
		seite_23_Druckausgabe_ohne_Anrede,
		// Appended for the dental info service (030).
		[System.Runtime.Serialization.EnumMember(Value = "Produktübersicht")]
		Produktübersicht,
	}
}
