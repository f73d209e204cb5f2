/*
 * Defines serializable data classes for a partner domain: a household, a legal entity, church-tax
 * data and a communication channel, all mapped to XML elements in one partner namespace and marked
 * for data-contract serialization. Each class keeps its values in private fields marked XmlIgnore
 * and exposes them through properties, some of which validate input. Each date is held once as a
 * nullable DateTime and shown three ways: as the raw value, as a year-month-day string for XML,
 * and as a German day.month.year string. Some properties are not stored in the class itself but in
 * a typed extension object held in the inherited Erweiterung member, which is created on first
 * access. Constructors called with the init flag fill the object with sample values through
 * Initialize.
 */
using System;
using SYRIVO.Net.DM.Basis;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;

using System.Xml.Schema;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Partner {
    /// <summary>
    /// Haushalt
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Haushalt", Namespace = "http://www.bipro.net/namespace/partner")]
    public class BT_Haushalt : BT_Objekt {


        [XmlIgnore]
        private int? m_Haushaltsgroesse;
        
        [XmlIgnore]
        private int? m_AnzahlKinder;
        
        /// <summary>
        /// Single store for the youngest child's birth date. GeburtsdatumJuengstesKind_DateTime,
        /// the XML string property and the German string property all read and write this one
        /// field, so a change through any of them shows in the other two.
        /// </summary>
        [XmlIgnore]
        private DateTime? m_GeburtsdatumJuengstesKind_DateTime;
        
        [XmlIgnore]
        private DateTime? m_GeburtsdatumAeltestesKind_DateTime;
        
        [XmlIgnore]
        private BT_EnumKinderImHaushaltBasis m_KinderImHaushalt;
        
        [XmlIgnore]
        private BT_EnumHaushaltsartBasis m_Haushaltsart;
        #region Konstruktor
        /// <summary>
        /// Leaves the fields at their defaults, so the nullable values start as null; XmlSerializer
        /// needs a parameterless constructor to create instances before it sets properties.
        /// </summary>
        public BT_Haushalt()
        {
        }

        /// <summary>
        /// Passes the flag to the base constructor and calls Initialize only when the flag is true.
        /// </summary>
        public BT_Haushalt(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        /// <summary>
        /// Haushaltsgroesse
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "Haushaltsgroesse", Namespace = "http://www.bipro.net/namespace/partner")]
        public int? Haushaltsgroesse
        {
            get { return m_Haushaltsgroesse; }
            set
            {
                m_Haushaltsgroesse = value;
            }
        }


        /// <summary>
        /// Anzahl Kinder im Haushalt
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "AnzahlKinder", Namespace = "http://www.bipro.net/namespace/partner")]
        public int? AnzahlKinder
        {
            get { return m_AnzahlKinder; }
            set
            {
                m_AnzahlKinder = value;
            }
        }

        /// <summary>
        /// Raw access to the stored date with no validation, so it is the only way to clear the
        /// date or to set it without parsing.
        /// </summary>
        [XmlIgnore]
        public DateTime? GeburtsdatumJuengstesKind_DateTime
        {
            get { return m_GeburtsdatumJuengstesKind_DateTime; }
            set
            {
                m_GeburtsdatumJuengstesKind_DateTime = value;
            }
        }


        /// <summary>
        /// Geburtsdatum des jüngsten Kindes im Haushalt
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = false, ElementName = "GeburtsdatumJuengstesKind", Namespace = "http://www.bipro.net/namespace/partner")]
        public string GeburtsdatumJuengstesKind
        {
            // Writes the date for XML as year-month-day and drops the time of day, e.g. 15 March
            // 2012 becomes "2012-03-15". An unset date returns null, and because the element is
            // not nullable, XmlSerializer then omits it.
            get
            {
                if (m_GeburtsdatumJuengstesKind_DateTime.HasValue)
                {
                    var dummy = m_GeburtsdatumJuengstesKind_DateTime.Value;
                    return m_GeburtsdatumJuengstesKind_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // Null leaves the stored date unchanged. Any other text is first checked by
                // BT_ST_Datum.IsValid, and the exception it reports is thrown unchanged. Only
                // after that does DateTime.TryParse with the current culture convert the text,
                // e.g. "2012-03-15" becomes 15 March 2012 at midnight. The field is assigned only
                // on success, so a throw keeps the old date.
                if (value != null)
                {
                    //exception wird nicht an XMLSerializer weitergegeben sonder muss manuell behandelt werden.
                    SYRIVO.Net.Global.Meldung.BT_Exception ex;
                    if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex)) throw ex;
                    DateTime tempDateTime = new DateTime();
                    if (DateTime.TryParse(value, out tempDateTime))
                    {
                        m_GeburtsdatumJuengstesKind_DateTime = tempDateTime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [XmlIgnore]
        public string GeburtsdatumJuengstesKind_Datum
        {
            // Formats the same stored value for display, e.g. 15 March 2012 reads "15.03.2012";
            // returns null when no date is set.
            get
            {
                if (m_GeburtsdatumJuengstesKind_DateTime.HasValue)
                {
                    var dummy = m_GeburtsdatumJuengstesKind_DateTime.Value;
                    return m_GeburtsdatumJuengstesKind_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // Text that does not match this pattern is ignored without any error, and the
                // stored date stays as it was.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex ("[0-3][0-9].[0-1][0-9].\\d{4}");
                // A null value is ignored, so this setter cannot be used to clear the date; assign
                // the _DateTime property instead.
                if (value != null && re.IsMatch(value))
                {

                    DateTime tempDateTime = new DateTime();
                    // Parses explicitly with the de-DE culture, so "05.04.2012" means 5 April
                    // whatever the machine's culture. A string that passes the pattern but is no
                    // real date, such as "31.02.2012", fails here and reaches the throw below.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tempDateTime))
                    {
                        m_GeburtsdatumJuengstesKind_DateTime = tempDateTime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Raw value of the oldest child's birth date. It shares its field with the XML string
        /// property and the German string property below, exactly as the youngest child's date
        /// does.
        /// </summary>
        [XmlIgnore]
        public DateTime? GeburtsdatumAeltestesKind_DateTime
        {
            get { return m_GeburtsdatumAeltestesKind_DateTime; }
            set
            {
                m_GeburtsdatumAeltestesKind_DateTime = value;
            }
        }


        /// <summary>
        /// Geburtsdatum des ältesten Kindes im Haushalt
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = false, ElementName = "GeburtsdatumAeltestesKind", Namespace = "http://www.bipro.net/namespace/partner")]
        public string GeburtsdatumAeltestesKind
        {
            // Year-month-day form for XML. An unset date yields null and the element is left out.
            get
            {
                if (m_GeburtsdatumAeltestesKind_DateTime.HasValue)
                {
                    var dummy = m_GeburtsdatumAeltestesKind_DateTime.Value;
                    return m_GeburtsdatumAeltestesKind_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // Same chain as for the youngest child: null is ignored, the text is checked by
                // BT_ST_Datum.IsValid, and then parsed with the current culture. A failed parse
                // throws the FalschesDatumsFormat message and leaves the stored value untouched.
                if (value != null)
                {
                    //exception wird nicht an XMLSerializer weitergegeben sonder muss manuell behandelt werden.
                    SYRIVO.Net.Global.Meldung.BT_Exception ex;
                    if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex)) throw ex;
                    DateTime tempDateTime = new DateTime();
                    if (DateTime.TryParse(value, out tempDateTime))
                    {
                        m_GeburtsdatumAeltestesKind_DateTime = tempDateTime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [XmlIgnore]
        public string GeburtsdatumAeltestesKind_Datum
        {
            get
            {
                if (m_GeburtsdatumAeltestesKind_DateTime.HasValue)
                {
                    var dummy = m_GeburtsdatumAeltestesKind_DateTime.Value;
                    return m_GeburtsdatumAeltestesKind_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex ("[0-3][0-9].[0-1][0-9].\\d{4}");
                // A null or non-matching value is silently ignored here as well, so the oldest
                // child's date can be cleared only through GeburtsdatumAeltestesKind_DateTime.
                if (value != null && re.IsMatch(value))
                {

                    DateTime tempDateTime = new DateTime();
                    // Uses German parsing, e.g. "01.12.1999" gives 1 December 1999. A pattern
                    // match that is no real date throws below.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tempDateTime))
                    {
                        m_GeburtsdatumAeltestesKind_DateTime = tempDateTime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }


        /// <summary>
        /// KinderImHaushalt
        /// Kind im Haushalt des Vermittlers
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "KinderImHaushalt", Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_EnumKinderImHaushaltBasis KinderImHaushalt
        {
            get { return m_KinderImHaushalt; }
            set
            {
                m_KinderImHaushalt = value;
            }
        }


        /// <summary>
        /// Haushaltsart
        /// Haushaltsart in der eine Person wohnt
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "Haushaltsart", Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_EnumHaushaltsartBasis Haushaltsart
        {
            get { return m_Haushaltsart; }
            set
            {
                m_Haushaltsart = value;
            }
        }


        #region BT-KSA
        /// <summary>
        /// Returns the inherited Erweiterung as a household extension. If no extension exists yet,
        /// it creates an empty BT_HaushaltErweiterung and stores it, so even a read through a
        /// property that depends on it changes object state.
        /// </summary>
        [XmlIgnore]
        BT_HaushaltErweiterung HaushaltErweiterung 
        {
            get {
                if (Erweiterung == null ) Erweiterung = new BT_HaushaltErweiterung ();
                BT_HaushaltErweiterung tmp = Erweiterung as BT_HaushaltErweiterung;
                if (tmp == null )
                {
                    // An extension of another type is not replaced directly.
                    // ErweiterungUmwandeln<BT_HaushaltErweiterung>() is tried first.
                    tmp = ErweiterungUmwandeln<BT_HaushaltErweiterung>();
                }
                // Reached only when conversion also yields null. The FalscheErweiterung message is
                // formatted with the runtime type name of the extension actually present.
                if (tmp == null ) throw new  BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType ().Name ) ));
                return tmp;
            }
        }

				/// <summary>
				/// Haushaltsangaben Alter der Kinder
				/// </summary>
				[XmlIgnore]
				[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
				public string AlterDerKinder
				{
					 // The value lives in the household extension, not in this class. XmlIgnore
					 // keeps it out of this type's own element list, and the 255-character limit
					 // in BT_Valid is not checked in this setter.
					 get { return HaushaltErweiterung.AlterDerKinder; }
					 set { HaushaltErweiterung.AlterDerKinder = value; }
				}

        #endregion

        #region Konstruktion-Initialisierung
        /// <summary>
        /// Sets the household size and the number of children to 1 and both birth dates to 1
        /// January 2000. The dates go through the raw DateTime properties, so no string validation
        /// runs. KinderImHaushalt and Haushaltsart keep their defaults.
        /// </summary>
        public override void Initialize() {
      Haushaltsgroesse = 1;
      // Initialisiere AnzahlKinder
      AnzahlKinder = 1;
      // Initialisiere GeburtsdatumJuengstesKind_DateTime
      GeburtsdatumJuengstesKind_DateTime = new DateTime (2000, 1, 1);
      // Initialisiere GeburtsdatumAeltestesKind_DateTime
      GeburtsdatumAeltestesKind_DateTime = new DateTime (2000, 1, 1);

    }
        #endregion



 

    }

    /// <summary>
    /// Juristische Person
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "JuristischePerson", Namespace = "http://www.bipro.net/namespace/partner")]
    public class BT_JuristischePerson : BT_Partner {


        [XmlIgnore]
        private BT_ST_Rechtsform? m_Rechtsform;
        
        [XmlIgnore]
        private string m_Steuernummer;
        
        [XmlIgnore]
        private DateTime? m_Gruendungsdatum_DateTime;
        
        [XmlIgnore]
        private BT_EnumBerufsBrancheBasis m_Branche;
        
        /// <summary>
        /// Reference to the representative object, stored exactly as assigned.
        /// </summary>
        [XmlIgnore]
        private BT_Vertretungsberechtigter m_Vertretungsberechtigter;
        #region Konstruktor
        public BT_JuristischePerson()
        {
        }

        /// <summary>
        /// Forwards the flag to BT_Partner and, when it is true, runs the sample-value Initialize
        /// below.
        /// </summary>
        public BT_JuristischePerson(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        /// <summary>
        /// Rechtsform
        /// Rechtsform der juristischen Person
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "Rechtsform", Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_ST_Rechtsform? Rechtsform
        {
            get { return m_Rechtsform; }
            set
            {
                m_Rechtsform = value;
            }
        }


        /// <summary>
        /// Steuernummer
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = false, ElementName = "Steuernummer", Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
        public string Steuernummer
        {
            get { return m_Steuernummer; }
            set
            {
                //exception wird nicht an XMLSerializer weitergegeben sonder muss manuell behandelt werden.
                SYRIVO.Net.Global.Meldung.BT_Exception ex;
                // Validation runs only when the new value differs from the stored one and is not
                // null. Assigning null therefore always succeeds and clears the number, and
                // reassigning the current value skips BT_ST_Steuernummer.IsValid. A failure throws
                // the exception that IsValid reported, before the field changes.
                if (m_Steuernummer != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Steuernummer.IsValid(value, out ex)) throw ex;

                    m_Steuernummer = value;
            }
        }

        /// <summary>
        /// Raw founding date. It is shared with Gruendungsdatum (XML) and Gruendungsdatum_Datum
        /// (display), and assigning here bypasses all text checks.
        /// </summary>
        [XmlIgnore]
        public DateTime? Gruendungsdatum_DateTime
        {
            get { return m_Gruendungsdatum_DateTime; }
            set
            {
                m_Gruendungsdatum_DateTime = value;
            }
        }


        /// <summary>
        /// Gruendungsdatum der juristischen Person
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = false, ElementName = "Gruendungsdatum", Namespace = "http://www.bipro.net/namespace/partner")]
        public string Gruendungsdatum
        {
            // Year-month-day for XML, e.g. 1 January 2000 gives "2000-01-01". Null when unset, so
            // the element is omitted.
            get
            {
                if (m_Gruendungsdatum_DateTime.HasValue)
                {
                    var dummy = m_Gruendungsdatum_DateTime.Value;
                    return m_Gruendungsdatum_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // Null is ignored. Otherwise BT_ST_Datum.IsValid decides first and its exception
                // is rethrown, and then a current-culture parse stores the date or throws
                // FalschesDatumsFormat.
                if (value != null)
                {
                    //exception wird nicht an XMLSerializer weitergegeben sonder muss manuell behandelt werden.
                    SYRIVO.Net.Global.Meldung.BT_Exception ex;
                    if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex)) throw ex;
                    DateTime tempDateTime = new DateTime();
                    if (DateTime.TryParse(value, out tempDateTime))
                    {
                        m_Gruendungsdatum_DateTime = tempDateTime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [XmlIgnore]
        public string Gruendungsdatum_Datum
        {
            // Display form of the founding date, e.g. "01.01.2000", or null when unset.
            get
            {
                if (m_Gruendungsdatum_DateTime.HasValue)
                {
                    var dummy = m_Gruendungsdatum_DateTime.Value;
                    return m_Gruendungsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex ("[0-3][0-9].[0-1][0-9].\\d{4}");
                // Same unanchored pattern as the household dates; a null argument is ignored
                // instead of clearing the date.
                if (value != null && re.IsMatch(value))
                {

                    DateTime tempDateTime = new DateTime();
                    // The de-DE culture makes "03.04.2010" mean 3 April 2010. A matching but
                    // impossible date throws below instead of being ignored.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tempDateTime))
                    {
                        m_Gruendungsdatum_DateTime = tempDateTime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }


        /// <summary>
        /// Branche des Betriebs
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "Branche", Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_EnumBerufsBrancheBasis Branche
        {
            get { return m_Branche; }
            set
            {
                m_Branche = value;
            }
        }


        /// <summary>
        /// Vertretungsberechtigter
        /// Personen, die zum Vertreten des Unternehmens berechtigt sind.
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = false, ElementName = "Vertretungsberechtigter", Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_Vertretungsberechtigter Vertretungsberechtigter
        {
            // No copy is made: changes to the returned object change this entity's representative
            // data directly.
            get { return m_Vertretungsberechtigter; }
            set
            {
                m_Vertretungsberechtigter = value;
            }
        }


        #region BT-KSA
        /// <summary>
        /// Same lazy pattern as the household extension, but typed as
        /// BT_JuristischePersonErweiterung. It is created when Erweiterung is null, converted when
        /// it holds another type, and throws FalscheErweiterung when conversion returns null.
        /// </summary>
        [XmlIgnore]
        BT_JuristischePersonErweiterung JuristischePersonErweiterung 
        {
            get {
                if (Erweiterung == null ) Erweiterung = new BT_JuristischePersonErweiterung ();
                BT_JuristischePersonErweiterung tmp = Erweiterung as BT_JuristischePersonErweiterung;
                if (tmp == null )
                {
                    tmp = ErweiterungUmwandeln<BT_JuristischePersonErweiterung>();
                }
                // The error names the runtime type of the extension that could not be converted.
                if (tmp == null ) throw new  BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType ().Name ) ));
                return tmp;
            }
        }

				/// <summary>
				/// Abteilung
				/// Abteilung des Vorschlagsempfängers
				/// </summary>
				[XmlIgnore]
				[BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
				public string Abteilung
				{
					 // Stored in the extension. The 60-character limit is declared only through
					 // BT_Valid, and the setter passes the value on unchanged.
					 get { return JuristischePersonErweiterung.Abteilung; }
					 set { JuristischePersonErweiterung.Abteilung = value; }
				}

				/// <summary>
				/// Steuersatz des Unternehmens
				/// </summary>
				[XmlIgnore]
				[BT_Valid(MinWert = "0")]
				public decimal? Steuersatz 
				{
					 // A nullable rate kept in the extension. MinWert 0 is declared for BT_Valid,
					 // and the setter forwards negative values as given.
					 get { return JuristischePersonErweiterung.Steuersatz; }
					 set { JuristischePersonErweiterung.Steuersatz = value; }
				}

				/// <summary>
				/// Anzahl der Mitarbeiter
				/// </summary>
				[XmlIgnore]
				public int? AnzahlMitarbeiter 
				{
					 // Both staff counts are nullable and forwarded to the extension without
					 // checks.
					 get { return JuristischePersonErweiterung.AnzahlMitarbeiter; }
					 set { JuristischePersonErweiterung.AnzahlMitarbeiter = value; }
				}

				/// <summary>
				/// Anzahl der geringfuegig Beschäftigten
				/// </summary>
				[XmlIgnore]
				public int? AnzahlGeringfuegigBeschaeftigte 
				{
					 get { return JuristischePersonErweiterung.AnzahlGeringfuegigBeschaeftigte; }
					 set { JuristischePersonErweiterung.AnzahlGeringfuegigBeschaeftigte = value; }
				}

				/// <summary>
				/// Branchenauswahl, falls zutreffende Branche nicht in der Liste
				/// </summary>
				[XmlIgnore]
				[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
				public string SonstigeBranche
				{
					 // Free-text industry when Branche has no fitting entry. The 30-character
					 // limit is declared for BT_Valid only.
					 get { return JuristischePersonErweiterung.SonstigeBranche; }
					 set { JuristischePersonErweiterung.SonstigeBranche = value; }
				}

				/// <summary>
				/// Allgemeine Angaben hat in den letzen 3 Jahren das Bestehen der Firma im Grossen und GAnzen erhalten hat, hat keine Firmen uebernommen oder Sparten verkauft, keine groesseren Erweiterungen der betrieblichen Anlagen und hat nichts ueberraschendes
				/// </summary>
				[XmlIgnore]
				public string UnternehmensBeschreibung 
				{
					 get { return JuristischePersonErweiterung.UnternehmensBeschreibung; }
					 set { JuristischePersonErweiterung.UnternehmensBeschreibung = value; }
				}

				/// <summary>
				/// Jahresumsatz vereinfacht
				/// </summary>
				[XmlIgnore]
				public BT_List<BT_Jahresumsatz> Jahresumsatz 
				{
					 // The getter returns the extension's own list, so adding to it changes the
					 // stored data. The setter replaces the list reference, and null is forwarded
					 // as well.
					 get { return JuristischePersonErweiterung.Jahresumsatz; }
					 set { JuristischePersonErweiterung.Jahresumsatz = value; }
				}

				/// <summary>
				/// Anzahl der Mitarbeiter aufgegliedert in Gruppen vereinfacht
				/// </summary>
				[XmlIgnore]
				public BT_List<BT_Mitarbeitergruppe> Mitarbeitergruppe 
				{
					 // Same reference semantics as Jahresumsatz: the caller works on the
					 // extension's list directly.
					 get { return JuristischePersonErweiterung.Mitarbeitergruppe; }
					 set { JuristischePersonErweiterung.Mitarbeitergruppe = value; }
				}

        #endregion

        #region Konstruktion-Initialisierung
        /// <summary>
        /// The sample tax number is assigned through the property, so it passes through the
        /// Steuernummer validation and may throw. The founding date uses the raw DateTime property
        /// and avoids string checks. A new representative is built with its own init flag set.
        /// </summary>
        public override void Initialize() {
      // Initialisiere Steuernummer
      Steuernummer = "Test";
      // Initialisiere Gruendungsdatum_DateTime
      Gruendungsdatum_DateTime = new DateTime (2000, 1, 1);

      // Initialisiere Vertretungsberechtigter
      Vertretungsberechtigter = new BT_Vertretungsberechtigter( true);
    }
        #endregion



 

    }

    /// <summary>
    /// Kirchensteuer
    /// Steuerpflicht einer Person in Bezug auf die Kirchensteuer
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Kirchensteuer", Namespace = "http://www.bipro.net/namespace/partner")]
    public class BT_Kirchensteuer : BT_Objekt {


        /// <summary>
        /// Tri-state flag: true for liable, false for not liable, and null for unknown, which
        /// SetKirchensteuer produces for empty input.
        /// </summary>
        [XmlIgnore]
        private bool? m_Kirchensteuer;
        
        [XmlIgnore]
        private decimal? m_Kirchensteuersatz;
        #region Konstruktor
        /// <summary>
        /// Leaves both values null.
        /// </summary>
        public BT_Kirchensteuer()
        {
        }

        public BT_Kirchensteuer(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        /// <summary>
        /// Kirchensteuer
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "Kirchensteuer", Namespace = "http://www.bipro.net/namespace/partner")]
        public bool? Kirchensteuer
        {
            get { return m_Kirchensteuer; }
            set
            {
                m_Kirchensteuer = value;
            }
        }


        /// <summary>
        /// Kirchensteuersatz
        /// in Prozent (%) mit 2 Nachkommastellen
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "Kirchensteuersatz", Namespace = "http://www.bipro.net/namespace/partner")]
        public decimal? Kirchensteuersatz
        {
            get { return m_Kirchensteuersatz; }
            set
            {
                m_Kirchensteuersatz = value;
            }
        }


        #region Konstruktion-Initialisierung
        /// <summary>
        /// Sets the flag to false. The decimal constructor takes the low 32 bits 199, zero middle
        /// and high bits, a positive sign and scale 2, which yields 1.99 with two decimal places,
        /// matching the two-place percentage form of Kirchensteuersatz.
        /// </summary>
        public override void Initialize() {
      // Initialisiere Kirchensteuer
      Kirchensteuer = false;
      // Initialisiere Kirchensteuersatz
      Kirchensteuersatz = new decimal (199, 0, 0, false, 2);    

    }
        #endregion
        /// <summary>
        /// Mapping von alt: "J" oder "N" auf neu: Bool, letzteres ist auch null moeglich
        /// </summary>
        /// <param name="_kirchensteuerpflicht"></param>
        public void SetKirchensteuer ( string _kirchensteuerpflicht )
        {
            // Only the first character is examined, case-insensitively: "Ja" and "j" give true,
            // "nein" gives false, and null or "" give null. Any other first character, such as
            // "x", leaves the current value unchanged instead of clearing it.
            if ( string.IsNullOrEmpty ( _kirchensteuerpflicht ) )
                Kirchensteuer = null ;
            else
                if ( _kirchensteuerpflicht [ 0 ] == 'j' || _kirchensteuerpflicht [ 0 ] == 'J' )
                    Kirchensteuer = true ;
                else
                    if ( _kirchensteuerpflicht [ 0 ] == 'n' || _kirchensteuerpflicht [ 0 ] == 'N' )
                        Kirchensteuer = false ;
        }



 

    }

    /// <summary>
    /// Kommunikationsverbindung
    /// Der Begriff Kommunikation bezeichnet die Übertragung und Verarbeitung von Informationen aller Art mit Hilfe von Technik und Organisation.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Kommunikationsverbindung", Namespace = "http://www.bipro.net/namespace/partner")]
    public class BT_Kommunikationsverbindung : BT_Objekt {


        /// <summary>
        /// Nullable type of the channel, so an unset type serializes as a nil element because that
        /// element is nullable.
        /// </summary>
        [XmlIgnore]
        private BT_ST_Kommunikationstyp? m_ArtID;
        
        /// <summary>
        /// Holds the address text. Changes go through the validating setter below.
        /// </summary>
        [XmlIgnore]
        private string m_Kommunikationsadresse;
        #region Konstruktor
        public BT_Kommunikationsverbindung()
        {
        }

        /// <summary>
        /// Calls Initialize only for a true flag, which sets the sample address.
        /// </summary>
        public BT_Kommunikationsverbindung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        /// <summary>
        /// Art der Kommunikationsverbindung
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "ArtID", Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_ST_Kommunikationstyp? ArtID
        {
            get { return m_ArtID; }
            set
            {
                m_ArtID = value;
            }
        }


        /// <summary>
        /// Kommunikationsadresse
        /// Die Kommunikationsadresse enthält die passende  
        /// Adresse in Abhängigkeit der ausgewählten Kom-
        /// munikationsart, bzw. im Fall "Social Media" den 
        /// Alias oder User für das geführte soziale Medium  
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = false, ElementName = "Kommunikationsadresse", Namespace = "http://www.bipro.net/namespace/partner")]
        [BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
        public string Kommunikationsadresse
        {
            get { return m_Kommunikationsadresse; }
            set
            {
                //exception wird nicht an XMLSerializer weitergegeben sonder muss manuell behandelt werden.
                SYRIVO.Net.Global.Meldung.BT_Exception ex;
                // As with the tax number, validation by BT_ST_Text060.IsValid is skipped when the
                // value is unchanged or null, so null always clears the address. A rejected value
                // throws before the field changes.
                if (m_Kommunikationsadresse != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text060.IsValid(value, out ex)) throw ex;

                    m_Kommunikationsadresse = value;
            }
        }

        #region Konstruktion-Initialisierung
        /// <summary>
        /// The sample address is assigned through the validating setter, not written to the field
        /// directly.
        /// </summary>
        public override void Initialize() {
      // Initialisiere Kommunikationsadresse
      Kommunikationsadresse = "Test"; 
    }
        #endregion



 

    }

	/// <summary>
	/// Person Beruf Konstanten
	/// </summary>
	public static class BT_PersonBeruf
    {
        //Schüler
        public static string BerufSchueler = "Schüler/in";

        //Student mit Schüler-BU
        public static string BerufStudentSchuelerBu = "Student/in (Schüler-BU)";

        //Student_Lehramt
        public static string BerufStudentLehramt = "Student/in Lehramt";

        //Kind
        public static string BerufKind = "Kind";

        //Jobber in fester Anstellung (Musterperson der Bestandsaktionen)
        public static string JobberInFester = "Jobber in fester Anstellung";
    }
}
