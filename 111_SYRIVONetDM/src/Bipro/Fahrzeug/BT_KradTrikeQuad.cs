/*
 * Models a motorcycle, trike or quad as a vehicle record for XML and data-contract serialization.
 * It adds ABS, build year, mileage, two dates and a nested usage object to what the base vehicle
 * type holds. Each date is stored once as a nullable DateTime and exposed three ways: the raw
 * value, an ISO "yyyy-MM-dd" string that is the serialized element, and an ignored "dd.MM.yyyy"
 * string for German-style entry and display. All three views read and write the same field. The
 * build year setter and the ISO string setters validate their input and throw BT_Exception when it
 * is rejected, and a true constructor flag fills placeholder values through Initialize.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <remarks />
    [SerializableAttribute()]
    [DataContractAttribute()]
    [XmlTypeAttribute(TypeName = "KradTrikeQuad", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_KradTrikeQuad : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug
    {
    
        [XmlIgnore]
        private System.Nullable<bool> m_ABS;
    
        [XmlIgnore]
        private System.Nullable<int> m_Baujahr;
    
        /// <summary>
        /// Single store for the first-registration date; the _DateTime property, the ISO string and
        /// the _Datum string all read and write this field.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_ErsteZulassungAufDenVNOderHalter_DateTime;
    
        [XmlIgnore]
        private System.Nullable<int> m_Kilometerstand;
    
        /// <summary>
        /// Single store for the date the mileage was read, shared by KilometerstandDatum_DateTime,
        /// KilometerstandDatum and KilometerstandDatum_Datum.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_KilometerstandDatum_DateTime;
    
        /// <summary>
        /// Nested usage object; it stays null until it is assigned or Initialize creates one.
        /// </summary>
        [XmlIgnore]
        private BT_KradTrikeQuadNutzung m_KradTrikeQuadNutzung;
    
        public BT_KradTrikeQuad()
            : base()
        {
        }
        
        /// <summary>
        /// With _initFlag true, the base constructor runs first and then Initialize overwrites this
        /// class's fields with placeholder values; with false, only the base constructor runs.
        /// </summary>
        public BT_KradTrikeQuad(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        /// <summary>
        /// Because IsNullable is true, a null value is written as an element marked xsi:nil rather
        /// than being left out.
        /// </summary>
        [DataMemberAttribute()]
        [XmlElement(ElementName = "ABS", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        public System.Nullable<bool> ABS
        {
            get
            {
                return this.m_ABS;
            }
            set
            {
                this.m_ABS = value;
            }
        }
        
        [DataMemberAttribute()]
        [XmlElement(ElementName = "Baujahr", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        [BT_ValidAttribute(MaxWert = "9999")]
        public System.Nullable<int> Baujahr
        {
            get
            {
                return this.m_Baujahr;
            }
            set
            {
                // Validation runs only when the value changes and is not null, so null is always
                // accepted and re-setting the current year skips BT_ST_Jahr; a rejected year
                // throws the exception IsValid handed back, and the old value stays.
                if ((this.m_Baujahr != value))
                {
                    BT_Exception hdler;
                    if (((value.HasValue == true) 
                                && (BT_ST_Jahr.IsValid(value, out hdler) == false)))
                    {
                        throw hdler;
                    }
                }
                this.m_Baujahr = value;
            }
        }
        
        /// <summary>
        /// Not serialized itself; the ISO string property below carries this value for both XML and
        /// data contracts.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<System.DateTime> ErsteZulassungAufDenVNOderHalter_DateTime
        {
            get
            {
                return this.m_ErsteZulassungAufDenVNOderHalter_DateTime;
            }
            set
            {
                this.m_ErsteZulassungAufDenVNOderHalter_DateTime = value;
            }
        }
        
        /// <summary>
        /// Serialized form of the registration date; IsNullable false means a null date leaves the
        /// element out of the XML entirely.
        /// </summary>
        [DataMemberAttribute()]
        [XmlElement(ElementName = "ErsteZulassungAufDenVNOderHalter", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = false)]
        public string ErsteZulassungAufDenVNOderHalter
        {
            get
            {
                // Example: a stored 1 January 2000 is returned as "2000-01-01", and no stored date
                // gives null.
                if ((this.m_ErsteZulassungAufDenVNOderHalter_DateTime != null))
                {
                    System.DateTime _v = this.m_ErsteZulassungAufDenVNOderHalter_DateTime.Value;
                    return this.m_ErsteZulassungAufDenVNOderHalter_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // A null value is ignored and the stored date is kept, so this setter cannot clear
                // the date; only the _DateTime property can.
                if ((value != null))
                {
                    BT_Exception hdler;
                    // BT_ST_Datum checks the string first and its own exception is thrown
                    // unchanged; parsing only happens after the string passes.
                    if ((BT_ST_Datum.IsValid(value, out hdler) == false))
                    {
                        throw hdler;
                    }
                    else
                    {
                        System.DateTime _result;
                        _result = new System.DateTime();
                        // TryParse uses the current thread culture; if it fails, a BT_Exception
                        // carrying the FalschesDatumsFormat resource message is thrown and the
                        // field keeps its old value.
                        if (System.DateTime.TryParse(value, out _result))
                        {
                            this.m_ErsteZulassungAufDenVNOderHalter_DateTime = _result;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Day-first form for entry and display; it is excluded from XML and has no DataMember.
        /// </summary>
        [XmlIgnore()]
        public string ErsteZulassungAufDenVNOderHalter_Datum
        {
            get
            {
                if ((this.m_ErsteZulassungAufDenVNOderHalter_DateTime != null))
                {
                    System.DateTime _v = this.m_ErsteZulassungAufDenVNOderHalter_DateTime.Value;
                    // Example: a stored 1 January 2000 reads as "01.01.2000".
                    return this.m_ErsteZulassungAufDenVNOderHalter_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // The pattern looks anywhere in the string for two digits, any character, two
                // digits, any character and four digits; input that is null or has no match is
                // dropped without an error, and the stored date stays as it was.
                System.Text.RegularExpressions.Regex _regex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if (value != null && _regex.IsMatch(value))
                {
                    System.DateTime _result;
                    _result = new System.DateTime();
                    // Parsing uses the German culture, so the day comes first whatever the thread's
                    // culture settings.
                    if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _result))
                    {
                        this.m_ErsteZulassungAufDenVNOderHalter_DateTime = _result;
                    }
                    else
                    {
                        // A string that fits the pattern but is no real date, such as
                        // "31.02.2020", ends here with the format exception.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Stored without any check, so any int, including zero or a negative number, is accepted.
        /// </summary>
        [DataMemberAttribute()]
        [XmlElement(ElementName = "Kilometerstand", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        public System.Nullable<int> Kilometerstand
        {
            get
            {
                return this.m_Kilometerstand;
            }
            set
            {
                this.m_Kilometerstand = value;
            }
        }
        
        [XmlIgnore()]
        public System.Nullable<System.DateTime> KilometerstandDatum_DateTime
        {
            get
            {
                return this.m_KilometerstandDatum_DateTime;
            }
            set
            {
                this.m_KilometerstandDatum_DateTime = value;
            }
        }
        
        /// <summary>
        /// Serialized mileage date, following the same scheme as ErsteZulassungAufDenVNOderHalter:
        /// ISO text, and a null date leaves the element out.
        /// </summary>
        [DataMemberAttribute()]
        [XmlElement(ElementName = "KilometerstandDatum", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = false)]
        public string KilometerstandDatum
        {
            get
            {
                if ((this.m_KilometerstandDatum_DateTime != null))
                {
                    System.DateTime _v = this.m_KilometerstandDatum_DateTime.Value;
                    return this.m_KilometerstandDatum_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // Null is ignored; any other value must pass BT_ST_Datum and then current-culture
                // parsing, and either failure throws BT_Exception.
                if ((value != null))
                {
                    BT_Exception hdler;
                    if ((BT_ST_Datum.IsValid(value, out hdler) == false))
                    {
                        throw hdler;
                    }
                    else
                    {
                        System.DateTime _result;
                        _result = new System.DateTime();
                        if (System.DateTime.TryParse(value, out _result))
                        {
                            this.m_KilometerstandDatum_DateTime = _result;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }
        
        [XmlIgnore()]
        public string KilometerstandDatum_Datum
        {
            get
            {
                if ((this.m_KilometerstandDatum_DateTime != null))
                {
                    System.DateTime _v = this.m_KilometerstandDatum_DateTime.Value;
                    return this.m_KilometerstandDatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // Input that is null or has no match leaves the mileage date unchanged without an
                // error; matching input is parsed with the German culture.
                System.Text.RegularExpressions.Regex _regex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if (value != null && _regex.IsMatch(value))
                {
                    System.DateTime _result;
                    _result = new System.DateTime();
                    if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _result))
                    {
                        this.m_KilometerstandDatum_DateTime = _result;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [DataMemberAttribute()]
        [XmlElement(ElementName = "KradTrikeQuadNutzung", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = false)]
        public BT_KradTrikeQuadNutzung KradTrikeQuadNutzung
        {
            get
            {
                return this.m_KradTrikeQuadNutzung;
            }
            set
            {
                this.m_KradTrikeQuadNutzung = value;
            }
        }
        
        /// <summary>
        /// Fills placeholders: no ABS, build year 1, both dates on 1 January 2000, mileage 1 and a
        /// usage object built with its own init flag. The build year goes through its validating
        /// setter, so BT_ST_Jahr has to accept 1 for this method to finish.
        /// </summary>
        public override void Initialize()
        {
            this.ABS = new System.Nullable<bool>(false);
            this.Baujahr = new System.Nullable<int>(1);
            this.ErsteZulassungAufDenVNOderHalter_DateTime = new System.Nullable<System.DateTime>(new System.DateTime(2000, 1, 1, 0, 0, 0));
            this.Kilometerstand = new System.Nullable<int>(1);
            this.KilometerstandDatum_DateTime = new System.Nullable<System.DateTime>(new System.DateTime(2000, 1, 1, 0, 0, 0));
            this.KradTrikeQuadNutzung = new BT_KradTrikeQuadNutzung(true);
        }
    }
}
