/*
 * Holds one PPV element of the kranken XML namespace: a nullable BT_ST_PPVHoechstbeitrag value,
 * two dates, three income flags, a BT_Zeitraum and two BT_Versicherungsunternehmen references,
 * each kept in a private field behind a property. Each date lives once in a nullable DateTime
 * field and is exposed three ways: as a DateTime?, as a yyyy-MM-dd string that the serializers
 * use, and as a dd.MM.yyyy display string. Both string setters parse into the same field, so
 * writing either one changes what the other two return. Only the constructor called with true
 * fills the fields, through Initialize; Beitragsbegrenzung stays null even then.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
    /// <summary>
    /// The class can be serialized by XmlSerializer, under the type name PPV, and by
    /// DataContractSerializer. The DateTime? properties are XmlIgnore-d, so dates reach XML only as
    /// strings.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PPV", Namespace = "http://www.bipro.net/namespace/kranken")]
    public class BT_PPV : BT_Objekt
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_ST_PPVHoechstbeitrag? m_Beitragsbegrenzung;
        
        /// <summary>
        /// This is the single store for the Beginn date. Beginn, Beginn_Datum and Beginn_DateTime
        /// all read and write this field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private DateTime? m_Beginn_DateTime;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_EinkommenEinesEhegattenKleinerGrenze;
        
        /// <summary>
        /// This is the single store for the EhegatteVersichertSeit date, shared by its three
        /// properties in the same way as the Beginn date.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private DateTime? m_EhegatteVersichertSeit_DateTime;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_EinkommenKindKleinerGrenze;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_EinkommenBehinderterKleinerGrenze;
        
        /// <summary>
        /// The reference fields stay null after the parameterless constructor. Only Initialize
        /// creates instances for them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_Zeitraum m_ZeitraumWehrZivildienst;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_Versicherungsunternehmen m_VUEhegatte;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_Versicherungsunternehmen m_VUErziehungsberechtigter;
        
        /// <summary>
        /// <para>BT_PPV</para>
        /// </summary>
        public BT_PPV()
        {
        }

        /// <summary>
        /// <para>BT_PPV</para>
        /// </summary>
        public BT_PPV(bool _initFlag) : 
                base(_initFlag)
        {
            // Passing true runs Initialize after the base constructor has run. Passing false
            // leaves the fields of this class as null as the parameterless constructor does.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        
        /// <summary>
        /// IsNullable is true, so XmlSerializer writes a null value as an empty element marked
        /// xsi:nil instead of leaving it out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Beitragsbegrenzung",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_ST_PPVHoechstbeitrag? Beitragsbegrenzung
        {
            get
            {
                return this.m_Beitragsbegrenzung;
            }
            set
            {
                this.m_Beitragsbegrenzung = value;
            }
        }
        
        
        /// <summary>
        /// This gives direct access to the stored date with no format check. Setting null here is
        /// the only way to clear the date, because both string setters ignore null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime? Beginn_DateTime
        {
            get
            {
                return this.m_Beginn_DateTime;
            }
            set
            {
                this.m_Beginn_DateTime = value;
            }
        }
        
        
        /// <summary>
        /// IsNullable is false, so while no date is stored the getter returns null and the element
        /// is left out of the XML.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Beginn",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public string Beginn
        {
            get
            {
                if (this.m_Beginn_DateTime.HasValue)
                {
                    // Only the date part is written. A stored 1 January 2000 becomes 2000-01-01,
                    // and any time of day is dropped.
                    return this.m_Beginn_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // Null is ignored, so assigning null keeps the current date instead of clearing
                // it.
                if ((value != null))
                {
                    // BT_ST_Datum.IsValid checks the text first. When it rejects the text, the
                    // exception it hands back is thrown as is and the field keeps its old value.
                    if ((!BT_ST_Datum.IsValid(value, out BT_Exception _Exception1)))
                    {
                        throw _Exception1;
                    }
                    DateTime _Local4 = default(DateTime);
                    // The text is parsed with the current thread culture. If parsing fails, a
                    // BT_Exception with the FalschesDatumsFormat resource text is thrown before
                    // anything is stored.
                    if (DateTime.TryParse(value, out _Local4))
                    {
                        this.m_Beginn_DateTime = _Local4;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        
        /// <summary>
        /// This is the German day.month.year view of the same field. It is not serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Beginn_Datum
        {
            get
            {
                if (this.m_Beginn_DateTime.HasValue)
                {
                    return this.m_Beginn_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // The pattern only pre-filters the input; the real conversion is the de-DE parse
                // below. For example, 01.01.2000 passes the filter and is stored as 1 January
                // 2000.
                System.Text.RegularExpressions.Regex _Regex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // Input that does not match the pattern is dropped without an error, and so is
                // null input.
                if (value != null && _Regex.IsMatch(value))
                {
                    DateTime _Local4 = default(DateTime);
                    // The de-DE culture reads the first number as the day, whatever the thread
                    // culture is. Text that matches the pattern but names no real date, such as
                    // day 31 with month 02, fails here and throws the FalschesDatumsFormat
                    // exception.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _Local4))
                    {
                        this.m_Beginn_DateTime = _Local4;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="EinkommenEinesEhegattenKleinerGrenze",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public bool? EinkommenEinesEhegattenKleinerGrenze
        {
            get
            {
                return this.m_EinkommenEinesEhegattenKleinerGrenze;
            }
            set
            {
                this.m_EinkommenEinesEhegattenKleinerGrenze = value;
            }
        }
        
        
        /// <summary>
        /// This follows the same three-way scheme as Beginn_DateTime and is the only way to clear
        /// this date.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime? EhegatteVersichertSeit_DateTime
        {
            get
            {
                return this.m_EhegatteVersichertSeit_DateTime;
            }
            set
            {
                this.m_EhegatteVersichertSeit_DateTime = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="EhegatteVersichertSeit",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public string EhegatteVersichertSeit
        {
            get
            {
                if (this.m_EhegatteVersichertSeit_DateTime.HasValue)
                {
                    // The date is written as yyyy-MM-dd, and the whole element is omitted while no
                    // date is stored.
                    return this.m_EhegatteVersichertSeit_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // As with Beginn, null leaves the stored date untouched.
                if ((value != null))
                {
                    // A rejection by BT_ST_Datum.IsValid or a failed thread-culture parse throws
                    // and leaves the field unchanged.
                    if ((!BT_ST_Datum.IsValid(value, out BT_Exception _Exception1)))
                    {
                        throw _Exception1;
                    }
                    DateTime _Local4 = default(DateTime);
                    if (DateTime.TryParse(value, out _Local4))
                    {
                        this.m_EhegatteVersichertSeit_DateTime = _Local4;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string EhegatteVersichertSeit_Datum
        {
            get
            {
                if (this.m_EhegatteVersichertSeit_DateTime.HasValue)
                {
                    return this.m_EhegatteVersichertSeit_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // Same handling as Beginn_Datum: a mismatch and null are ignored.
                System.Text.RegularExpressions.Regex _Regex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if (value != null && _Regex.IsMatch(value))
                {
                    DateTime _Local4 = default(DateTime);
                    // This uses a day-first parse with de-DE. Text that matches the pattern but is
                    // impossible as a date throws instead of being ignored.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _Local4))
                    {
                        this.m_EhegatteVersichertSeit_DateTime = _Local4;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="EinkommenKindKleinerGrenze",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public bool? EinkommenKindKleinerGrenze
        {
            get
            {
                return this.m_EinkommenKindKleinerGrenze;
            }
            set
            {
                this.m_EinkommenKindKleinerGrenze = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="EinkommenBehinderterKleinerGrenze",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public bool? EinkommenBehinderterKleinerGrenze
        {
            get
            {
                return this.m_EinkommenBehinderterKleinerGrenze;
            }
            set
            {
                this.m_EinkommenBehinderterKleinerGrenze = value;
            }
        }
        
        
        /// <summary>
        /// This reference-type element and the two insurer elements below use IsNullable false, so
        /// XmlSerializer omits them while they are null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ZeitraumWehrZivildienst",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_Zeitraum ZeitraumWehrZivildienst
        {
            get
            {
                return this.m_ZeitraumWehrZivildienst;
            }
            set
            {
                this.m_ZeitraumWehrZivildienst = value;
            }
        }
        
        
        /// <summary>
        /// After Initialize, VUEhegatte and VUErziehungsberechtigter are separate instances, so
        /// changing one does not affect the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="VUEhegatte",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_Versicherungsunternehmen VUEhegatte
        {
            get
            {
                return this.m_VUEhegatte;
            }
            set
            {
                this.m_VUEhegatte = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="VUErziehungsberechtigter",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_Versicherungsunternehmen VUErziehungsberechtigter
        {
            get
            {
                return this.m_VUErziehungsberechtigter;
            }
            set
            {
                this.m_VUErziehungsberechtigter = value;
            }
        }
        
        ///<summary>
        ///<para>[en]:</para>
        ///<para>Initializes the object.</para>
        ///<para>[de]:</para>
        ///<para>Initialisiert das Objekt.</para>
        ///</summary>
        public override void Initialize() 
        {
            // The dates are set through the DateTime? properties, so neither string check runs.
            // Both dates start at 1 January 2000.
            this.Beginn_DateTime = new DateTime(2000, 1, 1);
            // The income flags start as false rather than null, so they are written as explicit
            // false elements.
            this.EinkommenEinesEhegattenKleinerGrenze = false;
            this.EhegatteVersichertSeit_DateTime = new DateTime(2000, 1, 1);
            this.EinkommenKindKleinerGrenze = false;
            this.EinkommenBehinderterKleinerGrenze = false;
            // The child objects are created through their bool constructors with true. Nothing
            // assigns Beitragsbegrenzung, so it stays null.
            this.VUEhegatte = new BT_Versicherungsunternehmen(true);
            this.ZeitraumWehrZivildienst = new BT_Zeitraum(true);
            this.VUErziehungsberechtigter = new BT_Versicherungsunternehmen(true);
        }
    }
}
