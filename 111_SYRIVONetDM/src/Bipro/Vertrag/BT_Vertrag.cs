/*
 * Holds one contract record and lets it be written and read by XmlSerializer,
 * DataContractSerializer and [Serializable] field serialization. Each date lives once, in a
 * nullable DateTime field, and is reached three ways that all read and write that same field: a
 * raw DateTime? property, an ISO "yyyy-MM-dd" string that is the serialized element, and a German
 * "dd.MM.yyyy" string that is never serialized. Text and date setters check input through BT_ST_*
 * checkers and throw a BT_Exception when it is rejected. List getters create an empty list on
 * first read, and the flag constructor fills a sample instance through Initialize.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen; 

namespace SYRIVO.Net.DM.Bipro.Vertrag
{
    /// <summary>
    /// XmlType makes the serialized element type "Vertrag" in the contract namespace, so the C#
    /// class name never appears in XML. DataContract limits DataContractSerializer to members
    /// marked DataMember: the string date forms, the enums, the texts and the child objects. The
    /// *_DateTime and *_Datum properties are not among them.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Vertrag", Namespace = "http://www.bipro.net/namespace/vertrag")]
    public class BT_Vertrag : BT_Objekt
    {
        #region Konstruktoren

        /// <summary>
        /// Leaves every field of this class at null, so nothing of it is serialized until a value
        /// is set. XmlSerializer needs this public parameterless constructor to create instances
        /// when it reads XML.
        /// </summary>
        public BT_Vertrag()
            : base()
        {
        }

        /// <summary>
        /// Initialiert die Klasse und alle konkreten Attribute.
        /// </summary>
        /// <param name="_initFlag">True: Initialisiert die Klasse und alle konkreten Attribute.</param>
        public BT_Vertrag(bool _initFlag)
            : base(_initFlag)
        {
            // With false, only the base class receives the flag, and the fields of this class stay
            // null, as with the parameterless constructor.
            if (_initFlag)
            {
                // Called only after base(_initFlag) has returned, and only when the flag is true.
                Initialize();
            }
        }

        #endregion

        #region Felder (alphabetisch)

        /// <summary>
        /// Backing store shared by Abgangsdatum_DateTime, Abgangsdatum and Abgangsdatum_Datum. Null
        /// means no date, and both string views then return null. Every other *_DateTime field
        /// below follows the same pattern for its own three properties.
        /// </summary>
        [XmlIgnore]
        private DateTime? m_Abgangsdatum_DateTime;

        /// <summary>
        /// Nullable, so an unset value can be told apart from the enum's default member. The
        /// Abgangsgrund property then writes it as a nil element.
        /// </summary>
        [XmlIgnore]
        private Datentypen.BT_ST_Abgangsgrund? m_Abgangsgrund;

        /// <summary>
        /// Changed only through AktenzeichenVM, which runs BT_ST_Text030 on a new non-null value
        /// before storing it.
        /// </summary>
        [XmlIgnore]
        private String m_AktenzeichenVM;

        [XmlIgnore]
        private String m_AktenzeichenVN;

        [XmlIgnore]
        private DateTime? m_Antragsdatum_DateTime;

        [XmlIgnore]
        private Datentypen.BT_ST_Antragsstatus? m_Antragsstatus;

        [XmlIgnore]
        private DateTime? m_GueltigAbDatum_DateTime;

        [XmlIgnore]
        private DateTime? m_GueltigBisDatum_DateTime;

        [XmlIgnore]
        private DateTime? m_Hauptfaelligkeit_DateTime;

        [XmlIgnore]
        private Datentypen.BT_ST_Inkassoart? m_Inkassoart;

        /// <summary>
        /// Three-state flag: null means not given. The property writes null as a nil element, not
        /// as false.
        /// </summary>
        [XmlIgnore]
        private Boolean? m_Kuendigungsklausel;

        [XmlIgnore]
        private DateTime? m_Vertragsbeginn_DateTime;

        [XmlIgnore]
        private Datentypen.BT_ST_Vertragsstatus? m_Vertragsstatus;

        [XmlIgnore]
        private Datentypen.BT_ST_Zahlungsart? m_Zahlungsart;

        [XmlIgnore]
        private Datentypen.BT_ST_Zahlungsweise? m_Zahlungsweise;


        /// <summary>
        /// The four list fields start out null and are created lazily by their property getters, so
        /// code inside this class that reads the field directly must not assume it is non-null.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Verkaufsprodukt> m_Verkaufsprodukt;

        [XmlIgnore]
        private BT_List<Allgemein.BT_Vermittler> m_Vermittler;

        [XmlIgnore]
        private BT_List<Partner.BT_Partner> m_Partner;

        [XmlIgnore]
        private BT_List<Allgemein.BT_Gegenstand> m_Gegenstand;

        /// <summary>
        /// Unlike the lists, the single child objects are not created lazily. They stay null until
        /// they are assigned or until Initialize creates them.
        /// </summary>
        [XmlIgnore]
        private Tarifierung.BT_Beitragszahler m_Beitragszahler;

        [XmlIgnore]
        private Allgemein.BT_Vertragsnummer m_Vertragsnummer;

        [XmlIgnore]
        private Tarifierung.BT_Versicherungsnehmer m_Versicherungsnehmer;

        /// <summary>
        /// Like m_Gegenstand, this list is not touched by Initialize, so a flag-initialized
        /// instance gets no sample item here, only an empty list on first read.
        /// </summary>
        [XmlIgnore]
        private Basis.BT_List<Allgemein.BT_Aktivitaet> m_Aktivitaet;

        /// <summary>
        /// Fills the instance with fixed sample data. Every date becomes 1 January 2000, both
        /// Aktenzeichen texts become "Test", the flag becomes false, and Verkaufsprodukt,
        /// Vermittler and Partner each get one freshly initialized item. The enum fields,
        /// Gegenstand and Aktivitaet are not touched and keep whatever they held before.
        /// </summary>
        public override void Initialize()
        {
            // Goes through the DateTime? property, so no string check runs. Afterwards the ISO
            // getter yields "2000-01-01" and the German getter "01.01.2000".
            Abgangsdatum_DateTime = new DateTime(2000, 1, 1);
            // Passes through the setter's BT_ST_Text030 check whenever the stored value differs
            // from "Test", for example while it is still null.
            AktenzeichenVM = "Test";
            AktenzeichenVN = "Test";
            Antragsdatum_DateTime = new DateTime(2000, 1, 1);
            GueltigAbDatum_DateTime = new DateTime(2000, 1, 1);
            GueltigBisDatum_DateTime = new DateTime(2000, 1, 1);
            Hauptfaelligkeit_DateTime = new DateTime(2000, 1, 1);
            Kuendigungsklausel = false;
            Vertragsbeginn_DateTime = new DateTime(2000, 1, 1);
            // Each list is replaced by a new one before its sample item is added, so calling
            // Initialize twice still leaves exactly one item per list.
            Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>();
            Verkaufsprodukt.Add(new BT_Verkaufsprodukt(true));
            Vermittler = new BT_List<Allgemein.BT_Vermittler>();
            Vermittler.Add(new Allgemein.BT_Vermittler(true));
            Partner = new BT_List<Partner.BT_Partner>();
            // A BT_JuristischePerson is stored in the BT_Partner list, so readers of Partner can
            // meet subtypes and not only the declared element type.
            Partner.Add(new Partner.BT_JuristischePerson(true));
            // Child objects get their own flag constructor, so their sample values are filled by
            // their own initialization.
            Beitragszahler = new Tarifierung.BT_Beitragszahler(true);
            Vertragsnummer = new Allgemein.BT_Vertragsnummer(true);
            Versicherungsnehmer = new Tarifierung.BT_Versicherungsnehmer(true);
        }
        #endregion


        #region Properties (alphabetisch)

        /// <summary>
        /// Direct access to the stored date, with the time of day kept. It bypasses every string
        /// check. XmlIgnore and the missing DataMember mean only the string form is serialized.
        /// </summary>
        [XmlIgnore]
        public DateTime? Abgangsdatum_DateTime
        {
            get { return m_Abgangsdatum_DateTime; }
            set { m_Abgangsdatum_DateTime = value; }
        }

        /// <summary>
        /// The serialized form of the date. IsNullable = false makes XmlSerializer leave the
        /// element out when the getter returns null, instead of writing a nil element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Abgangsdatum", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public String Abgangsdatum
        {
            // Uses a fixed pattern, so any time of day is dropped: a stored 5 March 2020 14:30
            // reads as "2020-03-05".
            get
            {
                if (m_Abgangsdatum_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_Abgangsdatum_DateTime;
                    return tmpDate.ToString("yyyy-MM-dd");
                }
                else
                    return null;
            }
            // Null is ignored and leaves the stored date unchanged, so this property cannot clear
            // a date. Only Abgangsdatum_DateTime = null does that.
            set
            {
                if (value != null)
                {
                    BT_Exception lFehler;
                    // BT_ST_Datum checks first. If it rejects the value, its out error is thrown
                    // as is, so callers see that checker's message, and the stored date stays as
                    // it was.
                    Boolean blnWert = BT_ST_Datum.IsValid(value, out lFehler);
                    if (!blnWert)
                    {
                        throw lFehler;
                    }
                    else
                    {
                        DateTime tmpValue = new DateTime();
                        // Parsed with the current thread culture, unlike the German setter. The
                        // message below appears only when BT_ST_Datum accepted a string that
                        // TryParse still cannot read.
                        if (DateTime.TryParse(value, out tmpValue))
                        {
                            // A plain date string parses to midnight, so "2020-03-05" is stored as
                            // 5 March 2020 00:00.
                            m_Abgangsdatum_DateTime = tmpValue;
                        }
                        else
                        {
                            // The error is built through the shared message factory singleton,
                            // with kind Fehler and the FalschesDatumsFormat resource text. The
                            // stored date is not changed.
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// German view of the same field. XmlIgnore and the missing DataMember keep it out of every
        /// serialized form.
        /// </summary>
        [XmlIgnore]
        public String Abgangsdatum_Datum
        {
            get
            {
                if (m_Abgangsdatum_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_Abgangsdatum_DateTime;
                    // Example: a stored 5 March 2020 reads as "05.03.2020".
                    return tmpDate.ToString("dd.MM.yyyy");
                }
                else
                    return null;
            }
            set
            {
                // The pattern is not anchored and its dots match any character. It only needs two
                // digits, a character, two digits, a character and four digits somewhere in the
                // text. So "5.3.2020" does not match and is ignored, while "05-03-2020" matches
                // and goes on to TryParse.
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                // A value that does not match, or null, is silently ignored and the stored date
                // stays unchanged, as in the ISO setter.
                if (value != null && regex.IsMatch(value))
                {
                    DateTime tmpValue = new DateTime();
                    // Parsed with the German culture whatever the current culture is, so
                    // "01.02.2020" always means 1 February.
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpValue))
                    {
                        // A match such as "05.03.2020" is stored as 5 March 2020 00:00, so
                        // Abgangsdatum then reads "2020-03-05".
                        m_Abgangsdatum_DateTime = tmpValue;
                    }
                    else
                    {
                        // Reached when the text fits the pattern but is no real date, for example
                        // "39.19.2020". Its digits satisfy [0-3][0-9] and [0-1][0-9], but day 39
                        // does not exist, so this throws instead of being ignored.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// IsNullable = true makes XmlSerializer write a nil element when the value is null, rather
        /// than leaving the element out.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Abgangsgrund", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = true)]
        public Datentypen.BT_ST_Abgangsgrund? Abgangsgrund
        {
            get { return m_Abgangsgrund; }
            set { m_Abgangsgrund = value; }
        }

        /// <summary>
        /// BT_Valid records the 0 to 30 length bounds as metadata. The setter checks the value
        /// itself through BT_ST_Text030.
        /// </summary>
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        [DataMember]
        [XmlElement(ElementName = "AktenzeichenVM", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public String AktenzeichenVM
        {
            get { return m_AktenzeichenVM; }
            set
            {
                // The check runs only for a non-null value that differs from the stored one. Null,
                // or the value already stored, goes to the plain assignment in the else branch. So
                // null clears the field without any check.
                if ((m_AktenzeichenVM != value) && value != null)
                {
                    BT_Exception lFehler = null;
                    Boolean blnWert = BT_ST_Text030.IsValid(value, out lFehler);
                    if (blnWert == true)
                    {
                        m_AktenzeichenVM = value;
                    }
                    else
                    {
                        // The checker's error is thrown and the previous value stays in place.
                        throw lFehler;
                    }
                }
                else
                    m_AktenzeichenVM = value;
            }
        }

        /// <summary>
        /// Same rules as AktenzeichenVM: null clears the field, and any other new value must pass
        /// BT_ST_Text030 or the setter throws.
        /// </summary>
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        [DataMember]
        [XmlElement(ElementName = "AktenzeichenVN", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public String AktenzeichenVN
        {
            get { return m_AktenzeichenVN; }
            set
            {
                if ((m_AktenzeichenVN != value) && value != null)
                {
                    BT_Exception lFehler = null;
                    Boolean blnWert = BT_ST_Text030.IsValid(value, out lFehler);
                    if (blnWert == true)
                    {
                        m_AktenzeichenVN = value;
                    }
                    else
                    {
                        throw lFehler;
                    }
                }
                else
                    m_AktenzeichenVN = value;
            }
        }

        /// <summary>
        /// Raw access to the stored application date, with no check. It shares its field with
        /// Antragsdatum and Antragsdatum_Datum, as in the Abgangsdatum group.
        /// </summary>
        [XmlIgnore]
        public DateTime? Antragsdatum_DateTime
        {
            get { return m_Antragsdatum_DateTime; }
            set { m_Antragsdatum_DateTime = value; }
        }

        /// <summary>
        /// Same ISO rules as Abgangsdatum. Null is ignored, a BT_ST_Datum rejection is rethrown,
        /// and anything else is parsed with the current culture and stored at midnight.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Antragsdatum", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public String Antragsdatum
        {
            get
            {
                if (m_Antragsdatum_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_Antragsdatum_DateTime;
                    return tmpDate.ToString("yyyy-MM-dd");
                }
                else
                    return null;
            }
            // Null cannot clear this date. Only Antragsdatum_DateTime = null does.
            set
            {
                if (value != null)
                {
                    BT_Exception lFehler;
                    Boolean blnWert = BT_ST_Datum.IsValid(value, out lFehler);
                    if (!blnWert)
                    {
                        throw lFehler;
                    }
                    else
                    {
                        DateTime tmpValue = new DateTime();
                        if (DateTime.TryParse(value, out tmpValue))
                        {
                            m_Antragsdatum_DateTime = tmpValue;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// German view of the application date. It uses the same pattern check and de-DE parsing as
        /// Abgangsdatum_Datum: text that does not match is ignored, and matching text that is no
        /// real date throws.
        /// </summary>
        [XmlIgnore]
        public String Antragsdatum_Datum
        {
            get
            {
                if (m_Antragsdatum_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_Antragsdatum_DateTime;
                    return tmpDate.ToString("dd.MM.yyyy");
                }
                else
                    return null;
            }
            set
            {
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && regex.IsMatch(value))
                {
                    DateTime tmpValue = new DateTime();
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpValue))
                    {
                        m_Antragsdatum_DateTime = tmpValue;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Nullable enum, written as a nil element when it is unset.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Antragsstatus", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = true)]
        public Datentypen.BT_ST_Antragsstatus? Antragsstatus
        {
            get { return m_Antragsstatus; }
            set { m_Antragsstatus = value; }
        }

        /// <summary>
        /// Start of validity. It and GueltigBisDatum are set independently, and nothing in this
        /// class compares the two.
        /// </summary>
        [XmlIgnore]
        public DateTime? GueltigAbDatum_DateTime
        {
            get { return m_GueltigAbDatum_DateTime; }
            set { m_GueltigAbDatum_DateTime = value; }
        }

        /// <summary>
        /// ISO form of the validity start, with the same getter format and setter rules as
        /// Abgangsdatum.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "GueltigAbDatum", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public String GueltigAbDatum
        {
            get
            {
                if (m_GueltigAbDatum_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_GueltigAbDatum_DateTime;
                    return tmpDate.ToString("yyyy-MM-dd");
                }
                else
                    return null;
            }
            // Null is ignored here. A value passes BT_ST_Datum first and is then parsed with the
            // current culture.
            set
            {
                if (value != null)
                {
                    BT_Exception lFehler;
                    Boolean blnWert = BT_ST_Datum.IsValid(value, out lFehler);
                    if (!blnWert)
                    {
                        throw lFehler;
                    }
                    else
                    {
                        DateTime tmpValue = new DateTime();
                        if (DateTime.TryParse(value, out tmpValue))
                        {
                            m_GueltigAbDatum_DateTime = tmpValue;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// German form of the validity start. Same pattern, de-DE parsing and ignore-or-throw
        /// behaviour as Abgangsdatum_Datum.
        /// </summary>
        [XmlIgnore]
        public String GueltigAbDatum_Datum
        {
            get
            {
                if (m_GueltigAbDatum_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_GueltigAbDatum_DateTime;
                    return tmpDate.ToString("dd.MM.yyyy");
                }
                else
                    return null;
            }
            set
            {
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && regex.IsMatch(value))
                {
                    DateTime tmpValue = new DateTime();
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpValue))
                    {
                        m_GueltigAbDatum_DateTime = tmpValue;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Raw access to the end of validity, with the time of day kept and no check.
        /// </summary>
        [XmlIgnore]
        public DateTime? GueltigBisDatum_DateTime
        {
            get { return m_GueltigBisDatum_DateTime; }
            set { m_GueltigBisDatum_DateTime = value; }
        }

        /// <summary>
        /// ISO form of the validity end. For example, a stored 31 December 2021 reads as
        /// "2021-12-31", and null leaves the element out.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "GueltigBisDatum", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public String GueltigBisDatum
        {
            get
            {
                if (m_GueltigBisDatum_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_GueltigBisDatum_DateTime;
                    return tmpDate.ToString("yyyy-MM-dd");
                }
                else
                    return null;
            }
            // Same flow as the other ISO setters: null is ignored, and a rejected value throws,
            // leaving the stored date unchanged.
            set
            {
                if (value != null)
                {
                    BT_Exception lFehler;
                    Boolean blnWert = BT_ST_Datum.IsValid(value, out lFehler);
                    if (!blnWert)
                    {
                        throw lFehler;
                    }
                    else
                    {
                        DateTime tmpValue = new DateTime();
                        if (DateTime.TryParse(value, out tmpValue))
                        {
                            m_GueltigBisDatum_DateTime = tmpValue;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// German form of the validity end. "31.12.2021" stores 31 December 2021 00:00, and "31/12"
        /// is ignored because it lacks the four-digit year.
        /// </summary>
        [XmlIgnore]
        public String GueltigBisDatum_Datum
        {
            get
            {
                if (m_GueltigBisDatum_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_GueltigBisDatum_DateTime;
                    return tmpDate.ToString("dd.MM.yyyy");
                }
                else
                    return null;
            }
            set
            {
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && regex.IsMatch(value))
                {
                    DateTime tmpValue = new DateTime();
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpValue))
                    {
                        m_GueltigBisDatum_DateTime = tmpValue;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Raw access to the main due date, which shares its field with the two string views below.
        /// </summary>
        [XmlIgnore]
        public DateTime? Hauptfaelligkeit_DateTime
        {
            get { return m_Hauptfaelligkeit_DateTime; }
            set { m_Hauptfaelligkeit_DateTime = value; }
        }

        /// <summary>
        /// ISO form of the main due date, with the same rules as Abgangsdatum.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Hauptfaelligkeit", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public String Hauptfaelligkeit
        {
            get
            {
                if (m_Hauptfaelligkeit_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_Hauptfaelligkeit_DateTime;
                    return tmpDate.ToString("yyyy-MM-dd");
                }
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    BT_Exception lFehler;
                    Boolean blnWert = BT_ST_Datum.IsValid(value, out lFehler);
                    if (!blnWert)
                    {
                        throw lFehler;
                    }
                    else
                    {
                        DateTime tmpValue = new DateTime();
                        if (DateTime.TryParse(value, out tmpValue))
                        {
                            m_Hauptfaelligkeit_DateTime = tmpValue;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// German form of the main due date, with the same rules as Abgangsdatum_Datum.
        /// </summary>
        [XmlIgnore]
        public String Hauptfaelligkeit_Datum
        {
            get
            {
                if (m_Hauptfaelligkeit_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_Hauptfaelligkeit_DateTime;
                    return tmpDate.ToString("dd.MM.yyyy");
                }
                else
                    return null;
            }
            set
            {
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && regex.IsMatch(value))
                {
                    DateTime tmpValue = new DateTime();
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpValue))
                    {
                        m_Hauptfaelligkeit_DateTime = tmpValue;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Nullable enum. Null is written as a nil element, and no check runs on assignment.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Inkassoart", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = true)]
        public Datentypen.BT_ST_Inkassoart? Inkassoart
        {
            get { return m_Inkassoart; }
            set { m_Inkassoart = value; }
        }

        /// <summary>
        /// Null is written as a nil element, so an unset flag stays distinct from false after a
        /// round trip.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Kuendigungsklausel", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = true)]
        public Boolean? Kuendigungsklausel
        {
            get { return m_Kuendigungsklausel; }
            set { m_Kuendigungsklausel = value; }
        }

        /// <summary>
        /// Raw access to the contract start date, with no check.
        /// </summary>
        [XmlIgnore]
        public DateTime? Vertragsbeginn_DateTime
        {
            get { return m_Vertragsbeginn_DateTime; }
            set { m_Vertragsbeginn_DateTime = value; }
        }

        /// <summary>
        /// ISO form of the contract start. The getter drops the time of day, and the setter ignores
        /// null.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Vertragsbeginn", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public String Vertragsbeginn
        {
            get
            {
                if (m_Vertragsbeginn_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_Vertragsbeginn_DateTime;
                    return tmpDate.ToString("yyyy-MM-dd");
                }
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    BT_Exception lFehler;
                    Boolean blnWert = BT_ST_Datum.IsValid(value, out lFehler);
                    if (!blnWert)
                    {
                        throw lFehler;
                    }
                    else
                    {
                        DateTime tmpValue = new DateTime();
                        if (DateTime.TryParse(value, out tmpValue))
                        {
                            m_Vertragsbeginn_DateTime = tmpValue;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// German form of the contract start, with the same pattern check and de-DE parsing as the
        /// other *_Datum setters.
        /// </summary>
        [XmlIgnore]
        public String Vertragsbeginn_Datum
        {
            get
            {
                if (m_Vertragsbeginn_DateTime != null)
                {
                    DateTime tmpDate = (DateTime)this.m_Vertragsbeginn_DateTime;
                    return tmpDate.ToString("dd.MM.yyyy");
                }
                else
                    return null;
            }
            set
            {
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && regex.IsMatch(value))
                {
                    DateTime tmpValue = new DateTime();
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpValue))
                    {
                        m_Vertragsbeginn_DateTime = tmpValue;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Nullable enum with a nil element for null. Any value of the enum type is accepted as is.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Vertragsstatus", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = true)]
        public Datentypen.BT_ST_Vertragsstatus? Vertragsstatus
        {
            get { return m_Vertragsstatus; }
            set { m_Vertragsstatus = value; }
        }

        /// <summary>
        /// Nullable enum with a nil element for null. The setter stores the value without checking
        /// it.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Zahlungsart", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = true)]
        public Datentypen.BT_ST_Zahlungsart? Zahlungsart
        {
            get { return m_Zahlungsart; }
            set { m_Zahlungsart = value; }
        }

        /// <summary>
        /// Nullable enum with a nil element for null. The setter stores the value without checking
        /// it.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Zahlungsweise", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = true)]
        public Datentypen.BT_ST_Zahlungsweise? Zahlungsweise
        {
            get { return m_Zahlungsweise; }
            set { m_Zahlungsweise = value; }
        }

        
        /// <summary>
        /// The first read while the field is null creates and keeps an empty list, so callers can
        /// call Add without testing for null.
        /// </summary>
        [DataMember]
        [XmlElement("Verkaufsprodukt", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public BT_List<Tarifierung.BT_Verkaufsprodukt> Verkaufsprodukt
        {
            get
            {
                // Reading therefore has a side effect: it allocates a list and stores it in the
                // field.
                if (m_Verkaufsprodukt == null)
                {
                    m_Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>();
                }

                return m_Verkaufsprodukt;
            }
            // Null may be assigned. The next read replaces it with a new empty list, so the getter
            // never returns null.
            set { m_Verkaufsprodukt = value; }
        }

        /// <summary>
        /// Same lazy pattern as Verkaufsprodukt. Initialize puts one sample BT_Vermittler here.
        /// </summary>
        [DataMember]
        [XmlElement("Vermittler", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public BT_List<Allgemein.BT_Vermittler> Vermittler
        {
            get
            {
                if (m_Vermittler == null)
                {
                    m_Vermittler = new BT_List<Allgemein.BT_Vermittler>();
                }

                return m_Vermittler;
            }
            set { m_Vermittler = value; }
        }

        /// <summary>
        /// Same lazy pattern. The declared element type is BT_Partner, but items can be subtypes
        /// such as BT_JuristischePerson.
        /// </summary>
        [DataMember]
        [XmlElement("Partner", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public BT_List<Partner.BT_Partner> Partner
        {
            get
            {
                if (m_Partner == null)
                {
                    m_Partner = new BT_List<Partner.BT_Partner>();
                }

                return m_Partner;
            }
            set { m_Partner = value; }
        }

        /// <summary>
        /// Same lazy pattern. Initialize does not touch this list, so it stays empty until items
        /// are added.
        /// </summary>
        [DataMember]
        [XmlElement("Gegenstand", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public BT_List<Allgemein.BT_Gegenstand> Gegenstand
        {
            get
            {
                if (m_Gegenstand == null)
                {
                    m_Gegenstand = new BT_List<Allgemein.BT_Gegenstand>();
                }

                return m_Gegenstand;
            }
            set { m_Gegenstand = value; }
        }

        /// <summary>
        /// Not lazy: reads return null until a value is assigned or Initialize runs, so callers
        /// must test for null.
        /// </summary>
        [DataMember]
        [XmlElement("Beitragszahler", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public Tarifierung.BT_Beitragszahler Beitragszahler
        {
            get { return m_Beitragszahler; }
            set { m_Beitragszahler = value; }
        }

        /// <summary>
        /// Not lazy: returns null until it is set.
        /// </summary>
        [DataMember]
        [XmlElement("Vertragsnummer", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public Allgemein.BT_Vertragsnummer Vertragsnummer
        {
            get { return m_Vertragsnummer; }
            set { m_Vertragsnummer = value; }
        }

        /// <summary>
        /// Not lazy: returns null until it is set or Initialize creates a sample one.
        /// </summary>
        [DataMember]
        [XmlElement("Versicherungsnehmer", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public Tarifierung.BT_Versicherungsnehmer Versicherungsnehmer
        {
            get { return m_Versicherungsnehmer; }
            set { m_Versicherungsnehmer = value; }
        }

        
        /// <summary>
        /// Same lazy pattern as Verkaufsprodukt. Initialize does not touch this list either.
        /// </summary>
        [DataMember]
        [XmlElement("Aktivitaet", Namespace = "http://www.bipro.net/namespace/vertrag", IsNullable = false)]
        public Basis.BT_List<Allgemein.BT_Aktivitaet> Aktivitaet
        {
            get
            {
                if (m_Aktivitaet == null)
                {
                    m_Aktivitaet = new BT_List<Allgemein.BT_Aktivitaet>();
                }

                return m_Aktivitaet;
            }
            // Null may be assigned. The next read gives a fresh empty list.
            set { m_Aktivitaet = value; }
        }

        #endregion
    }
}
