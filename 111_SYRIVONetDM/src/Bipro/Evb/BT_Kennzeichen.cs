/*
 * Models an official vehicle plate as a serialisable evb-namespace object over BT_Objekt. It holds
 * the plate text, Regio postcode and place, Zulassungsbezirksnummer, a Betriebszeitraum of two
 * BT_ST_Monat values, AblauftageKurzzeitkennzeichen and an expiry date. As in the vehicle class,
 * private XmlIgnore fields back public properties that both serialisers use. The expiry date is
 * held once as a DateTime and exposed as a raw value, a serialised ISO-style string and a
 * German-format string. Checked setters call a BT_ST_ type's IsValid and throw its BT_Exception
 * before the field is written.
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
    /// Amtliches Kennzeichen eines Fahrzeuges
    /// </summary>
    [XmlType("Kennzeichen", Namespace = "http://www.bipro.net/namespace/evb")]
    [DataContract(Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    public class BT_Kennzeichen: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        #region Class-Level Fields
        /// <summary>
        /// Das Amtliche Kennzeichen
        /// </summary>
        [XmlIgnore()]        
        private string m_AmtlichesKennzeichen;


        /// <summary>
        /// Das Datum, bis zu dem das Kennzeichen gültig ist
        /// </summary>
        [XmlIgnore()]
        private Nullable<DateTime> m_DatumKennzeichenGueltigBis_DateTime;


        /// <summary>
        /// Die Anzahl tage der Kurzzeitkennzeichen
        /// </summary>
        [XmlIgnore()]
        private Nullable<int> m_AblauftageKurzzeitkennzeichen;


        /// <summary>
        /// Der Betriebszeitraum von 
        /// </summary>
        [XmlIgnore()]
        private Nullable<BT_ST_Monat> m_BetriebszeitraumVon;


        /// <summary>
        /// Der Betriebszeitraum bis
        /// </summary>
        [XmlIgnore()]
        private Nullable<BT_ST_Monat> m_BetriebszeitraumBis;


        /// <summary>
        /// This is the backing field for Zulassungsbezirksnummer, which the setter checks with
        /// BT_ST_Zulassungsbezirksnummer.
        /// </summary>
        [XmlIgnore()]
        private string m_Zulassungsbezirksnummer;


        /// <summary>
        /// Die Postleitzahl
        /// </summary>
        [XmlIgnore()]
        private string m_RegioPostleitzahl;


        /// <summary>
        /// Der Name des Ortes
        /// </summary>
        [XmlIgnore()]
        private string m_RegioOrt;

        #endregion


        #region Constructors
        /// <summary>
        /// Leaves all fields null. XmlSerializer needs this public parameterless constructor when
        /// reading XML.
        /// </summary>
        public BT_Kennzeichen()
            : base() { }


        /// <param name="_initFlag"></param>
        public BT_Kennzeichen(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize runs only when the flag is true, after base(_initFlag) has returned. With
            // false, every field declared here stays null.
            if (_initFlag) Initialize();
        }

        #endregion


        #region Properties
        [DataMember()]
        [XmlElement(ElementName = "AmtlichesKennzeichen", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "12")]
        public string AmtlichesKennzeichen
        {
            get { return this.m_AmtlichesKennzeichen; }
            set 
            {
                BT_Exception Meldung;

                // The check is skipped for null or for a value equal to the stored one. Null
                // therefore clears the plate without validation, and assigning the same text twice
                // never throws.
                if (this.m_AmtlichesKennzeichen != value && value != null)
                {
                    if (!BT_ST_AmtlichesKennzeichen.IsValid(value, out Meldung)) throw Meldung;
                }
                
                this.m_AmtlichesKennzeichen = value;
            }
        }


        /// <summary>
        /// This property has no DataMember and is XmlIgnore, so the expiry date reaches XML or a
        /// data contract only through DatumKennzeichenGueltigBis.
        /// </summary>
        [XmlIgnore()]
        public Nullable<DateTime> DatumKennzeichenGueltigBis_DateTime
        {
            get { return this.m_DatumKennzeichenGueltigBis_DateTime; }
            set { this.m_DatumKennzeichenGueltigBis_DateTime = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "DatumKennzeichenGueltigBis", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public string DatumKennzeichenGueltigBis
        {
            get
            {
                // Formats the date as year-month-day, so 1 January 2000 becomes "2000-01-01". With
                // no date it returns null, and IsNullable = false then drops the element from the
                // XML.
                if (this.m_DatumKennzeichenGueltigBis_DateTime.HasValue)
                {
                    DateTime FormatTemp = this.m_DatumKennzeichenGueltigBis_DateTime.Value;
                    return this.m_DatumKennzeichenGueltigBis_DateTime.Value.ToString("yyyy-MM-dd");
                }

                return null;
            }
            set
            {
                // A null value is ignored and keeps the current date, so this setter cannot clear
                // it. That takes DatumKennzeichenGueltigBis_DateTime = null.
                if (value != null)
                {
                    BT_Exception Meldung;

                    // BT_ST_Datum.IsValid runs first and throws its own BT_Exception. Only strings
                    // it accepts go on to parsing.
                    if (!BT_ST_Datum.IsValid(value, out Meldung)) throw Meldung;

                    DateTime DateTimeTemp = new DateTime();

                    // Parses with the current thread culture. A failed parse keeps the old date
                    // and throws a FalschesDatumsFormat error.
                    if (DateTime.TryParse(value, out DateTimeTemp))
                        this.m_DatumKennzeichenGueltigBis_DateTime = DateTimeTemp;
                    else throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }
        }


        [XmlIgnore()]
        public string DatumKennzeichenGueltigBis_Datum
        {
            get
            {
                // Returns day.month.year, for example "01.01.2000", or null when no date is set.
                if (this.m_DatumKennzeichenGueltigBis_DateTime.HasValue)
                {
                    DateTime FormatTemp = this.m_DatumKennzeichenGueltigBis_DateTime.Value;
                    return this.m_DatumKennzeichenGueltigBis_DateTime.Value.ToString("dd.MM.yyyy");
                }

                return null;
            }

            // A string that does not match the pattern is ignored without an error, and so is a
            // null value. The pattern is unanchored and its dots match any character.
            set 
            {
                // Example: "01.01.2000" matches, reaches the de-DE parse and is stored as 1
                // January 2000.
                System.Text.RegularExpressions.Regex Regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && Regex.IsMatch(value))
                {
                    DateTime DateTimeTemp = new DateTime();

                    // The de-DE culture fixes day-before-month order. "31.02.2000" matches the
                    // pattern, fails here and throws FalschesDatumsFormat.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out DateTimeTemp))
                        this.m_DatumKennzeichenGueltigBis_DateTime = DateTimeTemp;
                    else throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "AblauftageKurzzeitkennzeichen", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<int> AblauftageKurzzeitkennzeichen
        {
            get { return this.m_AblauftageKurzzeitkennzeichen; }
            set { this.m_AblauftageKurzzeitkennzeichen = value; }
        }


        /// <summary>
        /// BetriebszeitraumVon and BetriebszeitraumBis are independent nullable months. Nothing in
        /// this class checks how one relates to the other.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "BetriebszeitraumVon", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<BT_ST_Monat> BetriebszeitraumVon
        {
            get { return this.m_BetriebszeitraumVon; }
            set { this.m_BetriebszeitraumVon = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "BetriebszeitraumBis", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<BT_ST_Monat> BetriebszeitraumBis
        {
            get { return this.m_BetriebszeitraumBis; }
            set { this.m_BetriebszeitraumBis = value; }
        }


        [DataMember()]
        [XmlElement(ElementName = "Zulassungsbezirksnummer", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "4")]
        public string Zulassungsbezirksnummer
        {
            get { return this.m_Zulassungsbezirksnummer; }
            set 
            {
                BT_Exception Meldung;

                // Uses the same null and unchanged-value skip as AmtlichesKennzeichen, validated
                // by BT_ST_Zulassungsbezirksnummer.
                if (this.m_Zulassungsbezirksnummer != value && value != null)
                {
                    if (!BT_ST_Zulassungsbezirksnummer.IsValid(value, out Meldung)) throw Meldung;
                }
                
                this.m_Zulassungsbezirksnummer = value;
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "RegioPostleitzahl", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "6")]
        public string RegioPostleitzahl
        {
            get { return this.m_RegioPostleitzahl; }
            set 
            {
                BT_Exception Meldung;

                if (this.m_RegioPostleitzahl != value && value != null)
                {
                    // Validated by BT_ST_Postleitzahl, and the check runs only for a new non-null
                    // value.
                    if (!BT_ST_Postleitzahl.IsValid(value, out Meldung)) throw Meldung;
                }
                
                this.m_RegioPostleitzahl = value;
            }
        }


        [DataMember()]
        [XmlElement(ElementName = "RegioOrt", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string RegioOrt
        {
            get { return this.m_RegioOrt; }
            set 
            {
                BT_Exception Meldung;

                if (this.m_RegioOrt != value && value != null)
                {
                    // Validated by BT_ST_Text030 under the same skip rule.
                    if (!BT_ST_Text030.IsValid(value, out Meldung)) throw Meldung;
                }
                
                this.m_RegioOrt = value;
            }
        }



        #endregion


        #region Initializers
        /// <summary>
        /// Sets fixed values on six properties through their setters, so the four checked strings
        /// pass through IsValid on a new object. The date goes in as a DateTime, bypassing string
        /// parsing. BetriebszeitraumVon and BetriebszeitraumBis are not assigned and stay null.
        /// </summary>
        public override void Initialize()
        {
            this.AmtlichesKennzeichen = "Test";
            this.DatumKennzeichenGueltigBis_DateTime = new DateTime(2000, 1, 1);
            this.AblauftageKurzzeitkennzeichen = 1;
            this.Zulassungsbezirksnummer = "Test";
            this.RegioPostleitzahl = "Test";
            this.RegioOrt = "Test";
        }

        #endregion


        #region Local Methods

        #endregion
    }
}
