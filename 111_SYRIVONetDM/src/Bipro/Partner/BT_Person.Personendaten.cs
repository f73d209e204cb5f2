/*
 * Holds the serializable personal data of a person in the partner model: private backing fields,
 * typed properties, and their XML and DataContract mapping to elements in the partner namespace.
 * Each date is stored once as a nullable DateTime and offered in three views: the DateTime itself,
 * an ISO "yyyy-MM-dd" string that is serialized, and a German "dd.MM.yyyy" string for input and
 * display. All three views read and write the same field. Text setters check new non-null values
 * against length-limited text types and throw the BT_Exception those checks return. A group of
 * extension properties is not stored here but forwarded to a BT_PersonErweiterung created on
 * demand in the inherited Erweiterung slot.
 */
using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Globalization;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.DM.Bipro.Partner
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Person", Namespace = "http://www.bipro.net/namespace/partner")]
    public partial class BT_Person : BT_Partner
    {
        [XmlIgnore]
        private string m_Vorname;
        [XmlIgnore]
        private Nullable<DateTime> m_Geburtsdatum_DateTime;
        [XmlIgnore]
        private Nullable<BT_ST_Geschlecht> m_Geschlecht;
        [XmlIgnore]
        private string m_Titel;
        [XmlIgnore]
        private string m_Geburtsort;
        [XmlIgnore]
        private Nullable<BT_ST_Laenderkennzeichen> m_Staatsangehoerigkeit;
        [XmlIgnore]
        private Nullable<BT_ST_Familienstand> m_Familienstand;
        [XmlIgnore]
        private string m_Adelspraedikat;
        [XmlIgnore]
        private string m_Geburtsname;
        [XmlIgnore]
        private Nullable<BT_ST_Laenderkennzeichen> m_Geburtsland;
        /// <summary>
        /// Single store for the residence date, shared in the same way by the three
        /// InDeutschlandAnsaessigSeit views.
        /// </summary>
        [XmlIgnore]
        private Nullable<DateTime> m_InDeutschlandAnsaessigSeit_DateTime;
        [XmlIgnore]
        private string m_Steueridentifikationsnummer;
        /// <summary>
        /// Created on first read by the Ausweis getter, so it can be null until then.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Ausweis> m_Ausweis;
        [XmlIgnore]
        private BT_GesetzlicheKrankenversicherung m_GesetzlicheKrankenversicherung;
        [XmlIgnore]
        private BT_Einkommenssteuer m_Einkommenssteuer;
        [XmlIgnore]
        private BT_Berufstaetigkeit m_Berufstaetigkeit;
        [XmlIgnore]
        private BT_List<BT_Einkommen> m_Einkommen;
        [XmlIgnore]
        private BT_Haushalt m_Haushalt;
        [XmlIgnore]
        private BT_Ausbildung m_Ausbildung;
        [XmlIgnore]
        private BT_Gesundheitsdaten m_Gesundheitsdaten;

        /// <summary>Empty constructor needed by web service attribute.</summary>
        public BT_Person()
        { }

        /// <summary>
        /// With _initFlag true, the base constructor runs first with the same flag and Initialize
        /// then fills this level. With false, the object starts as empty as with the parameterless
        /// constructor.
        /// </summary>
        public BT_Person(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        #region ExtensionMembers
        #region private SYRIVO.Net.DM.Zendelio.Partner.BT_PersonErweiterung PersonErweiterung
        /// <summary>
        /// Ermöglicht den direkten Zugriff auf die bestehende Erweiterung. Ist noch keine Erweiterung gesetzt, so wird 
        /// eine neue angelegt.
        /// </summary>
        /// <exception cref="SYRIVO.Net.Global.Meldung.BT_Exception">Ist die Erweiterung zu irgendeinem Zeitpunkt von einem anderen Typ als SYRIVO.Net.DM.Nvg.Partner.BT_PersonErweiterung, so wird ein entsprechender Fehler geworfen.</exception>
        [XmlIgnore]
        private BT_PersonErweiterung PersonErweiterung
        {
            get
            {
                // Every extension property below goes through this getter, so even a read creates
                // the extension when the slot is empty.
                if (this.Erweiterung == null)
                    this.Erweiterung = new BT_PersonErweiterung();
                BT_PersonErweiterung erweiterung = Erweiterung as BT_PersonErweiterung;

                // The slot holds some other type, so ErweiterungUmwandeln is asked for a
                // BT_PersonErweiterung before giving up.
                if (erweiterung == null)
                {
                    erweiterung = ErweiterungUmwandeln<BT_PersonErweiterung>();
                }

                // Reached only when the conversion also returned null; the message is built from
                // the resource text and the actual type name found in Erweiterung.
                if (erweiterung == null)
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.
                        GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                        string.Format(Resources.FalscheErweiterung, this.Erweiterung.GetType().Name)));

                return erweiterung;
            }
        }
        #endregion
        #region public string SonstigeStaatsangehoerigkeit
        /// <summary>
        /// Forwarding properties: each one reads and writes the extension object, not a field of
        /// this class. They are XmlIgnore here, so their values are not written as Person elements.
        /// The BT_Valid limits describe allowed lengths, but these setters do not check them.
        /// </summary>
        [XmlIgnore]
        [BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
        public string SonstigeStaatsangehoerigkeit
        {
            get { return this.PersonErweiterung.SonstigeStaatsangehoerigkeit; }
            set { this.PersonErweiterung.SonstigeStaatsangehoerigkeit = value; }
        }
        #endregion
        #region public string Sozialversicherungsnummer
        [XmlIgnore]
        [BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
        public string Sozialversicherungsnummer
        {
            get { return this.PersonErweiterung.Sozialversicherungsnummer; }
            set { this.PersonErweiterung.Sozialversicherungsnummer = value; }
        }
        #endregion
        #region public string Steuernummer
        [XmlIgnore]
        [BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
        public string Steuernummer
        {
            get { return this.PersonErweiterung.Steuernummer; }
            set { this.PersonErweiterung.Steuernummer = value; }
        }
        #endregion
        #region public string Funktion
        [XmlIgnore]
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        public string Funktion
        {
            get { return this.PersonErweiterung.Funktion; }
            set { this.PersonErweiterung.Funktion = value; }
        }
        #endregion
        #region public string ArbeitsgenehmigungGueltigBis
        /// <summary>
        /// The setter passes the text through without checking the pattern. Whether this string and
        /// the _DateTime and _Datum variants below share one store is decided by the extension
        /// class.
        /// </summary>
        [XmlIgnore]
        [BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
        public string ArbeitsgenehmigungGueltigBis
        {
            get { return this.PersonErweiterung.ArbeitsgenehmigungGueltigBis; }
            set { this.PersonErweiterung.ArbeitsgenehmigungGueltigBis = value; }
        }
        #endregion
        #region public Nullable<DateTime> ArbeitsgenehmigungGueltigBis_DateTime
        [XmlIgnore]
        public Nullable<DateTime> ArbeitsgenehmigungGueltigBis_DateTime
        {
            get { return this.PersonErweiterung.ArbeitsgenehmigungGueltigBis_DateTime; }
            set { this.PersonErweiterung.ArbeitsgenehmigungGueltigBis_DateTime = value; }
        }
        #endregion
        #region public string ArbeitsgenehmigungGueltigBis_Datum
        [XmlIgnore]
        public string ArbeitsgenehmigungGueltigBis_Datum
        {
            get { return this.PersonErweiterung.ArbeitsgenehmigungGueltigBis_Datum; }
            set { this.PersonErweiterung.ArbeitsgenehmigungGueltigBis_Datum = value; }
        }
        #endregion
        #region public Nullable<int> Alter
        [XmlIgnore]
        public Nullable<int> Alter
        {
            get { return this.PersonErweiterung.Alter; }
            set { this.PersonErweiterung.Alter = value; }
        }
        #endregion
        #region public Nullable<bool> GesetzlichBetreut
        [XmlIgnore]
        public Nullable<bool> GesetzlichBetreut
        {
            get { return this.PersonErweiterung.GesetzlichBetreut; }
            set { this.PersonErweiterung.GesetzlichBetreut = value; }
        }
        #endregion
        #region public BT_PrivatePflegeversicherung PrivatePflegeversicherung
        [XmlIgnore]
        public BT_PrivatePflegeversicherung PrivatePflegeversicherung
        {
            get { return this.PersonErweiterung.PrivatePflegeversicherung; }
            set { this.PersonErweiterung.PrivatePflegeversicherung = value; }
        }
        #endregion
        #region public BT_PrivateKrankenversicherung PrivateKrankenversicherung
        [XmlIgnore]
        public BT_PrivateKrankenversicherung PrivateKrankenversicherung
        {
            get { return this.PersonErweiterung.PrivateKrankenversicherung; }
            set { this.PersonErweiterung.PrivateKrankenversicherung = value; }
        }
        #endregion
        #region public BT_PrivatePflegepflichtversicherung PrivatePflegepflichtversicherung
        [XmlIgnore]
        public BT_PrivatePflegepflichtversicherung PrivatePflegepflichtversicherung
        {
            get { return this.PersonErweiterung.PrivatePflegepflichtversicherung; }
            set { this.PersonErweiterung.PrivatePflegepflichtversicherung = value; }
        }
        #endregion
        #region public BT_FreieHeilfuersorge FreieHeilfuersorge
        [XmlIgnore]
        public BT_FreieHeilfuersorge FreieHeilfuersorge
        {
            get { return this.PersonErweiterung.FreieHeilfuersorge; }
            set { this.PersonErweiterung.FreieHeilfuersorge = value; }
        }
        #endregion
        #endregion

        [DataMember]
        [XmlElement(ElementName = "Vorname", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]

        public string Vorname
        {
            get
            {
                return m_Vorname;
            }
            set
            {
                // Validation runs only when the value changes and is not null. Assigning null
                // therefore always clears the field, and assigning the current value again never
                // throws.
                BT_Exception error = null;
                if ((m_Vorname != value) && (value != null))
                {
                    // IsValid reports a failure through the out BT_Exception, which is thrown
                    // unchanged; the field then keeps its old value.
                    if (!BT_ST_Text030.IsValid(value, out error))
                    {
                        throw error;
                    }
                }
                m_Vorname = value;
            }

        }
        /// <summary>
        /// Direct access without any validation. Assigning null clears the date, which the string
        /// setters cannot do.
        /// </summary>
        [XmlIgnore]
        public Nullable<DateTime> Geburtsdatum_DateTime
        {
            get
            {
                return m_Geburtsdatum_DateTime;
            }
            set
            {
                m_Geburtsdatum_DateTime = value;
            }

        }
        /// <summary>
        /// Serialized form of the birth date; the time of day is dropped, e.g. the Initialize value
        /// 1 January 2000 becomes "2000-01-01".
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Geburtsdatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]

        public string Geburtsdatum
        {
            get
            {
                if (m_Geburtsdatum_DateTime != null)
                {
                    DateTime? geburtsdatum = m_Geburtsdatum_DateTime.Value;
                    string geburtsdatumString = geburtsdatum.Value.ToString("yyyy-MM-dd");
                    
                    return geburtsdatumString;
                }
                return null;
            }
            set
            {
                // A null value is ignored and leaves the stored date unchanged; to clear the date,
                // assign null to Geburtsdatum_DateTime.
                if (value != null)
                {
                    BT_Exception error = null;
                    // The format is checked first by BT_ST_Datum, whose exception is thrown
                    // unchanged. Only after that does DateTime.TryParse convert the text with the
                    // current culture, and a parse failure throws the FalschesDatumsFormat
                    // message.
                    if (!BT_ST_Datum.IsValid(value, out error))
                    {
                        throw error;
                    }
                    DateTime datum = new DateTime();
                    if (DateTime.TryParse(value, out datum))
                    {
                        m_Geburtsdatum_DateTime = datum;
                        return;
                    }

                    throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));

                }
            }

        }
        /// <summary>
        /// German display form of the same field, e.g. the Initialize date gives "01.01.2000".
        /// </summary>
        [XmlIgnore]
        public string Geburtsdatum_Datum
        {
            get
            {
                if (m_Geburtsdatum_DateTime != null)
                {
                    DateTime? geburtsdatum = m_Geburtsdatum_DateTime.Value;
                    return geburtsdatum.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // The pattern is not anchored and its dots match any character, so any value
                // containing a date-like run passes into DateTime.TryParse. A null value or a
                // value that does not match is silently ignored and leaves the stored date
                // unchanged.
                Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d\d{3}");
                if (value != null && r.IsMatch(value))
                {
                    DateTime datum = new DateTime();
                    // Parsed with the de-DE culture whatever the thread culture is, so
                    // "01.03.1985" means the first of March. A text that matches the pattern but
                    // is no real date, such as "31.02.2000", reaches the throw below.
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out datum))
                    {
                        m_Geburtsdatum_DateTime = datum;
                        return;
                    }
                    throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));

                }
            }

        }
        /// <summary>
        /// Because of IsNullable = true, a null value is written as an element marked nil instead
        /// of being left out.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Geschlecht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
        public Nullable<BT_ST_Geschlecht> Geschlecht
        {
            get
            {
                return m_Geschlecht;
            }
            set
            {
                m_Geschlecht = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Titel", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MaxLaenge = "17", MinLaenge = "0")]

        public string Titel
        {
            get
            {
                return m_Titel;
            }
            set
            {
                // Same validate-on-change rule as Vorname, checked here against the 17-character
                // text type.
                BT_Exception error = null;
                if ((m_Titel != value) && (value != null))
                {
                    if (!BT_ST_Text017.IsValid(value, out error))
                    {
                        throw error;
                    }
                }
                m_Titel = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Geburtsort", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MaxLaenge = "25", MinLaenge = "0")]

        public string Geburtsort
        {
            get
            {
                return m_Geburtsort;
            }
            set
            {
                // Same validate-on-change rule, checked against the 25-character text type.
                BT_Exception error = null;
                if ((m_Geburtsort != value) && (value != null))
                {
                    if (!BT_ST_Text025.IsValid(value, out error))
                    {
                        throw error;
                    }
                }
                m_Geburtsort = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Staatsangehoerigkeit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
        public Nullable<BT_ST_Laenderkennzeichen> Staatsangehoerigkeit
        {
            get
            {
                return m_Staatsangehoerigkeit;
            }
            set
            {
                m_Staatsangehoerigkeit = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Familienstand", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
        public Nullable<BT_ST_Familienstand> Familienstand
        {
            get
            {
                return m_Familienstand;
            }
            set
            {
                m_Familienstand = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Adelspraedikat", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MaxLaenge = "17", MinLaenge = "0")]

        public string Adelspraedikat
        {
            get
            {
                return m_Adelspraedikat;
            }
            set
            {
                // Same rule as Titel, checked against the 17-character text type.
                BT_Exception error = null;
                if ((m_Adelspraedikat != value) && (value != null))
                {
                    if (!BT_ST_Text017.IsValid(value, out error))
                    {
                        throw error;
                    }
                }
                m_Adelspraedikat = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Geburtsname", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]

        public string Geburtsname
        {
            get
            {
                return m_Geburtsname;
            }
            set
            {
                // Same rule as Vorname, checked against the 30-character text type.
                BT_Exception error = null;
                if ((m_Geburtsname != value) && (value != null))
                {
                    if (!BT_ST_Text030.IsValid(value, out error))
                    {
                        throw error;
                    }
                }
                m_Geburtsname = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Geburtsland", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
        public Nullable<BT_ST_Laenderkennzeichen> Geburtsland
        {
            get
            {
                return m_Geburtsland;
            }
            set
            {
                m_Geburtsland = value;
            }

        }
        /// <summary>
        /// Unchecked DateTime access to the residence date; assigning null clears it.
        /// </summary>
        [XmlIgnore]
        public Nullable<DateTime> InDeutschlandAnsaessigSeit_DateTime
        {
            get
            {
                return m_InDeutschlandAnsaessigSeit_DateTime;
            }
            set
            {
                m_InDeutschlandAnsaessigSeit_DateTime = value;
            }

        }
        /// <summary>
        /// Same string round trip as Geburtsdatum: ISO text on read; on write the BT_ST_Datum
        /// check, then TryParse. A null input is ignored.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "InDeutschlandAnsaessigSeit", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]

        public string InDeutschlandAnsaessigSeit
        {
            get
            {
                if (m_InDeutschlandAnsaessigSeit_DateTime != null)
                {
                    DateTime? indeutschlandSeit = m_InDeutschlandAnsaessigSeit_DateTime.Value;
                    string indeutschlandSeitString = indeutschlandSeit.Value.ToString("yyyy-MM-dd");
                    
                    return indeutschlandSeitString;
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    BT_Exception error = null;
                    if (!BT_ST_Datum.IsValid(value, out error))
                    {
                        throw error;
                    }
                    DateTime datum = new DateTime();
                    if (DateTime.TryParse(value, out datum))
                    {
                        m_InDeutschlandAnsaessigSeit_DateTime = datum;
                        return;
                    }

                    throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));

                }
            }

        }
        /// <summary>
        /// German "dd.MM.yyyy" form of the residence date, sharing the field with the two views
        /// above.
        /// </summary>
        [XmlIgnore]
        public string InDeutschlandAnsaessigSeit_Datum
        {
            get
            {
                if (m_InDeutschlandAnsaessigSeit_DateTime != null)
                {
                    DateTime? indeutschlandSeit = m_InDeutschlandAnsaessigSeit_DateTime.Value;
                    return indeutschlandSeit.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // Same parsing rule as Geburtsdatum_Datum: the pattern is unanchored, and null or
                // a non-matching value is ignored.
                Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d\d{3}");
                if (value != null && r.IsMatch(value))
                {
                    DateTime datum = new DateTime();
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out datum))
                    {
                        m_InDeutschlandAnsaessigSeit_DateTime = datum;
                        return;
                    }
                    throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));

                }
            }

        }
        /// <summary>
        /// Unlike the other text properties, this one is stored without any validation or length
        /// check.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Steueridentifikationsnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]

        public string Steueridentifikationsnummer
        {
            get
            {
                return m_Steueridentifikationsnummer;
            }
            set
            {
                m_Steueridentifikationsnummer = value;
            }

        }

        /// <summary>
        /// Nummer der Person in ihrer Partnerrolle (1 = 1. versicherte Person, ...), auf die sich die Prüfergebnisse
        /// (GesuchterVpNummer, Gesuchter) beziehen; 0 = nicht gesetzt und wird dann nicht serialisiert.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Partnerrollenindex", Namespace = "http://www.bipro.net/namespace/partner")]
        [System.ComponentModel.DefaultValue(0)]
        public int Partnerrollenindex { get; set; }
        /// <summary>
        /// The getter never returns null: a missing list is created on first read and kept.
        /// Assigning null is allowed and is replaced by a new empty list on the next read.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Ausweis", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]

        public BT_List<BT_Ausweis> Ausweis
        {
            get
            {
                if (m_Ausweis == null)
                {
                    m_Ausweis = new BT_List<BT_Ausweis>();
                }
                return m_Ausweis;
            }
            set
            {
                m_Ausweis = value;
            }

        }
        /// <summary>
        /// Nested objects such as this one are plain references that are not created on read. They
        /// stay null until assigned or until Initialize runs, so callers must check for null.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "GesetzlicheKrankenversicherung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_GesetzlicheKrankenversicherung GesetzlicheKrankenversicherung
        {
            get
            {
                return m_GesetzlicheKrankenversicherung;
            }
            set
            {
                m_GesetzlicheKrankenversicherung = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Einkommenssteuer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]

        public BT_Einkommenssteuer Einkommenssteuer
        {
            get
            {
                return m_Einkommenssteuer;
            }
            set
            {
                m_Einkommenssteuer = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Berufstaetigkeit", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_Berufstaetigkeit Berufstaetigkeit
        {
            get
            {
                return m_Berufstaetigkeit;
            }
            set
            {
                m_Berufstaetigkeit = value;
            }

        }
        /// <summary>
        /// Same create-on-read behaviour as Ausweis. The income helpers in the other part of the
        /// class rely on Einkommen never being null.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Einkommen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]

        public BT_List<BT_Einkommen> Einkommen
        {
            get
            {
                if (m_Einkommen == null)
                {
                    m_Einkommen = new BT_List<BT_Einkommen>();
                }
                return m_Einkommen;
            }
            set
            {
                m_Einkommen = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Haushalt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_Haushalt Haushalt
        {
            get
            {
                return m_Haushalt;
            }
            set
            {
                m_Haushalt = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Ausbildung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_Ausbildung Ausbildung
        {
            get
            {
                return m_Ausbildung;
            }
            set
            {
                m_Ausbildung = value;
            }

        }
        [DataMember]
        [XmlElement(ElementName = "Gesundheitsdaten", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_Gesundheitsdaten Gesundheitsdaten
        {
            get
            {
                return m_Gesundheitsdaten;
            }
            set
            {
                m_Gesundheitsdaten = value;
            }

        }
        
        /// <summary>
        /// Assigns fixed values through the property setters, so the text validators run and must
        /// accept "Test". Both dates are set to 1 January 2000, and each nested object and the
        /// first entry of each list is built through its own flag constructor, so the whole tree is
        /// populated. The lists are replaced, not appended to. Enum values and the extension
        /// properties are not touched.
        /// </summary>
        public override void Initialize()
        {
            Vorname = "Test";
            Geburtsdatum_DateTime = new DateTime(2000, 1, 1);
            Titel = "Test";
            Geburtsort = "Test";
            Adelspraedikat = "Test";
            Geburtsname = "Test";
            InDeutschlandAnsaessigSeit_DateTime = new DateTime(2000, 1, 1);
            Steueridentifikationsnummer = "Test";
            Einkommen = new BT_List<BT_Einkommen>();
            Einkommen.Add(new BT_Einkommen(true));
            Ausbildung = new BT_Ausbildung(true);
            GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung(true);
            Einkommenssteuer = new BT_Einkommenssteuer(true);
            Gesundheitsdaten = new BT_Gesundheitsdaten(true);
            Haushalt = new BT_Haushalt(true);
            Ausweis = new BT_List<BT_Ausweis>();
            Ausweis.Add(new BT_Ausweis(true));
            Berufstaetigkeit = new BT_Berufstaetigkeit(true);
        }
    }
}
