/*
 * Records free state health-care coverage: a provider name, an insured-from date, an insured-until
 * date and an insured flag. Each date lives once as a nullable DateTime and is exposed three ways:
 * as the raw DateTime, as a yyyy-MM-dd string that is the only form serialized, and as a German
 * dd.MM.yyyy string. All three views read and write the same field, so setting any one of them
 * changes what the other two return. The string setters validate and parse before storing, and
 * none of them can clear a date; only the DateTime property accepts null.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System;
    using System.Text.RegularExpressions;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Properties;
    
    /// <summary>
    /// Freie Heilfürsorge.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="FreieHeilfuersorge", Namespace="http://services.evrador.de/bipro/zendelio-partner")]
    public class BT_FreieHeilfuersorge : BT_Objekt
    {
        /// <summary>
        /// Backing field for HeilfuersorgeName; the setter checks it as length-limited text before
        /// storing.
        /// </summary>
        [XmlIgnore()]
        private string m_HeilfuersorgeName;
        
        /// <summary>
        /// The single store for the insured-from date, shared by VersichertSeit_DateTime,
        /// VersichertSeit and VersichertSeit_Datum.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.DateTime> m_VersichertSeit_DateTime;
        
        /// <summary>
        /// The single store for the insured-until date, shared by three properties in the same way
        /// as m_VersichertSeit_DateTime.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.DateTime> m_VersichertBis_DateTime;
        
        [XmlIgnore()]
        private System.Nullable<System.Boolean> m_Versichert;
        
        /// <summary>
        /// Standardkonstruktor der BT_FreieHeilfuersorge-Klasse.
        /// </summary>
        public BT_FreieHeilfuersorge()
        {
        }
        
        /// <summary>
        /// Standardkonstruktor der BT_FreieHeilfuersorge-Klasse.
        /// </summary>
        public BT_FreieHeilfuersorge(bool _initFlag) : 
                base(_initFlag)
        {
            // Initialize runs only after the base constructor has handled the same flag.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        /// <summary>
        /// IsNullable=false means a null name is left out of the XML instead of being written as
        /// nil.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="HeilfuersorgeName", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        [BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
        public string HeilfuersorgeName
        {
            get
            {
                return this.m_HeilfuersorgeName;
            }
            set
            {
                // Validation runs only for a new non-null value; assigning null or the current
                // text skips BT_ST_Text255.IsValid and is stored directly.
                if (((this.m_HeilfuersorgeName != value) 
                            && (value != null)))
                {
                    BT_Exception exception;
                    // On failure the exception from BT_ST_Text255.IsValid is thrown and the old
                    // name stays.
                    if ((BT_ST_Text255.IsValid(value, out exception) == false))
                    {
                        throw exception;
                    }
                }
                this.m_HeilfuersorgeName = value;
            }
        }
        
        /// <summary>
        /// Gives raw access to the date without any checks, and it is the only way to set the date
        /// back to null. It is kept out of the XML, where VersichertSeit carries the value.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<System.DateTime> VersichertSeit_DateTime
        {
            get
            {
                return this.m_VersichertSeit_DateTime;
            }
            set
            {
                this.m_VersichertSeit_DateTime = value;
            }
        }
        
        [DataMember()]
        [XmlElement(ElementName="VersichertSeit", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public string VersichertSeit
        {
            get
            {
                // A stored 1 March 2021 gives "2021-03-01". When no date is stored the getter
                // returns null, so the element is omitted from the XML.
                if ((this.m_VersichertSeit_DateTime.HasValue == true))
                {
                    return this.m_VersichertSeit_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A null value leaves the stored date unchanged, so a missing element during
                // deserialization keeps any date already set.
                if ((value != null))
                {
                    BT_Exception exception;
                    // BT_ST_Datum.IsValid is checked first and its exception is thrown unchanged;
                    // the text is parsed only after it passes.
                    if ((BT_ST_Datum.IsValid(value, out exception) == false))
                    {
                        throw exception;
                    }
                    DateTime datum;
                    datum = new DateTime();
                    // Parses with the current thread culture, so "2021-03-01" becomes 1 March 2021
                    // and reads back unchanged from the getter. If parsing still fails, a
                    // BT_Exception with the FalschesDatumsFormat message is thrown and the date is
                    // not changed.
                    if (DateTime.TryParse(value, out datum))
                    {
                        this.m_VersichertSeit_DateTime = new System.Nullable<System.DateTime>(datum);
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [XmlIgnore()]
        public string VersichertSeit_Datum
        {
            get
            {
                // Returns the same stored date in German order, so 1 March 2021 reads
                // "01.03.2021".
                if ((this.m_VersichertSeit_DateTime.HasValue == true))
                {
                    return this.m_VersichertSeit_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The pattern is not anchored and its dots match any character. It only requires
                // two digits, any character, two digits, any character and four digits somewhere
                // in the text. Input that fails it, such as "2021-03-15", is ignored without an
                // exception and the old date stays.
                Regex datumsMuster = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // A null value is ignored as well; it does not clear the date.
                if ((value != null) && datumsMuster.IsMatch(value))
                {
                    DateTime datum;
                    datum = new DateTime();
                    // Parses with the de-DE culture whatever the current culture is, so
                    // "15.03.2021" stores 15 March 2021, which VersichertSeit then returns as
                    // "2021-03-15". Text that matches the pattern but is no real date, such as
                    // "31.02.2021", ends in the FalschesDatumsFormat exception.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out datum))
                    {
                        this.m_VersichertSeit_DateTime = new System.Nullable<System.DateTime>(datum);
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives unchecked raw access to the insured-until date and is the only way to clear it.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<System.DateTime> VersichertBis_DateTime
        {
            get
            {
                return this.m_VersichertBis_DateTime;
            }
            set
            {
                this.m_VersichertBis_DateTime = value;
            }
        }
        
        [DataMember()]
        [XmlElement(ElementName="VersichertBis", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public string VersichertBis
        {
            get
            {
                if ((this.m_VersichertBis_DateTime.HasValue == true))
                {
                    return this.m_VersichertBis_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Follows the same rules as VersichertSeit: null keeps the stored date, and
                // BT_ST_Datum.IsValid runs before the culture-dependent parse.
                if ((value != null))
                {
                    BT_Exception exception;
                    if ((BT_ST_Datum.IsValid(value, out exception) == false))
                    {
                        throw exception;
                    }
                    DateTime datum;
                    datum = new DateTime();
                    if (DateTime.TryParse(value, out datum))
                    {
                        this.m_VersichertBis_DateTime = new System.Nullable<System.DateTime>(datum);
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [XmlIgnore()]
        public string VersichertBis_Datum
        {
            get
            {
                if ((this.m_VersichertBis_DateTime.HasValue == true))
                {
                    // Returns the German form of the insured-until date, or null when none is
                    // stored.
                    return this.m_VersichertBis_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Uses the same loose pattern as VersichertSeit_Datum: non-matching text is
                // dropped silently, and matching text is parsed with de-DE.
                Regex datumsMuster = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if ((value != null) && datumsMuster.IsMatch(value))
                {
                    DateTime datum;
                    datum = new DateTime();
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out datum))
                    {
                        this.m_VersichertBis_DateTime = new System.Nullable<System.DateTime>(datum);
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Kept nullable so that an unknown state, written as nil, stays apart from false.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="Versichert", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public System.Nullable<System.Boolean> Versichert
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
        
        /// <summary>
        /// Fills sample values. The name goes through its validating setter, while both dates are
        /// set to 1 January 2000 through the unchecked DateTime properties, so the serialized
        /// elements read "2000-01-01".
        /// </summary>
        public override void Initialize()
        {
            this.HeilfuersorgeName = "Test";
            this.VersichertSeit_DateTime = new System.Nullable<System.DateTime>(new System.DateTime(2000, 1, 1));
            this.VersichertBis_DateTime = new System.Nullable<System.DateTime>(new System.DateTime(2000, 1, 1));
            this.Versichert = new System.Nullable<bool>(false);
        }
    }
}
