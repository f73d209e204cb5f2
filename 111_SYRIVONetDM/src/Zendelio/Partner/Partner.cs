using System;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    /// <summary>
    /// <para>
    /// Private Pflegepflichtversicherung
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PrivatePflegepflichtversicherung", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_PrivatePflegepflichtversicherung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        /// <summary>
        /// Speicher für die Private Pflegepflichtversicherung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_ST_BeitragsbegrenzungPflegeversicherung? m_BeitragsbegrenzungPflegeversicherung;
        
        /// <summary>
        /// Speicher für die Private Pflegepflichtversicherung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_ST_BeitragsfreiheitPflegeversicherung? m_BeitragsfreiheitPflegeversicherung;
        
        /// <summary>
        /// Speicher für die Private Pflegepflichtversicherung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_StudententarifPflegeversicherung;
        
        /// <summary>
        /// Speicher für die Private Pflegepflichtversicherung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag m_Beitrag;
        
        /// <summary>
        /// Speicher für die Private Pflegepflichtversicherung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.DateTime? m_VersichertSeit_DateTime;
        
        /// <summary>
        /// Speicher für die Private Pflegepflichtversicherung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_Versichert;
        
        /// <summary>
        /// Speicher für die Private Pflegepflichtversicherung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_VersichertBei;
        
        /// <summary>
        /// Speicher für die Private Pflegepflichtversicherung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_IstPrivate;
        
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_PrivatePflegepflichtversicherung()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_PrivatePflegepflichtversicherung.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_PrivatePflegepflichtversicherung(bool _initFlag) : 
                base(_initFlag)
        {
            // Initialize runs after the base constructor has finished, so the base part is already
            // set up when these defaults are assigned. Initialize is virtual, so a subclass
            // override runs instead.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        #region Properties
        
        /// <summary>
        /// Beitragsbegrenzung bei privater PPV.
        /// <para>Gibt an wie die Beitragsbegrenzung geregelt ist.</para>
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="BeitragsbegrenzungPflegeversicherung", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public BT_ST_BeitragsbegrenzungPflegeversicherung? BeitragsbegrenzungPflegeversicherung
        {
            get
            {
                // The enum value is nullable, and with IsNullable=true a null is written as an
                // element marked xsi:nil.
                return this.m_BeitragsbegrenzungPflegeversicherung;
            }
            set
            {
                this.m_BeitragsbegrenzungPflegeversicherung = value;
            }
        }
        
        /// <summary>
        /// Beitragsfreiheit bei privater PPV.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="BeitragsfreiheitPflegeversicherung", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public BT_ST_BeitragsfreiheitPflegeversicherung? BeitragsfreiheitPflegeversicherung
        {
            get
            {
                return this.m_BeitragsfreiheitPflegeversicherung;
            }
            set
            {
                this.m_BeitragsfreiheitPflegeversicherung = value;
            }
        }
        
        /// <summary>
        /// <para>Gibt an, ob es sich bei der privaten PPV um den Studententarif handelt.</para>
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="StudententarifPflegeversicherung", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public bool? StudententarifPflegeversicherung
        {
            get
            {
                return this.m_StudententarifPflegeversicherung;
            }
            set
            {
                this.m_StudententarifPflegeversicherung = value;
            }
        }
        
        /// <summary>
        /// Hier können Sie den Beitrag zur Verfügung stellen, welcher vom VU separat zu berechnen ist.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Beitrag", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_NichtOeffentlich()]
        public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag Beitrag
        {
            get
            {
                return this.m_Beitrag;
            }
            set
            {
                this.m_Beitrag = value;
            }
        }
        
        /// <summary>
        /// Allgemeine Getter-/Setter-Eigenschaft der VersichertSeit_DateTime
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime? VersichertSeit_DateTime
        {
            get
            {
                // This is the single stored date that VersichertSeit and VersichertSeit_Datum both
                // format and parse.
                return this.m_VersichertSeit_DateTime;
            }
            set
            {
                this.m_VersichertSeit_DateTime = value;
            }
        }
        
        /// <summary>
        /// Allgemeine Getter- bzw. Setterfunktion für VersichertSeit.
        /// </summary>
        /// <remarks>
        /// Datentyp für das Feld "VersichertSeit":
        /// <para>Datum im Format YYYY-MM-DD</para>
        /// </remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="VersichertSeit", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        public string VersichertSeit
        {
            get
            {
                // Without a date the property returns null. Because the element is declared with
                // IsNullable=false, XmlSerializer then omits the element instead of writing an
                // empty one.
                if ((this.VersichertSeit_DateTime.HasValue == true))
                {
                    System.DateTime tmpValue = this.VersichertSeit_DateTime.Value;
                    // Output is always yyyy-MM-dd, for example 2000-01-01 gives "2000-01-01". This
                    // property is the one serialized; VersichertSeit_DateTime and
                    // VersichertSeit_Datum are ignored by XmlSerializer.
                    return this.VersichertSeit_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Assigning null leaves the stored date unchanged instead of clearing it. To
                // remove the date, set VersichertSeit_DateTime to null.
                if ((value != null))
                {
                    BT_Exception ex = null;
                    // The format check through BT_ST_Datum runs before parsing, so a value it
                    // rejects raises its exception and the stored date is not touched.
                    if ((!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex) == true)))
                    {
                        throw ex;
                    }
                    System.DateTime tmpDateTime = new System.DateTime();
                    // Parsing uses DateTime.TryParse with the current culture, not an exact
                    // yyyy-MM-dd parse. A string accepted by BT_ST_Datum is therefore turned into
                    // a date by the culture's rules.
                    if ((System.DateTime.TryParse(value, out tmpDateTime) == true))
                    {
                        this.VersichertSeit_DateTime = tmpDateTime;
                    }
                    else
                    {
                        // This is reached only when BT_ST_Datum accepts the text but DateTime
                        // cannot parse it. The stored date is left unchanged.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Allgemeine Getter- bzw. Setterfunktion für VersichertSeit im deutschen Datumsformat.
        /// </summary>
        /// <remarks>
        /// <para>Datum im Format DD.MM.YYYY</para>
        /// </remarks>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string VersichertSeit_Datum
        {
            get
            {
                if ((this.VersichertSeit_DateTime.HasValue == true))
                {
                    System.DateTime tmpValue = this.VersichertSeit_DateTime.Value;
                    // For example, a stored 2000-01-01 is returned as "01.01.2000". The German
                    // date text is always derived from VersichertSeit_DateTime, so all three
                    // VersichertSeit properties share one stored value.
                    return this.VersichertSeit_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The pattern is unanchored and its dots are unescaped, so it matches any string
                // that contains two digits, a character, two digits, a character and four digits
                // anywhere inside it. For example, "01.01.2000" matches and so does
                // "x01/01/2000y". The actual date then comes from DateTime.TryParse.
                System.Text.RegularExpressions.Regex _regex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // If the value does not match the pattern, or is null, the setter does nothing:
                // the stored date stays as it was and no exception is thrown.
                if (((value != null) && _regex.IsMatch(value) == true))
                {
                    System.DateTime tmpDateTime = new System.DateTime();
                    // DateTime.TryParse uses the German culture, so "01.02.2000" means the 1st of
                    // February, as in the dd.MM.yyyy format shown by the getter, whatever the
                    // thread culture is.
                    if ((System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tmpDateTime) == true))
                    {
                        this.VersichertSeit_DateTime = tmpDateTime;
                    }
                    else
                    {
                        // A string that matches the pattern but is not a real date, such as
                        // "39.19.2000", ends up here and is reported as Error_28 with the
                        // wrong-date-format message.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Gibt an, ob bereits eine private Pflegepflichtversicherung besteht.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Versichert", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public bool? Versichert
        {
            get
            {
                return this.m_Versichert;
            }
            set
            {
                this.m_Versichert = value;
            }
        }
        
        /// <remarks>
        /// Maximale Länge des String-Wertes: 255
        /// </remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="VersichertBei", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
        public string VersichertBei
        {
            get
            {
                return this.m_VersichertBei;
            }
            set
            {
                BT_Exception ex = null;
                // The Text255 check runs only when the value changes, so re-assigning the current
                // text never throws. Null is accepted without a check and clears the field.
                if ((m_VersichertBei != value))
                {
                    if ((value != null))
                    {
                        // BT_ST_Text255 decides validity. The attribute above declares a length of
                        // 0 to 255 characters, so an empty string is within the declared range.
                        if ((!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out ex) == true)))
                        {
                            throw ex;
                        }
                    }
                }
                // The value is stored only after validation, so an invalid text never replaces the
                // previous one.
                this.m_VersichertBei = value;
            }
        }
        
        /// <summary>
        /// Gibt an, ob es sich um eine private Pflegepflichtversicherung handelt.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="IstPrivate", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public bool? IstPrivate
        {
            get
            {
                return this.m_IstPrivate;
            }
            set
            {
                this.m_IstPrivate = value;
            }
        }
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_PrivatePflegepflichtversicherung" />
        /// </summary>
        public override void Initialize()
        {
            // These are test defaults only; all flags start as false instead of null, so they are
            // written as explicit elements.
            this.StudententarifPflegeversicherung = false;
            // Only the DateTime backing field is set, so the serialized VersichertSeit becomes
            // "2000-01-01" and VersichertSeit_Datum becomes "01.01.2000".
            this.VersichertSeit_DateTime = new DateTime(2000, 1, 1);
            this.Versichert = false;
            // "Test" goes through the Text255 validation in the setter, because it differs from
            // the initial null.
            this.VersichertBei = "Test";
            this.IstPrivate = false;
            // The premium is created with true, so it carries its own default values as well.
            this.Beitrag = new Bipro.Tarifierung.BT_Beitrag(true);
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Steuerliche Daten zur Person
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Besteuerung", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_Besteuerung : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
    {
        /// <summary>
        /// Speicher für die Besteuerung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_SteuerpflichtNurInD;
        
        /// <summary>
        /// Speicher für die Besteuerung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_SteuerpflichtImAusland;
        
        /// <summary>
        /// Speicher für die Besteuerung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Basis.BT_List<BT_SteuerdatenImAusland> m_SteuerdatenImAusland;
        
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_Besteuerung()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_Besteuerung.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_Besteuerung(bool _initFlag) : 
                base(_initFlag)
        {
            // Defaults are applied only when _initFlag is true. The parameterless constructor,
            // which the serializers use, leaves every field null.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        #region Properties
        
        /// <summary>
        /// Gibt an, ob die Person nur in Deutschland steuerpflichtig ist.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SteuerpflichtNurInD", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public bool? SteuerpflichtNurInD
        {
            get
            {
                return this.m_SteuerpflichtNurInD;
            }
            set
            {
                this.m_SteuerpflichtNurInD = value;
            }
        }
        
        /// <summary>
        /// Steuerpflicht im Ausland
        /// </summary>
        /// <remarks>
        /// Maximale Länge des String-Wertes: 255
        /// </remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SteuerpflichtImAusland", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
        public string SteuerpflichtImAusland
        {
            get
            {
                return this.m_SteuerpflichtImAusland;
            }
            set
            {
                BT_Exception ex = null;
                // The same change-only rule applies: an unchanged value skips validation, and null
                // clears the field without a check.
                if ((m_SteuerpflichtImAusland != value))
                {
                    if ((value != null))
                    {
                        if ((!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out ex) == true)))
                        {
                            throw ex;
                        }
                    }
                }
                // The value is assigned only after the check has passed, so an invalid text never
                // replaces the previous one.
                this.m_SteuerpflichtImAusland = value;
            }
        }
        
        /// <summary>
        /// This list of foreign tax data is marked BT_NichtOeffentlich and is serialized as
        /// repeated SteuerdatenImAusland elements. Because the getter creates the list, an empty
        /// list produces no elements.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SteuerdatenImAusland", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_NichtOeffentlich()]
        public SYRIVO.Net.DM.Basis.BT_List<BT_SteuerdatenImAusland> SteuerdatenImAusland
        {
            get
            {
                // The list is created on first read, so this getter never returns null and callers
                // can call Add directly. An explicit null assignment is kept only until the next
                // read.
                if ((m_SteuerdatenImAusland == null))
                {
                    m_SteuerdatenImAusland = new SYRIVO.Net.DM.Basis.BT_List<BT_SteuerdatenImAusland>();
                }
                return this.m_SteuerdatenImAusland;
            }
            set
            {
                this.m_SteuerdatenImAusland = value;
            }
        }
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_Besteuerung" />
        /// </summary>
        public override void Initialize()
        {
            this.SteuerpflichtNurInD = false;
            this.SteuerpflichtImAusland = "Test";
            // A fresh list replaces any existing one, so Initialize discards earlier entries and
            // leaves exactly one default entry.
            this.SteuerdatenImAusland = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Partner.BT_SteuerdatenImAusland>();
            // The entry is built with true, so it is itself filled with its own test defaults.
            this.SteuerdatenImAusland.Add(new SYRIVO.Net.DM.Zendelio.Partner.BT_SteuerdatenImAusland(true));
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Hinterbliebener bei der Hinterbliebenenversorgung
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Hinterbliebener", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_Hinterbliebener : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
    {
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_Hinterbliebener()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_Hinterbliebener.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_Hinterbliebener(bool _initFlag) : 
                base(_initFlag)
        {
            // This type adds no fields, so Initialize has nothing to set beyond what the base
            // constructor handles.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_Hinterbliebener" />
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Angaben zu einem "Mitglied" im Sinne der Sonderwagnis-Mitglieder-Vergleichsrechung
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Mitglied", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_Mitglied : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
    {
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_Mitglied()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_Mitglied.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_Mitglied(bool _initFlag) : 
                base(_initFlag)
        {
            // Initialize is empty here; with the flag set, only the base part receives defaults.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_Mitglied" />
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Erweiterungen für versicherte Personen im PKV-Haushaltsmodell
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="HaushaltErweiterung", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_HaushaltErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
    {
        /// <summary>
        /// Speicher für die HaushaltErweiterung
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_AlterDerKinder;
        
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_HaushaltErweiterung()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_HaushaltErweiterung.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_HaushaltErweiterung(bool _initFlag) : 
                base(_initFlag)
        {
            // Defaults are set only on request, and the only field is the children's ages.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        #region Properties
        
        /// <summary>
        /// <para>Alter der im Haushalt versicherten Kinder.</para>
        /// </summary>
        /// <remarks>
        /// Maximale Länge des String-Wertes: 255
        /// </remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AlterDerKinder", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
        public string AlterDerKinder
        {
            get
            {
                return this.m_AlterDerKinder;
            }
            set
            {
                BT_Exception ex = null;
                // This setter follows the same rule: validation runs only on a changed, non-null
                // value, and null clears the children's ages.
                if ((m_AlterDerKinder != value))
                {
                    if ((value != null))
                    {
                        if ((!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out ex) == true)))
                        {
                            throw ex;
                        }
                    }
                }
                // A rejected value throws before this line, so the previous ages are kept.
                this.m_AlterDerKinder = value;
            }
        }
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_HaushaltErweiterung" />
        /// </summary>
        public override void Initialize()
        {
            this.AlterDerKinder = "Test";
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Angaben zu einem "Mitarbeiter" im Sinne der Sonderwagnis-Mitarbeitervergleichsrechnung SH
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Mitarbeitergruppe", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_Mitarbeitergruppe : BT_Personengruppenrolle
    {
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_Mitarbeitergruppe()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_Mitarbeitergruppe.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_Mitarbeitergruppe(bool _initFlag) : 
                base(_initFlag)
        {
            // BT_Mitarbeitergruppe inherits PersonengruppenID. Because Initialize is overridden
            // with an empty body, the base class's "Test" default is not applied through this
            // virtual call.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_Mitarbeitergruppe" />
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Angaben zu den "Mitgliedern" im Sinne der Sonderwagnis-Gruppenbetriebsvergleichsrechnung
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Mitglieder", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_Mitglieder : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
    {
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_Mitglieder()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_Mitglieder.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_Mitglieder(bool _initFlag) : 
                base(_initFlag)
        {
            // Initialize is empty, so an instance created with true has no member-specific
            // defaults.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_Mitglieder" />
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Beschreibung einer Personengruppe mit Gruppeneigenschaften
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Personengruppe", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_Personengruppe : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        /// <summary>
        /// Speicher für die Personengruppe
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_PersonengruppenID;
        
        /// <summary>
        /// Speicher für die Personengruppe
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int? m_AnzahlPersonen;
        
        /// <summary>
        /// Speicher für die Personengruppe
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int? m_AlterAb;
        
        /// <summary>
        /// Speicher für die Personengruppe
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int? m_AlterBis;
        
        /// <summary>
        /// Speicher für die Personengruppe
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Basis.BT_List<BT_Mitglieder> m_Mitglieder;
        
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_Personengruppe()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_Personengruppe.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_Personengruppe(bool _initFlag) : 
                base(_initFlag)
        {
            // With the flag set, the group is filled with test data, including one default member.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        #region Properties
        
        /// <summary>
        /// Bitte geben Sie den Namen der Gruppe ein, z. B.Mitarbeiter der Firma XYZ
        /// </summary>
        /// <remarks>
        /// Muss angegeben werden.
        /// 
        /// Minimale Länge des String-Wertes: 1
        /// </remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="PersonengruppenID", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_ValidAttribute(MinLaenge="1")]
        public string PersonengruppenID
        {
            get
            {
                return this.m_PersonengruppenID;
            }
            set
            {
                BT_Exception ex = null;
                // The ID is checked against BT_ST_ID only when it changes and is not null. The
                // declared minimum length is 1, and an ID that fails the check raises its
                // exception before the field is overwritten.
                if ((m_PersonengruppenID != value))
                {
                    if ((value != null))
                    {
                        if ((!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid(value, out ex) == true)))
                        {
                            throw ex;
                        }
                    }
                }
                this.m_PersonengruppenID = value;
            }
        }
        
        /// <summary>
        /// Bitte geben Sie die Anzahl aller Gruppenmitglieder an
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AnzahlPersonen", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public int? AnzahlPersonen
        {
            // The count is stored as given and is not compared with the number of entries in
            // Mitglieder.
            get
            {
                return this.m_AnzahlPersonen;
            }
            set
            {
                this.m_AnzahlPersonen = value;
            }
        }
        
        /// <summary>
        /// Bitte geben Sie als Mindestalter das Alter des bzw. der jüngsten Gruppenmitglied(er) an. Also z.B. wenn der/die jüngsten Mitglied(er) der Gruppe 25 Jahre alt sind/ist, geben sie hier also AlterAb die Zahl 25 ein.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AlterAb", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public int? AlterAb
        {
            // The age is stored without range checks; negative values and values above AlterBis
            // are accepted.
            get
            {
                return this.m_AlterAb;
            }
            set
            {
                this.m_AlterAb = value;
            }
        }
        
        /// <summary>
        /// Bitte geben Sie als Höchstalter das Alter des oder der ältesten Gruppenmitglieder an. Also z.B. wenn der/die ältesten Mitglied(er) der Gruppe 45 Jahre alt sind/ist, geben sie hier also AlterBis die Zahl 45 ein.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AlterBis", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public int? AlterBis
        {
            // There is no check against AlterAb or AnzahlPersonen; consistency is left to the
            // caller.
            get
            {
                return this.m_AlterBis;
            }
            set
            {
                this.m_AlterBis = value;
            }
        }
        
        /// <summary>
        /// The member list is marked BT_NichtOeffentlich. Each entry is written as its own
        /// Mitglieder element, and an empty list writes none.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Mitglieder", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_NichtOeffentlich()]
        public SYRIVO.Net.DM.Basis.BT_List<BT_Mitglieder> Mitglieder
        {
            get
            {
                // The list is created lazily on first read, so Mitglieder never yields null to
                // callers. Reading the property of an otherwise empty object therefore already
                // allocates an empty list.
                if ((m_Mitglieder == null))
                {
                    m_Mitglieder = new SYRIVO.Net.DM.Basis.BT_List<BT_Mitglieder>();
                }
                return this.m_Mitglieder;
            }
            set
            {
                this.m_Mitglieder = value;
            }
        }
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_Personengruppe" />
        /// </summary>
        public override void Initialize()
        {
            // "Test" has to pass BT_ST_ID, because the setter validates it like any other new
            // value.
            this.PersonengruppenID = "Test";
            // The test defaults use 1 for the count and for both age bounds, so AlterAb equals
            // AlterBis. Neither setter checks that AlterAb is not greater than AlterBis.
            this.AnzahlPersonen = 1;
            this.AlterAb = 1;
            this.AlterBis = 1;
            // Replacing the list makes Initialize idempotent in size: after any call there is
            // exactly one initialised member.
            this.Mitglieder = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Partner.BT_Mitglieder>();
            this.Mitglieder.Add(new SYRIVO.Net.DM.Zendelio.Partner.BT_Mitglieder(true));
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Rolle einer Person in einer Personengruppe, im Falle des Urlaubersonderwagnis bzw. in der Mitarbeitervergleichsrechnung.
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Personengruppenrolle", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_Personengruppenrolle : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        /// <summary>
        /// Speicher für die Personengruppenrolle
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_PersonengruppenID;
        
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_Personengruppenrolle()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_Personengruppenrolle.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_Personengruppenrolle(bool _initFlag) : 
                base(_initFlag)
        {
            // Derived types that override Initialize replace the "Test" default for
            // PersonengruppenID, because the call is virtual.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        #region Properties
        
        /// <summary>
        /// Bitte geben Sie den Namen der Gruppe ein, z. B.Mitarbeiter der Firma XYZ
        /// </summary>
        /// <remarks>
        /// Muss angegeben werden.
        /// 
        /// Minimale Länge des String-Wertes: 1
        /// </remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="PersonengruppenID", IsNullable=false, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_ValidAttribute(MinLaenge="1")]
        public string PersonengruppenID
        {
            get
            {
                return this.m_PersonengruppenID;
            }
            set
            {
                BT_Exception ex = null;
                // This uses the same rule as the group's own PersonengruppenID: only a changed,
                // non-null value is validated against BT_ST_ID.
                if ((m_PersonengruppenID != value))
                {
                    if ((value != null))
                    {
                        if ((!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid(value, out ex) == true)))
                        {
                            throw ex;
                        }
                    }
                }
                this.m_PersonengruppenID = value;
            }
        }
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_Personengruppenrolle" />
        /// </summary>
        public override void Initialize()
        {
            // This is only reached for this exact type, or for a subclass whose override calls the
            // base method.
            this.PersonengruppenID = "Test";
        }
        #endregion Methods
    }
    
    /// <summary>
    /// <para>
    /// Jahresumsatz des Mitarbeiters SH für das Jahr
    /// </para>
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Jahresumsatz", Namespace="http://services.versicherer.example/bipro/partner")]
    public class BT_Jahresumsatz : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        /// <summary>
        /// Speicher für die Jahresumsatz
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int? m_Jahr;
        
        /// <summary>
        /// Speicher für die Jahresumsatz
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private decimal? m_Umsatz;
        
        /// <summary>
        /// Der Defaultkonstruktor initialisiert das Objekt ohne Initialisierung des Inhaltes.
        /// </summary>
        public BT_Jahresumsatz()
        {
        }
        
        /// <summary>
        /// Der Konstruktor ermöglicht die Intialisierung des Objektes über <see cref="BT_Jahresumsatz.Initialize()" />
        /// </summary>
        /// <param name="_initFlag">Mit diesem <see cref="bool" /> Parameter kann angegeben werden, ob eine Initialisierung mit Default-Werten durchgeführt werden soll.</param>
        public BT_Jahresumsatz(bool _initFlag) : 
                base(_initFlag)
        {
            // With the flag set, Jahr and Umsatz receive the test defaults 1 and 1.99.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        #region Properties
        
        /// <summary>
        /// Angabe der Jahreszahl
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Jahr", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        public int? Jahr
        {
            // Jahr is stored as given; null means the year is absent.
            get
            {
                return this.m_Jahr;
            }
            set
            {
                this.m_Jahr = value;
            }
        }
        
        /// <summary>
        /// Jahresumsatz
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Umsatz", IsNullable=true, Namespace="http://services.versicherer.example/bipro/partner")]
        [BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public decimal? Umsatz
        {
            get
            {
                return this.m_Umsatz;
            }
            set
            {
                BT_Exception ex = null;
                // Validation runs only when the new value differs from the stored one, so
                // re-assigning the current amount never throws, even if it would fail the check.
                // Null skips validation and clears the amount.
                if ((!(m_Umsatz == value)))
                {
                    if ((value != null))
                    {
                        // The amount rules come from BT_ST_Betrag. The attribute above declares at
                        // most two decimal places and a maximum of 9999999999.99, so 1.99 passes,
                        // while a value such as 1.999 is outside the declared range.
                        if ((!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out ex) == true)))
                        {
                            throw ex;
                        }
                    }
                }
                // A rejected amount throws before this line, so the previous amount is kept.
                this.m_Umsatz = value;
            }
        }
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Diese Methode setzt Standarwerte in den <see cref="BT_Jahresumsatz" />
        /// </summary>
        public override void Initialize()
        {
            // This is a placeholder year for test defaults. Jahr has no range check, so any int,
            // including 1, is accepted.
            this.Jahr = 1;
            // This default has two decimal places so that it stays within the declared
            // MaxNachkommastellen of 2.
            this.Umsatz = 1.99M;
        }
        #endregion Methods
    }
}
