/*
 * Holds the extra tariff data for a product component in the Zendelio tariff namespace and maps it
 * to XML and data contracts. Each value lives in a private field and is exposed through a
 * property. ID and TKZ run a validator before storing. The tariff date is held once as a nullable
 * DateTime and offered in three forms: the raw DateTime, an ISO string for serialization and a
 * German dd.MM.yyyy string. The bool constructor can fill every member with sample values through
 * Initialize.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using System.Text.RegularExpressions;
    using System;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global.Serialisierung;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Properties;

    [Serializable]
    [DataContract]
    [XmlType(TypeName="ProduktbausteinErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung") ]
    public class BT_ProduktbausteinErweiterung: BT_Erweiterung
    {
        #region Attribute

        /// <summary>
        /// Backing field for ID; it is only written by the ID setter, which validates non-null
        /// values first.
        /// </summary>
        [XmlIgnore]
        private string m_ID;

        [XmlIgnore]
        private string m_TKZ;

        /// <summary>
        /// Single store for the tariff date, shared by Tarifdatum_DateTime, Tarifdatum and
        /// Tarifdatum_Datum, so setting any one of them changes what the other two return.
        /// </summary>
        [XmlIgnore]
        private DateTime? m_Tarifdatum_DateTime;

        [XmlIgnore]
        private int? m_Tarifjahr;

        [XmlIgnore]
        private bool? m_DynamikAusVoreinstellungen;

        [XmlIgnore]
        private bool? m_VarianteAusVoreinstellungen;

        [XmlIgnore]
        private decimal? m_APSumme;

        [XmlIgnore]
        private decimal? m_Lebenswert;

        [XmlIgnore]
        private BT_UebertragungswerteBerechnet m_UebertragungswerteBerechnet;

        [XmlIgnore]
        private bool? m_Substitutiv;

        /// <summary>
        /// Stays null until the Kosten getter first reads it and creates an empty list.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Kosten> m_Kosten;

        [XmlIgnore]
        private bool? m_ErstelleKeinAngebot;

        [XmlIgnore]
        private BT_List<BT_ReductionInYield> m_ReductionInYield;

        [XmlIgnore]
        private bool? m_BeginnNichtBekannt;
        #endregion

        #region Konstruktoren
        
        public BT_ProduktbausteinErweiterung()
            : base()
        {
        }
        
        /// <summary>
        /// With _initFlag true, the base is built first and then Initialize fills this object's
        /// sample values; with false, every field keeps its default of null.
        /// </summary>
        public BT_ProduktbausteinErweiterung(bool _initFlag)
        : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion

        #region Eigenschaften

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "ID", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "1")]
		public string ID
        {
            get { return m_ID; }
            set
            {
                // Validation runs only when the value changes, so assigning the current value
                // again never throws.
                if (m_ID != value)
                {
                    BT_Exception outEx;
                    // Null skips the check and is stored, clearing the ID; an invalid value throws
                    // the validator's exception before assignment, so the old ID is kept.
                    if (value != null && !BT_ST_ID.IsValid(value, out outEx))
                        throw outEx;
                    m_ID = value;
                }
            }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "TKZ", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MaxLaenge = "12" , MinLaenge = "0")]
		public string TKZ
        {
            get { return m_TKZ; }
            set
            {
                if (m_TKZ != value)
                {
                    BT_Exception outEx;
                    // Only non-null text is checked against BT_ST_Text012; on failure the
                    // exception is thrown and m_TKZ is left unchanged.
                    if (value != null && !BT_ST_Text012.IsValid(value, out outEx))
                        throw outEx;
                    m_TKZ = value;
                }
            }
        }

        /// <summary>
        /// Ein Zeitpunkt
        /// Hier: Tarifdatum</summary>
        [XmlIgnore]
        public DateTime? Tarifdatum_DateTime
        {
            get { return m_Tarifdatum_DateTime; }
            set { m_Tarifdatum_DateTime = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "Tarifdatum", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public string Tarifdatum
        {
            // This is the serialized form of the date: 1 January 2000 is written as "2000-01-01",
            // and an unset date gives null.
            get
            {
                if (m_Tarifdatum_DateTime != null)
                {
                    DateTime value = (DateTime)m_Tarifdatum_DateTime;
                    return value.ToString(@"yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // A null value is ignored rather than clearing the date, so the stored DateTime
                // can only be reset through Tarifdatum_DateTime.
                if (value != null)
                {
                    BT_Exception outEx;
                    // The BT_ST_Datum check runs before parsing; if it fails, its exception is
                    // thrown and nothing is stored.
                    if (!BT_ST_Datum.IsValid(value, out outEx))
                        throw outEx;

                    DateTime outDate = new DateTime();
                    // The parse uses the current thread culture, unlike the de-DE parse in
                    // Tarifdatum_Datum; a string that passed the check but cannot be parsed throws
                    // a FalschesDatumsFormat error.
                    if (DateTime.TryParse(value, out outDate))
                    {
                        m_Tarifdatum_DateTime = outDate;
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                }
            }            
        }

        /// <summary>
        /// Ein Zeitpunkt
        /// Hier: Tarifdatum</summary>
        [XmlIgnore]
        public string Tarifdatum_Datum
        {
            // Gives the same stored date in German order, for example "01.01.2000" for 1 January
            // 2000.
            get
            {
                if (m_Tarifdatum_DateTime != null)
                {
                    DateTime value = (DateTime)m_Tarifdatum_DateTime;
                    return value.ToString(@"dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // Input is parsed only when this pattern matches, for example "15.03.2021".
                Regex myRegex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

                // A null or non-matching string is silently ignored and the existing date is kept;
                // only a matching string that de-DE parsing rejects throws.
                if ((value != null) && myRegex.IsMatch(value))
                {
                    DateTime outDate = new DateTime();
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out outDate))
                    {
                        m_Tarifdatum_DateTime = outDate;
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                }
            }            
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "Tarifjahr", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public int? Tarifjahr
        {
            get { return m_Tarifjahr; }
            set { m_Tarifjahr = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "DynamikAusVoreinstellungen", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public bool? DynamikAusVoreinstellungen
        {
            get { return m_DynamikAusVoreinstellungen; }
            set { m_DynamikAusVoreinstellungen = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "VarianteAusVoreinstellungen", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public bool? VarianteAusVoreinstellungen
        {
            get { return m_VarianteAusVoreinstellungen; }
            set { m_VarianteAusVoreinstellungen = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "APSumme", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public decimal? APSumme
        {
            get { return m_APSumme; }
            set { m_APSumme = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "Lebenswert", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public decimal? Lebenswert
        {
            get { return m_Lebenswert; }
            set { m_Lebenswert = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "UebertragungswerteBerechnet", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich]
		public BT_UebertragungswerteBerechnet UebertragungswerteBerechnet
        {
            get { return m_UebertragungswerteBerechnet; }
            set { m_UebertragungswerteBerechnet = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "Substitutiv", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public bool? Substitutiv
        {
            get { return m_Substitutiv; }
            set { m_Substitutiv = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "Kosten", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich]
		public BT_List<BT_Kosten> Kosten
        {
            // Creating the list on first read means callers can Add to Kosten without a null
            // check; assigning null just makes the next read create a fresh empty list.
            get
            {
                if (m_Kosten == null)
                {
                    m_Kosten = new BT_List<BT_Kosten>();
                }
                return m_Kosten;
            }
            set { m_Kosten = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "ErstelleKeinAngebot", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public bool? ErstelleKeinAngebot
        {
            get { return m_ErstelleKeinAngebot; }
            set { m_ErstelleKeinAngebot = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "ReductionInYield", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich]
		public BT_List<BT_ReductionInYield> ReductionInYield
        {
            // Same lazy creation as Kosten: reading ReductionInYield always gives a list, never
            // null.
            get
            {
                if (m_ReductionInYield == null)
                {
                    m_ReductionInYield = new BT_List<BT_ReductionInYield>();
                }
                return m_ReductionInYield;
            }
            set { m_ReductionInYield = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "BeginnNichtBekannt", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public bool? BeginnNichtBekannt
        {
            get { return m_BeginnNichtBekannt; }
            set { m_BeginnNichtBekannt = value; }
        }


        #endregion

        #region Methoden

        /// <summary>
        /// Assigns through the properties, so the sample values "Test" must pass the ID and TKZ
        /// validators or construction with true throws.
        /// </summary>
        public override void Initialize()
        {
            TKZ = "Test";
            ID = "Test";
            Tarifdatum_DateTime = new System.DateTime(2000, 1, 1);
            Tarifjahr = 1;
            DynamikAusVoreinstellungen = false;
            VarianteAusVoreinstellungen = false;
            APSumme = (decimal)1.99;
            Lebenswert = (decimal)1.99;
            Substitutiv = false;
            ErstelleKeinAngebot = false;
            BeginnNichtBekannt = false;
            // Nested members are built with true so that they fill their own sample values too.
            UebertragungswerteBerechnet = new BT_UebertragungswerteBerechnet(true);
            // A fresh list is assigned before each Add, so calling Initialize again replaces the
            // contents instead of adding a second sample entry.
            Kosten = new BT_List<BT_Kosten>();
            Kosten.Add(new BT_Kosten(true));
            ReductionInYield = new BT_List<BT_ReductionInYield>();
            ReductionInYield.Add(new BT_ReductionInYield(true));
        }

        #endregion
    }
}
