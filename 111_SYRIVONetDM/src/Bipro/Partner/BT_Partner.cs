using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Partner
{
    /// <summary>
    /// Basisklasse für Partner.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Partner", Namespace = "http://www.bipro.net/namespace/partner")]
    public abstract class BT_Partner : BT_Objekt 
    {

        #region Membervariablen

        /// <summary>
        /// Anrede der Person. Kann z.B. "Firma", "Herr", "Frau" sein.
        ///<para>Datentyp: Freitext</para>
        ///<para>Länge: 30</para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private BT_ST_Anredeschluessel? m_Anrede;

        /// <summary>
        /// Name bzw. Firmenname des Partners. 
        ///<para>Datentyp: Freitext</para>
        ///<para>Länge: 30</para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private string m_Name;

        /// <summary>
        /// Zusatz zum Namen des Partners.
        ///<para>Datentyp: Freitext</para>
        ///<para>Länge: 30</para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private string m_Namenszusatz1;

        /// <summary>
        /// Zusatz zum Namen des Partners.
        ///<para>Datentyp: Freitext</para>
        ///<para>Länge: 30</para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private string m_Namenszusatz2;

        /// <summary>
        /// Partnernummer des Vertriebsmittlers. 
        ///<para>Datentyp: Freitext</para>
        ///<para>Länge: 30</para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private string m_PartnernummerVM;

        /// <summary>
        /// Partnernummer des Versicherers.
        ///<para>Datentyp: Freitext</para>
        ///<para>Länge: 30</para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private string m_PartnernummerVU;

        /// <summary>
        /// Ersetzt ABWR. Vorsteuerabzugsberechtigung.
        ///<para>Datentyp: Bool</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private bool? m_Vorsteuerabzugsberechtigt;

        /// <summary>
        /// Interne ID, über die alle Datenobjekte des Dokuments miteinander in Beziehung gesetzt werden können.
        ///<para>Datentyp: String</para>
        ///<para>Länge: 30</para>
        ///<para>Typ: 1</para>
        /// </summary>
        [XmlIgnore]
        private string m_PartnerID;

        /// <summary>
        /// Anschrift des Partners. Hier wird nur die Anschrift für Korrespondenz erfasst.
        ///<para>Datentyp: BT_Partneranschrift</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..n</para>
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Partneranschrift> m_Anschrift;

        /// <summary>
        /// Zusätzliche Angaben zu einem Partner sofern für den Datenaustausch erforderlich. Welche ZusätzlichePartnerdaten bei welchem jeweiligen Partner anzugeben sind wird in den jeweiligen Objektbeschreibungen beschrieben.
        ///<para>Datentyp: BT_ZusaetzlichePartnerdaten</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..n</para>
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_ZusaetzlichePartnerdaten> m_ZusaetzlichePartnerdaten;

        /// <summary>
        /// Kommunikationsmöglichkeiten des Partners.
        ///<para>Datentyp: BT_Kommunikationsverbindung</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..n</para>
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Kommunikationsverbindung> m_Kommunikationsverbindung;

        /// <summary>
        /// Bankverbindung des Partners.
        ///<para>Datentyp: BT_Bankverbindung</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..n</para>
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Bankverbindung> m_Bankverbindung;

        /// <summary>
        /// Beschreibt den Partner, auf dessen Kosten ein bestimmter Vertrag abgeschlossen wurde; d.h. der gegenüber Vermittlern für den Vertrag aufkommt.
        ///<para>Datentyp: BT_HandeltAufRechnungVon</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private BT_HandeltAufRechnungVon m_HandeltAufRechnungVon;

        /// <summary>
        /// Wird nur für Jurpersonen verwendet, um Partnerdaten von Gruppenverträgen zu übertragen.
        ///<para>Datentyp: BT_Gruppenvertragspartner</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private BT_Gruppenvertragspartner m_Gruppenvertragspartner;

        /// <summary>
        /// Partnerbeziehungen zu anderen Partnern.
        ///<para>Datentyp: BT_Partnerbeziehung</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..n</para>
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Partnerbeziehung> m_Partnerbeziehung;

        /// <summary>
        /// Ist eine Person, die im Zuge der Auftragserledigung eines Auftraggebers für schnelle Recherchen oder sonstige Prozesse vom anderen Geschäftspartner als Kontakt benannt wird.
        ///<para>Datentyp: BT_Vertrauensperson</para>
        ///<para>Länge: </para>
        ///<para>Typ: 0..1</para>
        /// </summary>
        [XmlIgnore]
        private BT_Vertrauensperson m_Vertrauensperson;

        #endregion

        #region Properties
        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Anrede der Person. Kann z.B. "Firma", "Herr", "Frau" sein.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:Freitext</para>
        /// <para>Länge: 30</para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Anrede", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_ST_Anredeschluessel? Anrede
        {
            get { return m_Anrede; }
            set { m_Anrede = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Name bzw. Firmenname des Partners. </para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:Freitext</para>
        /// <para>Länge: 30</para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Name", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string Name
        {
            get { return m_Name; }
            // A new value is validated only when it differs from the current one and is not null.
            // Null is always accepted, and re-assigning the current value never throws. An invalid
            // value throws the exception produced by the validator, and the field keeps its old
            // value.
            set { if (m_Name != value && value != null && !BT_ST_Text030.IsValid(value, out var _tempexception1)) throw _tempexception1; m_Name = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Zusatz zum Namen des Partners.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:Freitext</para>
        /// <para>Länge: 30</para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Namenszusatz1", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string Namenszusatz1
        {
            get { return m_Namenszusatz1; }
            set { if (m_Namenszusatz1 != value && value != null && !BT_ST_Text030.IsValid(value, out var _tempexception1)) throw _tempexception1; m_Namenszusatz1 = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Zusatz zum Namen des Partners.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:Freitext</para>
        /// <para>Länge: 30</para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Namenszusatz2", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string Namenszusatz2
        {
            get { return m_Namenszusatz2; }
            set { if (m_Namenszusatz2 != value && value != null && !BT_ST_Text030.IsValid(value, out var _tempexception1)) throw _tempexception1; m_Namenszusatz2 = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Partnernummer des Vertriebsmittlers. </para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:Freitext</para>
        /// <para>Länge: 30</para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "PartnernummerVM", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string PartnernummerVM
        {
            get { return m_PartnernummerVM; }
            set { if (m_PartnernummerVM != value && value != null && !BT_ST_Text030.IsValid(value, out var _tempexception1)) throw _tempexception1; m_PartnernummerVM = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Partnernummer des Versicherers.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:Freitext</para>
        /// <para>Länge: 30</para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "PartnernummerVU", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string PartnernummerVU
        {
            get { return m_PartnernummerVU; }
            set { if (m_PartnernummerVU != value && value != null && !BT_ST_Text030.IsValid(value, out var _tempexception1)) throw _tempexception1; m_PartnernummerVU = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Ersetzt ABWR. Vorsteuerabzugsberechtigung.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:Freitext</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Vorsteuerabzugsberechtigt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
        public bool? Vorsteuerabzugsberechtigt
        {
            get { return m_Vorsteuerabzugsberechtigt; }
            set { m_Vorsteuerabzugsberechtigt = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Interne ID, über die alle Datenobjekte des Dokuments miteinander in Beziehung gesetzt werden können.</para>
        /// <para>Anmerkung: Muss bei Nebendokumenten nicht angegeben werden</para> 
        /// <para>Datentyp:Freitext</para>
        /// <para>Länge: 30</para>
        /// <para>Typ: 1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "PartnerID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MinLaenge = "1")]
        public string PartnerID
        {
            get { return m_PartnerID; }
            // Same guard pattern as the text properties, but the value is validated as an ID
            // instead of as 30-character text.
            set { if (m_PartnerID != value && value != null && !BT_ST_ID.IsValid(value, out var _tempexception1)) throw _tempexception1; m_PartnerID = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Anschrift des Partners. Hier wird nur die Anschrift für Korrespondenz erfasst.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:BT_Partneranschrift</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..n</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Anschrift", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_List<BT_Partneranschrift> Anschrift
        {
            // The getter creates the list on first access, so it never returns null, even after
            // the setter has assigned null. Callers can therefore add to it without a null check.
            // One side effect is that merely reading the property leaves an empty list behind.
            get { if (m_Anschrift == null) m_Anschrift = new BT_List<BT_Partneranschrift>(); return m_Anschrift; }
            set { m_Anschrift = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Zusätzliche Angaben zu einem Partner sofern für den Datenaustausch erforderlich. Welche ZusätzlichePartnerdaten bei welchem jeweiligen Partner anzugeben sind wird in den jeweiligen Objektbeschreibungen beschrieben.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:BT_ZusaetzlichePartnerdaten</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..n</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ZusaetzlichePartnerdaten", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_List<BT_ZusaetzlichePartnerdaten> ZusaetzlichePartnerdaten
        {
            get { if (m_ZusaetzlichePartnerdaten == null) m_ZusaetzlichePartnerdaten = new BT_List<BT_ZusaetzlichePartnerdaten>(); return m_ZusaetzlichePartnerdaten; }
            set { m_ZusaetzlichePartnerdaten = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Kommunikationsmöglichkeiten des Partners.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:BT_Kommunikationsverbindung</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..n</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Kommunikationsverbindung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_List<BT_Kommunikationsverbindung> Kommunikationsverbindung
        {
            get { if (m_Kommunikationsverbindung == null) m_Kommunikationsverbindung = new BT_List<BT_Kommunikationsverbindung>(); return m_Kommunikationsverbindung; }
            set { m_Kommunikationsverbindung = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Bankverbindung des Partners.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:BT_Bankverbindung</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..n</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Bankverbindung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_List<BT_Bankverbindung> Bankverbindung
        {
            get { if (m_Bankverbindung == null) m_Bankverbindung = new BT_List<BT_Bankverbindung>(); return m_Bankverbindung; }
            set { m_Bankverbindung = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Beschreibt den Partner, auf dessen Kosten ein bestimmter Vertrag abgeschlossen wurde; d.h. der gegenüber Vermittlern für den Vertrag aufkommt.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:BT_HandeltAufRechnungVon</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "HandeltAufRechnungVon", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_HandeltAufRechnungVon HandeltAufRechnungVon
        {
            get { return m_HandeltAufRechnungVon; }
            set { m_HandeltAufRechnungVon = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Wird nur für Jurpersonen verwendet, um Partnerdaten von Gruppenverträgen zu übertragen.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:BT_Gruppenvertragspartner</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Gruppenvertragspartner", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_Gruppenvertragspartner Gruppenvertragspartner
        {
            get { return m_Gruppenvertragspartner; }
            set { m_Gruppenvertragspartner = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Partnerbeziehungen zu anderen Partnern.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:BT_Partnerbeziehung</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..n</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Partnerbeziehung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_List<BT_Partnerbeziehung> Partnerbeziehung
        {
            get { if (m_Partnerbeziehung == null) m_Partnerbeziehung = new BT_List<BT_Partnerbeziehung>(); return m_Partnerbeziehung; }
            set { m_Partnerbeziehung = value; }
        }

        /// <summary>
        /// <para>Bezeichnung:</para>
        /// <para>Ist eine Person, die im Zuge der Auftragserledigung eines Auftraggebers für schnelle Recherchen oder sonstige Prozesse vom anderen Geschäftspartner als Kontakt benannt wird.</para>
        /// <para>Anmerkung: </para> 
        /// <para>Datentyp:BT_Vertrauensperson</para>
        /// <para>Länge: </para>
        /// <para>Typ: 0..1</para> 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Vertrauensperson", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_Vertrauensperson Vertrauensperson
        {
            get { return m_Vertrauensperson; }
            set { m_Vertrauensperson = value; }
        }
        #endregion

        [XmlIgnore]
        private BT_PartnerErweiterung PartnerErweiterung
        {
            get
            {
                if (Erweiterung == null)
                    Erweiterung  = new BT_PartnerErweiterung();

                // Every extension property below goes through this accessor. Reading BereitsKunde
                // or Besteuerung therefore creates or converts the extension as a side effect.
                BT_PartnerErweiterung pndlg = Erweiterung as BT_PartnerErweiterung;
                if (pndlg == null)
                {
                    // If the extension exists but has another type, it is cloned into a
                    // BT_PartnerErweiterung and the clone replaces it. From then on, the extension
                    // values live only in the clone.
                    pndlg = ErweiterungUmwandeln<BT_PartnerErweiterung>();
                }

                if (pndlg == null)
                {
                    BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    string strMeldung = string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, strMeldung));
                }
                return pndlg;
            }
        }

        /// <summary>
        /// These properties carry XmlIgnore, so the base XML serializer does not write them here.
        /// They are stored only in the extension object.
        /// </summary>
        [XmlIgnore]
        public bool? BereitsKunde
        {
            get { return PartnerErweiterung.BereitsKunde; }
            set { PartnerErweiterung.BereitsKunde = value; }
        }

        [XmlIgnore]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public BT_List<string> Vertragsnummer
        {
            get { return PartnerErweiterung.Vertragsnummer; }
            set { PartnerErweiterung.Vertragsnummer = value; }
        }

        /// <summary>
        /// The extension allows up to 1000 characters here, while Name allows 30. This field holds
        /// the overflow that SetNameLang cuts off from Name.
        /// </summary>
        [XmlIgnore]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "1000")]
        public string Namenszusatz3
        {
            get { return PartnerErweiterung.Namenszusatz3; }
            set { PartnerErweiterung.Namenszusatz3 = value; }
        }

        /// <summary>
        /// Ordnungsnummer. Ersetzt ABWY.
        /// </summary>
        [XmlIgnore]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string Ordnungsnummer
        {
            get { return PartnerErweiterung.Ordnungsnummer; }
            set { PartnerErweiterung.Ordnungsnummer = value; }
        }
 
        /// <summary>
        /// Infos zur Besteuerung des Geschäftspartners.
        /// </summary>
        [XmlIgnore]
        public BT_Besteuerung Besteuerung
        {
            get { return PartnerErweiterung.Besteuerung; }
            set { PartnerErweiterung.Besteuerung = value; }
        }

        /// <summary>
        /// Infos zum zuständigen Finanzamt.
        /// </summary>
        [XmlIgnore]
        public BT_ZustaendigesFinanzamt ZustaendigesFinanzamt
        {
            get { return PartnerErweiterung.ZustaendigesFinanzamt; }
            set { PartnerErweiterung.ZustaendigesFinanzamt = value; }
        }

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_Partner()
        {
        }

        /// <summary>
        /// Konstruktor für den Datentypen BT_Partner.
        /// </summary>
        public BT_Partner(bool _initFlag)
            : base(_initFlag)
        {
            // Sample data is filled in only on request. The parameterless constructor leaves every
            // field unset.
            if (_initFlag)
                Initialize();
        }
        #endregion

        #region Initialisierung

        /// <summary>
        /// Setzt alle Instanzvariablen der Klasse auf benutzerdefinierte Standardwerte.
        /// </summary>
        public override void Initialize()
        {
            // Fills every field with sample values and one sample child per list. "Test" is short
            // enough to pass the 30-character and ID validation in the setters. The lists are
            // replaced rather than appended to, so existing entries are dropped.
            Name = "Test";
            Namenszusatz1 = "Test";
            Namenszusatz2 = "Test";
            PartnernummerVM = "Test";
            PartnernummerVU = "Test";
            Vorsteuerabzugsberechtigt = false;
            PartnerID = "Test";
            Partnerbeziehung = new BT_List<BT_Partnerbeziehung>();
            Partnerbeziehung.Add(new BT_Partnerbeziehung(true));
            Gruppenvertragspartner = new BT_Gruppenvertragspartner(true);
            Kommunikationsverbindung = new BT_List<BT_Kommunikationsverbindung>();
            Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung(true));
            Vertrauensperson = new BT_Vertrauensperson(true);
            Bankverbindung = new BT_List<BT_Bankverbindung>();
            Bankverbindung.Add(new BT_Bankverbindung(true));
            Anschrift = new BT_List<BT_Partneranschrift>();
            Anschrift.Add(new BT_Partneranschrift(true));
            HandeltAufRechnungVon = new BT_HandeltAufRechnungVon(true);
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Prüft, ob das übergebene Bundesland zu den neuen Bundesländern gehört.
        /// </summary>
        /// <param name="_bundesland"></param>
        /// <returns></returns>
        public static bool IstNeuesBundesland(BT_ST_Bundesland _bundesland)
        {
            // Only these six values count as new states. Every other value, including unset or
            // unknown ones, returns false.
            if (_bundesland == BT_ST_Bundesland.BerlinOst_BLO
                || _bundesland == BT_ST_Bundesland.Brandenburg_BB
                || _bundesland == BT_ST_Bundesland.MecklenburgVorpommern_MV
                || _bundesland == BT_ST_Bundesland.Sachsen_SC
                || _bundesland == BT_ST_Bundesland.SachsenAnhalt_SA
                || _bundesland == BT_ST_Bundesland.Thueringen_TH)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Die im System hinterlegten Analysepartnerdaten abfragen.
        /// </summary>
        /// <returns></returns>
        public BT_AnalysePartnerDaten GetAnalysePartnerDaten()
        {
            // The lock is taken on the list instance. It only serializes callers that lock the
            // same instance. If the list is replaced through the setter, a different object is
            // locked afterwards.
            lock(ZusaetzlichePartnerdaten)
            {
                // If there are several analysis entries, the first one wins here.
                // GetPflegeBedarfDaten uses the last one instead.
                return ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Gibt die Unternehmensdaten zurück.
        /// </summary>
        /// <returns></returns>
        public BT_Unternehmensdaten GetUnternehmensdaten()
        {
            // This is a getter with a side effect. If no company data exists, an empty entry is
            // created and added, so the result is never null.
            BT_Unternehmensdaten daten = ZusaetzlichePartnerdaten.OfType<BT_Unternehmensdaten>().FirstOrDefault();
            if (daten == null)
            {
                daten = new BT_Unternehmensdaten();
                ZusaetzlichePartnerdaten.Add(daten);
            }
            return daten;
        }

        /// <summary>
        /// Ermittelt das Wertbedarfbundesland des Partners.
        /// </summary>
        /// <returns></returns>
        public String GetWertBedarfBundesland()
        {
            // Only persons with a set Berufstaetigkeit have a value; every other partner gets
            // null. The result is the enum member name as text, not a display name.
            if (this is BT_Person && ((BT_Person)this).Berufstaetigkeit != null)
                return ((BT_Person)this).Berufstaetigkeit.Bundesland.ToString();                

            return null;
        }

        /// <summary>
        /// Die im System hinterlegten Analysepartnerdaten abfragen.
        /// </summary>
        /// <returns></returns>
        public BT_PflegeBedarfDaten GetPflegeBedarfDaten()
        {
            // Creates an analysis entry when none exists, so the result is never null. It uses
            // Last(), so with several entries the care data goes to the last one, while
            // GetAnalysePartnerDaten reads the first.
            if (ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>().Count() == 0)
                ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());

            BT_AnalysePartnerDaten daten = ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>().Last();
            if (daten.PflegeBedarfDaten == null)
                daten.PflegeBedarfDaten = new BT_PflegeBedarfDaten();

            return daten.PflegeBedarfDaten;
        }

        /// <summary>
        /// Gibt über Angabe des Typs, die Bankverbindung eines Geschäftspartners zurück.
        /// </summary>
        /// <param name="_typ"></param>
        /// <returns><seealso cref="BT_Bankverbindung"/></returns>
        public BT_Bankverbindung GetBankverbindung(BT_ST_TypDerBankverbindung _typ)
        {
            // Returns the first bank connection of the requested type, or null if none matches.
            return Bankverbindung.OfType<BT_Bankverbindung>().FirstOrDefault(_bv => _bv.Bankverbindung == _typ);
        }

        /// <summary>
        /// Gibt die (erste) Bankverbindung eines Geschäftspartners zurück, gleich welchen Typs; null, wenn er keine hat.
        /// </summary>
        public BT_Bankverbindung GetBankverbindung()
        {
            return Bankverbindung == null ? null : Bankverbindung.OfType<BT_Bankverbindung>().FirstOrDefault();
        }

        public void SetAnalysePartnerDaten(BT_AnalysePartnerDaten _daten)
        {
            // Removes all earlier analysis entries before adding the new one. This keeps at most
            // one analysis entry when data is set only through this method.
            LoescheAnalysePartnerDaten();
            ZusaetzlichePartnerdaten.Add(_daten);
        }

        public void SetPflegePflichtversicherung(BT_PPV _ppv)
        {
            if (ZusaetzlichePartnerdaten == null)
                ZusaetzlichePartnerdaten = new BT_List<BT_ZusaetzlichePartnerdaten>();

            // Creates a Partnerdaten entry if none exists. The PPV value always goes to the first
            // one.
            if (ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() == 0)
                ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten());

            ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV = _ppv;
        }

        public void SetAbsicherungGewuenscht(BT_ST_Versorgungsart _versorgungsArt, bool? _absicherungGewuenscht)
        {
            // Ensures an analysis entry exists before the lookups below. Each call to
            // GetAnalysePartnerDaten returns that same first entry.
            if (GetAnalysePartnerDaten() == null)
                ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());

            // Adds a building block for this kind of cover only if none exists yet, so repeated
            // calls do not create duplicates.
            if(!GetAnalysePartnerDaten().GewuenschteVersorgung.Any(_v=> _v is BT_GewuenschterVersorgungsbaustein && _v.ArtID == _versorgungsArt))
                GetAnalysePartnerDaten().GewuenschteVersorgung.Add(new BT_GewuenschterVersorgungsbaustein { ArtID = _versorgungsArt });

            // The flag is stored inverted, as "do not cover". It is written to every matching
            // block. Examples: true stores false, false stores true, and null stays null.
            foreach (BT_GewuenschterVersorgungsbaustein vs in GetAnalysePartnerDaten().GewuenschteVersorgung.OfType<BT_GewuenschterVersorgungsbaustein>().Where(_v => _v.ArtID == _versorgungsArt))
                vs.NichtAbsichern = _absicherungGewuenscht != null ? !_absicherungGewuenscht : null;

        }

        /// <summary>
        /// Returns true when there is no analysis data or no block for this kind. A block whose
        /// NichtAbsichern is null also counts as wanted; only an explicit true gives false.
        /// </summary>
        public Boolean GetAbsicherungGewuenscht(BT_ST_Versorgungsart _versorgungsArt)
        {
            //Lebensversicherung gewollt wenn ArtID nicht gesetzt ist.
            if (GetAnalysePartnerDaten() != null && GetAnalysePartnerDaten().GewuenschteVersorgung.Any(_v => _v is BT_GewuenschterVersorgungsbaustein && _v.ArtID == _versorgungsArt))
                return GetAnalysePartnerDaten().GewuenschteVersorgung.OfType<BT_GewuenschterVersorgungsbaustein>().FirstOrDefault(_v => _v.ArtID == _versorgungsArt).NichtAbsichern != true;

            return true;
        }

        /// <summary>
        /// Setzt die Bankverbindungen eine Geschäftspartners. 
        /// Wird bereits eine Bankverbindung des Typs im Datenobjekt vorgehalten, so wird diese gelöscht.
        /// </summary>
        /// <param name="_bankverbindung"></param>
        public void SetBankverbindung(BT_Bankverbindung _bankverbindung)
        {
            // A null bank connection is ignored and leaves the list unchanged.
            if (_bankverbindung == null)
                return;

            // Entries with the same type are removed before the add. After this call there is
            // exactly one entry of that type, the one just passed in.
            if (Bankverbindung.Count > 0)
            {
                LoescheBankverbindung(_bankverbindung.Bankverbindung);
            }
            Bankverbindung.Add(_bankverbindung);
        }

        /// <summary>
        /// Löscht eine ggfs. vorhandene Bankverbindung mit dem Typ.
        /// </summary>
        /// <param name="_typ"></param>
        private void LoescheBankverbindung(BT_ST_TypDerBankverbindung? _typ)
        {
            // The matches are copied to a list first, because removing from the collection while
            // enumerating the live query would invalidate the enumeration.
            List<BT_Bankverbindung> remList = Bankverbindung.Where(_bv => _bv.Bankverbindung == _typ).ToList();
            if (remList.Count > 0)
            {
                foreach (BT_Bankverbindung rem in remList)
                {
                    Bankverbindung.Remove(rem);
                }
            }
        }

        /// <summary>
        /// Anrede des Partners setzen. Aufrufe: "Firma", "Herr", "Frau" " Herrn" " Frau Herrn", "Herr und Frau", 
        /// "Heir und Herrn", etc.
        /// </summary>
        /// <param name="_anrede"></param>
        public void SetAnrede(string _anrede)
        {
            // Null, empty or whitespace-only input clears the salutation instead of setting
            // OhneAnrede.
            if (String.IsNullOrWhiteSpace(_anrede))
            {
                Anrede = null;
                return;
            }

            // An exact enum text match takes priority over the substring rules below.
            BT_ST_Anredeschluessel? tmpAnrede = BT_DatenAllgemein.GetEnumAusText<BT_ST_Anredeschluessel>(_anrede);
            if (tmpAnrede != null)
            {
                Anrede = tmpAnrede;
                return;
            }

            // The order of these checks matters. "Firma", "Fräulein" and the "Herr"/"Frau" pair
            // must be tested before the first-letter rules. Otherwise "Fräulein" would become Frau
            // because it starts with 'F', and "Herr und Frau" would become Herr. All substring
            // checks are case-sensitive.
            if (_anrede.Contains("Firma"))
            {
                Anrede = BT_ST_Anredeschluessel.Firma_3;
                return;
            }
            if (_anrede.Contains("Fräulein") || _anrede.Contains("Fraeulein"))
            {
                Anrede = BT_ST_Anredeschluessel.Fraeulein_5;
                return;
            }
            if (_anrede.Contains("Herr") && _anrede.Contains("Frau"))
            {
                Anrede = BT_ST_Anredeschluessel.HerrUndFrau_4;
                return;
            }

            // Any other text starting with h or H becomes Herr. For example, "Hallo" would also
            // map to Herr. The first character exists here because empty input has already
            // returned.
            if (_anrede[0] == 'h' || _anrede[0] == 'H'|| _anrede.Contains("Maennlich"))
            {
                Anrede = BT_ST_Anredeschluessel.Herr_1;
                return;
            }
            if (_anrede[0] == 'f' || _anrede[0] == 'F' || _anrede.Contains("Weiblich"))
            {
                Anrede = BT_ST_Anredeschluessel.Frau_2;
                return;
            }

            // Text that matches no rule is stored as OhneAnrede, not as null.
            Anrede = BT_ST_Anredeschluessel.OhneAnrede_0;
        }

        /// <summary>
        /// Löscht alle BT_Analysepartnerdaten aus der Liste der ZusätzlichenPartnerdaten.
        /// </summary>
        public bool LoescheAnalysePartnerDaten()
        {
            // The matches are copied to a list before removal, so the collection is not changed
            // while the query runs.
            List<BT_ZusaetzlichePartnerdaten> remList = ZusaetzlichePartnerdaten.Where(_zusatz => _zusatz is BT_AnalysePartnerDaten).ToList();

            // The return value is false when there was nothing to remove, and also when any Remove
            // call failed. True means at least one entry existed and all of them were removed.
            if (remList.Any())
            {
                Boolean erfolg = true;

                foreach (BT_ZusaetzlichePartnerdaten rem in remList)
                {
                    if (!ZusaetzlichePartnerdaten.Remove(rem))
                        erfolg = false;
                }

                return erfolg;
            }

            return false;
        }
        /// <summary>
        /// Das Zuordnungsobjekt für die Steuerliche Berücksichtigung von Kindern im Steuerrecht abfragen.
        /// </summary>
        /// <returns></returns>
        public BT_SteuerlichesKind GetSteuerlichesKind()
        {
            // Returns the first tax-child entry, or null. Unlike the setters below, this method
            // never creates one.
            return ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().FirstOrDefault();
        }

        /// <summary>
        /// Versorgungsbeziehung zum abzusichernden Kind Riester-Vertrag setzen
        /// </summary>
        /// <param name="_zuordnungPartnerId">Die Partner ID des abzusichernden Kindes.</param>
        public void SetSteuerlichesKind(String _zuordnungPartnerId)
        {
            // Creates the entry and its assignment object on demand. Only Zuordnung is
            // overwritten; ZuordnungRiester is left unchanged.
            BT_SteuerlichesKind kind = GetSteuerlichesKind();
            if (kind == null)
            {
                kind = new BT_SteuerlichesKind();
                ZusaetzlichePartnerdaten.Add(kind);
            }
            if (kind.Zuordnung == null)
                kind.Zuordnung = new BT_SteuerlicheZuordnungKind();
            kind.Zuordnung.PartnerID = _zuordnungPartnerId;
        }

        /// <summary>
        /// Versorgungsbeziehung zum abzusichernden Kind Riester-Vertrag setzen
        /// </summary>
        /// <param name="_zuordnungPartnerId">Die Partner ID des abzusichernden Kindes.</param>
        public void SetRiesterKind(String _zuordnungPartnerId)
        {
            // Same structure as SetSteuerlichesKind, but only ZuordnungRiester is written. Both
            // assignments share one BT_SteuerlichesKind entry.
            BT_SteuerlichesKind kind = GetSteuerlichesKind();
            if (kind == null)
            {
                kind = new BT_SteuerlichesKind();
                ZusaetzlichePartnerdaten.Add(kind);
            }
            if (kind.ZuordnungRiester == null)
                kind.ZuordnungRiester = new BT_SteuerlicheZuordnungKind();
            kind.ZuordnungRiester.PartnerID = _zuordnungPartnerId;
        }

        /// <summary>
        /// Überprüft ob eine Partnerbeziehung vorhanden ist.
        /// </summary>
        /// <param name="_partnerBeziehung">Die zu überprüfende Partnerbeziehung</param>
        /// <returns></returns>
        public bool HatPartnerbeziehung(BT_Partnerbeziehung _partnerBeziehung)
        {
            // A null argument throws instead of returning false.
            if (_partnerBeziehung == null)
                throw new ArgumentNullException("partnerBeziehung", "Überprüfung auf Partnerbeziehung benötigt zu überprüfende Partnerbeziehung");

            // A relationship matches only when both Art and PartnerID are equal. Other fields of
            // the argument are ignored.
            if ( Partnerbeziehung.Any(_bez => _bez.Art == _partnerBeziehung.Art && _bez.PartnerID == _partnerBeziehung.PartnerID ))
                return true;

            return false;
        }

        /// <summary>
        /// Überprüft ob der Partner das Kind des übergebenen Partners ist.
        /// </summary>
        /// <param name="_partnerID">Der potentielle Vater/Mutter des Partners</param>
        /// <returns></returns>
        public bool IstKindZu(string _partnerID)
        {
            // The relationship being checked is the one stored on this partner, namely "Kind"
            // pointing at the given ID.
            BT_Partnerbeziehung pb = new BT_Partnerbeziehung
            {
                Art = BT_EnumPartnerbeziehungBasis.Kind_03,
                PartnerID = _partnerID,
            };
            return HatPartnerbeziehung(pb);
        }

        /// <summary>
        /// Überprüft ob der Partner der gesetzliche Vertreter des übergebenen Partners ist.
        /// </summary>
        /// <param name="_partnerID">Der Vertretene</param>
        /// <returns></returns>
        public bool IstGesetzlicherVertreterVon(string _partnerID)
        {
            BT_Partnerbeziehung pb = new BT_Partnerbeziehung
            {
                Art = BT_EnumPartnerbeziehungBasis.GesetzlicherVertreter_13,
                PartnerID = _partnerID,
            };
            return HatPartnerbeziehung(pb);
        }

        /// <summary>
        /// Kommunikationsverbindung (z. B. Telefon, Fax, EMails, etc.) des Partners zurückgeben
        /// </summary>
        /// <param name="_typ"><seealso cref="BT_ST_Kommunikationstyp"/> </param>
        /// <returns></returns>
        public List<string> GetKommunikationsverbindungen(BT_ST_Kommunikationstyp _typ)
        {
            // Entries with no type or with an empty address are skipped, so the result contains
            // only usable addresses.
            IEnumerable<BT_Kommunikationsverbindung> kvList =
                        from _komm in Kommunikationsverbindung
                        where _komm.ArtID.HasValue == true  && _komm.ArtID.Value == _typ
                        && !string.IsNullOrEmpty(_komm.Kommunikationsadresse)
                        select _komm;

            // The result is never null; when nothing matches, an empty list is returned.
            if (!kvList.Any())
                return new List<string>();

            return kvList.Select(_komm => _komm.Kommunikationsadresse).ToList();            
         }

        /// <summary>
        /// Die übergebene Kommunikationsadresse der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_typ"></param>
        /// <param name="_wert"></param>
        public void Add(BT_ST_Kommunikationstyp _typ, string _wert)
        {
            // Null or empty values are ignored. Unlike SetKommunikationsverbindung, this adds a
            // new entry every time, even if the type already exists.
            if (String.IsNullOrEmpty(_wert))
                return;
            BT_Kommunikationsverbindung kv = new BT_Kommunikationsverbindung()
            {
                ArtID = _typ,
                Kommunikationsadresse = _wert
            };

            this.Kommunikationsverbindung.Add(kv);
        }

        /// <summary>
        /// Die Kommunikationsverbindung der gewünschten Art aus der Liste mit den Kommunikationsverbindungen entweder altualisieren oder entfernen.
        /// </summary>
        /// <param name="_typ"></param>
        /// <param name="_wert"></param>
        public void SetKommunikationsverbindung(BT_ST_Kommunikationstyp _typ, string _wert)
        {
            // Only the first entry of the type is changed or removed. Any further entries of the
            // same type stay as they are.
            IEnumerable<BT_Kommunikationsverbindung> kvList =
                from _komm in Kommunikationsverbindung
                where _komm.ArtID.HasValue && _komm.ArtID.Value == _typ
                select _komm;                

            // A null or empty value deletes that first entry. A non-empty value overwrites its
            // address in place.
            if (kvList.Any())
            {
                //Verbindung löschen
                if (string.IsNullOrEmpty(_wert))
                    Kommunikationsverbindung.Remove(kvList.ElementAt(0));
                else
                    kvList.ElementAt(0).Kommunikationsadresse = _wert;
            }
            else
            {
                // With no entry of this type and an empty value, nothing is added.
                if (!string.IsNullOrEmpty(_wert))
                { //neue hinzufügen
                    BT_Kommunikationsverbindung kv = new BT_Kommunikationsverbindung()
                    {
                        ArtID = _typ,
                        Kommunikationsadresse = _wert
                    };
                    Kommunikationsverbindung.Add(kv);
                }
            }
        }

        /// <summary>
        /// Privat Telefon der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_tel"></param>
        public void SetTelefonPrivat(string _tel)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.TelefonnummerPrivat_10, _tel);
        }

        /// <summary>
        /// Mobiltelefon der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_tel"></param>
        public void SetTelefonMobil(string _tel)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.TelefonnummerMobil_30, _tel);
        }

        /// <summary>
        /// Privates Mobiltelefon der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_tel"></param>
        public void SetTelefonMobilPrivat(string _tel)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.TelefonnummerMobilPrivat_31, _tel);
        }

        /// <summary>
        /// Geschäftliche Telefonnummer der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_tel"></param>
        public void SetTelefonGeschaeftlich(string _tel)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20, _tel);
        }


        /// <summary>
        /// Telefon abhängig von Typ speichern.
        /// </summary>
        /// <param name="_tel"></param>
        public void SetTelefon1(string _tel)
        {
            // Writes into the first phone entry of the three types, in list order, whatever its
            // type. Only when none exists is a new private entry created.
            BT_Kommunikationsverbindung kv = Kommunikationsverbindung.FirstOrDefault(k => k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20
                                                                                      ||  k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerPrivat_10
                                                                                      || k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerMobil_30);
            if (kv == null)
            {
                kv = new BT_Kommunikationsverbindung() { ArtID = BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 };
                Kommunikationsverbindung.Add(kv);
            }

            kv.Kommunikationsadresse = _tel;
        }

        /// <summary>
        /// Telefon abhängig von Typ speichern.
        /// </summary>
        /// <param name="_tel"></param>
        public void SetTelefon2(string _tel)
        {
            // The query is lazy, so each Count() below re-reads the list, including entries added
            // in between.
            IEnumerable<BT_Kommunikationsverbindung> kvColl = Kommunikationsverbindung.Where(k => k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20
                                                                                                 || k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerPrivat_10
                                                                                                 || k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerMobil_30);
            BT_Kommunikationsverbindung kv = null;

            // With no phone entries, an empty private entry and a mobile entry are added. The
            // second Count() then sees 2, so the else branch picks the last match, which is the
            // new mobile entry, and the value goes there.
            if (kvColl.Count() == 0)
            {
                Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung() { ArtID = BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 });
                kv = new BT_Kommunikationsverbindung() { ArtID = BT_ST_Kommunikationstyp.TelefonnummerMobil_30 };
                Kommunikationsverbindung.Add(kv);
            }
            // With exactly one existing phone entry, the value goes into a new mobile entry, so
            // the first number stays untouched.
            if (kvColl.Count() == 1)
            {
                kv = new BT_Kommunikationsverbindung() { ArtID = BT_ST_Kommunikationstyp.TelefonnummerMobil_30 };
                Kommunikationsverbindung.Add(kv);
            }
            else
            {
                // With two or more phone entries, the last one in list order is overwritten.
                kv = kvColl.LastOrDefault();
            }

            kv.Kommunikationsadresse = _tel;
        }

        /// <summary>
        /// Faxnummer der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_fax"></param>
        public void SetFax(string _fax)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.Telefax_40, _fax);
        }

        /// <summary>
        /// Private Faxnummer der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_fax"></param>
        public void SetFaxPrivat(string _fax)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.TelefaxPrivat_41, _fax);
        }

        /// <summary>
        /// Geschäftliche Faxnummer der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_fax"></param>
        public void SetFaxGeschaeftlich(string _fax)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.TelefaxGeschaeftlich_42, _fax);
        }

        /// <summary>
        /// EMail-Adresse der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_eMail"></param>
        public void SetEMail(string _eMail)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.EMail_50, _eMail);
        }

        /// <summary>
        /// Cc EMail-Adresse der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_eMail"></param>
        public void SetEMailCc(string _eMail)
        {
            // This writes the same type as SetEMailfuerWerbeeinwilligung, so the two setters
            // overwrite each other's value.
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.EMailPrivat_51, _eMail);
        }

        /// <summary>
        /// EMail-Adresse für Werbeeinwilligung der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_eMail"></param>
        public void SetEMailfuerWerbeeinwilligung(string _eMail)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.EMailPrivat_51, _eMail);
        }

        /// <summary>
        /// EMail-Adresse für VVG-Senden der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="_eMail"></param>
        public void SetEMailfuerVVG(string _eMail)
        {
            // The address for this purpose is stored under the business e-mail type.
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.EMailGeschaeftlich_52, _eMail);
        }

        /// <summary>
        /// Homepage-Adresse der Kommunikationsverbindung der Liste der Kommunikationsmöglichkeiten hinzufügen.
        /// </summary>
        /// <param name="homepage"></param>
        public void SetHomepage(String homepage)
        {
            SetKommunikationsverbindung(BT_ST_Kommunikationstyp.Website_60, homepage);
        }

        /// <summary>
        /// Privat-, geschäftliche Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. Priorität wird auf Privat gelegt.
        /// </summary>
        public String Telefon()
        {
            // Private takes priority over business. Mobile numbers are never returned here.
            List<string> kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerPrivat_10);
            if (kom.Any())
                return kom[0];

            kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20);
            return kom.FirstOrDefault();
        }

        /// <summary>
        /// Privat-, geschäftliche Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. Priorität wird auf Privat gelegt.
        /// </summary>
        public String Telefon_privat()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerPrivat_10).FirstOrDefault();
        }

        /// <summary>
        /// Privat-, geschäftliche Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. Priorität wird auf Geschäftlich gelegt.
        /// </summary>
        public String Telefon_geschaeftlich()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20).FirstOrDefault();
        }

        /// <summary>
        /// Privat-, geschäftliche und geschäftlich(in Firma) Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. Priorität wird auf Privat gelegt.
        /// </summary>
        public String Telefon_mobil()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerMobil_30).FirstOrDefault();
        }

        /// <summary>
        /// Mobile geschäftliche Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. 
        /// </summary>
        public String Telefon_mobil_geschaeftlich()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerMobil_32).FirstOrDefault();
        }

        /// <summary>
        /// private mobile Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. 
        /// </summary>
        public String Telefon_mobil_privat()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerMobilPrivat_31).FirstOrDefault();
        }

        /// <summary>
        /// Privat-, geschäftliche Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. Priorität wird auf Privat gelegt.
        /// </summary>
        public String Mobil()
        {
            // Lookup order is type 30, then 31, then 32. The first non-empty address found wins.
            List<string> kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerMobil_30);
            if (kom.Any())
                return kom[0];

            kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerMobilPrivat_31);
            if (kom.Any())
                return kom[0];

            kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerMobil_32);
            return kom.FirstOrDefault();
        }

        /// <summary>
        /// Die private Kommunikationsnummer (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. 
        /// </summary>
        /// <returns>Gefundene Kommunikationsnummer, sonst null.</returns>
        public String MobilPrivate()
        {
            List<string> kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerMobilPrivat_31);
            if (kom.Any())
                return kom[0];

            return null;
        }

        /// <summary>
        /// Privat-, geschäftliche Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. Priorität wird auf Privat gelegt.
        /// </summary>
        public String Fax()
        {
            // General fax comes first, then private, then business.
            List<string> kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.Telefax_40);
            if (kom.Any())
                return kom[0];

            kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefaxPrivat_41);
            if (kom.Any())
                return kom[0];

            kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefaxGeschaeftlich_42);
            return kom.FirstOrDefault();
        }

        /// <summary>
        /// Privat-, geschäftliche Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. Priorität wird auf Privat gelegt.
        /// </summary>
        public String Fax_privat()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefaxPrivat_41).FirstOrDefault();
        }

        /// <summary>
        /// Privat-, geschäftliche Kommunikationsnummern (z. B. Telefonnummer, Faxnummer, etc.) des 
        /// Geschäftspartners zurückgeben. Priorität wird auf Privat gelegt.
        /// </summary>
        public String Fax_geschaeftlich()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefaxGeschaeftlich_42).FirstOrDefault();
        }

        /// <summary>
        /// This method is virtual, so subclasses may change which address counts as the general
        /// one. EMail_Werbeeinwilligung uses it as its fallback.
        /// </summary>
        public virtual String EMail()
        {
            List<String> kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.EMail_50);
            if (kom.Any())
                return kom[0];

            return null;
        }

        /// <summary>
        /// Eine Kommunikationsverbindung mit dem Typen "Email Privat" aus den EMail-Verbindungen entnehnen.   
        /// </summary>
        public String EMail_Cc()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.EMailPrivat_51).FirstOrDefault();
        }

        /// <summary>
        /// Alle Kommunikationsverbindung mit dem Typen "EmailPrivat" aus den EMail-Verbindungen entnehnen.   
        /// </summary>
        public String EMail_privat()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.EMailPrivat_51).FirstOrDefault();
        }

        /// <summary>
        /// Alle Kommunikationsverbindung mit dem Typen "EmailGeschaeftlich" aus den EMail-Verbindungen entnehnen.   
        /// </summary>
        public String EMail_geschaeftlich()
        {
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.EMailGeschaeftlich_52).FirstOrDefault();
        }

        /// <summary>
        /// Versendet man die Nachricht auf legalem Wege so wird, nach der Angabe des Kunden im Tarifierer, 
        /// nur auf die privaten bzw auf allgemeine E-Mail-Adressen zurückgegriffen.
        /// Früchetchen-Test 25645: Zuerst auf geschäftliche, ansonsten auf allgemeine E-Mail-Adresse zurückgreifen.
        /// </summary>
        public String EMail_VVGSenden()
        {
            // Uses the business address first and falls back to the general one. Private addresses
            // are never used.
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.EMailGeschaeftlich_52).FirstOrDefault()
                    ?? GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.EMail_50).FirstOrDefault();
        }

        /// <summary>
        /// Die Adresse an der der Kunde seine Werbeeinwilligung zu ausgehenden Werbebriefen gegeben hat. 
        /// Wurde keine angegeben wird eine allgemeine Email-Adresse unabhängig vom Typ zurückgegeben.
        /// </summary>
        public String EMail_Werbeeinwilligung()
        {
            // Uses the private address first and falls back to EMail(), so any override of EMail()
            // applies here too.
            return EMail_privat() ?? EMail();
        }

        /// <summary>
        /// Holt die erste Homepage aus der Kommunikationsverbindung.
        /// </summary>
        public String Homepage()
        {
            List<String> kom = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.Website_60);
            if (!kom.Any())
                return null;

            return kom[0];
        }

        #endregion

        #region Analyse Telefonverbindungen

        /// <summary>
        /// Liefert die Telefonnummer Privat,Geschaeftlich und Mobil
        /// </summary>
        /// <returns></returns>
        public String Telefon1()
        {
            // Telefon1 and Telefon2 index into the filtered list in stored order, not in the order
            // of the types passed. An entry with an empty address still takes a position and can
            // return an empty string.
            List<BT_Kommunikationsverbindung> telColl = GetTelefonverbindungen().ToList();
            if (telColl.Count > 0)
                return telColl[0].Kommunikationsadresse;

            return null;
        }

        /// <summary>
        /// Liefert die zweite Telefonnummer Privat,Geschaeftlich und Mobil
        /// </summary>
        /// <returns></returns>
        public String Telefon2()
        {
            List<BT_Kommunikationsverbindung> telColl = GetTelefonverbindungen().ToList();
            if (telColl.Count > 1)
                return telColl[1].Kommunikationsadresse;

            return null;
        }

        /// <summary>
        /// Liste aller Telefonnummern (Privat, geschaeftlich, Mobil)
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BT_Kommunikationsverbindung> GetTelefonverbindungen()
        {
            // The order of these arguments does not affect the result. Entries are returned in the
            // order they appear in Kommunikationsverbindung.
            return GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20,
                                                       BT_ST_Kommunikationstyp.TelefonnummerPrivat_10,
                                                       BT_ST_Kommunikationstyp.TelefonnummerMobil_30,
                                                       BT_ST_Kommunikationstyp.TelefonnummerMobil_32);
        }

        /// <summary>
        /// Rückgabe Kommunikationsverbindungen abhängig von Typ
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        public IEnumerable<BT_Kommunikationsverbindung> GetKommunikationsverbindungen(params BT_ST_Kommunikationstyp[] typ)
        {
            // A null or empty type array yields an empty result instead of throwing.
            if (typ == null || !typ.Any())
                return new List<BT_Kommunikationsverbindung>();

            // The result is a lazy query over the live list, so later changes to the list show up
            // when it is enumerated.
            return Kommunikationsverbindung.OfType<BT_Kommunikationsverbindung>().Where(kv => kv.ArtID.HasValue && typ.Contains(kv.ArtID.Value));
        }

        /// <summary>
        /// Rückgabe respektieren der Priorität, welch TelefonVerbindung für eine Einwilligungsanfrage verwendet werden soll.
        /// Tarifierer der BU will private Mobil !
        /// </summary>
        /// <returns></returns>
        public String TelefonfuerEinwilligung()
        {
            /// Priorität:
            /// 1) Private-Mobil
            /// 2) Privat, Geschaeftlich, Mobil
            BT_Kommunikationsverbindung tmpVerb
                = Kommunikationsverbindung.Where(k => k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerMobilPrivat_31).FirstOrDefault();
            // If a private mobile entry exists, its address is returned even when it is null or
            // empty. The fallback to Telefon() happens only when there is no entry of that type.
            if (tmpVerb != null)
                return tmpVerb.Kommunikationsadresse;

            return Telefon();
        }

        #endregion

        #region Namen

        /// <summary>
        /// Zusammensetzung von Nachname, Zusatz, Titel, etc. entsprechend des Namenstyps (Person, Firma, 
        /// etc.)
        /// </summary>
        /// <param name="_mitTitel"></param>
        /// <returns></returns>
        /// <summary>
        /// Basistyp des Partners: natürliche Person oder juristische Person.
        /// </summary>
        public BT_ST_Basistyp GetBasistyp()
        {
            return this is BT_Person ? BT_ST_Basistyp.Person : BT_ST_Basistyp.JuristischePerson;
        }

        public string NamensString()
        {
            return NamensString(true);
        }

        public virtual string NamensString(bool _mitTitel)
        {
            // The title flag is ignored here. Name and Namenszusatz3 are joined without a
            // separator, which rebuilds a long name that SetNameLang split at character 30.
            StringBuilder name = new StringBuilder();
            name.Append(Name);
            if (!String.IsNullOrEmpty(Namenszusatz3))
                name.Append(Namenszusatz3);

            return name.ToString();
        }

        /// <summary>
        /// Same result as the one-argument overload. Both flags are ignored in this class.
        /// </summary>
        public virtual string NamensString(bool _mitTitel, bool _nachnameanfangen)
        {
            StringBuilder name = new StringBuilder();
            name.Append(Name);
            if (!String.IsNullOrEmpty(Namenszusatz3))
                name.Append(Namenszusatz3);

            return name.ToString();
        }
        #endregion

        #region Adresse als Zeichenkette

        public String StrasseMitHausnummer()
        {
            // Only the first address in the list is used, whatever its type. If there is none, or
            // it is null, the result is an empty string.
            if (Anschrift.Count > 0 && Anschrift[0] != null)
            {
                // With both parts present, they are joined by one space. If only one part is set,
                // it is returned alone. If neither is set, an empty string is returned.
                if (!String.IsNullOrEmpty(Anschrift[0].Strasse) && !String.IsNullOrEmpty(Anschrift[0].Hausnummer))
                {
                    StringBuilder adresse = new StringBuilder();
                    adresse.Append(Anschrift[0].Strasse);
                    adresse.Append(" ");
                    adresse.Append(Anschrift[0].Hausnummer);
                    return adresse.ToString();
                }

                if (!String.IsNullOrEmpty(Anschrift[0].Strasse))
                    return Anschrift[0].Strasse;

                if (!String.IsNullOrEmpty(Anschrift[0].Hausnummer))
                    return Anschrift[0].Hausnummer;
            }

            return "";
        }

        public String PLZMitOrt()
        {
            if (Anschrift.Count > 0 && Anschrift[0] != null)
            {

                // Uses the same pattern as StrasseMitHausnummer: postcode and town joined by one
                // space, otherwise the single non-empty part, otherwise an empty string.
                if (!String.IsNullOrEmpty(Anschrift[0].Postleitzahl) && !String.IsNullOrEmpty(Anschrift[0].Ort))
                {
                    StringBuilder adresse = new StringBuilder();
                    adresse.Append(Anschrift[0].Postleitzahl);
                    adresse.Append(" ");
                    adresse.Append(Anschrift[0].Ort);
                    return adresse.ToString();
                }

                if (!String.IsNullOrEmpty(Anschrift[0].Postleitzahl))
                    return Anschrift[0].Postleitzahl;

                if (!String.IsNullOrEmpty(Anschrift[0].Ort))
                    return Anschrift[0].Ort;
            }

            return "";
        }


        public String LKZ_PLZMitOrt()
        {
            // Unlike PLZMitOrt, this returns null rather than an empty string when there is no
            // usable address.
            if (Anschrift.Count > 0 && Anschrift[0] != null)
            {
                if ( !String.IsNullOrEmpty(Anschrift[0].Postleitzahl) && !String.IsNullOrEmpty(Anschrift[0].Ort)  )
                {
                    StringBuilder adresse = new StringBuilder();

                    string landKZ= "";
                    // The country prefix is added only when both postcode and town are set. A
                    // single part is returned without it.
                    if (Anschrift[0].Land.HasValue)                    
                        landKZ= Anschrift[0].Land.ToString();

                    if (!String.IsNullOrWhiteSpace(landKZ)) 
                    {
                        // The country code is the text after the first underscore in the enum
                        // member name. For example, a member named Abc_XY gives "XY " before the
                        // postcode. A name without an underscore is used whole.
                        int pos = landKZ.IndexOf('_');
                        if (pos > 0 && pos < landKZ.Length)
                            landKZ = landKZ.Remove(0, pos + 1);

                        adresse.Append(landKZ);                        
                        adresse.Append(" ");
                    }

                    adresse.Append(Anschrift[0].Postleitzahl);
                    adresse.Append(" ");
                    adresse.Append(Anschrift[0].Ort);
                    return adresse.ToString();
                }

                if (!String.IsNullOrEmpty(Anschrift[0].Postleitzahl))
                    return Anschrift[0].Postleitzahl;

                if (!String.IsNullOrEmpty(Anschrift[0].Ort))
                    return Anschrift[0].Ort;
            }
            return null;
        }

        #endregion

        #region Risikoklassenfinder

        /// <summary>
        /// Gibt die alle Risiken in Leben und RALDATOR zurück.
        /// </summary>
        /// <returns></returns>

        public List<BT_Risiko> GetLebenRisiken()
        {
            // Returns every risk entry. IstNichtraucher and SetNichtraucher, by contrast, use only
            // the first one.
            return ZusaetzlichePartnerdaten.OfType<BT_Risiko>().ToList();
        }

        public List<BT_RisikoklassenFinder> GetRisikoklassenfinderdaten()
        {
            return ZusaetzlichePartnerdaten.OfType<BT_RisikoklassenFinder>().ToList();
        }
        #endregion

        #region Risikopruefung

        public BT_RisikoklassenFinder GetErsteRisikoklassenfinderdaten()
        {
            return GetRisikoklassenfinderdaten().FirstOrDefault();
        }

        public bool HatVorabanfrage()
        {
            // Only the first life risk check is inspected. The question group must match both the
            // type Sonstige and this exact description.
            List<Leben.BT_Risikopruefung> risiken = GetRisikopruefung();
            if (risiken != null && risiken.Count > 0)
            {
                return risiken[0].Fragenkomplex.Any(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Gesundheit und Risiko");
            }
            return false;
        }

        public List<Leben.BT_Risikopruefung> GetRisikopruefung()
        {
            return ZusaetzlichePartnerdaten.OfType<Leben.BT_Risikopruefung>().ToList();
        }

        public List<Kranken.BT_Risikopruefung> GetKrankenRisikopruefung()
        {
            return ZusaetzlichePartnerdaten.OfType<Kranken.BT_Risikopruefung>().ToList();
        }
        #endregion

        #region Nichtraucher
        public bool? IstNichtraucher()
        {
            // The result is null when there is no risk entry, and also when the entry has no
            // smoker value.
            BT_Risiko riskClass = ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
            if (riskClass != null)
                return riskClass.Nichtraucher;

            return null;
        }

        public void SetNichtraucher(bool? _nichtraucher)
        {
            BT_Risiko riskClass = ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
            // Null never creates a risk entry. It only clears the value on an existing one.
            if (riskClass == null && _nichtraucher != null)
            {
                riskClass = new BT_Risiko();
                ZusaetzlichePartnerdaten.Add(riskClass);
            }
            if (riskClass != null)
                riskClass.Nichtraucher = _nichtraucher;
        }
        #endregion

        #region Strassen Adresse
        /// <summary>
        /// Gibt die Strassen Adresse eines Partners zurück.
        /// </summary>
        /// <returns></returns>
        public BT_Partneranschrift GetStrassenAdresse()
        {
            return AbfrageStrassenAdressen().FirstOrDefault();
        }

        /// <summary>
        /// Gibt die Strassen Adresse eines Partners zurück anhand der Adresstyps privat.
        /// Soll ein neuer angelegt werden wenn keine Strassenadresse mit Typ privat gefunden wird?
        /// </summary>
        /// <returns></returns>
        public BT_Partneranschrift GetStrassenAdressePrivat(bool _neueAdresseAnlegen)
        {
            // Lookup order: a private street address first, then a street address with no type,
            // then an address with neither kind nor type, and finally a new entry. The first match
            // wins.
            IEnumerable<BT_Partneranschrift> adressen = AbfrageStrassenAdressen();

            // 1) private Adressen (mehr als eine moeglich)
            BT_Partneranschrift tmpSAdresse = adressen.Where(_adr => _adr.Adresstyp == BT_ST_Adresstyp.privat).FirstOrDefault();
            if (tmpSAdresse != null)
                return tmpSAdresse;

            // 2) leere Adressen
            tmpSAdresse = adressen.Where(_adr => _adr.Adresstyp == null).FirstOrDefault();
            if (tmpSAdresse != null)
            {
                // When the flag is false, nothing is changed, and the result may be null because
                // step 4 is skipped.
                if( _neueAdresseAnlegen)
                    tmpSAdresse.Adresstyp = BT_ST_Adresstyp.privat;

                return tmpSAdresse;
            }

            // 3) dieselben Adressen die keine Strassenadressen sind
            tmpSAdresse = Anschrift.Where(_adr => _adr.ArtID == null && _adr.Adresstyp == null).FirstOrDefault();
            if (tmpSAdresse != null)
            {
                // This kind-less address is turned into a private street address only when the
                // caller asked for one to be created.
                if (_neueAdresseAnlegen)
                {
                    tmpSAdresse.Adresstyp = BT_ST_Adresstyp.privat;
                    tmpSAdresse.ArtID = BT_ST_Anschriftart.Strassenadresse_1;
                }
                return tmpSAdresse;
            }

            // 4) neue Adresse anlegen
            if (_neueAdresseAnlegen)
            {
                tmpSAdresse = new BT_Partneranschrift
                {
                    Adresstyp = BT_ST_Adresstyp.privat,
                    ArtID = BT_ST_Anschriftart.Strassenadresse_1,
                };

                // The new address is added to the partner's list, so later calls find it in step
                // 1.
                this.Anschrift.Add(tmpSAdresse);
            }

            return tmpSAdresse;
        }

        /// <summary>
        /// Abfrage der Strassenadressen des Partners
        /// </summary>
        /// <returns> IEnumerable der Strassenadressen</returns>
        public IEnumerable<BT_Partneranschrift> AbfrageStrassenAdressen()
        {
            // The result is lazy and reflects the list at the time it is enumerated.
            IEnumerable<BT_Partneranschrift> adressen = Anschrift.Where(_adr => _adr.ArtID == BT_ST_Anschriftart.Strassenadresse_1);

            return adressen;
        }
        #endregion

        #region Zusatzdaten aus Schlüsselrelationen
        /// <summary>
        /// Der Partner ist an den übergebenen Gruppenvertragspartner gekoppelt.
        /// Datenmanagementobjekte verwalten die Schlüsselrelationen im Bipro-Datenmodell. 
        ///  
        /// </summary>
        /// <param name="_isNbl"></param>
        /// <returns></returns>
        public string GetLebenGruppenvertragsPartnerName(bool _isNbl)
        {
            // 6) VDU 
            // 6:1 - BAV VDU
            if (Gruppenvertragspartner != null && !string.IsNullOrEmpty(Gruppenvertragspartner.Gruppenvertragsnummer))
            {
                // Dots are removed before comparing, so numbers with and without dot separators
                // match the same case.
                string gvNummer = Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", "");
                // Datenmodell aus \Quellcode\NET\Bipro\Datentypen\Partner\BT_Funktion_ZusaetzlichePartnerdaten.cs
                if (gvNummer == "5214769")
                {
                    return "Kuratorium";
                }
                else if (_isNbl)
                {
                    // Each number is recognized only for one value of the flag. A number listed
                    // only in the other branch falls through to Name.
                    switch (gvNummer)
                    {
                        // UFB/UMU BAV BY
                        case "4349268":
                            return "UFB:UMU";
                        // BAF
                        case "4176656":
                            return "BAF";
                        // VDU BAV NOS
                        case "6349268":
                            return "VDU";
                    }
                }
                else switch (gvNummer)
                    {
                        // UFB/UMU BAV NRW
                        case "4939808":
                            return "UFB:UMU";
                        // BAF
                        case "4349276":
                            return "BAF";
                        // BW
                        case "3750648":
                            return "KFZ-Verband Baden-Württemberg";
                        // BY
                        case "3835238":
                            return "KFZ-Verband Bayern";
                        // BE
                        case "4096878":
                            return "KFZ-Verband Berlin-Brandenburg";
                        // HH
                        case "4172818":
                            return "KFZ-Verband Hamburg";
                        // HE
                        case "3993748":
                            return "KFZ-Verband Hessen";
                        // MV
                        case "4803958":
                            return "KFZ-Verband Mecklenburg-Vorpommern";
                        case "4474988":
                            return "KFZ-Verband Niedersachsen-Bremen";
                        // NW
                        case "4011768":
                            return "KFZ-Verband Nordrheinwestfalen";
                        // PF
                        case "4093158":
                            return "KFZ-Verband Pfalz";
                        // RH
                        case "3997218":
                            return "KFZ-Verband Rheinland";
                        // SL
                        case "4200698":
                            return "KFZ-Verband Saarland";
                        // SN
                        case "4097508":
                            return "KFZ-Verband Sachsen";
                        // ST
                        case "4127608":
                            return "KFZ-Verband Sachsen-Anhalt";
                        // SH
                        case "4014468":
                            return "KFZ-Verband Schleswig-Holstein";
                        // BR
                        case "4495298":
                            return "RALDATOR e.V.";
                        // VDU BAV RHL
                        case "6939808":
                        // BAV NOS
                        case "6939800":
                            return "VDU";
                        // CL
                        case "5507006":
                            return "Client e.V.";
                    }
            }
            // Without a group contract, or with an unknown number, the partner's own Name is
            // returned. The result is null if Name is empty.
            if (!String.IsNullOrEmpty(Name))
            {
                return Name;
            }

            return null;
        }
        #endregion

        #region Bundesland Methods
        /// <summary>
        /// Gibt den Wert des Elements "Bundesland" der Wohnanschrift zurück.
        /// Der Wert ist nicht zwangsläuft identisch mit dem des Elements "GeburtsortBundesland"
        /// 
        /// </summary>
        /// <returns></returns>
        public BT_ST_Bundesland? GetBundeslandWohnort()
        {
            //StrassenAnschrift
            BT_Partneranschrift adressen = Anschrift.FirstOrDefault(_adr => _adr.ArtID == BT_ST_Anschriftart.Strassenadresse_1);

            if (adressen != null)
                return adressen.Bundesland;

            return null;
        }

        /// <summary>
        /// Gibt den Wert des Elements "Bundesland" von einer der Anschriften zurück.
        /// Zum ermitteln des Geburtsorts ist die Methode GetBundeslandWohnort() zu verwenden.
        /// Alle anderen Funktionen, die Bundesland anhand von Anschriften benötigen sollen diese Abstrakte Methode
        /// nutzen.
        /// </summary>
        /// <returns></returns>
        public virtual BT_ST_Bundesland? GetBundesland()
        {
            // Subclasses may override this method to read the state from elsewhere. By default it
            // is the state of the residence address.
            return GetBundeslandWohnort();
        }
        #endregion


        /// <summary>
        /// Prüft, ob der Partner einen Arbeitgeber hinterlegt hat.
        /// </summary>
        /// <returns></returns>
        public bool IstArbeitgeber()
        {
             // This is true when any relationship has the employer type. The target partner ID is
             // not checked.
             return Partnerbeziehung.Any(pb => pb.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19);
        }

        /// <summary>
        /// Prüft, ob der Partner Beitragszahler ist: er hat ein Prämienzahlungskonto hinterlegt.
        /// </summary>
        public bool IstPBeitragszahler()
        {
            return GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01) != null;
        }

        /// <summary>
        /// Prüft, ob der Partner als Beitragszahler in Frage kommt: er hat eine Bankverbindung hinterlegt.
        /// </summary>
        public bool IstPotBeitragszahler()
        {
            return GetBankverbindung() != null;
        }

        /// <summary>
        /// Der Partner ist der Kunde, d.h. der (potenzielle) Versicherungsnehmer (siehe IstPotVn).
        /// </summary>
        [XmlIgnore]
        public bool IstKunde
        {
            get { return IstPotVn(); }
        }

        /// <summary>
        /// Prüft, ob der Partner als Versicherungsnehmer in Frage kommt: er steht in einer Partnerbeziehung der Art Versicherungsnehmer.
        /// </summary>
        public bool IstPotVn()
        {
            return Partnerbeziehung.Any(pb => pb.Art == BT_EnumPartnerbeziehungBasis.VN_00);
        }

        /// <summary>
        /// Anhand des Index eine Telefonnummer heraussuchen. Index darf nicht größer als 1 sein.
        /// </summary>
        /// <param name="_index"></param>
        /// <returns></returns>
        public BT_Kommunikationsverbindung GetTelefonverbindung(int _index)
        {
            // Indexes above 1 are logged and then thrown as a BT_Exception.
            if (_index > 1)
            {
                const string ERROR = "Index darf nicht größer als 1 sein!";
                BT_Exception exception = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, ERROR));
                Log4BT.Fehler(BT_LogBereich.Allgemein, exception, ERROR);
                throw exception;
            }

            // Only business, mobile (type 30) and private numbers count here. Type 32 is not
            // included, unlike in GetTelefonverbindungen, and entries are taken in stored list
            // order.
            IEnumerable<BT_Kommunikationsverbindung> list = Kommunikationsverbindung.Where(k =>
                k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20 ||
                k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerMobil_30 ||
                k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerPrivat_10
                );

            // If there are fewer matching entries than the index requires, null is returned.
            if (list.Count() > _index)
                return list.ToList()[_index];

            return null;
        }

        /// <summary>
        /// Erlaubt das setzen eines langen Namenstrings.
        /// Alles was Bipro Konform ist, wird geschrieben.
        /// Was extra ist wird aufgefüttert.
        /// 
        /// Pro Feld 30 Zeichen -> 997 / 3 = 332 (wegen komma ufd UTF8)
        /// 
        /// Nun werden Maximal 10 Felder unterstützt
        /// </summary>
        /// <param name="_name"></param>
        public void SetNameLang(string _name)
        {
            // Whitespace-only input clears both parts, so GetNameLang then returns null.
            if (String.IsNullOrWhiteSpace(_name))
            {
                Name = null;
                Namenszusatz3 = null;
            }
            else
            {
                // Input is cut to 1030 characters: 30 for Name plus at most 1000 for
                // Namenszusatz3, the limit declared on that property.
                if (_name.Length > 1030)
                {
                    // max length 1030
                    _name = _name.Substring(0, 1030);
                }
                // Example: with 45 characters, Name gets the first 30 and Namenszusatz3 gets the
                // remaining 15. GetNameLang joins them back without a separator.
                if (_name.Length > 30)
                {
                    // FIRST 30 IS NORMAL
                    Name = _name.Substring(0, 30);
                    // rest is namenszusatz3
                    Namenszusatz3 = _name.Substring(30);
                }
                else
                {
                    // fits all into name field
                    Name = _name;
                    // A short name clears any overflow left over from an earlier long name.
                    Namenszusatz3 = null;
                }
            }
        }

        /// <summary>
        /// Zusammensetzung von Nachname und Zusatz 3, nicht jedoch Titel, 
        /// siehe auch BT_Partner.NamensString(bool _mitTitel).
        /// </summary>
        /// <returns></returns>
        public string GetNameLang()
        {
            // This is the reverse of SetNameLang. A whitespace-only overflow part is skipped, and
            // the result is null when Name is null and there is no overflow.
            string name = Name;

            if (!String.IsNullOrWhiteSpace(Namenszusatz3))
                name += Namenszusatz3;

            return name;
        }

        /// <summary>
        /// Gibt eine Liste mit allen offensichrichen Erkrankungen der Partner zurück.
        /// Im Moment werden Erkrankungen für die Sparte Leben aus den Risikoprüfungen der ZusaetzlichePartnerdaten genommen.
        /// Werden auch bei der Rückfragenanalyse im Leben gewählt.
        /// </summary>
        /// <returns></returns>
        public List<string> GetErkranungenFuerLeben()
        {
            List<string> erkranungsIds = new List<string>();

            // Only the first life risk check and its first health question group are read.
            Leben.BT_Risikopruefung risikopruefung = ZusaetzlichePartnerdaten.OfType<Leben.BT_Risikopruefung>().FirstOrDefault();

            if (risikopruefung != null)
            {
                BT_Fragenkomplex fragenkomplex = risikopruefung.Fragenkomplex.FirstOrDefault(f => f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit);
                if (fragenkomplex != null)
                {
                    foreach (BT_Element el in fragenkomplex.Element)
                    {
                        List<string> ids = GetErkrankungVonGliederungspunkt(el);
                        if (ids.Count > 0)
                            erkranungsIds.AddRange(ids);
                    }
                }
            }

            return erkranungsIds;
        }

        /// <summary>
        /// Gibt eine Liste mit allen offensichrichen Erkrankungen der Partner zurück.
        /// Bei Ktype 3 Erkrankungen nicht auflisten, denn dann ist die Versicherung nicht möglich!
        /// </summary>
        /// <returns></returns>
        public List<string> GetErkrankungVonGliederungspunkt(BT_Element _element)
        {
            List<string> erkranungsIds = new List<string>();

            BT_FrageText fText = _element as BT_FrageText;
            BT_Gliederungspunkt gp = _element as BT_Gliederungspunkt;

            if (fText != null)
            {
                // Only question texts whose explanation is exactly "Erkrankungs-ID" and that have
                // an answer contribute. Their free text is taken as the ID, even if it is null.
                if (fText.Erlaeuterung == "Erkrankungs-ID" && fText.AntwortText != null)
                    erkranungsIds.Add(fText.AntwortText.Freitext);
            }
            else if (gp != null)
            {
                // Subsections are searched recursively in element order. Elements that are neither
                // a question text nor a subsection are skipped.
                foreach (BT_Element el in gp.Element)
                {
                    List<string> ids = GetErkrankungVonGliederungspunkt(el);
                    if (ids.Count > 0)
                        erkranungsIds.AddRange(ids);
                }
            }

            return erkranungsIds;
        }

        /// <summary>
        /// Prüft, ob der Kunde bereist RALDATOR-Kunde ist, also ob er von RALDATOR betreut wurde.
        /// </summary>
        /// <returns></returns>
        public bool? IstKundeRaldator()
        {
            // Reads only the first BAV application entry. The result is null when no entry exists.
            BT_BavAntragsdaten bavdaten = ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
            if (bavdaten != null)
                return bavdaten.BereitsRaldatorKunde;
            return null;
        }

        /// <summary>
        /// Gibt die Mitgliedsnummer zurück, unter der der Kunde von RALDATOR geführt wird.
        /// </summary>
        /// <returns></returns>
        public String GetRaldatorMitgliedsnummer()
        {
            BT_BavAntragsdaten bavdaten = ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
            if (bavdaten != null)
                return bavdaten.RaldatorMitgliedsnummer;

            return null;
        }


        /// <summary>
        /// Setzt den Wert, ob der Kunde ausschließlich in Deutschland steuerpflichtig ist.
        /// </summary>
        /// <param name="_wert"></param>
        public void SetSteuerpflichtInDeutschland(bool _wert)
        {
            // Erweiterung aufsetzen
            if (Besteuerung == null)
                Besteuerung = new BT_Besteuerung();

            // Setting "tax liability only in Germany" to true clears any foreign country. Setting
            // it to false keeps the country.
            Besteuerung.SteuerpflichtNurInD = _wert;
            if (Besteuerung.SteuerpflichtNurInD == true)
                Besteuerung.SteuerpflichtImAusland = null;
        }

        /// <summary>
        /// Setzt das Land, in dem der Kunde neben Deutschland noch steuerpflichtig ist.
        /// </summary>
        /// <param name="_ausland"></param>
        public void SetSteuerpflichtInAusland(String _ausland)
        {
            // Erweiterung aufsetzen
            if (Besteuerung == null)
                Besteuerung = new BT_Besteuerung();

            // A foreign country always sets the Germany-only flag to false, even when the country
            // passed in is null or empty.
            Besteuerung.SteuerpflichtImAusland = _ausland;
            Besteuerung.SteuerpflichtNurInD = false;
        }

        /// <summary>
        /// Die erste Telefon-Kommunikationsverbindung des Partners (Telefon, privat, geschäftlich
        /// oder mobil); null, wenn er keine hat.
        /// </summary>
        public BT_Kommunikationsverbindung GetTelefonKommunikationsverbindung()
        {
            return Kommunikationsverbindung.FirstOrDefault(k => k.ArtID == BT_ST_Kommunikationstyp.Telefon
                                                             || k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerPrivat_10
                                                             || k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20
                                                             || k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerMobil_30);
        }
    }
}
