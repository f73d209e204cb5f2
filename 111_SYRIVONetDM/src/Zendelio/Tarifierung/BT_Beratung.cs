/*
 * Holds the data of one consultation record so that both XmlSerializer and DataContractSerializer
 * can carry it, with each value in a private backing field behind a property. Every date or
 * date-time is stored once as a nullable DateTime and reached through three properties. The
 * _DateTime property is for code, an ISO-style string is the only form either serializer carries,
 * and an _Datum string uses the German day.month.year form for input and display. Text and amount
 * setters run a validator from the shared library before storing and rethrow its BT_Exception on
 * failure, while the list properties create an empty list on first read. Constructing with true
 * calls Initialize, which gives every member except Bedarfsanalyse a fixed sample value.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using System.Text.RegularExpressions;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    /// <summary>
    /// C# Template for BT_Beratung
    /// <p>Created on: 19.08.2019 15:11:51</p>
    /// 
    /// Custom Codelines: Partner
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType("Beratung", Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
    public class BT_Beratung : BT_ZusaetzlicheGeschaeftsvorgangDaten
    {
        #region Member
        /// <summary>
        /// FolgeTermin, FolgeTermin_Datum and FolgeTermin_DateTime all read and write this one
        /// field, so a change through any of them shows in the other two.
        /// </summary>
        [XmlIgnore()]
        private DateTime? m_FolgeTermin_DateTime;
        /// <summary>
        /// The conversation start and end keep their time of day, so their string forms carry hours
        /// and minutes, unlike the date-only fields.
        /// </summary>
        [XmlIgnore()]
        private DateTime? m_GespraechBeginn_DateTime;
        [XmlIgnore()]
        private DateTime? m_GespraechEnde_DateTime;
        /// <summary>
        /// These flags are nullable: null means not set, and because their XmlElement attributes
        /// set IsNullable to true, a null is written as an explicit nil element rather than left
        /// out.
        /// </summary>
        [XmlIgnore()]
        private bool? m_InteresseTerminLeben;
        [XmlIgnore()]
        private bool? m_InteresseTerminKranken;
        [XmlIgnore()]
        private bool? m_InteresseTerminSchaden;
        [XmlIgnore()]
        private bool? m_InteresseTermin;
        [XmlIgnore()]
        private string m_InteresseTerminBeschreibung;
        /// <summary>
        /// The collection fields stay null until their property is first read, which puts an empty
        /// list in place; Initialize replaces each with a list holding one sample entry.
        /// </summary>
        [XmlIgnore()]
        private BT_List<BT_Empfehlung> m_Empfehlung;
        [XmlIgnore()]
        private BT_List<BT_GespraechsPartner> m_WeitereGespraechsTeilnehmer;
        /// <summary>
        /// Initialize leaves this member unset, so a record built with true still holds null here.
        /// </summary>
        [XmlIgnore()]
        private BT_ST_BruttoNetto? m_Bedarfsanalyse;
        /// <summary>
        /// The amount setters validate a new non-null value with BT_ST_Betrag; null clears the
        /// amount without any check.
        /// </summary>
        [XmlIgnore()]
        private decimal? m_GewuenschteAbsicherung;
        [XmlIgnore()]
        private string m_Hinweise;
        [XmlIgnore()]
        private decimal? m_MaximalerAufwand;
        [XmlIgnore()]
        private string m_OrtDerBeratung;
        [XmlIgnore()]
        private DateTime? m_DatumDerBeratung_DateTime;
        [XmlIgnore()]
        private string m_OrtDerBeratungAuswahl;
        /// <summary>
        /// These single child objects have no lazy creation: they stay null until assigned or built
        /// by Initialize, so callers must test them before use.
        /// </summary>
        [XmlIgnore()]
        private BT_BeratungVorkenntnisKunde m_BeratungVorkenntnisKunde;
        [XmlIgnore()]
        private BT_BeratungBeendigungVersicherung m_BeratungBeendigungVersicherung;
        [XmlIgnore()]
        private BT_Anlass m_Anlass;
        [XmlIgnore()]
        private BT_List<BT_BeratungBeendigungVersicherungWeiterePersonen> m_BeratungBeendigungVersicherungWeiterePersonen;
        [XmlIgnore()]
        private string m_OrtUnterschriftKunde;
        [XmlIgnore()]
        private DateTime? m_DatumUnterschriftKunde_DateTime;
        [XmlIgnore()]
        private string m_OrtUnterschriftVermittler;
        [XmlIgnore()]
        private DateTime? m_DatumUnterschriftVermittler_DateTime;
        [XmlIgnore()]
        private bool? m_Beratungsverzicht;
        #endregion

        #region Methods

        // Custom Code Start

        public BT_Empfehlung GetErsteEmpfehlung( )
        {
            // Reading Empfehlung creates an empty list if the field is null, so this call never
            // fails on a missing list; it returns the first entry, or the type's default value
            // when the list is empty.
            return Empfehlung.FirstOrDefault( );
        }

        /// <summary>
        /// Records an extra conversation participant in two places: a new BT_Person goes into the
        /// caller's partner list, and a BT_GespraechsPartner holding only that person's PartnerID
        /// goes into WeitereGespraechsTeilnehmer. The two objects are linked only by the generated
        /// GUID string, so the participant can be matched to its name only through that same
        /// partner list. Calling twice with one name creates two persons with different IDs.
        /// </summary>
        public void GespraechspartnerAnlegen( string name, List<BT_Partner> _partnerliste )
        {
            // A null, empty or whitespace-only name returns before anything is created, leaving
            // both lists unchanged.
            if( string.IsNullOrWhiteSpace( name ) )
                return;

            // Guid.NewGuid().ToString() yields the hyphenated 8-4-4-4-12 hex-digit form, used as
            // the key both objects share.
            var person = new BT_Person( true ) { Name = name, PartnerID = Guid.NewGuid( ).ToString( ) };
            // The person is added first; a null _partnerliste throws a NullReferenceException
            // here, before any participant entry exists.
            _partnerliste.Add( person );

            // The participant object gets only the ID, not the name; the name lives on the
            // BT_Person in the caller's list.
            var gesprPartner = new BT_GespraechsPartner( true ) { PartnerID = person.PartnerID };
            // Going through the lazy getter means a null WeitereGespraechsTeilnehmer field becomes
            // a new list before the append.
            this.WeitereGespraechsTeilnehmer.Add( gesprPartner );
        }
        // Custom Code Ende

        public BT_Beratung()
            :base()
        {
        }

        /// <summary>
        /// With true, the flag is passed to the base constructor and then Initialize fills in
        /// sample data; with false only the base constructor runs.
        /// </summary>
        public BT_Beratung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }
        #endregion

        #region Properties
        /// <summary>
        ///  FolgeTermin
        /// </summary>
        [XmlIgnore()]
        public DateTime? FolgeTermin_DateTime
        {
            get
            {
                return m_FolgeTermin_DateTime;
            }
            set
            {
                m_FolgeTermin_DateTime = value;
            }
        }

        /// <summary>
        ///  FolgeTermin
        /// </summary>
        [DataMember()]
        [XmlElement("FolgeTermin", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public string FolgeTermin
        {
            // Writes the serialized form with the pattern yyyy-MM-dd, so the 1 January 2000 set by
            // Initialize becomes "2000-01-01"; a null field returns null, and XmlSerializer then
            // omits the element because IsNullable is false.
            get
            {
                return ( m_FolgeTermin_DateTime != null ) ? m_FolgeTermin_DateTime.Value.ToString("yyyy-MM-dd") : null;
            }
            set
            {
                // Assigning null leaves the stored date unchanged; clearing it has to go through
                // FolgeTermin_DateTime.
                if( !( value is null ) )
                {
                    BT_Exception exception = null;
                    // The format check comes first, and BT_ST_Datum.IsValid supplies the
                    // exception, so text it rejects reaches the caller with its message, not
                    // FalschesDatumsFormat.
                    if( !BT_ST_Datum.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                    DateTime temp = new DateTime( );
                    // Parsing uses the current thread culture; FalschesDatumsFormat is raised only
                    // for text that IsValid accepted but DateTime.TryParse still cannot read.
                    if( DateTime.TryParse( value, out temp ) )
                        m_FolgeTermin_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat ) );
                }
            }
        }

        /// <summary>
        /// This German-style view of the same field is carried by neither serializer; it reads as
        /// dd.MM.yyyy, so 1 January 2000 appears as "01.01.2000".
        /// </summary>
        [XmlIgnore()]
        public string FolgeTermin_Datum
        {
            get
            {
                return ( m_FolgeTermin_DateTime != null ) ? m_FolgeTermin_DateTime.Value.ToString("dd.MM.yyyy") : null;
            }
            set
            {
                // The pattern is not anchored and its dots match any character, so it only
                // requires two digits, any character, two digits, any character and four digits
                // somewhere in the text. "01/01/2000" passes on to parsing, and "39.19.2000"
                // matches too but then fails TryParse and throws.
                Regex rgxGlobalProperties = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                // Null is ignored as well, so this setter cannot be used to clear the date.
                bool Result = (value != null) && rgxGlobalProperties.IsMatch(value);
                if(Result)
                {
                    DateTime temp = new DateTime( );
                    // Matching text is parsed with the de-DE culture whatever the thread culture
                    // is, so "01.02.2000" is read day first as 1 February; a match that still
                    // fails to parse throws, while a non-match is skipped.
                    if( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out temp ) )
                        m_FolgeTermin_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat ) );
                }
            }
        }

        /// <summary>
        ///  GespraechBeginn
        /// </summary>
        [XmlIgnore()]
        public DateTime? GespraechBeginn_DateTime
        {
            get
            {
                return m_GespraechBeginn_DateTime;
            }
            set
            {
                m_GespraechBeginn_DateTime = value;
            }
        }

        /// <summary>
        ///  GespraechBeginn
        /// </summary>
        [DataMember()]
        [XmlElement("GespraechBeginn", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public string GespraechBeginn
        {
            get
            {
                // Written with minutes but no seconds: 09:30:45 on 1 January 2000 becomes
                // "2000-01-01T09:30", so seconds are lost on a round trip through this property.
                return ( m_GespraechBeginn_DateTime != null ) ? m_GespraechBeginn_DateTime.Value.ToString("yyyy-MM-ddTHH:mm") : null;
            }
            set
            {
                if( !( value is null ) )
                {
                    BT_Exception exception = null;
                    // Date-time values are checked with BT_ST_DatumZeit instead of BT_ST_Datum,
                    // and the parse fallback message is FalschesDatumZeitFormat.
                    if( !BT_ST_DatumZeit.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                    DateTime temp = new DateTime( );
                    if( DateTime.TryParse( value, out temp ) )
                        m_GespraechBeginn_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat ) );
                }
            }
        }

        [XmlIgnore()]
        public string GespraechBeginn_Datum
        {
            get
            {
                // Reads as dd.MM.yyyy followed by a literal T and the time, for example
                // "01.01.2000T09:30".
                return ( m_GespraechBeginn_DateTime != null ) ? m_GespraechBeginn_DateTime.Value.ToString("dd.MM.yyyyTHH:mm") : null;
            }
            set
            {
                // The regex is the date-only pattern used by the date fields, so it does not look
                // at the time part; what becomes of the time depends only on how the de-DE
                // TryParse reads the full text.
                Regex rgxGlobalProperties = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                bool Result = (value != null) && rgxGlobalProperties.IsMatch(value);
                if(Result)
                {
                    DateTime temp = new DateTime( );
                    if( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out temp ) )
                        m_GespraechBeginn_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat ) );
                }
            }
        }

        /// <summary>
        ///  GespraechEnde
        /// </summary>
        [XmlIgnore()]
        public DateTime? GespraechEnde_DateTime
        {
            get
            {
                return m_GespraechEnde_DateTime;
            }
            set
            {
                m_GespraechEnde_DateTime = value;
            }
        }

        /// <summary>
        ///  GespraechEnde
        /// </summary>
        [DataMember()]
        [XmlElement("GespraechEnde", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public string GespraechEnde
        {
            get
            {
                // Uses the same format as GespraechBeginn; nothing in this class compares end with
                // start, so an end before the start is stored as given.
                return ( m_GespraechEnde_DateTime != null ) ? m_GespraechEnde_DateTime.Value.ToString("yyyy-MM-ddTHH:mm") : null;
            }
            set
            {
                if( !( value is null ) )
                {
                    BT_Exception exception = null;
                    // If validation fails, the exception is thrown before the field is touched, so
                    // the previous end time stays in place.
                    if( !BT_ST_DatumZeit.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                    DateTime temp = new DateTime( );
                    if( DateTime.TryParse( value, out temp ) )
                        m_GespraechEnde_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat ) );
                }
            }
        }

        [XmlIgnore()]
        public string GespraechEnde_Datum
        {
            get
            {
                return ( m_GespraechEnde_DateTime != null ) ? m_GespraechEnde_DateTime.Value.ToString("dd.MM.yyyyTHH:mm") : null;
            }
            set
            {
                // A non-matching value, or null, is ignored silently.
                Regex rgxGlobalProperties = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                bool Result = (value != null) && rgxGlobalProperties.IsMatch(value);
                if(Result)
                {
                    DateTime temp = new DateTime( );
                    // Parsed with de-DE like the other _Datum setters; a regex match that fails to
                    // parse throws FalschesDatumZeitFormat.
                    if( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out temp ) )
                        m_GespraechEnde_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat ) );
                }
            }
        }

        /// <summary>
        ///  InteresseTerminLeben
        /// </summary>
        [DataMember(Name = "InteresseTerminLeben")]
        [XmlElement("InteresseTerminLeben", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public bool? InteresseTerminLeben
        {
            get
            {
                return m_InteresseTerminLeben;
            }
            set
            {
                m_InteresseTerminLeben = value;
            }
        }

        /// <summary>
        ///  InteresseTerminKranken
        /// </summary>
        [DataMember(Name = "InteresseTerminKranken")]
        [XmlElement("InteresseTerminKranken", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public bool? InteresseTerminKranken
        {
            get
            {
                return m_InteresseTerminKranken;
            }
            set
            {
                m_InteresseTerminKranken = value;
            }
        }

        /// <summary>
        ///  InteresseTerminSchaden
        /// </summary>
        [DataMember(Name = "InteresseTerminSchaden")]
        [XmlElement("InteresseTerminSchaden", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public bool? InteresseTerminSchaden
        {
            get
            {
                return m_InteresseTerminSchaden;
            }
            set
            {
                m_InteresseTerminSchaden = value;
            }
        }

        /// <summary>
        ///  InteresseTermin
        /// </summary>
        [DataMember(Name = "InteresseTermin")]
        [XmlElement("InteresseTermin", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public bool? InteresseTermin
        {
            get
            {
                return m_InteresseTermin;
            }
            set
            {
                m_InteresseTermin = value;
            }
        }

        /// <summary>
        ///  InteresseTerminBeschreibung
        /// </summary>
        [DataMember(Name = "InteresseTerminBeschreibung")]
        [XmlElement("InteresseTerminBeschreibung", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "255")]
        public string InteresseTerminBeschreibung
        {
            get
            {
                return m_InteresseTerminBeschreibung;
            }
            set
            {
                // Validation runs only when the value changes, so assigning the stored value again
                // skips the check, and null is stored without validation and clears the text.
                if( m_InteresseTerminBeschreibung != value )
                {
                    BT_Exception exception = null;
                    // BT_ST_Text255 matches the MaxLaenge of 255 in the BT_Valid attribute; on
                    // failure its exception is thrown and the field keeps its old value.
                    if( value != null && !BT_ST_Text255.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                }
                m_InteresseTerminBeschreibung = value;
            }
        }

        /// <summary>
        ///  Empfehlung
        /// </summary>
        /// 
        [DataMember(Name = "Empfehlung")]
        [XmlElement("Empfehlung", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_Empfehlung> Empfehlung
        {
            get
            {
                // Because of lazy creation this property never returns null; assigning null
                // through the setter is undone by the next read, which puts a fresh empty list in
                // place.
                if (m_Empfehlung == null)
                    m_Empfehlung = new BT_List<BT_Empfehlung>();
                return m_Empfehlung;
            }
            set
            {
                m_Empfehlung = value;
            }
        }

        /// <summary>
        ///  WeitereGespraechsTeilnehmer
        /// </summary>
        /// 
        [DataMember(Name = "WeitereGespraechsTeilnehmer")]
        [XmlElement("WeitereGespraechsTeilnehmer", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_GespraechsPartner> WeitereGespraechsTeilnehmer
        {
            get
            {
                // GespraechspartnerAnlegen and Initialize both append through this getter, relying
                // on it to supply a list.
                if (m_WeitereGespraechsTeilnehmer == null)
                    m_WeitereGespraechsTeilnehmer = new BT_List<BT_GespraechsPartner>();
                return m_WeitereGespraechsTeilnehmer;
            }
            set
            {
                m_WeitereGespraechsTeilnehmer = value;
            }
        }

        /// <summary>
        ///  Bedarfsanalyse
        /// </summary>
        [DataMember(Name = "Bedarfsanalyse")]
        [XmlElement("Bedarfsanalyse", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public BT_ST_BruttoNetto? Bedarfsanalyse
        {
            get
            {
                // The setter does no check: any value of the type, or null, is stored.
                return m_Bedarfsanalyse;
            }
            set
            {
                m_Bedarfsanalyse = value;
            }
        }

        /// <summary>
        ///  GewuenschteAbsicherung
        /// </summary>
        [DataMember(Name = "GewuenschteAbsicherung")]
        [XmlElement("GewuenschteAbsicherung", IsNullable = true , Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? GewuenschteAbsicherung
        {
            get
            {
                return m_GewuenschteAbsicherung;
            }
            set
            {
                // The check is skipped when the value is null or equal to the stored one, so null
                // clears the amount and repeating the current amount never throws; BT_Valid here
                // lists at most 2 decimals and 9999999999.99 as the largest value.
                if(m_GewuenschteAbsicherung != value && value != null)
                {
                    BT_Exception exception = null;
                    if (value != null && !BT_ST_Betrag.IsValid(value, out exception))
                    {
                        throw exception;
                    }
                }
                m_GewuenschteAbsicherung = value;
            }
        }

        /// <summary>
        ///  Hinweise
        /// </summary>
        [DataMember(Name = "Hinweise")]
        [XmlElement("Hinweise", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "100")]
        public string Hinweise
        {
            get
            {
                return m_Hinweise;
            }
            set
            {
                // This text is limited to 100 characters through BT_ST_Text100, with the same
                // change-only, null-clears rule as the other text setters.
                if( m_Hinweise != value )
                {
                    BT_Exception exception = null;
                    if( value != null && !BT_ST_Text100.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                }
                m_Hinweise = value;
            }
        }

        /// <summary>
        ///  MaximalerAufwand
        /// </summary>
        [DataMember(Name = "MaximalerAufwand")]
        [XmlElement("MaximalerAufwand", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? MaximalerAufwand
        {
            get
            {
                return m_MaximalerAufwand;
            }
            set
            {
                // The rules match GewuenschteAbsicherung; the two amounts are validated
                // separately, and nothing here relates one to the other.
                if(m_MaximalerAufwand != value && value != null)
                {
                    BT_Exception exception = null;
                    if (value != null && !BT_ST_Betrag.IsValid(value, out exception))
                    {
                        throw exception;
                    }
                }
                m_MaximalerAufwand = value;
            }
        }

        /// <summary>
        ///  OrtDerBeratung
        /// </summary>
        [DataMember(Name = "OrtDerBeratung")]
        [XmlElement("OrtDerBeratung", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string OrtDerBeratung
        {
            get
            {
                return m_OrtDerBeratung;
            }
            set
            {
                // This text is limited to 30 characters through BT_ST_Text030.
                if( m_OrtDerBeratung != value )
                {
                    BT_Exception exception = null;
                    if( value != null && !BT_ST_Text030.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                }
                m_OrtDerBeratung = value;
            }
        }

        /// <summary>
        ///  DatumDerBeratung
        /// </summary>
        [XmlIgnore()]
        public DateTime? DatumDerBeratung_DateTime
        {
            get
            {
                return m_DatumDerBeratung_DateTime;
            }
            set
            {
                m_DatumDerBeratung_DateTime = value;
            }
        }

        /// <summary>
        ///  DatumDerBeratung
        /// </summary>
        [DataMember()]
        [XmlElement("DatumDerBeratung", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public string DatumDerBeratung
        {
            get
            {
                // Date-only, for example "2000-01-01"; this string is what both serializers carry,
                // since DatumDerBeratung_DateTime is excluded from XML and has no DataMember.
                return ( m_DatumDerBeratung_DateTime != null ) ? m_DatumDerBeratung_DateTime.Value.ToString("yyyy-MM-dd") : null;
            }
            set
            {
                // Assigning null leaves the stored consultation date as it is.
                if( !( value is null ) )
                {
                    BT_Exception exception = null;
                    if( !BT_ST_Datum.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                    DateTime temp = new DateTime( );
                    if( DateTime.TryParse( value, out temp ) )
                        m_DatumDerBeratung_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat ) );
                }
            }
        }

        /// <summary>
        /// This German-form view of the consultation date is carried by neither serializer.
        /// </summary>
        [XmlIgnore()]
        public string DatumDerBeratung_Datum
        {
            get
            {
                return ( m_DatumDerBeratung_DateTime != null ) ? m_DatumDerBeratung_DateTime.Value.ToString("dd.MM.yyyy") : null;
            }
            set
            {
                // A non-matching value, or null, is ignored silently.
                Regex rgxGlobalProperties = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                bool Result = (value != null) && rgxGlobalProperties.IsMatch(value);
                if(Result)
                {
                    DateTime temp = new DateTime( );
                    // The text is read day first under de-DE, as in the other _Datum setters.
                    if( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out temp ) )
                        m_DatumDerBeratung_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat ) );
                }
            }
        }

        /// <summary>
        ///  OrtDerBeratungAuswahl
        /// </summary>
        [DataMember(Name = "OrtDerBeratungAuswahl")]
        [XmlElement("OrtDerBeratungAuswahl", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string OrtDerBeratungAuswahl
        {
            get
            {
                return m_OrtDerBeratungAuswahl;
            }
            set
            {
                // This field is separate from OrtDerBeratung but has the same 30-character limit;
                // nothing here keeps the two in step.
                if( m_OrtDerBeratungAuswahl != value )
                {
                    BT_Exception exception = null;
                    if( value != null && !BT_ST_Text030.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                }
                m_OrtDerBeratungAuswahl = value;
            }
        }

        /// <summary>
        ///  BeratungVorkenntnisKunde
        /// </summary>
        [DataMember(Name = "BeratungVorkenntnisKunde")]
        [XmlElement("BeratungVorkenntnisKunde", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich()]
        public BT_BeratungVorkenntnisKunde BeratungVorkenntnisKunde
        {
            get
            {
                // Unlike the list properties, this one has no lazy creation and returns null until
                // a value is assigned.
                return m_BeratungVorkenntnisKunde;
            }
            set
            {
                m_BeratungVorkenntnisKunde = value;
            }
        }

        /// <summary>
        ///  BeratungBeendigungVersicherung
        /// </summary>
        [DataMember(Name = "BeratungBeendigungVersicherung")]
        [XmlElement("BeratungBeendigungVersicherung", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich()]
        public BT_BeratungBeendigungVersicherung BeratungBeendigungVersicherung
        {
            get
            {
                return m_BeratungBeendigungVersicherung;
            }
            set
            {
                m_BeratungBeendigungVersicherung = value;
            }
        }

        /// <summary>
        ///  Anlass
        /// </summary>
        [DataMember(Name = "Anlass")]
        [XmlElement("Anlass", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich()]
        public BT_Anlass Anlass
        {
            get
            {
                return m_Anlass;
            }
            set
            {
                m_Anlass = value;
            }
        }

        /// <summary>
        ///  BeratungBeendigungVersicherungWeiterePersonen
        /// </summary>
        /// 
        [DataMember(Name = "BeratungBeendigungVersicherungWeiterePersonen")]
        [XmlElement("BeratungBeendigungVersicherungWeiterePersonen", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_BeratungBeendigungVersicherungWeiterePersonen> BeratungBeendigungVersicherungWeiterePersonen
        {
            get
            {
                // The same lazy pattern as Empfehlung applies, so reads never see null.
                if (m_BeratungBeendigungVersicherungWeiterePersonen == null)
                    m_BeratungBeendigungVersicherungWeiterePersonen = new BT_List<BT_BeratungBeendigungVersicherungWeiterePersonen>();
                return m_BeratungBeendigungVersicherungWeiterePersonen;
            }
            set
            {
                m_BeratungBeendigungVersicherungWeiterePersonen = value;
            }
        }

        /// <summary>
        ///  OrtUnterschriftKunde
        /// </summary>
        [DataMember(Name = "OrtUnterschriftKunde")]
        [XmlElement("OrtUnterschriftKunde", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "100")]
        public string OrtUnterschriftKunde
        {
            get
            {
                return m_OrtUnterschriftKunde;
            }
            set
            {
                // The customer's signature place is limited to 100 characters and is validated
                // only when it changes.
                if( m_OrtUnterschriftKunde != value )
                {
                    BT_Exception exception = null;
                    if( value != null && !BT_ST_Text100.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                }
                m_OrtUnterschriftKunde = value;
            }
        }

        /// <summary>
        ///  DatumUnterschriftKunde
        /// </summary>
        [XmlIgnore()]
        public DateTime? DatumUnterschriftKunde_DateTime
        {
            get
            {
                return m_DatumUnterschriftKunde_DateTime;
            }
            set
            {
                m_DatumUnterschriftKunde_DateTime = value;
            }
        }

        /// <summary>
        ///  DatumUnterschriftKunde
        /// </summary>
        [DataMember()]
        [XmlElement("DatumUnterschriftKunde", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public string DatumUnterschriftKunde
        {
            get
            {
                // Written as yyyy-MM-dd; the customer and intermediary signature dates are
                // independent fields with no order check between them.
                return ( m_DatumUnterschriftKunde_DateTime != null ) ? m_DatumUnterschriftKunde_DateTime.Value.ToString("yyyy-MM-dd") : null;
            }
            set
            {
                if( !( value is null ) )
                {
                    BT_Exception exception = null;
                    if( !BT_ST_Datum.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                    DateTime temp = new DateTime( );
                    if( DateTime.TryParse( value, out temp ) )
                        m_DatumUnterschriftKunde_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat ) );
                }
            }
        }

        /// <summary>
        /// This German-form view of the customer signature date is carried by neither serializer.
        /// </summary>
        [XmlIgnore()]
        public string DatumUnterschriftKunde_Datum
        {
            get
            {
                return ( m_DatumUnterschriftKunde_DateTime != null ) ? m_DatumUnterschriftKunde_DateTime.Value.ToString("dd.MM.yyyy") : null;
            }
            set
            {
                // A non-matching value, or null, is ignored silently.
                Regex rgxGlobalProperties = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                bool Result = (value != null) && rgxGlobalProperties.IsMatch(value);
                if(Result)
                {
                    DateTime temp = new DateTime( );
                    if( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out temp ) )
                        m_DatumUnterschriftKunde_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat ) );
                }
            }
        }

        /// <summary>
        ///  OrtUnterschriftVermittler
        /// </summary>
        [DataMember(Name = "OrtUnterschriftVermittler")]
        [XmlElement("OrtUnterschriftVermittler", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "100")]
        public string OrtUnterschriftVermittler
        {
            get
            {
                return m_OrtUnterschriftVermittler;
            }
            set
            {
                // The intermediary's signature place is limited to 100 characters, with the same
                // change-only validation.
                if( m_OrtUnterschriftVermittler != value )
                {
                    BT_Exception exception = null;
                    if( value != null && !BT_ST_Text100.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                }
                m_OrtUnterschriftVermittler = value;
            }
        }

        /// <summary>
        ///  DatumUnterschriftVermittler
        /// </summary>
        [XmlIgnore()]
        public DateTime? DatumUnterschriftVermittler_DateTime
        {
            get
            {
                return m_DatumUnterschriftVermittler_DateTime;
            }
            set
            {
                m_DatumUnterschriftVermittler_DateTime = value;
            }
        }

        /// <summary>
        ///  DatumUnterschriftVermittler
        /// </summary>
        [DataMember()]
        [XmlElement("DatumUnterschriftVermittler", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public string DatumUnterschriftVermittler
        {
            get
            {
                // Written as yyyy-MM-dd; a null field is omitted from the XML output.
                return ( m_DatumUnterschriftVermittler_DateTime != null ) ? m_DatumUnterschriftVermittler_DateTime.Value.ToString("yyyy-MM-dd") : null;
            }
            set
            {
                if( !( value is null ) )
                {
                    BT_Exception exception = null;
                    if( !BT_ST_Datum.IsValid( value, out exception ) )
                    {
                        throw exception;
                    }
                    DateTime temp = new DateTime( );
                    if( DateTime.TryParse( value, out temp ) )
                        m_DatumUnterschriftVermittler_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat ) );
                }
            }
        }

        /// <summary>
        /// This German-form view of the intermediary signature date is carried by neither
        /// serializer.
        /// </summary>
        [XmlIgnore()]
        public string DatumUnterschriftVermittler_Datum
        {
            get
            {
                return ( m_DatumUnterschriftVermittler_DateTime != null ) ? m_DatumUnterschriftVermittler_DateTime.Value.ToString("dd.MM.yyyy") : null;
            }
            set
            {
                // A non-matching value, or null, is ignored silently.
                Regex rgxGlobalProperties = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                bool Result = (value != null) && rgxGlobalProperties.IsMatch(value);
                if(Result)
                {
                    DateTime temp = new DateTime( );
                    if( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out temp ) )
                        m_DatumUnterschriftVermittler_DateTime = temp;
                    else
                        throw new BT_Exception( BT_MeldungsFactory.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat ) );
                }
            }
        }

        /// <summary>
        ///  Beratungsverzicht
        /// </summary>
        [DataMember(Name = "Beratungsverzicht")]
        [XmlElement("Beratungsverzicht", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public bool? Beratungsverzicht
        {
            // Takes three states: true, false, or null when never set, and null is written as a
            // nil element.
            get
            {
                return m_Beratungsverzicht;
            }
            set
            {
                m_Beratungsverzicht = value;
            }
        }

        #endregion

        /// <summary>
        /// Overrides the base hook and fills the record with fixed sample values: 1 January 2000
        /// for every date, false for every flag, "Test" for every text and 1.99 for both amounts.
        /// The values go through the public setters, so the text and amount validators run on them;
        /// "Test" has 4 characters and 1.99 has 2 decimals, within every limit used here.
        /// </summary>
        public override void Initialize()
        {
            // Dates are set through the _DateTime properties, which bypass the string validators
            // entirely.
            this.FolgeTermin_DateTime = new DateTime(2000, 1, 1);
            this.InteresseTerminLeben = false;
            this.InteresseTerminKranken = false;
            this.InteresseTerminSchaden = false;
            this.InteresseTermin = false;
            this.InteresseTerminBeschreibung = "Test";
            this.GespraechBeginn_DateTime = new DateTime(2000, 1, 1);
            this.GespraechEnde_DateTime = new DateTime(2000, 1, 1);
            // The double 1.99 converts to the decimal 1.99, within the 2-decimal rule of the
            // amount validator.
            this.GewuenschteAbsicherung = new decimal(1.99);
            this.Hinweise = "Test";
            this.MaximalerAufwand = new decimal(1.99);
            this.OrtDerBeratung = "Test";
            this.DatumDerBeratung_DateTime = new DateTime(2000, 1, 1);
            this.OrtDerBeratungAuswahl = "Test";
            this.OrtUnterschriftKunde = "Test";
            this.DatumUnterschriftKunde_DateTime = new DateTime(2000, 1, 1);
            this.OrtUnterschriftVermittler = "Test";
            this.DatumUnterschriftVermittler_DateTime = new DateTime(2000, 1, 1);
            this.Beratungsverzicht = false;
            // Each list is replaced by a new one holding exactly one child built with its own true
            // constructor, dropping any entries the lists held before.
            this.WeitereGespraechsTeilnehmer = new BT_List<BT_GespraechsPartner>();
            this.WeitereGespraechsTeilnehmer.Add(new BT_GespraechsPartner(true)); 
            this.BeratungBeendigungVersicherung = new BT_BeratungBeendigungVersicherung ( true);
            this.Empfehlung = new BT_List<BT_Empfehlung>();
            this.Empfehlung.Add(new BT_Empfehlung(true)); 
            this.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde ( true);
            this.BeratungBeendigungVersicherungWeiterePersonen = new BT_List<BT_BeratungBeendigungVersicherungWeiterePersonen>();
            this.BeratungBeendigungVersicherungWeiterePersonen.Add(new BT_BeratungBeendigungVersicherungWeiterePersonen(true)); 
            // Anlass is the last child created; after this line Bedarfsanalyse is the only member
            // of this class still null.
            this.Anlass = new BT_Anlass ( true);
        }
    }
}
