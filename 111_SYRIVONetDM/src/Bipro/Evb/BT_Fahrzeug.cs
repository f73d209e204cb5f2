/*
 * Models a vehicle as a serialisable evb-namespace data object derived from BT_Gegenstand. Both
 * XmlSerializer and DataContractSerializer see only the public properties, while the state lives
 * in private fields marked XmlIgnore. The first registration date is stored once as a nullable
 * DateTime and exposed three ways: the raw value, which is not serialised; an ISO-style string,
 * which is serialised; and a German-format string used for input and display. Several text setters
 * call a BT_ST_ type's IsValid and throw the BT_Exception it returns, so a rejected value never
 * reaches its field.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;

    /// <summary>
    /// Amtlich zugelassenes Verkehrsmittel oder Transportgerät/-container
    /// </summary>
    [XmlType("Fahrzeug", Namespace = "http://www.bipro.net/namespace/evb")]
    [DataContract(Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    public class BT_Fahrzeug : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand
    {
        #region Class-Level Fields
        [XmlIgnore()]
        private Nullable<BT_ST_Eigentumsverhaeltnis> m_Eigentumsverhaeltnis;

        /// <summary>
        /// This is the single store behind Erstzulassung_DateTime, Erstzulassung and
        /// Erstzulassung_Datum. Null means no date is set, and then both string getters return
        /// null.
        /// </summary>
        [XmlIgnore()]                
        private Nullable<DateTime> m_Erstzulassung_DateTime;

        [XmlIgnore()]
        private Nullable<int> m_FahrzeugGesamtNeuwert;

        [XmlIgnore()]
        private Nullable<int> m_FahrzeugGesamtZeitwert;

        [XmlIgnore()]
        private string m_Fahrzeugidentifizierungsnummer;

        [XmlIgnore()]
        private Nullable<bool> m_Flottenkennzeichen;

        [XmlIgnore()]
        private string m_Herstellername;

        [XmlIgnore()]
        private string m_Herstellerschluessel;

        [XmlIgnore()]
        private Nullable<int> m_Hubraum;

        [XmlIgnore()]
        private string m_Modellname;

        [XmlIgnore()]
        private Nullable<int> m_MotorLeistung;

        [XmlIgnore()]
        private string m_Typschluessel;

        [XmlIgnore()]
        private string m_VarianteVersionSchluessel;

        [XmlIgnore()]
        private string m_Wagniskennziffer;

        [XmlIgnore()]
        private string m_WagniskennzifferText;

        [XmlIgnore()]
        private Nullable<BT_ST_Fahrzeugart> m_Fahrzeugart;


        #endregion


        #region Constructors
        /// <summary>
        /// Leaves every field declared here null. XmlSerializer needs this public parameterless
        /// constructor to create the object while reading XML.
        /// </summary>
        public BT_Fahrzeug()
            : base() { }


        /// <param name="_initFlag"></param>
        public BT_Fahrzeug(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize runs only when the flag is true, and only after base(_initFlag) has
            // returned. With false, every field declared in this class stays null.
            if(_initFlag) Initialize();
        }

        #endregion


        #region Properties
        /// <summary>
        /// IsNullable = true makes XmlSerializer write a nil element for a null value instead of
        /// leaving the element out. The other nullable value properties below behave the same way.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Eigentumsverhaeltnis", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<BT_ST_Eigentumsverhaeltnis> Eigentumsverhaeltnis
        {
            get { return this.m_Eigentumsverhaeltnis; }
            set { this.m_Eigentumsverhaeltnis = value; }
        }


        /// <summary>
        /// This property has no DataMember and is XmlIgnore, so neither serialiser writes it. The
        /// date travels only through the Erstzulassung string.
        /// </summary>
        [XmlIgnore()]
        public Nullable<DateTime> Erstzulassung_DateTime
        {
            get { return this.m_Erstzulassung_DateTime; }
            set { this.m_Erstzulassung_DateTime = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "Erstzulassung", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public string Erstzulassung
        {
            // Formats the stored date as year-month-day, so 1 January 2000 becomes "2000-01-01".
            // Without a date it returns null, and because IsNullable is false the element is then
            // left out of the XML.
            get
            {
                if (this.m_Erstzulassung_DateTime.HasValue)
                {
                    DateTime FormatTemp = this.m_Erstzulassung_DateTime.Value;
                    return this.m_Erstzulassung_DateTime.Value.ToString("yyyy-MM-dd");
                }

                return null;
            }
            
            set
            {
                // A null value is skipped and the previous date is kept, so this setter cannot
                // clear the field. Clearing goes through Erstzulassung_DateTime = null.
                if (value != null)
                {
                    BT_Exception Meldung;

                    // BT_ST_Datum.IsValid is checked first and throws its own BT_Exception on
                    // failure. Only a string it accepts reaches the parse.
                    if (!BT_ST_Datum.IsValid(value, out Meldung)) throw Meldung;

                    DateTime DateTimeTemp = new DateTime();
                    // Parses with the current thread culture. On success it stores the result, so
                    // "2000-01-01" becomes 1 January 2000. On failure the old date stays and a
                    // FalschesDatumsFormat error is thrown.
                    if (DateTime.TryParse(value, out DateTimeTemp))
                        this.m_Erstzulassung_DateTime = DateTimeTemp;
                    else throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }
        }


        [XmlIgnore()]
        public string Erstzulassung_Datum
        {
            get
            {
                // Gives day.month.year, so 1 January 2000 yields "01.01.2000", and returns null
                // when no date is set. XmlIgnore and the missing DataMember keep it out of both
                // serialisers.
                if (this.m_Erstzulassung_DateTime.HasValue)
                {
                    DateTime FormatTemp = this.m_Erstzulassung_DateTime.Value;
                    return this.m_Erstzulassung_DateTime.Value.ToString("dd.MM.yyyy");
                }

                return null;
            }

            // Input that does not match the pattern is dropped silently with no exception. A null
            // value is ignored, as in Erstzulassung.
            set 
            {
                // Example: "01.01.2000" matches and is handed to the de-DE parse below, while a
                // string with no such day-month-year run leaves the field untouched.
                System.Text.RegularExpressions.Regex Regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && Regex.IsMatch(value))
                {
                    DateTime DateTimeTemp = new DateTime();
                    // The fixed de-DE culture puts the day before the month whatever the thread
                    // culture is. A string the pattern accepts but the parse rejects, such as
                    // "31.02.2000", throws FalschesDatumsFormat and keeps the old date.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out DateTimeTemp))
                        this.m_Erstzulassung_DateTime = DateTimeTemp;
                    else throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "FahrzeugGesamtNeuwert", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<int> FahrzeugGesamtNeuwert
        {
            get { return this.m_FahrzeugGesamtNeuwert; }
            set { this.m_FahrzeugGesamtNeuwert = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "FahrzeugGesamtZeitwert", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<int> FahrzeugGesamtZeitwert
        {
            get { return this.m_FahrzeugGesamtZeitwert; }
            set { this.m_FahrzeugGesamtZeitwert = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "Fahrzeugidentifizierungsnummer", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "25")]
        public string Fahrzeugidentifizierungsnummer
        {
            get { return this.m_Fahrzeugidentifizierungsnummer; }
            // Validation is skipped when the value is null or equal to the stored one. So null is
            // stored unchecked, and assigning the current value again never throws. Otherwise
            // BT_ST_Text025.IsValid decides, and its BT_Exception is thrown before the field
            // changes.
            set 
            {
                BT_Exception Meldung;

                if (this.m_Fahrzeugidentifizierungsnummer != value && value != null)
                {
                    if (!BT_ST_Text025.IsValid(value, out Meldung)) throw Meldung;
                }

                this.m_Fahrzeugidentifizierungsnummer = value;
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "Flottenkennzeichen", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<bool> Flottenkennzeichen
        {
            get { return this.m_Flottenkennzeichen; }
            set { this.m_Flottenkennzeichen = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "Herstellername", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "25")]
        public string Herstellername
        {
            get { return this.m_Herstellername; }
            set 
            {
                BT_Exception Meldung;

                // Uses the same skip rule as Fahrzeugidentifizierungsnummer and the same
                // BT_ST_Text025 check.
                if (this.m_Herstellername != value && value != null)
                {
                    if (!BT_ST_Text025.IsValid(value, out Meldung)) throw Meldung;
                }
                
                this.m_Herstellername = value;
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "Herstellerschluessel", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public string Herstellerschluessel
        {
            // Herstellerschluessel, Typschluessel and Wagniskennziffer store any string, including
            // null, with no IsValid check.
            get { return this.m_Herstellerschluessel; }
            set { this.m_Herstellerschluessel = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "Hubraum", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<int> Hubraum
        {
            get { return this.m_Hubraum; }
            set { this.m_Hubraum = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "Modellname", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "50")]
        public string Modellname
        {
            get { return this.m_Modellname; }
            set 
            {
                BT_Exception Meldung;

                if (this.m_Modellname != value && value != null)
                {
                    // Uses the same null and unchanged-value skip as the other checked setters,
                    // but validates with BT_ST_Text050.
                    if (!BT_ST_Text050.IsValid(value, out Meldung)) throw Meldung;
                }
                
                this.m_Modellname = value;
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "MotorLeistung", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<int> MotorLeistung
        {
            get { return this.m_MotorLeistung; }
            set { this.m_MotorLeistung = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "Typschluessel", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public string Typschluessel
        {
            get { return this.m_Typschluessel; }
            set { this.m_Typschluessel = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "VarianteVersionSchluessel", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "1", MaxLaenge = "12")]
        public string VarianteVersionSchluessel
        {
            get { return this.m_VarianteVersionSchluessel; }
            set 
            {
                BT_Exception Meldung;

                if (this.m_VarianteVersionSchluessel != value && value != null)
                {
                    // Validated by BT_ST_VarianteVersionSchluessel rather than a generic text
                    // type. The same null and unchanged-value skip applies.
                    if (!BT_ST_VarianteVersionSchluessel.IsValid(value, out Meldung)) throw Meldung;
                }
                
                this.m_VarianteVersionSchluessel = value;
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "Wagniskennziffer", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public string Wagniskennziffer
        {
            get { return this.m_Wagniskennziffer; }
            set { this.m_Wagniskennziffer = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "WagniskennzifferText", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "50")]
        public string WagniskennzifferText
        {
            get { return this.m_WagniskennzifferText; }
            set 
            {
                BT_Exception Meldung;

                if (this.m_WagniskennzifferText != value && value != null)
                {
                    // Uses the BT_ST_Text050 check, like Modellname.
                    if (!BT_ST_Text050.IsValid(value, out Meldung)) throw Meldung;
                }
                
                this.m_WagniskennzifferText = value;
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "Fahrzeugart", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<BT_ST_Fahrzeugart> Fahrzeugart
        {
            get { return this.m_Fahrzeugart; }
            set { this.m_Fahrzeugart = value; }
        }



        #endregion


        #region Initializers

        /// <summary>
        /// Assigns fixed values through the public setters. On a new object each new string differs
        /// from the null field, so every checked property runs its IsValid. Eigentumsverhaeltnis
        /// and Fahrzeugart are not assigned and stay null.
        /// </summary>
        public override void Initialize()
        {
            // Writes the DateTime property directly, so neither the BT_ST_Datum check nor the
            // string parsing runs here.
            this.Erstzulassung_DateTime = new DateTime(2000, 1, 1);
            this.FahrzeugGesamtNeuwert = 1;
            this.FahrzeugGesamtZeitwert = 1;
            this.Fahrzeugidentifizierungsnummer = "Test";
            this.Flottenkennzeichen = false;
            this.Herstellername = "Test";
            this.Herstellerschluessel = "Test";
            this.Hubraum = 1;
            this.Modellname = "Test";
            this.MotorLeistung = 1;
            this.Typschluessel = "Test";
            this.VarianteVersionSchluessel = "Test";
            this.Wagniskennziffer = "Test";
            this.WagniskennzifferText = "Test";
        }

        #endregion


        #region Local Methods

        #endregion
    }
}
