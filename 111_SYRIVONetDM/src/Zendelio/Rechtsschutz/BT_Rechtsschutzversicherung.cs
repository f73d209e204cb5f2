/*
 * Models a legal-protection product as a serializable data object: coded scalars for insured
 * circle, target group, scope and product property, a tariff version date, and lists of
 * deductibles, insured objects and insured persons. The tariff version lives in one nullable
 * DateTime field shared by three properties. Tarifversion exposes it to serialization as
 * yyyy-MM-dd text, Tarifversion_Datum as dd.MM.yyyy text and Tarifversion_DateTime as the raw
 * value, so a write through any one shows in the others. Lists are created lazily on read, and the
 * true-flag constructor calls Initialize to set a default version date and seed each list with one
 * initialized entry.
 */
#region using directives

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

#endregion

// ReSharper disable CheckNamespace
namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Kompositprodukt. Mögliche Produkteigenschaften: Komplettschutz, Spezialschutz,  Basisschutz, Zusatzschutz, Erweiterung.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.Xml.Serialization.XmlType(TypeName = "Rechtsschutzversicherung", Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
    public class BT_Rechtsschutzversicherung : BT_Produkt
    {
         #region Fields

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Versichertenkreis? m_Versichertenkreis;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Zielgruppe? m_Zielgruppe;

        /// <summary>
        /// This is the single store behind all three version properties. Null means no version and
        /// makes both text properties return null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private DateTime? m_Tarifversion_DateTime;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Geltungsbereich? m_Geltungsbereich;

        /// <summary>
        /// The lists stay null until a getter reads them or Initialize assigns them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung> m_Selbstbeteiligung;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_VersichertesObjekt> m_VersichertesObjekt;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_VersichertePerson> m_VersichertePerson;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Produkteigenschaft? m_Produkteigenschaft;

        #endregion

        #region Constructors ...

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_Rechtsschutzversicherung">BT_Rechtsschutzversicherung</see> class.
        /// </summary>
        public BT_Rechtsschutzversicherung()
        {
            // default Konstruktor ohne Initialisierung
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_Rechtsschutzversicherung">BT_Rechtsschutzversicherung</see> class.
        /// </summary>
        /// <param name="_initFlag">Steuert ob die Initialisierung ausgeführt wird oder nicht.</param>
        public BT_Rechtsschutzversicherung(bool _initFlag) : base(_initFlag)
        {
            // Without the flag, the version date stays null, so Tarifversion yields null and is
            // left out of the XML until something sets it.
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        #region Public Properties ...

        /// <summary>
        /// Kreis der Versicherungsnehmer (VN), siehe ST_Kundenkreis
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Versichertenkreis", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_Versichertenkreis? Versichertenkreis
        {
            get { return m_Versichertenkreis; }
            // Null is allowed and, with IsNullable=true, is written as a nil element.
            set { m_Versichertenkreis = value; }
        }

        /// <summary> 
        /// Zielgruppe der Privat- und Berufsschutzvarianten 
        ///
        /// zur weitergehenden Abgrenzung des Vertriebssegments (Privatkunden) bzw. des Gewerbesegments 
        /// nach Soll- bzw. Ist-Beiträgen je Kunde. Merkmalsausprägungen sind entsprechend der Dokumentation: 0 = Normalvariante, 1 = Einsteigervariante  
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Zielgruppe", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_Zielgruppe? Zielgruppe
        {
            get { return m_Zielgruppe; }
            set { m_Zielgruppe = value; }
        }

        /// <value>Datum der Version.</value>
        [System.Xml.Serialization.XmlIgnore]
        public DateTime? Tarifversion_DateTime { get { return m_Tarifversion_DateTime; } set { m_Tarifversion_DateTime = value; } }

        /// <summary>
        /// Tarifliche Versionierung. Typ: ST_Datum
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Tarifversion", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public String Tarifversion
        {
            // The stored date is formatted with a fixed pattern, so the default from Initialize
            // reads as "2000-01-01". Only this version property carries DataMember and XmlElement,
            // so this is the form in which the date is serialized.
            get
            {
                // Convert the DateTime? Field to string
                if (m_Tarifversion_DateTime != null)
                {
                return (m_Tarifversion_DateTime).Value.ToString("yyyy-MM-dd");
                }

                // With IsNullable=false, the XML serializer leaves the Tarifversion element out
                // when this returns null.
                return null;
            }
            // Null input is ignored and keeps the current date, so the version cannot be cleared
            // through this setter; Tarifversion_DateTime can clear it.
            set
            {
                // Convert the string value to DateType and set the property
                if (value != null)
                {
                    BT_Exception exception;
                    // BT_ST_Datum validation runs first and throws the exception it reports,
                    // leaving the stored date unchanged on failure.
                    if (BT_ST_Datum.IsValid(value, out exception) == false)
                        throw exception;

                    DateTime dt = new DateTime();
                    // DateTime.TryParse uses the current culture here. The value is stored only on
                    // success, and a failed parse raises a BT_Exception built from the
                    // FalschesDatumsFormat message, again without changing the date.
                    if (DateTime.TryParse(value, out dt)) m_Tarifversion_DateTime = dt;
                    else throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                }
            }
        }
        
        /// <summary>
        /// Versionsdatum in der Form dd.MM.yyyy.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public String Tarifversion_Datum
        {
            get
            {
                // This returns the same stored date in German day-first form, so the Initialize
                // default reads back as "01.01.2000".
                if (m_Tarifversion_DateTime != null)
                    return ((DateTime)m_Tarifversion_DateTime).ToString("dd.MM.yyyy");
                return null;
            }
            set
            {
                // The pattern is not anchored and its unescaped dots match any character, so
                // IsMatch only needs a fitting substring. For example, both "01.01.2000" and
                // "x01-01-2000" pass this check and then depend on the parse below.
                Regex rx = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                // Null input and text that does not match are silently ignored and leave the date
                // as it was.
                if ((value != null) && rx.IsMatch(value))
                {
                    // A successful de-DE parse overwrites the shared field, so Tarifversion then
                    // returns the same date as yyyy-MM-dd.
                    DateTime dt = new DateTime();
                    // Parsing uses the German culture; if it fails, error e0015 is raised.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dt)) m_Tarifversion_DateTime = dt;
                    else throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                }
            }
        }

        /// <summary>
        /// Bereichsübergreifende Erweiterung des Geltungsbereichs (ST_Geltungsbereich)
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Geltungsbereich", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_Geltungsbereich? Geltungsbereich
        {
            get { return m_Geltungsbereich; }
            set { m_Geltungsbereich = value; }
        }

        /// <summary>
        /// Produktbezogene Selbstbeteiligung
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Selbstbeteiligung", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung> Selbstbeteiligung
        {
            get
            {
                // A new empty list is returned on first read or after null was assigned, so the
                // getter never yields null.
                if (m_Selbstbeteiligung == null) { m_Selbstbeteiligung = new BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung>(); }
                return m_Selbstbeteiligung;
            }
            // The caller's list reference is stored; no copy is made.
            set { m_Selbstbeteiligung = value; }
        }

        /// <summary>
        /// Wird bei Verkehrsleistungen bzw. zur Kraftfahrtzeugversicherung benötigt.
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "VersichertesObjekt", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_VersichertesObjekt> VersichertesObjekt
        {
            get
            {
                // As with Selbstbeteiligung, a read never returns null.
                if (m_VersichertesObjekt == null) { m_VersichertesObjekt = new BT_List<BT_VersichertesObjekt>(); }
                return m_VersichertesObjekt;
            }
            set { m_VersichertesObjekt = value; }
        }

        /// <summary>
        /// Produktbezogene Beteiligte Person
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "VersichertePerson", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_VersichertePerson> VersichertePerson
        {
            get
            {
                if (m_VersichertePerson == null) { m_VersichertePerson = new BT_List<BT_VersichertePerson>(); }
                return m_VersichertePerson;
            }
            set { m_VersichertePerson = value; }
        }

        /// <summary>
        /// Produkteigenschaft des Komposits; gegebenenfalls z. B. Einsteigervariante
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Produkteigenschaft", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_Produkteigenschaft? Produkteigenschaft
        {
            get { return m_Produkteigenschaft; }
            // This is nullable like the other coded scalars, and nothing here checks it against
            // Zielgruppe or Versichertenkreis.
            set { m_Produkteigenschaft = value; }
        }

        #endregion


        #region Methods ...

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public override void Initialize()
        {
            // Setting a fixed default version through the raw property means both text properties
            // return a value afterwards instead of null.
            Tarifversion_DateTime = new DateTime(2000, 1, 1);
            Selbstbeteiligung = new BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung>();
            // Each list is replaced, not appended to, and gets one child built with true, so the
            // VersichertesObjekt entry starts with AnzahlGleichartigerObjekte 1.
            Selbstbeteiligung.Add(new SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung(true));
            VersichertePerson = new BT_List<BT_VersichertePerson>();
            VersichertePerson.Add(new BT_VersichertePerson(true));
            VersichertesObjekt = new BT_List<BT_VersichertesObjekt>();
            VersichertesObjekt.Add(new BT_VersichertesObjekt(true));
        }
        #endregion
    }
}
