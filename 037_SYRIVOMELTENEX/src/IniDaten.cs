/*
 * Defines the object shape that INI.Load deserializes MELTENEX_INI.XML into with XmlSerializer,
 * using a root name override of MELTENEX_INI. When an element is absent, the serializer leaves the
 * field initializer's value in place, so these initializers act as the defaults. INI.Load then
 * adjusts some values after reading. It generates a connection string when that string is empty,
 * resets AnzahlPipes when it is out of range, and resolves the path properties against the file
 * system. Two nested classes carry the optional Mailing and Cache sections.
 */
using System.Xml.Serialization;

namespace SYRIVO.MELTENEX
{
    /// <summary>
    /// XML shape of MELTENEX_INI.XML; the field initializers are the defaults for elements that are
    /// absent from the file.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, TypeName = "MELTENEX_INI")]
    public class IniDaten
    {
        #region private Werte

        /// <summary>
        /// INI.Load compares this value with string.Empty and generates a default connection
        /// string. An absent or empty MELTENEXConnectionstring element therefore always leads to
        /// the generated value.
        /// </summary>
        private string _constring = "";
        private bool _logjn = false;
        /// <summary>
        /// When the LogTo element is absent, logging goes to the console. LogUtil writes anything
        /// only when LogJN is true, and that is false by default.
        /// </summary>
        private LogArt _logart = LogArt.Console;
        private string _DopeUnterPfad = string.Empty;
        private string _DopeJREUnterPfad = string.Empty;
        private string _DopeJavaPfad = string.Empty;
        private int _dopetimeout = 120000;
        private int _DopeMaxZeitProVerbindungsVersuch = 300;
        private int _DopeMaxVerbindungsVersuche = 3;
        /// <summary>
        /// When this stays empty, INI.Load skips upper-casing and the %TEMP% substitution.
        /// Directory.Exists("") is false, so the path then falls back to the executable's folder
        /// plus the default subfolder.
        /// </summary>
        private string _dope_pfad = string.Empty;
        private int _maxDopeRequests = 2;
        private string _version = string.Empty;
        private string _server_name = string.Empty;
        private string _user_name = string.Empty;
        private string _server_pdf_pfad = string.Empty;
        /// <summary>
        /// This stays null unless the file has a Mailing element. INI.MailDaten returns it only
        /// when MailBeiFehler is true, so it can still be null in that case.
        /// </summary>
        private MailServerDaten _mailServerDaten;
        private CacheDaten _cacheDaten;
        private bool _mailOnError = false;
        private bool _isService = false;
        private int _DopeTimeToWaitMs = 100;

        #endregion

        #region CTOR

        /// <summary>
        /// XmlSerializer requires a public parameterless constructor to create the instance before
        /// it sets the properties.
        /// </summary>
        public IniDaten() {
        }

        #endregion

        #region public Werte

        [System.Xml.Serialization.XmlElement("LoggingJN")]
        public bool LogJN
        {
            get { return _logjn; }
            set { _logjn = value; }
        }

        [System.Xml.Serialization.XmlElement("DopeUnterPfad")]
        public string DopeUnterPfad
        {
            get { return _DopeUnterPfad; }
            set { _DopeUnterPfad = value; }
        }

        [System.Xml.Serialization.XmlElement("DopeJREUnterPfad")]
        public string DopeJREUnterPfad
        {
            get { return _DopeJREUnterPfad; }
            set { _DopeJREUnterPfad = value; }
        }

        [System.Xml.Serialization.XmlElement("DopeJavaPfad")]
        public string DopeJavaPfad
        {
            get { return _DopeJavaPfad; }
            set { _DopeJavaPfad = value; }
        }

        [System.Xml.Serialization.XmlElement("IsService")]
        public bool IsService
        {
            get { return _isService; }
            set { _isService = value; }
        }

        [System.Xml.Serialization.XmlElement("Timeout_Dope")]
        public int Timeout_Dope
        {
            get { return _dopetimeout; }
            set { _dopetimeout = value; }
        }

        [System.Xml.Serialization.XmlElement("DopeMaxZeitProVerbindungsVersuch")]
        public int DopeMaxZeitProVerbindungsVersuch
        {
            get { return _DopeMaxZeitProVerbindungsVersuch; }
            set { _DopeMaxZeitProVerbindungsVersuch = value; }
        }

        [System.Xml.Serialization.XmlElement("DopeMaxVerbindungsVersuche")]
        public int DopeMaxVerbindungsVersuche
        {
            get { return _DopeMaxVerbindungsVersuche; }
            set { _DopeMaxVerbindungsVersuche = value; }
        }

        [System.Xml.Serialization.XmlElement("MELTENEXConnectionstring")]
        public string MELTENEX_ConnectionString
        {
            get { return _constring; }
            set { _constring = value; }
        }

