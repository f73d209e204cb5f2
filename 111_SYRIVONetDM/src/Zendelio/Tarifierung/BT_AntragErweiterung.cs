/*
 * Holds the application-specific extension data of an insurance application as a serializable
 * object. Each value is exposed through a property that XmlSerializer writes as a
 * namespace-qualified element and DataContractSerializer picks up through DataMember. Every
 * property is backed by a private field. Most setters store the value directly, but seven of the
 * ten string setters first pass a changed, non-null value to a BT_ST_* IsValid check and throw the
 * returned BT_Exception, leaving the old value in place. Constructing with true hands the flag to
 * the base constructor and then runs Initialize, which fills the object with placeholder data
 * through those same setters.
 */
using System;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
  /// <summary>
  ///	Anwendungsspezifische Erweiterung zu einem Antrag
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType(TypeName="AntragErweiterung",Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
  public class BT_AntragErweiterung : BT_TAAErweiterung
  {

		// Member
		[XmlIgnore]
		private string m_Antragsnummer;

		/// <summary>
		/// Backing field for ObjektID; in this class it is written only through the property
		/// setter, so a value stored there has either passed BT_ST_ID.IsValid, is null, or was
		/// equal to the value already held.
		/// </summary>
		[XmlIgnore]
		private string m_ObjektID;

		/// <summary>
		/// Backing field for SonstigeUebergabeform; no check guards it, so any string, including an
		/// empty one, ends up here unchanged.
		/// </summary>
		[XmlIgnore]
		private string m_SonstigeUebergabeform;

    /// <summary>
    /// Ort der Unterzeichnung des Antrags
    /// </summary>
		[XmlIgnore]
		private string m_Antragsort;

    /// <summary>
    /// Nullable Boolean für Entbindung von der Schweigepflicht JA/NEIN-Angabe
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_EntbindungSchweigepflicht;

    /// <summary>
    /// Nullable Boolean für Einwilligung zur steuerlichen Datenübermittlung JA/NEIN-Angabe
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_EinwilligungSteuerlicheDatenuebermittlung;

    /// <summary>
    /// Nullable Boolean für Vereinbarungen zum Dienstvertrag JA/NEIN-Angabe
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_BesondereVereinbarung;

    /// <summary>
    /// Vereinbarungen zum Dienstvertrag; wenn nicht das Vorgabedokument 'Fixes Paket' verwendet wird
    /// </summary>
		[XmlIgnore]
		private string m_BesondereVereinbarungText;

    /// <summary>
    /// ID der Vertriebseinheit des Gruppenvertragspartners
    /// </summary>
		[XmlIgnore]
		private BT_GruppenvertragspartnerId m_GruppenvertragspartnerId;

    /// <summary>
    /// Zustimmungsart Hinweise zum Datenschutz
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_Widerspruchsmoeglichkeit> m_EinwilligungDatenschutz;

    /// <summary>
    /// Einwilligung zum Datenschutz im Todesfall JA/NEIN-Angabe
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_EinwilligungDatenschutzTodesfall;

    /// <summary>
    /// Erklärung zum Todesfall
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_Widerspruchsmoeglichkeit> m_ErklaerungTodesfall;

    /// <summary>
    /// Formularhinweise für Vertriebspartner Feld12 in GDV-Umsetzung
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_GesundheitsfragenSelbstAusgefuellt;

    /// <summary>
    /// Formularhinweise für Vertriebspartner Feld13 in GDV-Umsetzung
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_BeiblaetterVerwendet;

    /// <summary>
    /// Formularhinweise für Vertriebspartner Feld14 in GDV-Umsetzung
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_ZulageberechtigungPflegetarif;

    /// <summary>
    /// Form der Übergabe der dem Vertrag beigelegten zusätzlichen Dokumente/Unterlagen
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_BedingungUebergabeform> m_ZusatzformulareUebergabeform;

    /// <summary>
    /// Form der Übergabe der dem Vertrag beigelegten zusätzlichen Dokumente/Unterlagen
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_Uebergabeform> m_UebergabeformDokumente;

    /// <summary>
    /// Unterzeichner bei Bestandsübertragungen ohne GDV-Daten in Bestandsführungs-VU
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_UnterzeichnenderBav> m_Unterzeichnender;

    /// <summary>
    /// Abweichender Postempfänger
    /// </summary>
		[XmlIgnore]
		private BT_AbweichenderPostempfaenger m_AbweichenderPostempfaenger;

    /// <summary>
    /// Elektronische Unterschrift des Vittelers/Antragstellers
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_ElektronischeUnterschriftArt> m_ElektronischeUnterschriftArt;

    /// <summary>
    /// Nullable Boolean für zusätzliche Formulare ausfüllen J/N
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_ZusatzFormulareAusfuellenJN;

    /// <summary>
    /// J/N ob Bedingung ausgehändigt wurde
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_BedingungAusgehaendigt;

    /// <summary>
    /// Nullable Boolean ob zusätzliche Informationen ausgehändigt wurden
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_ZusaetzlicheInformationenAusgehaendigt;

    /// <summary>
    /// Empfänger der Beitragsrückerstattungszahlungen
    /// </summary>
		[XmlIgnore]
		private BT_EmpfaengerBeitragsrueckerstattung m_EmpfaengerBeitragsrueckerstattung;

    /// <summary>
    /// Nullable Boolean für Werbung erwünscht
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_WerbungErwuenscht;

    /// <summary>
    /// Nullable Boolean für Spreicherung der per Dateiupload übermittelten Daten
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_EinwilligungSpeicherungDateiupload;

    /// <summary>
    /// Erfasser - Angaben zum Erfasser eines Vorgangs auf Seiten des VU
    /// </summary>
		[XmlIgnore]
		private BT_Erfasser m_ErfasserVU;

    /// <summary>
    /// Nullable Boolean -  Akzeptanz der Belehrung zum Widerrufsrecht
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_BelehrungAkzeptiert;

    /// <summary>
    /// Nullable Boolean - Kunde ist Politisch exponierte Person
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_PersonMitPEP;

    /// <summary>
    /// Herkunft der Vermögenswerte
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_HerkunftVermoegenswerte> m_HerkunftVermoegenswerte;

    /// <summary>
    /// Text bei Herkunft der Vermoegenswerte "Sonstige"
    /// </summary>
		[XmlIgnore]
		private string m_SonstigeHerkunftVermoegenswerte;

    /// <summary>
    /// Text für sonstige Vereinbarungen im Antrag
    /// </summary>
		[XmlIgnore]
		private string m_SonstigeVereinbarungen;

    /// <summary>
    /// Freitext zu Zweck der Versicherung bei Antragstellung
    /// </summary>
		[XmlIgnore]
		private string m_ZweckDerVersicherung;

    /// <summary>
    /// Begründung für Antragsteller bei vorzeitigem Vertragsabschluss mit Direktinkasso
    /// </summary>
		[XmlIgnore]
		private string m_AbschlussGrund;

    /// <summary>
    /// Schlüsselteil des Consumer-Key
    /// </summary>
		[XmlIgnore]
		private string m_ConsumerKey;



		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances before
		/// filling properties; this one leaves every field of this class null.
		/// </summary>
		public BT_AntragErweiterung()
		{ }

    /// <summary>
		///  Konstruktor mit Parameter
    /// </summary>
    public BT_AntragErweiterung(bool _initFlag)
			:base(_initFlag)
    {
			// Initialize runs only for true, after the base constructor has already received the
			// same flag; with false the fields of this class stay null, exactly as with the
			// parameterless constructor.
			if (_initFlag)
			{
				// Initialize is a virtual override, so a subclass that overrides it again would
				// have its own version run at this point instead.
				Initialize();
			}
    }




    /// <summary>
    /// Stored without validation; IsNullable=false means XmlSerializer leaves the element out
    /// entirely when the value is null, instead of writing an xsi:nil element.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="Antragsnummer",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public string Antragsnummer
    { 
			get 
			{
				return m_Antragsnummer;
			} 
			set
			{
				m_Antragsnummer = value;
			} 
    }



    /// <summary>
    /// BT_Valid declares a minimum length of 1, while the setter hands the actual decision to
    /// BT_ST_ID.IsValid.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ObjektID",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MinLaenge="1")]
    public string ObjektID
    { 
			get 
			{
				return m_ObjektID;
			} 
			set
			{
	      BT_Exception ValidationException;

	      // The check is skipped when the new value is null or equal to the current one, since
	      // string != compares contents. Null can therefore always be assigned, and reassigning
	      // the same text never throws. For example, setting "Test" twice calls IsValid only the
	      // first time.
	      if (m_ObjektID != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid( value, out ValidationException))
	      {
		      // Throwing before the assignment below keeps the previous value intact when the
		      // check fails, so a caller catching the exception still sees the old ObjektID.
		      throw ValidationException;
				}

				m_ObjektID = value;
			} 
    }



    /// <summary>
    /// Plain pass-through with no length or format check; the BT_NichtOeffentlich marker is the
    /// only extra attribute here.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="SonstigeUebergabeform",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public string SonstigeUebergabeform
    { 
			get 
			{
				return m_SonstigeUebergabeform;
			} 
			set
			{
				m_SonstigeUebergabeform = value;
			} 
    }



    /// <summary>
    /// BT_Valid declares a length range of 0 to 30; the setter checks values through
    /// BT_ST_Text030.IsValid.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="Antragsort",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge="30",MinLaenge="0")]
		[BT_NichtOeffentlich]
    public string Antragsort
    { 
			get 
			{
				return m_Antragsort;
			} 
			set
			{
	      BT_Exception ValidationException;

	      // Same guard as ObjektID: a null value or one equal to the current place name bypasses
	      // BT_ST_Text030.IsValid.
	      if (m_Antragsort != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid( value, out ValidationException))
	      {
		      throw ValidationException;
				}

				// Reached either after a passed check or when the check was skipped, so null or an
				// unchanged value lands here without validation.
				m_Antragsort = value;
			} 
    }



    /// <summary>
    /// Three-state flag in which null means no answer was given; with IsNullable=true a null value
    /// is written as an xsi:nil element rather than omitted.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="EntbindungSchweigepflicht",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> EntbindungSchweigepflicht
    { 
			get 
			{
				return m_EntbindungSchweigepflicht;
			} 
			set
			{
				m_EntbindungSchweigepflicht = value;
			} 
    }



    [DataMember]
    [XmlElement(ElementName="EinwilligungSteuerlicheDatenuebermittlung",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> EinwilligungSteuerlicheDatenuebermittlung
    { 
			get 
			{
				return m_EinwilligungSteuerlicheDatenuebermittlung;
			} 
			set
			{
				m_EinwilligungSteuerlicheDatenuebermittlung = value;
			} 
    }



    /// <summary>
    /// Independent of BesondereVereinbarungText: neither setter touches the other, so text can be
    /// present while this flag is false or null.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="BesondereVereinbarung",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> BesondereVereinbarung
    { 
			get 
			{
				return m_BesondereVereinbarung;
			} 
			set
			{
				m_BesondereVereinbarung = value;
			} 
    }



    /// <summary>
    /// BT_Valid declares a range of 0 to 255 characters, checked through BT_ST_Text255.IsValid;
    /// ZweckDerVersicherung and AbschlussGrund use the same check.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="BesondereVereinbarungText",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge="255",MinLaenge="0")]
    public string BesondereVereinbarungText
    { 
			get 
			{
				return m_BesondereVereinbarungText;
			} 
			set
			{
	      BT_Exception ValidationException;

	      // An exception from this check leaves m_BesondereVereinbarungText unchanged, because the
	      // assignment comes after it.
	      if (m_BesondereVereinbarungText != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid( value, out ValidationException))
	      {
		      throw ValidationException;
				}

				m_BesondereVereinbarungText = value;
			} 
    }



    /// <summary>
    /// A reference member stored as given. Setting it to null drops the element from XML output,
    /// because IsNullable is false.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="GruppenvertragspartnerId",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public BT_GruppenvertragspartnerId GruppenvertragspartnerId
    { 
			get 
			{
				return m_GruppenvertragspartnerId;
			} 
			set
			{
				m_GruppenvertragspartnerId = value;
			} 
    }



    /// <summary>
    /// A nullable enum that Initialize does not set, so even an initialized object serializes it as
    /// xsi:nil until a value is assigned.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="EinwilligungDatenschutz",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<BT_ST_Widerspruchsmoeglichkeit> EinwilligungDatenschutz
    { 
			get 
			{
				return m_EinwilligungDatenschutz;
			} 
			set
			{
				m_EinwilligungDatenschutz = value;
			} 
    }



    [DataMember]
    [XmlElement(ElementName="EinwilligungDatenschutzTodesfall",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> EinwilligungDatenschutzTodesfall
    { 
			get 
			{
				return m_EinwilligungDatenschutzTodesfall;
			} 
			set
			{
				m_EinwilligungDatenschutzTodesfall = value;
			} 
    }



    /// <summary>
    /// Uses the same BT_ST_Widerspruchsmoeglichkeit enum as EinwilligungDatenschutz but holds a
    /// separate value; unlike that member, it is marked BT_NichtOeffentlich.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ErklaerungTodesfall",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public System.Nullable<BT_ST_Widerspruchsmoeglichkeit> ErklaerungTodesfall
    { 
			get 
			{
				return m_ErklaerungTodesfall;
			} 
			set
			{
				m_ErklaerungTodesfall = value;
			} 
    }



    /// <summary>
    /// The three form-hint flags that follow are stored as given, and each is set to false by
    /// Initialize.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="GesundheitsfragenSelbstAusgefuellt",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public System.Nullable<bool> GesundheitsfragenSelbstAusgefuellt
    { 
			get 
			{
				return m_GesundheitsfragenSelbstAusgefuellt;
			} 
			set
			{
				m_GesundheitsfragenSelbstAusgefuellt = value;
			} 
    }



    [DataMember]
    [XmlElement(ElementName="BeiblaetterVerwendet",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public System.Nullable<bool> BeiblaetterVerwendet
    { 
			get 
			{
				return m_BeiblaetterVerwendet;
			} 
			set
			{
				m_BeiblaetterVerwendet = value;
			} 
    }



    [DataMember]
    [XmlElement(ElementName="ZulageberechtigungPflegetarif",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public System.Nullable<bool> ZulageberechtigungPflegetarif
    { 
			get 
			{
				return m_ZulageberechtigungPflegetarif;
			} 
			set
			{
				m_ZulageberechtigungPflegetarif = value;
			} 
    }



    /// <summary>
    /// Two different enum types describe the hand-over form: BT_ST_BedingungUebergabeform here and
    /// BT_ST_Uebergabeform in UebergabeformDokumente. No setter relates the two.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ZusatzformulareUebergabeform",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public System.Nullable<BT_ST_BedingungUebergabeform> ZusatzformulareUebergabeform
    { 
			get 
			{
				return m_ZusatzformulareUebergabeform;
			} 
			set
			{
				m_ZusatzformulareUebergabeform = value;
			} 
    }



    [DataMember]
    [XmlElement(ElementName="UebergabeformDokumente",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public System.Nullable<BT_ST_Uebergabeform> UebergabeformDokumente
    { 
			get 
			{
				return m_UebergabeformDokumente;
			} 
			set
			{
				m_UebergabeformDokumente = value;
			} 
    }



    /// <summary>
    /// Nullable enum stored without checks; it stays null after Initialize.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="Unterzeichnender",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public System.Nullable<BT_ST_UnterzeichnenderBav> Unterzeichnender
    { 
			get 
			{
				return m_Unterzeichnender;
			} 
			set
			{
				m_Unterzeichnender = value;
			} 
    }



    /// <summary>
    /// The getter returns the stored reference itself, so a caller changing the returned object
    /// changes this instance's data as well.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="AbweichenderPostempfaenger",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public BT_AbweichenderPostempfaenger AbweichenderPostempfaenger
    { 
			get 
			{
				return m_AbweichenderPostempfaenger;
			} 
			set
			{
				m_AbweichenderPostempfaenger = value;
			} 
    }



    /// <summary>
    /// The electronic signature type is a nullable enum left null by Initialize; null is serialized
    /// as xsi:nil.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ElektronischeUnterschriftArt",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<BT_ST_ElektronischeUnterschriftArt> ElektronischeUnterschriftArt
    { 
			get 
			{
				return m_ElektronischeUnterschriftArt;
			} 
			set
			{
				m_ElektronischeUnterschriftArt = value;
			} 
    }


    /// <summary>
    /// Nullable Boolean für zusätzliche Formulare ausfüllen J/N
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ZusatzFormulareAusfuellenJN",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> ZusatzFormulareAusfuellenJN
    { 
			get 
			{
				return m_ZusatzFormulareAusfuellenJN;
			} 
			// Stored as given; nothing here links this flag to ZusatzformulareUebergabeform or to
			// the other hand-over members.
			set
			{
				m_ZusatzFormulareAusfuellenJN = value;
			} 
    }


    /// <summary>
    /// J/N ob Bedingung ausgehändigt wurde
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="BedingungAusgehaendigt",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> BedingungAusgehaendigt
    { 
			get 
			{
				return m_BedingungAusgehaendigt;
			} 
			set
			{
				m_BedingungAusgehaendigt = value;
			} 
    }


    /// <summary>
    /// Nullable Boolean ob zusätzliche Informationen ausgehändigt wurden
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ZusaetzlicheInformationenAusgehaendigt",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> ZusaetzlicheInformationenAusgehaendigt
    { 
			get 
			{
				return m_ZusaetzlicheInformationenAusgehaendigt;
			} 
			set
			{
				m_ZusaetzlicheInformationenAusgehaendigt = value;
			} 
    }



    /// <summary>
    /// A reference member, like AbweichenderPostempfaenger; Initialize creates it through its own
    /// flag-taking constructor.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="EmpfaengerBeitragsrueckerstattung",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public BT_EmpfaengerBeitragsrueckerstattung EmpfaengerBeitragsrueckerstattung
    { 
			get 
			{
				return m_EmpfaengerBeitragsrueckerstattung;
			} 
			set
			{
				m_EmpfaengerBeitragsrueckerstattung = value;
			} 
    }



    /// <summary>
    /// Null and false differ in XML: false is written as an explicit value, while null becomes an
    /// xsi:nil element.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="WerbungErwuenscht",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> WerbungErwuenscht
    { 
			get 
			{
				return m_WerbungErwuenscht;
			} 
			set
			{
				m_WerbungErwuenscht = value;
			} 
    }



    [DataMember]
    [XmlElement(ElementName="EinwilligungSpeicherungDateiupload",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> EinwilligungSpeicherungDateiupload
    { 
			get 
			{
				return m_EinwilligungSpeicherungDateiupload;
			} 
			set
			{
				m_EinwilligungSpeicherungDateiupload = value;
			} 
    }



    /// <summary>
    /// The VU-side recorder object is replaced as a whole on assignment; the getter hands out the
    /// live reference.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ErfasserVU",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
    public BT_Erfasser ErfasserVU
    { 
			get 
			{
				return m_ErfasserVU;
			} 
			set
			{
				m_ErfasserVU = value;
			} 
    }



    /// <summary>
    /// Nullable flag with no check; Initialize sets it to false, not null.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="BelehrungAkzeptiert",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> BelehrungAkzeptiert
    { 
			get 
			{
				return m_BelehrungAkzeptiert;
			} 
			set
			{
				m_BelehrungAkzeptiert = value;
			} 
    }


    /// <summary>
    /// Nullable Boolean - Kunde ist Politisch exponierte Person
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="PersonMitPEP",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> PersonMitPEP
    { 
			get 
			{
				return m_PersonMitPEP;
			} 
			set
			{
				m_PersonMitPEP = value;
			} 
    }


    /// <summary>
    /// Herkunft der Vermögenswerte
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="HerkunftVermoegenswerte",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<BT_ST_HerkunftVermoegenswerte> HerkunftVermoegenswerte
    { 
			// Not coupled to SonstigeHerkunftVermoegenswerte: setting the free text neither
			// requires nor changes this enum value.
			get 
			{
				return m_HerkunftVermoegenswerte;
			} 
			set
			{
				m_HerkunftVermoegenswerte = value;
			} 
    }


    /// <summary>
    /// Text bei Herkunft der Vermoegenswerte "Sonstige"
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="SonstigeHerkunftVermoegenswerte",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge="80",MinLaenge="0")]
    public string SonstigeHerkunftVermoegenswerte
    { 
			// BT_Valid declares a range of 0 to 80 characters, checked through
			// BT_ST_Text080.IsValid.
			get 
			{
				return m_SonstigeHerkunftVermoegenswerte;
			} 
			set
			{
	      BT_Exception ValidationException;

	      // Like the other validated setters, a null value or one equal to the current text skips
	      // the check.
	      if (m_SonstigeHerkunftVermoegenswerte != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text080.IsValid( value, out ValidationException))
	      {
		      throw ValidationException;
				}

				m_SonstigeHerkunftVermoegenswerte = value;
			} 
    }


    /// <summary>
    /// Text für sonstige Vereinbarungen im Antrag
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="SonstigeVereinbarungen",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public string SonstigeVereinbarungen
    { 
			// Unlike most free-text members in this class, this setter runs no check, so text of
			// any length is stored.
			get 
			{
				return m_SonstigeVereinbarungen;
			} 
			set
			{
				m_SonstigeVereinbarungen = value;
			} 
    }


    /// <summary>
    /// Freitext zu Zweck der Versicherung bei Antragstellung
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ZweckDerVersicherung",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge="255",MinLaenge="0")]
    public string ZweckDerVersicherung
    { 
			get 
			{
				return m_ZweckDerVersicherung;
			} 
			set
			{
	      BT_Exception ValidationException;

	      // The same Text255 check as BesondereVereinbarungText, under the same null and
	      // unchanged-value skip rule.
	      if (m_ZweckDerVersicherung != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid( value, out ValidationException))
	      {
		      throw ValidationException;
				}

				m_ZweckDerVersicherung = value;
			} 
    }


    /// <summary>
    /// Begründung für Antragsteller bei vorzeitigem Vertragsabschluss mit Direktinkasso
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="AbschlussGrund",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge="255",MinLaenge="0")]
    public string AbschlussGrund
    { 
			get 
			{
				return m_AbschlussGrund;
			} 
			set
			{
	      BT_Exception ValidationException;

	      // The exception is thrown before the assignment, so a rejected reason leaves the
	      // previous one in m_AbschlussGrund.
	      if (m_AbschlussGrund != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid( value, out ValidationException))
	      {
		      throw ValidationException;
				}

				m_AbschlussGrund = value;
			} 
    }


    /// <summary>
    /// Schlüsselteil des Consumer-Key
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ConsumerKey",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge="5",MinLaenge="0")]
    public string ConsumerKey
    { 
			// BT_Valid declares a range of 0 to 5 characters, checked through
			// BT_ST_Text005.IsValid; the "Test" placeholder written by Initialize is four
			// characters long.
			get 
			{
				return m_ConsumerKey;
			} 
			set
			{
	      BT_Exception ValidationException;

	      // Because the check runs on every actual change, going from "Test" to another key calls
	      // BT_ST_Text005.IsValid, and going back to "Test" calls it again.
	      if (m_ConsumerKey != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text005.IsValid( value, out ValidationException))
	      {
		      throw ValidationException;
				}

				m_ConsumerKey = value;
			} 
    }





		/// <summary>
		/// Fills the object with placeholder data by assigning through the public setters rather
		/// than the fields. The seven validated strings therefore go through their IsValid checks
		/// here, and any BT_Exception thrown propagates out of the constructor that called
		/// Initialize.
		/// </summary>
		public override void Initialize()
		{
      // Strings receive the placeholder "Test"; on a fresh object each field is null, so each
      // validated assignment counts as a change and calls IsValid.
      Antragsnummer = "Test";
      ObjektID = "Test";
      SonstigeUebergabeform = "Test";
			Antragsort = "Test";
      // Each yes/no flag is set to false rather than left null, so serialized output carries an
      // explicit false for all of them.
      EntbindungSchweigepflicht = new System.Nullable<bool>(false);
      EinwilligungSteuerlicheDatenuebermittlung = new System.Nullable<bool>(false);
      BesondereVereinbarung = new System.Nullable<bool>(false);
			BesondereVereinbarungText = "Test";
      EinwilligungDatenschutzTodesfall = new System.Nullable<bool>(false);
      GesundheitsfragenSelbstAusgefuellt = new System.Nullable<bool>(false);
      BeiblaetterVerwendet = new System.Nullable<bool>(false);
      ZulageberechtigungPflegetarif = new System.Nullable<bool>(false);
      ZusatzFormulareAusfuellenJN = new System.Nullable<bool>(false);
      BedingungAusgehaendigt = new System.Nullable<bool>(false);
      ZusaetzlicheInformationenAusgehaendigt = new System.Nullable<bool>(false);
      WerbungErwuenscht = new System.Nullable<bool>(false);
      EinwilligungSpeicherungDateiupload = new System.Nullable<bool>(false);
      BelehrungAkzeptiert = new System.Nullable<bool>(false);
      PersonMitPEP = new System.Nullable<bool>(false);
      SonstigeHerkunftVermoegenswerte = "Test";
      SonstigeVereinbarungen = "Test";
      ZweckDerVersicherung = "Test";
      AbschlussGrund = "Test";
      ConsumerKey = "Test";
			// Nested objects are built with their flag-taking constructors passing true, so each
			// fills itself in the same way.
			AbweichenderPostempfaenger = new BT_AbweichenderPostempfaenger(true);
			ErfasserVU = new BT_Erfasser(true);
			GruppenvertragspartnerId = new BT_GruppenvertragspartnerId(true);
			// After this assignment, the seven nullable enum members, from EinwilligungDatenschutz
			// to HerkunftVermoegenswerte, have not been touched and stay null.
			EmpfaengerBeitragsrueckerstattung = new BT_EmpfaengerBeitragsrueckerstattung(true);
		}

  }
}