        [System.Xml.Serialization.XmlElement("Version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        [System.Xml.Serialization.XmlElement("Server_Name")]
        public string SERVER_Name
        {
            get { return _server_name; }
            set { _server_name = value; }
        }

        /// <summary>
        /// This property has no XmlElement attribute, so XmlSerializer maps it by its property
        /// name. The element in the file must be called DOPE_PFAD.
        /// </summary>
        public string DOPE_PFAD
        {
            get { return _dope_pfad; }
            set { _dope_pfad = value; }
        }

        [System.Xml.Serialization.XmlElement("PDF_PFAD_SERVER")]
        public string SERVER_PDF_PFAD
        {
            get { return _server_pdf_pfad; }
            set { _server_pdf_pfad = value; }
        }

        [System.Xml.Serialization.XmlElement("User_Name")]
        public string SERVER_User_Name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }

        [System.Xml.Serialization.XmlElement("LogTo")]
        public LogArt LoggingArt
        {
            get { return _logart; }
            set { _logart = value; }
        }

        /// <summary>
        /// This auto-property has no initializer, so a missing element yields 0. INI.Load replaces
        /// any value outside 1..256 with 4. For example, 0 becomes 4, 300 becomes 4, and 16 stays
        /// 16.
        /// </summary>
        [System.Xml.Serialization.XmlElement("AnzahlPipes")]
        public int AnzahlPipes { get; set; }

        [System.Xml.Serialization.XmlElement("MaxDopeRequests")]
        public int MaxDopeRequests
        {
            get { return _maxDopeRequests; }
            set { _maxDopeRequests = value; }
        }

        [System.Xml.Serialization.XmlElement("MailBeiFehler", IsNullable=false)]
        public bool MailBeiFehler
        {
            get { return _mailOnError; }
            set { _mailOnError = value; }
        }

        [System.Xml.Serialization.XmlElement("Mailing", IsNullable=false)]
        public MailServerDaten Mailing
        {
            get {return _mailServerDaten; }
            set {_mailServerDaten = value; }
        }

        [System.Xml.Serialization.XmlElement("Cache", IsNullable = false)]
        // Server-Cache
        public CacheDaten Cache
        {
            // The getter creates the section on first access, so callers such as INI.CacheDaten
            // never get null. A file without a Cache element still yields MaxEntries 100 and the
            // SimpleCache type.
            get {
                if (_cacheDaten == null)
                    _cacheDaten = new CacheDaten();
                return _cacheDaten; 
            }
            set {_cacheDaten = value; }
        }

        /// <summary>
		/// time2wait in millisec zw. der Ausgabe einzelner Bytes im Outputstream
		/// (StdOut)
		/// </summary>
        [System.Xml.Serialization.XmlElement("DopeTimeToWaitInMs")]
        public int DopeTimeToWaitInMs {
            get { return _DopeTimeToWaitMs; }
            set { _DopeTimeToWaitMs = value; }
        }

        #endregion

        #region MailServerDaten

        [System.SerializableAttribute()]
        public class MailServerDaten
        {
            #region private Werte
            
            private const string FROM = "meltenex@mail.example";
            /// <summary>
            /// A missing From element keeps the constant default. Server and To have no
            /// initializers and stay null when absent.
            /// </summary>
            private string _from = FROM;
          
            #endregion

            #region öffentliche Eigenschaften

            public string Server { get; set; }
            public string From 
            {
                get {return _from; }
                set {_from = value; }
            }
            public string To { get; set; }

            #endregion
        }
        #endregion // MailServerDaten

        #region Cache-Daten
        /// <summary>
        /// XmlSerializer reads enum values by name, so the file must contain Aus or SimpleCache
        /// exactly. Any other text makes Deserialize throw. INI.Load catches that, and m_ini keeps
        /// its previous object.
        /// </summary>
        public enum CacheEnum
        {
            Aus, SimpleCache
        }

        /// <summary>
        /// Cache-Daten für den Server, um Stammdaten vorzuhalten und Anfragen
        /// an die Ressource (Druckstueck-Ressource) u.ä. effizient beantworten zu können.
        /// </summary>
        [System.SerializableAttribute()]
        public class CacheDaten
        {
            #region private Werte
            private const int MAX_ENTRIES = 100;
            private int _maxEntries = MAX_ENTRIES;
            /// <summary>
            /// Caching is on by default. Only an explicit Aus in the file switches it off.
            /// </summary>
            private CacheEnum _cacheEnum = CacheEnum.SimpleCache;

            #endregion
            /// <summary>
            /// Die Art des Clientenseitigen Cache 
            /// </summary>
            public CacheEnum CacheArt
            {
                get { return _cacheEnum; }
                set { _cacheEnum = value; }
            }

            /// <summary>
            /// Max Anzahl von Elementen im Cache
            /// </summary>
            public int MaxEntries
            {
                // Unlike AnzahlPipes, INI.Load applies no range check to this value. It is taken
                // exactly as read.
                get { return _maxEntries; }
                set { _maxEntries = value; }
            }
        }
        #endregion
    }
}
