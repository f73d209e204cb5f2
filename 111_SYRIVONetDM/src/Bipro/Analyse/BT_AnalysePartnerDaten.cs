/*
 * Holds one customer's needs-analysis data and answers questions about it. The data covers
 * existing contracts, existing and desired provision modules, and expenses, and it is serialized
 * through data contracts and XML elements in the analysis namespace. Scalar inputs live in
 * nullable backing fields. The percentage and text setters validate through BT_ST_ types and throw
 * a BT_Exception, and most list properties create an empty list on first read so that queries
 * never see null. The query methods filter BestehenderVertrag, VorhandeneVersorgung,
 * GewuenschteVersorgung or Ausgabe by runtime type and kind, then derive monthly, gross or net
 * amounts. In the monthly provision queries, existing contracts take precedence over manually
 * entered modules. Several paths that read or change VorhandeneVersorgung lock on the list
 * instance itself, and a few queries change the data as a side effect.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;

    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.bipro.net/namespace/analyse", TypeName = "AnalysePartnerDaten")]
    public class BT_AnalysePartnerDaten : BT_ZusaetzlichePartnerdaten
    {
        /// <summary>
        /// The backing fields carry XmlIgnore and no DataMember, so both serializers reach the data
        /// only through the public properties below. A value set here directly bypasses the setter
        /// checks.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Decimal? m_Abzinsung;

        [System.Xml.Serialization.XmlIgnore]
        private Decimal? m_Aufzinsung;

        /// <summary>
        /// This single backing field serves three properties: the DateTime view, the yyyy-MM-dd
        /// string used for XML and data contracts, and the dd.MM.yyyy display string. Writing any
        /// one of them changes what the other two return.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private DateTime? m_GewuenschterRentenbeginn_DateTime;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_RentenBeginn? m_GewuenschterRentenbeginnVorgabe;

        [System.Xml.Serialization.XmlIgnore]
        private Int32? m_GewuenschtesRentenbeginnAlter;

        [System.Xml.Serialization.XmlIgnore]
        private Boolean? m_NichtGewuenscht;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Risikoprofil? m_Risikoprofil;

        [System.Xml.Serialization.XmlIgnore]
        private Boolean? m_TarifOhneGesundheitsfragenGewuenscht;

        /// <summary>
        /// This field and the other BT_List fields below stay null until their property getter
        /// first runs. Once the getter runs, the field is replaced by an empty list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_BestehenderVertrag> m_BestehenderVertrag;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_Ausgabe> m_Ausgabe;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_Versorgungsbaustein> m_VorhandeneVersorgung;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_KVVollWunsch> m_KVVollWunsch;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_Versorgungswunsch> m_Versorgungswunsch;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_Versorgungsbaustein> m_GewuenschteVersorgung;

        [System.Xml.Serialization.XmlIgnore]
        private BT_Beitrag m_MaxMglBeitrag;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_GewuenschterVertrag> m_GewuenschterVertrag;

        [System.Xml.Serialization.XmlIgnore]
        private BT_PflegeBedarfDaten m_PflegeBedarfDaten;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_VersorgungsSumme> m_VersorgungNachAbschluss;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_KVZusatzWunsch> m_KVZusatzWunsch;

        [System.Xml.Serialization.XmlIgnore]
        private Decimal? m_Inflationsrate;

        [System.Xml.Serialization.XmlIgnore]
        private Decimal? m_SteigerungGrv;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_BUVorsorgeart? m_BUVorsorgeartVorgabe;

        [System.Xml.Serialization.XmlIgnore]
        private Boolean? m_SeparatDurchgefuehrt;

        [System.Xml.Serialization.XmlIgnore]
        private String m_Notiz;

        [System.Xml.Serialization.XmlIgnore]
        private Boolean? m_RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht;

        [System.Xml.Serialization.XmlIgnore]
        private Boolean? m_RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt;

        [System.Xml.Serialization.XmlIgnore]
        private Boolean? m_BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck;

        [System.Xml.Serialization.XmlIgnore]
        private string m_BedarfsanalyseFreieEingabe;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_VersorgungsSumme> m_GewuenschteVersorgungDelta;

        [System.Xml.Serialization.XmlIgnore]
        private Boolean? m_BerechnungNichtGewuenscht;

        [System.Xml.Serialization.XmlIgnore]
        private string m_BedarfsanalyseBegruendung;

        [System.Xml.Serialization.XmlIgnore]
        private Boolean? m_DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll;

        /// <summary>
        /// Leaves every field null, which the deserializers rely on. The lists still appear empty
        /// to callers because their getters create them lazily.
        /// </summary>
        public BT_AnalysePartnerDaten()
        {
        }

        /// <summary>
        /// The flag is passed to the base type first. Only after the base constructor returns does
        /// this type's Initialize fill in its own sample values, and only when the flag is true.
        /// </summary>
        public BT_AnalysePartnerDaten(Boolean _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }

        /// <summary>
        /// A null value is always accepted. A non-null value is checked by BT_ST_Prozent only when
        /// it differs from the stored one, so assigning the current value again never throws.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Abzinsung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_Valid(MinWert = "0")]
        public Decimal? Abzinsung
        {
            get
            {
                return m_Abzinsung;
            }

            set
            {
                // The comparison of nullable decimals skips validation for unchanged values. For
                // example, setting 2.5 twice validates only the first time.
                if (m_Abzinsung != value && value != null)
                {
                    BT_Exception ex;
                    // IsValid reports failure through its out parameter. The exception it builds
                    // is thrown as is, and the old value stays stored because the assignment below
                    // is never reached.
                    if (!BT_ST_Prozent.IsValid(value, out ex))
                    {
                        throw ex;
                    }
                }

                m_Abzinsung = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Aufzinsung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_Valid(MinWert = "0")]
        public Decimal? Aufzinsung
        {
            get
            {
                return m_Aufzinsung;
            }

            set
            {
                if (m_Aufzinsung != value && value != null)
                {
                    BT_Exception ex;
                    if (!BT_ST_Prozent.IsValid(value, out ex))
                    {
                        throw ex;
                    }
                }

                m_Aufzinsung = value;
            }
        }

        /// <summary>
        /// Not serialized by either serializer, since it carries XmlIgnore and no DataMember. The
        /// date travels through the GewuenschterRentenbeginn string property instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DateTime? GewuenschterRentenbeginn_DateTime
        {
            get
            {
                return m_GewuenschterRentenbeginn_DateTime;
            }

            set
            {
                m_GewuenschterRentenbeginn_DateTime = value;
            }
        }

        /// <summary>
        /// The serialized form of the desired pension start. Reading it formats the shared backing
        /// date as yyyy-MM-dd, for example 2035-07-01, and returns null when no date is set.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "GewuenschterRentenbeginn",
            IsNullable = false,
            Namespace = "http://www.bipro.net/namespace/analyse")]
        public String GewuenschterRentenbeginn
        {
            get
            {
                if (m_GewuenschterRentenbeginn_DateTime.HasValue)
                {
                    return m_GewuenschterRentenbeginn_DateTime.Value.ToString("yyyy-MM-dd");
                }

                return null;
            }

            set
            {
                // A null assignment returns without touching the stored date, so deserializing a
                // missing element keeps whatever was there before.
                if (value != null)
                {
                    BT_Exception ex;
                    // The string must first pass the BT_ST_Datum check, and its BT_Exception is
                    // thrown unchanged. Only then is the text parsed.
                    if (!BT_ST_Datum.IsValid(value, out ex))
                    {
                        throw ex;
                    }

                    DateTime zwDate;
                    zwDate = new DateTime();
                    // TryParse uses the current thread culture here, unlike the display setter
                    // below, which parses with de-DE.
                    if (DateTime.TryParse(value, out zwDate))
                    {
                        m_GewuenschterRentenbeginn_DateTime = zwDate;
                        return;
                    }

                    // Reached only when the format check passed but parsing failed. The message
                    // comes from the shared message factory as an error-type entry with the
                    // wrong-date-format text.
                    throw new BT_Exception(
                        SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                }
            }
        }

        /// <summary>
        /// The display form of the same date, dd.MM.yyyy, for example 01.07.2035. It is excluded
        /// from XML and from the data contract.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public String GewuenschterRentenbeginn_Datum
        {
            get
            {
                if (m_GewuenschterRentenbeginn_DateTime.HasValue)
                {
                    return m_GewuenschterRentenbeginn_DateTime.Value.ToString("dd.MM.yyyy");
                }

                return null;
            }

            set
            {
                // A null value clears the stored date.
                if (value == null)
                {
                    m_GewuenschterRentenbeginn_DateTime = null;
                    return;
                }

                var reg = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (reg.IsMatch(value))
                {
                    DateTime zwDate;
                    zwDate = new DateTime();
                    // Parsed with the German culture, so 01.07.2035 means the first of July. If
                    // parsing fails, the same wrong-date-format exception as in the XML setter is
                    // thrown.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out zwDate))
                    {
                        m_GewuenschterRentenbeginn_DateTime = zwDate;
                        return;
                    }

                    throw new BT_Exception(
                        SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                }
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "GewuenschterRentenbeginnVorgabe",
            IsNullable = true,
            Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_ST_RentenBeginn? GewuenschterRentenbeginnVorgabe
        {
            get
            {
                return m_GewuenschterRentenbeginnVorgabe;
            }

            set
            {
                m_GewuenschterRentenbeginnVorgabe = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "GewuenschtesRentenbeginnAlter", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Int32? GewuenschtesRentenbeginnAlter
        {
            get
            {
                return m_GewuenschtesRentenbeginnAlter;
            }

            set
            {
                m_GewuenschtesRentenbeginnAlter = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "NichtGewuenscht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Boolean? NichtGewuenscht
        {
            get
            {
                return m_NichtGewuenscht;
            }

            set
            {
                m_NichtGewuenscht = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "Risikoprofil", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_ST_Risikoprofil? Risikoprofil
        {
            get
            {
                return m_Risikoprofil;
            }

            set
            {
                m_Risikoprofil = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "TarifOhneGesundheitsfragenGewuenscht",
            IsNullable = true,
            Namespace = "http://www.bipro.net/namespace/analyse")]
        public Boolean? TarifOhneGesundheitsfragenGewuenscht
        {
            get
            {
                return m_TarifOhneGesundheitsfragenGewuenscht;
            }

            set
            {
                m_TarifOhneGesundheitsfragenGewuenscht = value;
            }
        }

        /// <summary>
        /// This property and the other list properties built the same way never return null. The
        /// first read stores a new empty list, so callers can Add to the result directly. Assigning
        /// null is allowed, and the next read replaces it with a fresh empty list.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "BestehenderVertrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_BestehenderVertrag> BestehenderVertrag
        {
            get
            {
                if (m_BestehenderVertrag == null)
                {
                    m_BestehenderVertrag = new BT_List<BT_BestehenderVertrag>();
                }

                return m_BestehenderVertrag;
            }

            set
            {
                m_BestehenderVertrag = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Ausgabe", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_Ausgabe> Ausgabe
        {
            get
            {
                if (m_Ausgabe == null)
                {
                    m_Ausgabe = new BT_List<BT_Ausgabe>();
                }

                return m_Ausgabe;
            }

            set
            {
                m_Ausgabe = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "VorhandeneVersorgung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_Versorgungsbaustein> VorhandeneVersorgung
        {
            get
            {
                if (m_VorhandeneVersorgung == null)
                {
                    m_VorhandeneVersorgung = new BT_List<BT_Versorgungsbaustein>();
                }

                return m_VorhandeneVersorgung;
            }

            set
            {
                m_VorhandeneVersorgung = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "KVVollWunsch", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_KVVollWunsch> KVVollWunsch
        {
            get
            {
                if (m_KVVollWunsch == null)
                {
                    m_KVVollWunsch = new BT_List<BT_KVVollWunsch>();
                }

                return m_KVVollWunsch;
            }

            set
            {
                m_KVVollWunsch = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "Versorgungswunsch", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_Versorgungswunsch> Versorgungswunsch
        {
            get
            {
                if (m_Versorgungswunsch == null)
                {
                    m_Versorgungswunsch = new BT_List<BT_Versorgungswunsch>();
                }

                return m_Versorgungswunsch;
            }

            set
            {
                m_Versorgungswunsch = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "GewuenschteVersorgung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_Versorgungsbaustein> GewuenschteVersorgung
        {
            get
            {
                if (m_GewuenschteVersorgung == null)
                {
                    m_GewuenschteVersorgung = new BT_List<BT_Versorgungsbaustein>();
                }

                return m_GewuenschteVersorgung;
            }

            set
            {
                m_GewuenschteVersorgung = value;
            }
        }

        /// <summary>
        /// Unlike the lists, this property has no lazy creation, so readers must expect null until
        /// a value is assigned or Initialize runs.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "MaxMglBeitrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_Beitrag MaxMglBeitrag
        {
            get
            {
                return m_MaxMglBeitrag;
            }

            set
            {
                m_MaxMglBeitrag = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "GewuenschterVertrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_GewuenschterVertrag> GewuenschterVertrag
        {
            get
            {
                if (m_GewuenschterVertrag == null)
                {
                    m_GewuenschterVertrag = new BT_List<BT_GewuenschterVertrag>();
                }

                return m_GewuenschterVertrag;
            }

            set
            {
                m_GewuenschterVertrag = value;
            }
        }

        /// <summary>
        /// Also not created lazily; it stays null unless assigned or filled by Initialize.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "PflegeBedarfDaten", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_PflegeBedarfDaten PflegeBedarfDaten
        {
            get
            {
                return m_PflegeBedarfDaten;
            }

            set
            {
                m_PflegeBedarfDaten = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "VersorgungNachAbschluss", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_VersorgungsSumme> VersorgungNachAbschluss
        {
            get
            {
                if (m_VersorgungNachAbschluss == null)
                {
                    m_VersorgungNachAbschluss = new BT_List<BT_VersorgungsSumme>();
                }

                return m_VersorgungNachAbschluss;
            }

            set
            {
                m_VersorgungNachAbschluss = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "KVZusatzWunsch", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_KVZusatzWunsch> KVZusatzWunsch
        {
            get
            {
                if (m_KVZusatzWunsch == null)
                {
                    m_KVZusatzWunsch = new BT_List<BT_KVZusatzWunsch>();
                }

                return m_KVZusatzWunsch;
            }

            set
            {
                m_KVZusatzWunsch = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Inflationsrate", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_Valid(MinWert = "0")]
        public Decimal? Inflationsrate
        {
            get
            {
                return m_Inflationsrate;
            }

            set
            {
                if (m_Inflationsrate != value && value != null)
                {
                    BT_Exception ex;
                    if (!BT_ST_Prozent.IsValid(value, out ex))
                    {
                        throw ex;
                    }
                }

                m_Inflationsrate = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "SteigerungGrv", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_Valid(MinWert = "0")]
        public Decimal? SteigerungGrv
        {
            get
            {
                return m_SteigerungGrv;
            }

            set
            {
                if (m_SteigerungGrv != value && value != null)
                {
                    BT_Exception ex;
                    if (!BT_ST_Prozent.IsValid(value, out ex))
                    {
                        throw ex;
                    }
                }

                m_SteigerungGrv = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "BUVorsorgeartVorgabe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_ST_BUVorsorgeart? BUVorsorgeartVorgabe
        {
            get
            {
                return m_BUVorsorgeartVorgabe;
            }

            set
            {
                m_BUVorsorgeartVorgabe = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "SeparatDurchgefuehrt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Boolean? SeparatDurchgefuehrt
        {
            get
            {
                return m_SeparatDurchgefuehrt;
            }

            set
            {
                m_SeparatDurchgefuehrt = value;
            }
        }

        /// <summary>
        /// Validation runs only for a changed, non-null value, through BT_ST_Text255. That check is
        /// what enforces the 255-character limit declared in the attribute.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Notiz", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        public String Notiz
        {
            get
            {
                return m_Notiz;
            }

            set
            {
                BT_Exception ex;
                // A null assignment always succeeds and clears the note.
                if (m_Notiz != value && value != null && !BT_ST_Text255.IsValid(value, out ex))
                {
                    throw ex;
                }

                m_Notiz = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht",
            IsNullable = true,
            Namespace = "http://www.bipro.net/namespace/analyse")]
        public Boolean? RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht
        {
            get
            {
                return m_RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht;
            }

            set
            {
                m_RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt",
            IsNullable = true,
            Namespace = "http://www.bipro.net/namespace/analyse")]
        public Boolean? RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt
        {
            get
            {
                return m_RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt;
            }

            set
            {
                m_RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck",
            IsNullable = true,
            Namespace = "http://www.bipro.net/namespace/analyse")]
        public Boolean? BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck
        {
            get
            {
                return m_BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck;
            }

            set
            {
                m_BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck = value;
            }
        }

        /// <summary>
        /// Unlike Notiz, this free-text field and BedarfsanalyseBegruendung accept any string
        /// without a length check.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "BedarfsanalyseFreieEingabe", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public string BedarfsanalyseFreieEingabe
        {
            get
            {
                return m_BedarfsanalyseFreieEingabe;
            }

            set
            {
                m_BedarfsanalyseFreieEingabe = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "GewuenschteVersorgungDelta", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_VersorgungsSumme> GewuenschteVersorgungDelta
        {
            get
            {
                if (m_GewuenschteVersorgungDelta == null)
                {
                    m_GewuenschteVersorgungDelta = new BT_List<BT_VersorgungsSumme>();
                }

                return m_GewuenschteVersorgungDelta;
            }

            set
            {
                m_GewuenschteVersorgungDelta = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "BerechnungNichtGewuenscht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Boolean? BerechnungNichtGewuenscht
        {
            get
            {
                return m_BerechnungNichtGewuenscht;
            }

            set
            {
                m_BerechnungNichtGewuenscht = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "BedarfsanalyseBegruendung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public string BedarfsanalyseBegruendung
        {
            get
            {
                return m_BedarfsanalyseBegruendung;
            }

            set
            {
                m_BedarfsanalyseBegruendung = value;
            }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement(
            ElementName = "DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll",
            IsNullable = true,
            Namespace = "http://www.bipro.net/namespace/analyse")]
        public Boolean? DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll
        {
            get
            {
                return m_DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll;
            }

            set
            {
                m_DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll = value;
            }
        }

        /// <summary>
        /// Fills most scalar inputs with fixed sample values and most lists with exactly one
        /// element built with the init flag. GewuenschterRentenbeginnVorgabe, Risikoprofil,
        /// BUVorsorgeartVorgabe and BestehenderVertrag are left untouched.
        /// </summary>
        public override void Initialize()
        {
            // Assigned through the property, so the percentage values pass the same BT_ST_Prozent
            // check that callers face.
            Abzinsung = (decimal)1.99;
            Aufzinsung = (decimal)1.99;
            GewuenschterRentenbeginn_DateTime = new DateTime(2000, 1, 1);
            GewuenschtesRentenbeginnAlter = 1;
            Inflationsrate = (decimal)1.99;
            NichtGewuenscht = false;
            SeparatDurchgefuehrt = false;
            SteigerungGrv = (decimal)1.99;
            TarifOhneGesundheitsfragenGewuenscht = false;
            Notiz = "Test";
            RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht = false;
            RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt = false;
            BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck = false;
            BedarfsanalyseFreieEingabe = "Test";
            BerechnungNichtGewuenscht = false;
            BedarfsanalyseBegruendung = "Test";
            DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll = false;

            // Each list is replaced by a new instance, not cleared, so any reference a caller
            // obtained earlier no longer reflects this object. Each element's own (true)
            // constructor initializes its nested data.
            VorhandeneVersorgung = new BT_List<BT_Versorgungsbaustein>();
            VorhandeneVersorgung.Add(new BT_Versorgungsbaustein(true));

            GewuenschteVersorgung = new BT_List<BT_Versorgungsbaustein>();
            GewuenschteVersorgung.Add(new BT_Versorgungsbaustein(true));

            MaxMglBeitrag = new BT_Beitrag(true);

            KVVollWunsch = new BT_List<BT_KVVollWunsch>();
            KVVollWunsch.Add(new BT_KVVollWunsch(true));

            KVZusatzWunsch = new BT_List<BT_KVZusatzWunsch>();
            KVZusatzWunsch.Add(new BT_KVZusatzWunsch(true));

            PflegeBedarfDaten = new BT_PflegeBedarfDaten(true);

            Ausgabe = new BT_List<BT_Ausgabe>();
            Ausgabe.Add(new BT_Ausgabe(true));

            GewuenschteVersorgungDelta = new BT_List<BT_VersorgungsSumme>();
            GewuenschteVersorgungDelta.Add(new BT_VersorgungsSumme(true));

            VersorgungNachAbschluss = new BT_List<BT_VersorgungsSumme>();
            VersorgungNachAbschluss.Add(new BT_VersorgungsSumme(true));

            Versorgungswunsch = new BT_List<BT_Versorgungswunsch>();
            Versorgungswunsch.Add(new BT_Versorgungswunsch(true));

            GewuenschterVertrag = new BT_List<BT_GewuenschterVertrag>();
            GewuenschterVertrag.Add(new BT_GewuenschterVertrag(true));
        }

        /// <summary>
        /// Returns the first statutory module in VorhandeneVersorgung whose ArtID equals the given
        /// kind, or null when there is none. Other module types with the same kind are ignored.
        /// </summary>
        public BT_GesetzlicherVersorgungsbaustein GetGesetzlicheVersorgung(BT_ST_Versorgungsart versorgungsArt)
        {
            return VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().Where(x => x.ArtID == versorgungsArt).FirstOrDefault();
        }

        /// <summary>
        /// Gross statutory amount for one provision kind. It returns zero when no statutory module
        /// exists, and a null amount also counts as zero.
        /// </summary>
        public decimal GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart versorgungsArt, bool mitInflation = false)
        {
            BT_GesetzlicherVersorgungsbaustein gv = GetGesetzlicheVersorgung(versorgungsArt);
            if (gv == null)
            {
                return decimal.Zero;
            }

            // With inflation, the weighted value at pension start is preferred, and Wert is the
            // fallback when that weighted value is null. For example, Wert 1200 with a weighted
            // value of 1450 gives 1450, and without a weighted value it gives 1200.
            if (mitInflation)
            {
                if (gv.GewichteterWertRentenBeginn == null)
                {
                    return gv.Wert ?? 0;
                }
                else
                {
                    return gv.GewichteterWertRentenBeginn ?? 0;
                }
            }
            else
            {
                return gv.Wert ?? 0;
            }
        }

        /// <summary>
        /// Net statutory amount derived from the gross value. The conversion uses the
        /// VersorgungsSumme of the same kind, and the gross value is always read without inflation.
        /// </summary>
        public decimal GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart versorgungsArt)
        {
            decimal brutto = GetBruttoGesetzlicheVersorgung(versorgungsArt, false);
            // For daily sickness allowance, the net value is found by subtracting the sum's
            // absolute gross-to-net difference rather than by scaling. If the sum or either of its
            // values is missing, the gross amount comes back unchanged.
            if (versorgungsArt == BT_ST_Versorgungsart.Krankentagegeld)
            {
                BT_VersorgungsSumme versorgungsSumme = GetVersorgungsSumme(versorgungsArt);
                if (versorgungsSumme != null && versorgungsSumme.Wert != null && versorgungsSumme.NettoWert != null)
                {
                    // For example, brutto 1500 with a sum of Wert 2000 and NettoWert 1600 gives
                    // 1500 − 400 = 1100.
                    return brutto - (versorgungsSumme.Wert.Value - versorgungsSumme.NettoWert.Value);
                }

                return brutto;
            }

            // Every other kind scales by the NettoWert/Wert ratio and rounds to cents. For
            // example, brutto 1000 with a sum of 2000 gross and 1500 net gives a factor of 0.75,
            // so 750.00. Without a usable sum the factor is 1.
            return Math.Round(brutto * this.BruttoNettoFaktor(versorgungsArt), 2);
        }

        /// <summary>
        /// Returns true when any existing composite contract has exactly this risk line. For the
        /// two legal-protection sub-lines it also returns true when a general legal-protection
        /// contract has the matching coverage flag set.
        /// </summary>
        public bool KompositVertragVorhanden(BT_ST_RisikoSparte risikoSparte)
        {
            if (GetKompositVertraege(risikoSparte).Any())
            {
                return true;
            }

            // A flag that is null does not count, because the comparison is with true.
            if (risikoSparte == BT_ST_RisikoSparte.RechtsschutzVerkehr)
            {
                return GetRechtsschutzVertraege().Any(x => x.Verkehr == true);
            }

            if (risikoSparte == BT_ST_RisikoSparte.RechtsschutzGrundstueckMiete)
            {
                return GetRechtsschutzVertraege().Any(x => x.GrundstueckMiete == true);
            }

            return false;
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Komposit-relevanten Verträgen zurück.
        /// </summary>
        /// <param name="risikoSparte">Liste von RisikoSparten</param>
        public List<T> GetKompositVertraege<T>(List<BT_ST_RisikoSparte?> risikoSparte) where T : BT_KompositVertrag
        {
            // Matches on the runtime type T and on membership of the contract's ArtID in the given
            // list. A contract of another composite subtype is skipped even when its ArtID is
            // listed.
            return BestehenderVertrag.OfType<T>().Where(x => risikoSparte.Contains(x.ArtID)).ToList();
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Komposit-relevanten Verträgen zurück.
        /// </summary>
        /// <param name="risikoSparte">RisikoSparte</param>
        public List<BT_KompositVertrag> GetKompositVertraege(BT_ST_RisikoSparte risikoSparte)
        {
            // Non-generic variant. It accepts any composite contract type and compares ArtID with
            // a single risk line.
            return BestehenderVertrag.OfType<BT_KompositVertrag>().Where(x => x.ArtID == risikoSparte).ToList();
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Kfz-relevanten Verträgen zurück.
        /// </summary>
        public List<BT_KfzVertrag> GetKfzVertraege()
        {
            // The union of the moped, motorcycle, classic-car and car lines used by the four
            // narrower queries below. Any line added there has to be added here too for the totals
            // to agree.
            var liste_KFZ = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.MopedHaftpflicht,
                BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko,
                BT_ST_RisikoSparte.MopedHaftpflichtVollkasko,
                BT_ST_RisikoSparte.MotorradHaftpflicht,
                BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko,
                BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko,
                BT_ST_RisikoSparte.OldtimerHaftpflicht,
                BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko,
                BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko,
                BT_ST_RisikoSparte.KFZHaftpflicht,
                BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko,
                BT_ST_RisikoSparte.KFZHaftpflichtVollkasko,
            };
            // Only BT_KfzVertrag instances are returned. A plain composite contract carrying one
            // of these lines is not included.
            return GetKompositVertraege<BT_KfzVertrag>(liste_KFZ);
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Mopedrelevanten Verträgen zurück.
        /// </summary>
        public List<BT_KfzVertrag> GetMopedVertraege()
        {
            var liste_KFZ = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.MopedHaftpflicht,
                BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko,
                BT_ST_RisikoSparte.MopedHaftpflichtVollkasko,
            };
            return GetKompositVertraege<BT_KfzVertrag>(liste_KFZ);
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Motorradrelevanten Verträgen zurück.
        /// </summary>
        public List<BT_KfzVertrag> GetMotorradVertraege()
        {
            var liste_KFZ = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.MotorradHaftpflicht,
                BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko,
                BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko,
            };
            return GetKompositVertraege<BT_KfzVertrag>(liste_KFZ);
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Oldtimerrelevanten Verträgen zurück.
        /// </summary>
        public List<BT_KfzVertrag> GetOldtimerVertraege()
        {
            var liste_KFZ = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.OldtimerHaftpflicht,
                BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko,
                BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko,
            };
            return GetKompositVertraege<BT_KfzVertrag>(liste_KFZ);
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Autorelevanten Verträgen zurück.
        /// </summary>
        public List<BT_KfzVertrag> GetAutoVertraege()
        {
            var liste_KFZ = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.KFZHaftpflicht,
                BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko,
                BT_ST_RisikoSparte.KFZHaftpflichtVollkasko,
            };
            return GetKompositVertraege<BT_KfzVertrag>(liste_KFZ);
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Hausratrelevanten Verträgen zurück.
        /// </summary>
        public List<BT_HausratVertrag> GetHausratVertraege()
        {
            var liste_Hausrat = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.Hausrat
            };
            return GetKompositVertraege<BT_HausratVertrag>(liste_Hausrat);
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Gebäuderelevanten Verträgen zurück.
        /// </summary>
        public List<BT_WohngebaeudeVertrag> GetWohngebaeudeVertraege()
        {
            var liste_Gebaeude = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.Wohngebaeude
            };
            return GetKompositVertraege<BT_WohngebaeudeVertrag>(liste_Gebaeude);
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Rechtsschutz Verträgen zurück.
        /// </summary>
        public List<BT_RechtschutzVertrag> GetRechtsschutzVertraege()
        {
            var liste_Gebaeude = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.Rechtschutz
            };
            return GetKompositVertraege<BT_RechtschutzVertrag>(liste_Gebaeude);
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Wohnung/Haus Verträgen zurück.
        /// </summary>
        public List<BT_KompositVertrag> GetKompositVertraegeWohnungHaus()
        {
            // Household and building related lines, including glass, construction-phase, luggage,
            // valuables, instrument, horse-transport and watersports hull cover. Every
            // BT_KompositVertrag subtype qualifies.
            var liste_bestehendeVertreage = new List<BT_ST_RisikoSparte?>
            {
                BT_ST_RisikoSparte.Hausrat,
                BT_ST_RisikoSparte.HaushaltGlas,
                BT_ST_RisikoSparte.Wohngebaeude,
                BT_ST_RisikoSparte.GebaeudeGlas,
                BT_ST_RisikoSparte.RohbauSchutz,
                BT_ST_RisikoSparte.RohbauFeuerschutz,
                BT_ST_RisikoSparte.Bauleistung,
                BT_ST_RisikoSparte.Reisegepaeck,
                BT_ST_RisikoSparte.SchmuckPelz,
                BT_ST_RisikoSparte.Musikinstrumente,
                BT_ST_RisikoSparte.PferdeTransport,
                BT_ST_RisikoSparte.WassersportKasko,
            };
            return GetKompositVertraege<BT_KompositVertrag>(liste_bestehendeVertreage);
        }

        /// <summary>
        /// Returns the first VersorgungsSumme of the given kind among the existing modules, or
        /// null.
        /// </summary>
        public BT_VersorgungsSumme GetVersorgungsSumme(BT_ST_Versorgungsart versorgungsArt)
        {
            // The lock is taken on the list instance that the delete methods and
            // SetGesetzlicheRente also lock. If the list is replaced through the setter, those
            // callers lock different objects.
            lock (VorhandeneVersorgung)
            {
                // FirstOrDefault runs inside the lock, so the enumeration finishes before the lock
                // is released.
                return VorhandeneVersorgung.OfType<BT_VersorgungsSumme>().Where(x => x.ArtID == versorgungsArt).FirstOrDefault();
            }
        }

        public decimal GetPrivatPflegeTagegeld()
        {
            // Sums the daily rates of every nursing-care daily-allowance tariff across all private
            // health contracts. Tariffs with no rate or with a rate of zero or below are skipped.
            return BestehenderVertrag.OfType<BT_PkvVertrag>().SelectMany(_pkv => _pkv.Tarifart)
                                        .Where(_kv => _kv.ArtID == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)
                                        .Where(_pflege => (_pflege.Tagessatz ?? 0M) > 0M)
                                        .Sum(_pflege => _pflege.Tagessatz.Value);
        }

        public decimal GetPrivatPflegeMonatsRente()
        {
            // Same selection as the daily-rate total, but it sums the monthly annuity of those
            // tariffs.
            return BestehenderVertrag.OfType<BT_PkvVertrag>().SelectMany(_pkv => _pkv.Tarifart)
                                        .Where(_kv => _kv.ArtID == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)
                                        .Where(_pflege => (_pflege.Monatsrente ?? 0M) > 0M)
                                        .Sum(_pflege => _pflege.Monatsrente.Value);
        }

        public decimal GetPrivatPflegeProMonat()
        {
            // Converts daily rates to a month of 30 days and adds the monthly annuities. For
            // example, 50 per day and 300 per month give 1500 + 300 = 1800. A tariff with both
            // values set contributes both.
            return (GetPrivatPflegeTagegeld() * 30) + GetPrivatPflegeMonatsRente();
        }

        public decimal GetPrivatKrankenTagegeldProMonat()
        {
            // Selects the sickness daily-allowance tariffs of all private health contracts. Unlike
            // the nursing-care totals, each tariff contributes at most one of its two values.
            var privateTagegelder = BestehenderVertrag.OfType<BT_PkvVertrag>().SelectMany(_pkv => _pkv.Tarifart)
                .Where(_kv => _kv.ArtID == BT_ST_KVZusatzProduktattribut.Krankentagegeld);

            decimal sumPrivateTg = 0;
            foreach (var tg in privateTagegelder)
            {
                // A positive daily rate wins and is counted as 30 days. The monthly annuity is
                // used only when there is no positive daily rate. For example, a tariff with 40
                // per day and 900 per month adds 1200, not 2100.
                if ((tg.Tagessatz ?? 0M) > decimal.Zero)
                {
                    sumPrivateTg += tg.Tagessatz.Value * 30;
                }
                else if ((tg.Monatsrente ?? 0M) > decimal.Zero)
                {
                    sumPrivateTg += tg.Monatsrente.Value;
                }
            }

            return sumPrivateTg;
        }

        public decimal GetPflegeLuecke()
        {
            // A missing desired nursing-care value, or one without an amount, counts as zero.
            decimal pflegeProMonat_gewuenscht = GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Pflege) ?? decimal.Zero;
            decimal pflegeProMonat_bestehendPrivat = GetPrivatPflegeProMonat();
            decimal pflegeProMonat_bestehendGesetzlich = GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Pflege);

            // Desired monthly care minus private monthly care minus the gross statutory amount
            // without inflation. For example, 3000 − 1800 − 700 = 500. The result goes negative
            // when the cover exceeds the wish.
            return pflegeProMonat_gewuenscht - pflegeProMonat_bestehendPrivat - pflegeProMonat_bestehendGesetzlich;
        }

        public decimal GetNettoBuLuecke(BT_Person person, bool rundenVolleEuro)
        {
            // A missing person gives a gap of zero rather than an exception.
            if (person == null)
            {
                return decimal.Zero;
            }

            // The person's monthly net pay is only the default need. It is replaced below whenever
            // a matching desired entry exists, even if that entry's NettoWert is null, which then
            // makes the need zero.
            decimal nettoBedarf = person.GetNettoMtl() ?? decimal.Zero;
            decimal nettoBestehend = decimal.Zero;

            // The as-casts return null when the desired entry exists but is not a
            // VersorgungsSumme, and that case is treated like a missing entry.
            var buEintrag = GetGewuenschteVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit) as BT_VersorgungsSumme;
            var hinEintrag = GetGewuenschteVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente) as BT_VersorgungsSumme;

            // Side effect on GewuenschteVersorgung: when only a BU wish exists, a clone of it is
            // stored under the half earning-capacity pension kind. Later calls then find that
            // entry instead of creating another.
            if (buEintrag != null && hinEintrag == null)
            {
                hinEintrag = buEintrag.Clone() as BT_VersorgungsSumme;
                hinEintrag.ArtID = BT_ST_Versorgungsart.HalbeErwerbsminderungsrente;
                this.GewuenschteVersorgung.Add(hinEintrag);
            }

            // The configured provision type decides which pair is compared. With the half
            // earning-capacity pension setting, the existing net sum and the desired net value of
            // that kind are used. Otherwise the BU sum and the BU wish are used.
            if (BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
            {
                nettoBestehend = this.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente);
                if (hinEintrag != null)
                {
                    nettoBedarf = hinEintrag.NettoWert ?? decimal.Zero;
                }
            }
            else
            {
                nettoBestehend = this.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                if (buEintrag != null)
                {
                    nettoBedarf = buEintrag.NettoWert ?? decimal.Zero;
                }
            }

            // Math.Round without a mode uses banker's rounding, so 2450.5 becomes 2450 and 2451.5
            // becomes 2452. Both sides are rounded before the subtraction.
            if (rundenVolleEuro == true)
            {
                nettoBedarf = Math.Round(nettoBedarf);
                nettoBestehend = Math.Round(nettoBestehend);
            }

            // For example, a need of 2400 and an existing net sum of 1650 give a gap of 750.
            // Over-insurance gives a negative result.
            return nettoBedarf - nettoBestehend;

        }

        public decimal GetUnfallGrundSumme()
        {
            // Only a lump-sum accident entry counts as the base sum. A monthly entry of the same
            // kind is read by GetUnfallRente instead, and only the first match is used.
            BT_VersorgungsSumme summe = this.VorhandeneVersorgung.OfType<BT_VersorgungsSumme>().Where(x => x.ArtID == BT_ST_Versorgungsart.Unfall && x.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6).FirstOrDefault();
            if (summe == null)
            {
                return decimal.Zero;
            }
            else
            {
                return summe.Wert ?? decimal.Zero;
            }
        }

        public decimal GetUnfallHoechstSumme()
        {
            // The maximum accident sum has its own kind, so no payment-mode filter is applied
            // here.
            BT_VersorgungsSumme summe = this.VorhandeneVersorgung.OfType<BT_VersorgungsSumme>().Where(x => x.ArtID == BT_ST_Versorgungsart.UnfallHoechst).FirstOrDefault();
            if (summe == null)
            {
                return decimal.Zero;
            }
            else
            {
                return summe.Wert ?? decimal.Zero;
            }
        }

        public decimal GetUnfallRente()
        {
            // The monthly accident pension: same kind as the base sum but with a monthly payout
            // mode. It returns zero when the entry or its value is missing.
            BT_VersorgungsSumme summe = this.VorhandeneVersorgung.OfType<BT_VersorgungsSumme>().Where(x => x.ArtID == BT_ST_Versorgungsart.Unfall && x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();
            if (summe == null)
            {
                return decimal.Zero;
            }
            else
            {
                return summe.Wert ?? decimal.Zero;
            }
        }

        public decimal GetUnfallTodSumme()
        {
            // Death benefit from accident, restricted to lump-sum payout. A monthly entry of this
            // kind is ignored.
            var versorgungsSumme = this.VorhandeneVersorgung.OfType<BT_VersorgungsSumme>().Where(x => x.ArtID == BT_ST_Versorgungsart.UnfallTod && x.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6).FirstOrDefault();
            if (versorgungsSumme != null)
            {
                if (versorgungsSumme.Wert != null)
                {
                    return versorgungsSumme.Wert.Value;
                }
            }

            return decimal.Zero;
        }

        public decimal GetBruttoVersorgungsSumme(BT_ST_Versorgungsart versorgungsArt)
        {
            // Gross amount of the first sum of this kind, or zero when the sum or its Wert is
            // missing.
            BT_VersorgungsSumme versorgungsSumme = this.GetVersorgungsSumme(versorgungsArt);
            if (versorgungsSumme != null)
            {
                if (versorgungsSumme.Wert != null)
                {
                    return versorgungsSumme.Wert.Value;
                }
            }

            return decimal.Zero;
        }

        public decimal GetNettoVersorgungsSumme(BT_ST_Versorgungsart versorgungsArt)
        {
            // NettoWert wins. GewichteterNettoWertHeute is the fallback, and zero is returned when
            // neither is set.
            BT_VersorgungsSumme versorgungsSumme = this.GetVersorgungsSumme(versorgungsArt);
            if (versorgungsSumme != null)
            {
                if (versorgungsSumme.NettoWert != null)
                {
                    return versorgungsSumme.NettoWert.Value;
                }
                // Without inflation the analysis (057 SetVorhandeneVersorgungSumme) nets a sum for
                // today only (GewichteterNettoWertHeute), as 016's gap calculation also reads it.
                if (versorgungsSumme.GewichteterNettoWertHeute != null)
                {
                    return versorgungsSumme.GewichteterNettoWertHeute.Value;
                }
            }

            return decimal.Zero;
        }

        /// <summary>
        /// Delegates with the statutory module type, so VersorgungsSumme or other module types of
        /// the same kind are left in place.
        /// </summary>
        public bool LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart versorgungsArt)
        {
            return this.LoescheVersorgungsBaustein<BT_GesetzlicherVersorgungsbaustein>(versorgungsArt);
        }

        /// <summary>
        /// Löscht alle gesetzlichen Versorgungen mit dem angegebenen Naeherungswert.
        /// </summary>
        /// <param name="naeherungInfo">Belibiger Wert aus der BT_ST_NaeherungErfassung - Liste.</param>
        public bool LoescheGesetzlicheVersorgung(BT_ST_NaeherungErfassung naeherungInfo)
        {
            bool result = false;
            lock (VorhandeneVersorgung)
            {
                // Iterates over a copy, because removing from VorhandeneVersorgung while
                // enumerating it directly would throw. The result is true when at least one module
                // was removed.
                List<BT_GesetzlicherVersorgungsbaustein> werte1 = VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().ToList();
                foreach (var naehrung in werte1)
                {
                    if (naehrung.VorgabeArt == naeherungInfo)
                    {
                        this.VorhandeneVersorgung.Remove(naehrung);
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes every existing module that is of type T and has the given kind. It returns false
        /// when nothing matched, and true only when every removal succeeded.
        /// </summary>
        public bool LoescheVersorgungsBaustein<T>(BT_ST_Versorgungsart versorgungsArt)
        {
            lock (VorhandeneVersorgung)
            {
                // The filter is lazy and reads the live list. Modules whose ArtID is null never
                // match.
                IEnumerable<BT_Versorgungsbaustein> list = this.VorhandeneVersorgung.Where(x =>
                {
                    if (x is T)
                    {
                        if (x.ArtID.HasValue)
                        {
                            return x.ArtID.Value == versorgungsArt;
                        }
                    }

                    return false;
                });

                // Count() enumerates the lazy filter once to test for matches. ToList below takes
                // a fixed snapshot so that the removals cannot disturb the enumeration.
                if (list.Count() > 0)
                {
                    List<BT_Versorgungsbaustein> zwList = list.ToList();
                    bool result = true;
                    foreach (var eintrag in zwList)
                    {
                        if (!this.VorhandeneVersorgung.Remove(eintrag))
                        {
                            result = false;
                        }
                    }

                    return result;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first desired module of the kind, of any module type, or null.
        /// </summary>
        public BT_Versorgungsbaustein GetGewuenschteVersorgung(BT_ST_Versorgungsart versorgungsArt)
        {
            return GewuenschteVersorgung.Where(x => x.ArtID == versorgungsArt).FirstOrDefault();
        }
        /// <summary>
        /// Like GetGewuenschteVersorgung, but it only considers BT_GewuenschterVersorgungsbaustein
        /// entries. An entry of another type with the same kind is skipped.
        /// </summary>
        public BT_GewuenschterVersorgungsbaustein GetGewuenschterVersorgungsbaustein(BT_ST_Versorgungsart versorgungsArt)
        {
            return GewuenschteVersorgung.OfType<BT_GewuenschterVersorgungsbaustein>().Where(x => x.ArtID == versorgungsArt).FirstOrDefault();
        }

        /// <summary>
        /// Gibt den Wert der angegebenen Gewsuenschten Versorgung zurück. 
        /// </summary>
        public decimal? GetGewuenschteVersorgungWert(BT_ST_Versorgungsart versorgungsArt)
        {
            // Returns null both when no desired entry exists and when the entry's Wert is null, so
            // callers cannot tell the two cases apart.
            BT_Versorgungsbaustein versorgung = GetGewuenschteVersorgung(versorgungsArt);
            if (versorgung != null)
            {
                return versorgung.Wert;
            }

            return null;
        }

        /// <summary>
        /// Löscht alle Vorkommen der angegebenen Gewünschten Versorgung.
        /// </summary>
        public bool LoescheGewuenschteVersorgung(BT_ST_Versorgungsart versorgungsArt)
        {
            // The matches are copied with ToList before removal, so deleting during the loop is
            // allowed. No lock is taken on GewuenschteVersorgung.
            List<BT_Versorgungsbaustein> list = this.GewuenschteVersorgung.Where(x =>
            {
                return x.ArtID.HasValue && x.ArtID.Value == versorgungsArt;
            }).ToList();

            if (list.Count() > 0)
            {
                bool result = true;
                foreach (var eintrag in list)
                {
                    if (!this.GewuenschteVersorgung.Remove(eintrag))
                    {
                        result = false;
                    }
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// Returns all existing modules with the given legal form, whatever their kind.
        /// </summary>
        public List<BT_VorhandenerVersorgungsbaustein> GetVorhandenVersorgungen(BT_ST_RechtlicheGestaltung rechtlicheGestaltung)
        {
            return VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Where(x => x.RechtlicheGestaltung == rechtlicheGestaltung).ToList();
        }

        /// <summary>
        /// Narrows the list to one kind as well. Modules without an ArtID are excluded.
        /// </summary>
        public List<BT_VorhandenerVersorgungsbaustein> GetVorhandenVersorgungen(BT_ST_Versorgungsart versorgungsArt, BT_ST_RechtlicheGestaltung rechtlicheGestaltung)
        {
            return VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Where(x => x.ArtID.HasValue && x.ArtID.Value == versorgungsArt && x.RechtlicheGestaltung == rechtlicheGestaltung).ToList();
        }

        /// <summary>
        /// Monthly occupational-pension provision for a kind. Contract data takes precedence: once
        /// any life contract has a BAV part with an implementation path, manually entered BAV
        /// modules are ignored entirely.
        /// </summary>
        public decimal GetMonatlicheBavVersorgung(BT_ST_Versorgungsart versorgungsArt)
        {
            IEnumerable<BT_LebenVertrag> bestehendeBavLeistungen = BestehenderVertrag.OfType<BT_LebenVertrag>().Where(x => x.BAV != null && x.BAV.Durchfuehrungsweg.HasValue);
            if (bestehendeBavLeistungen.Any())
            {
                // Each contract's possible monthly benefit for the kind is summed. How that
                // benefit is computed belongs to BT_LebenVertrag.
                return bestehendeBavLeistungen.Sum(x => x.MoeglicheMtlLeistung(versorgungsArt));
            }
            else
            {
                // Without BAV contracts, only modules that IstBav() marks and that have a positive
                // value are converted to monthly amounts.
                return MonatlicheVersorgung(VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Where(x => x.ArtID == versorgungsArt && x.IstBav() && (x.Wert ?? decimal.Zero) > decimal.Zero).ToList());
            }
        }

        /// <summary>
        /// Ratio of net to gross taken from the existing VersorgungsSumme of the kind. It is used
        /// to turn gross amounts into net amounts.
        /// </summary>
        private decimal BruttoNettoFaktor(BT_ST_Versorgungsart versorgungsArt)
        {
            BT_VersorgungsSumme versorgungsSumme = this.GetVersorgungsSumme(versorgungsArt);
            if (versorgungsSumme != null)
            {
                // Guards the division: a missing or zero Wert, or a missing NettoWert, yields 1,
                // so gross passes through unchanged. For example, 1500 net over 2000 gross gives
                // 0.75.
                if ((versorgungsSumme.Wert ?? decimal.Zero) != decimal.Zero)
                {
                    if (versorgungsSumme.NettoWert != null)
                    {
                        return (decimal)(versorgungsSumme.NettoWert / versorgungsSumme.Wert);
                    }
                }
            }

            return decimal.One;
        }

        /// <summary>
        /// Monthly provision for a kind and legal form. Contracts matching the legal form are
        /// summed when there are any. Otherwise the existing modules of that kind and form are
        /// converted to monthly amounts.
        /// </summary>
        public decimal GetMonatlicheVersorgung(BT_ST_Versorgungsart versorgungsArt, BT_ST_RechtlicheGestaltung rechtlicheGestaltung, bool? mitSonstigenVertraegen = null)
        {
            decimal betrag;
            List<BT_LebenVertrag> bestehendeVertraege = this.GetBestehenderLebenVertrag(rechtlicheGestaltung);
            // GetBestehenderLebenVertrag returns null for legal forms it does not map, and those
            // fall through to the module path just like an empty list.
            if (bestehendeVertraege != null && bestehendeVertraege.Any())
            {
                betrag = bestehendeVertraege.Sum(x => x.MoeglicheMtlLeistung(versorgungsArt));
            }
            else
            {
                betrag = MonatlicheVersorgung(GetVorhandenVersorgungen(versorgungsArt, rechtlicheGestaltung));
            }

            // Only for private insurance, and only when the nullable flag is explicitly true, are
            // the monthly values of other contracts added. A null flag behaves like false, and a
            // missing value counts as zero.
            if (rechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivateVersicherung && mitSonstigenVertraegen == true)
            {
                IEnumerable<decimal> sonstigeBetraege = this.BestehenderVertrag.OfType<BT_SonstigerVertrag>().Select(x => x.GetLeistungWert(versorgungsArt, BT_ST_Zahlungsweise.Monatlich_8) ?? decimal.Zero);
                betrag += sonstigeBetraege.Sum();
            }

            return betrag;
        }

        /// <summary>
        /// Sums the yearly total premiums of the contracts matching the legal form. An unmapped
        /// legal form returns null from the lookup and gives zero here.
        /// </summary>
        public decimal GetJaehrlicherGesBeitrag(BT_ST_RechtlicheGestaltung rechtlicheGestaltung)
        {
            List<BT_LebenVertrag> bestehendeVertraege = this.GetBestehenderLebenVertrag(rechtlicheGestaltung);
            if (bestehendeVertraege == null)
            {
                return decimal.Zero;
            }

            IEnumerable<decimal> gesBeitraege = bestehendeVertraege.Select(x => x.GetGesBreitagAnno());
            return gesBeitraege.Sum();
        }

        /// <summary>
        /// Monthly gross provision scaled by the same net-to-gross factor as the statutory net
        /// values, then rounded to cents. For example, 800 × 0.75 = 600.00.
        /// </summary>
        public decimal GetMonatlicheNettoVersorgung(BT_ST_Versorgungsart versorgungsArt, BT_ST_RechtlicheGestaltung rechtlicheGestaltung, bool? mitSonstigenVertraegen = null)
        {
            return Math.Round(this.GetMonatlicheVersorgung(versorgungsArt, rechtlicheGestaltung, mitSonstigenVertraegen) * this.BruttoNettoFaktor(versorgungsArt), 2);
        }

        /// <summary>
        /// Converts module values to monthly amounts as value × payments per year / 12, rounded to
        /// cents per entry. If IntZahlweise yields 4 for an entry of 300, the entry adds 100.00.
        /// Entries without a value are skipped.
        /// </summary>
        private static decimal MonatlicheVersorgung(IEnumerable<BT_VorhandenerVersorgungsbaustein> vorhandeneVersorgungen)
        {
            decimal betrag = decimal.Zero;
            foreach (var eintrag in vorhandeneVersorgungen.Where(x => x.Wert != null))
            {
                int intZahlweise = BT_DatenAllgemein.IntZahlweise(eintrag.Auszahlungsweise);
                // Rounding each entry separately means the total can differ by a few cents from
                // rounding the sum once.
                betrag += Math.Round(eintrag.Wert.Value * intZahlweise / 12, 2);
            }

            return betrag;
        }

        /// <summary>
        /// Gibt den Versorgungsbaustein zurück, wenn es nur einne Vorkommen gibt
        /// </summary>
        /// <returns>null, wenn 0 oder mehr als 1</returns>
        public BT_VorhandenerVersorgungsbaustein GetVorhandenVersorgung(BT_ST_Versorgungsart versorgungsArt, BT_ST_RechtlicheGestaltung rechtlicheGestaltung)
        {
            // Ambiguity is treated like absence: the single match is returned, and zero or several
            // matches both give null.
            List<BT_VorhandenerVersorgungsbaustein> werte = this.GetVorhandenVersorgungen(versorgungsArt, rechtlicheGestaltung);
            if (werte.Count() != 1)
            {
                return null;
            }

            return werte[0];
        }

        /// <summary>
        /// Removes the existing modules of the seven occupational legal forms listed below. The
        /// per-form results are discarded, so a form with no modules is simply skipped.
        /// </summary>
        public void LoescheBetrieblicheVersorgung()
        {
            var loeschListe = new List<BT_ST_RechtlicheGestaltung>();
            loeschListe.Add(BT_ST_RechtlicheGestaltung.Direktversicherung3_63);
            loeschListe.Add(BT_ST_RechtlicheGestaltung.Direktversicherung40b);
            loeschListe.Add(BT_ST_RechtlicheGestaltung.Pensionsfonds);
            loeschListe.Add(BT_ST_RechtlicheGestaltung.Pensionskasse);
            loeschListe.Add(BT_ST_RechtlicheGestaltung.Pensionszusage);
            loeschListe.Add(BT_ST_RechtlicheGestaltung.Unterstuetzungskasse);
            loeschListe.Add(BT_ST_RechtlicheGestaltung.Wertkonto);

            foreach (var item in loeschListe)
            {
                this.LoescheVersorgung(item);
            }
        }

        /// <summary>
        /// Deletes all existing modules with this legal form and reports through
        /// LoescheVorhandeneVersorgungen whether anything was removed.
        /// </summary>
        public bool LoescheVersorgung(BT_ST_RechtlicheGestaltung rechtlicheGestaltung)
        {
            List<BT_VorhandenerVersorgungsbaustein> list = this.GetVorhandenVersorgungen(rechtlicheGestaltung);
            return this.LoescheVorhandeneVersorgungen(list);
        }

        /// <summary>
        /// Returns false for a null or empty input. Otherwise it returns true only if every listed
        /// module was found and removed from VorhandeneVersorgung.
        /// </summary>
        private bool LoescheVorhandeneVersorgungen(List<BT_VorhandenerVersorgungsbaustein> vorhandeneVersorgungen)
        {
            if (vorhandeneVersorgungen != null && vorhandeneVersorgungen.Count > 0)
            {
                bool result = true;
                // The input list is a separate snapshot, so removing from VorhandeneVersorgung
                // inside the loop does not disturb its enumeration.
                lock (VorhandeneVersorgung)
                {
                    foreach (var vorhanden in vorhandeneVersorgungen)
                    {
                        if (!this.VorhandeneVersorgung.Remove(vorhanden))
                        {
                            result = false;
                        }
                    }
                }

                return result;
            }

            return false;
        }

        public List<BT_LebenVertrag> GetBestehenderLebenVertrag()
        {
            return this.BestehenderVertrag.OfType<BT_LebenVertrag>().ToList();
        }

        /// <summary>
        /// Maps a legal form to up to three criteria: a product attribute for private, Riester and
        /// Basis contracts, a BAV implementation path, and a company product attribute for the 3.63
        /// and 40b direct insurance and for value accounts.
        /// </summary>
        public List<BT_LebenVertrag> GetBestehenderLebenVertrag(BT_ST_RechtlicheGestaltung rechtlicheGestaltung)
        {
            BT_ST_Produktattribut? attribut = null;
            BT_ST_Durchfuehrungsweg? bavWeg = null;
            BT_ST_FirmenProduktAttribut? bavAttribut = null;
            // For example, Direktversicherung40b sets the path Direktversicherung and the
            // attribute Paragraph_40b, so only direct-insurance BAV contracts carrying that
            // attribute are returned.
            switch (rechtlicheGestaltung)
            {
                case BT_ST_RechtlicheGestaltung.BasisRente: attribut = BT_ST_Produktattribut.Basisrente_21; break;
                case BT_ST_RechtlicheGestaltung.Direktversicherung3_63: bavWeg = BT_ST_Durchfuehrungsweg.Direktversicherung; bavAttribut = BT_ST_FirmenProduktAttribut.Paragraph_3_63; break;
                case BT_ST_RechtlicheGestaltung.Direktversicherung40b: bavWeg = BT_ST_Durchfuehrungsweg.Direktversicherung; bavAttribut = BT_ST_FirmenProduktAttribut.Paragraph_40b; break;
                case BT_ST_RechtlicheGestaltung.Pensionsfonds: bavWeg = BT_ST_Durchfuehrungsweg.Pensionsfonds; break;
                case BT_ST_RechtlicheGestaltung.Pensionskasse: bavWeg = BT_ST_Durchfuehrungsweg.Pensionskasse; break;
                case BT_ST_RechtlicheGestaltung.Pensionszusage: bavWeg = BT_ST_Durchfuehrungsweg.Pensionszusage; break;
                case BT_ST_RechtlicheGestaltung.PrivateVersicherung: attribut = BT_ST_Produktattribut.Privat_19; break;
                case BT_ST_RechtlicheGestaltung.Unterstuetzungskasse: bavWeg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse; break;
                case BT_ST_RechtlicheGestaltung.ZulagenRente: attribut = BT_ST_Produktattribut.Riesterrente_20; break;
                case BT_ST_RechtlicheGestaltung.Wertkonto: bavAttribut = BT_ST_FirmenProduktAttribut.Wertkonto; break;
                default: break;
            }

            var bestehend = this.GetBestehenderLebenVertrag();
            IEnumerable<BT_LebenVertrag> result = null;
            // The criteria are tried in a fixed order. The product attribute wins, then the BAV
            // path (optionally narrowed by the company attribute), and finally the company
            // attribute alone, which only Wertkonto uses.
            if (attribut != null)
            {
                result = bestehend.Where(x => x.Produktattribut.Contains(attribut.Value));
            }
            else if (bavWeg != null)
            {
                // Contracts without a BAV part or without a path set are excluded before the path
                // comparison, so no null is dereferenced.
                result = bestehend.Where(x => x.BAV != null && x.BAV.Durchfuehrungsweg != null && x.BAV.Durchfuehrungsweg.Value == bavWeg.Value);
                if (bavAttribut != null)
                {
                    result = result.Where(x => x.FirmenProduktAttribut.Contains(bavAttribut.Value));
                }
            }
            else if (bavAttribut != null)
            {
                result = bestehend.Where(x => x.FirmenProduktAttribut.Contains(bavAttribut.Value));
            }

            if (result != null)
            {
                return result.ToList();
            }

            // An unmapped legal form yields null rather than an empty list. Callers such as
            // GetJaehrlicherGesBeitrag and GetMonatlicheVersorgung check for it.
            return null;
        }

        /// <summary>
        /// The query runs lazily, so each enumeration reflects the contract list as it is at that
        /// time.
        /// </summary>
        public IEnumerable<BT_LebenVertrag> AbfrageBestehendeBavVertraege()
        {
            return BestehenderVertrag.OfType<BT_LebenVertrag>().Where(x => x.IstBav());
        }

        /// <summary>
        /// Private life contracts in the narrow sense, excluding BU and term-life contracts, every
        /// BAV contract, and contracts marked as Basis or Riester pensions.
        /// </summary>
        public IEnumerable<BT_LebenVertrag> AbfrageBestehendeEchtePrivateVersorgungsVertraege()
        {
            return BestehenderVertrag.OfType<BT_LebenVertrag>().Where(
                x => !(x is BT_BuVertrag) &&
                !(x is BT_RisikoVertrag) &&
                !x.IstBav() &&
                !x.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21) &&
                !x.Produktattribut.Contains(BT_ST_Produktattribut.Riesterrente_20));
        }

        /// <summary>
        /// Capital contracts except the other-insurance category. The two queries below return
        /// either all of them or only that category.
        /// </summary>
        public IEnumerable<BT_KapitalVertrag> AbfrageBestehendeKapitalVertraegeOhneSonstigeVersicherungen()
        {
            return BestehenderVertrag.OfType<BT_KapitalVertrag>().Where(x => x.ArtID != BT_ST_Anlageform.SonstigeVersicherung);
        }

        public IEnumerable<BT_KapitalVertrag> AbfrageBestehendeKapitalVertraegeMitSonstigeVersicherungen()
        {
            return BestehenderVertrag.OfType<BT_KapitalVertrag>();
        }

        public IEnumerable<BT_KapitalVertrag> AbfrageBestehendeSonstigeVersicherungen()
        {
            return BestehenderVertrag.OfType<BT_KapitalVertrag>().Where(x => x.ArtID == BT_ST_Anlageform.SonstigeVersicherung);
        }

        /// <summary>
        /// Upcasts each life contract to the base contract type. A null list throws
        /// ArgumentNullException from Select.
        /// </summary>
        public static List<BT_BestehenderVertrag> BestehendeVertraege(List<BT_LebenVertrag> lebenVertraege)
        {
            return lebenVertraege.Select(x => (BT_BestehenderVertrag)x).ToList();
        }

        /// <summary>
        /// Returns every expense of the given kind. Entries without an ArtID never match.
        /// </summary>
        public List<BT_Ausgabe> GetAusgaben(BT_ST_Ausgabe ausgabeArt)
        {
            return Ausgabe.Where(x => x.ArtID.HasValue && x.ArtID.Value == ausgabeArt).ToList();
        }

        /// <summary>
        /// Sums the monthly equivalents of all expenses of one kind. For example, a yearly 600 and
        /// a monthly 50 give 50.00 + 50.00 = 100.00 if IntZahlweise yields 1 and 12 for them.
        /// </summary>
        public decimal GetMonatlicheAusgabe(BT_ST_Ausgabe ausgabeArt)
        {
            decimal betrag = decimal.Zero;
            List<BT_Ausgabe> eintraege = this.GetAusgaben(ausgabeArt);
            foreach (var eintrag in eintraege)
            {
                int intZahlweise = BT_DatenAllgemein.IntZahlweise(eintrag.Zahlweise);
                // Entries without a value, or whose payment mode maps to zero payments per year,
                // are left out instead of adding zero.
                if (eintrag.Wert.HasValue && intZahlweise != 0)
                {
                    betrag += Math.Round(eintrag.Wert.Value * intZahlweise / 12, 2);
                }
            }

            return betrag;
        }

        /// <summary>
        /// Monthly total of all expenses, regardless of kind, with the payment mode mapped
        /// directly. For example, a yearly 1200 gives 100.00 and a quarterly 300 also gives 100.00.
        /// </summary>
        public decimal SummeMonatlicheAusgabenOhneVertraege()
        {
            decimal betrag = decimal.Zero;
            foreach (var eintrag in Ausgabe.Where(x => x.Wert.HasValue && x.Zahlweise.HasValue))
            {
                switch (eintrag.Zahlweise.Value)
                {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        betrag += eintrag.Wert.Value; break;
                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                        betrag += Math.Round(eintrag.Wert.Value / 12, 2); break;
                    case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                        betrag += Math.Round(eintrag.Wert.Value * 4 / 12, 2); break;
                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        betrag += Math.Round(eintrag.Wert.Value * 2 / 12, 2); break;
                    // Payment modes other than these four, such as one-off payments, add nothing
                    // to the total.
                    default: break;
                }
            }

            return betrag;
        }

        /// <summary>
        /// Monthly premium total across existing contracts that have any premium object. Normally
        /// the first premium object is counted. For BAV contracts the employer's share is kept out.
        /// </summary>
        public decimal SummeMonatlicheVersicherungsbeitraegeOhneZalrorixZusatzBeitrag()
        {
            decimal betrag = decimal.Zero;
            foreach (var vertrag in this.BestehenderVertrag.Where(x => x.Beitrag.Any()))
            {
                // The default choice. The two BAV branches below may replace it or clear it.
                var beitragsObjekt = vertrag.Beitrag.FirstOrDefault();

                //Beim Mischfinanzierten Vertrag Arbeitnehmerbeitrag separat berücksichtigen
                BT_LebenVertrag lebenVertrag = vertrag as BT_LebenVertrag;
                if (lebenVertrag != null && lebenVertrag.BAV != null && lebenVertrag.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert)
                {
                    // For mixed-financed BAV the explicit employee contribution is counted when it
                    // exists. When it is missing, beitragsObjekt becomes null, so the first
                    // premium object is not added a second time.
                    beitragsObjekt = lebenVertrag.GetBeitragObjekte(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).FirstOrDefault();
                    if (beitragsObjekt == null)
                    {
                        // Without an explicit employee part, that part is derived as the monthly
                        // total premium minus the monthly employer premium. Both must exist,
                        // otherwise both stay zero.
                        BT_Beitrag gesamtbeitrag = lebenVertrag.GetBeitragObjekte(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                        BT_Beitrag agBeitrag = lebenVertrag.GetBeitragObjekte(BT_EnumBeitragErweitert.Arbeitgeberbeitrag).FirstOrDefault();
                        decimal monatlicherGesamtBeitrag = decimal.Zero;
                        decimal monatlicherArbeitgeberbeitrag = decimal.Zero;
                        if (gesamtbeitrag != null && agBeitrag != null)
                        {
                            // Side effect: a missing payment mode on one premium object is copied
                            // from the other, which changes the stored contract data so that both
                            // convert to monthly amounts the same way.
                            if (gesamtbeitrag.Zahlungsweise == null && agBeitrag.Zahlungsweise != null)
                            {
                                gesamtbeitrag.Zahlungsweise = agBeitrag.Zahlungsweise.Value;
                            }
                            else if (agBeitrag.Zahlungsweise == null && gesamtbeitrag.Zahlungsweise != null)
                            {
                                agBeitrag.Zahlungsweise = gesamtbeitrag.Zahlungsweise.Value;
                            }
                            monatlicherGesamtBeitrag = gesamtbeitrag.GetBetragProMonat() ?? decimal.Zero;
                            monatlicherArbeitgeberbeitrag = agBeitrag.GetBetragProMonat() ?? decimal.Zero;
                        }

                        // For example, a monthly total of 200 and an employer part of 80 give 120.
                        // A result of zero or below is not added.
                        decimal mtlBeitrag = monatlicherGesamtBeitrag - monatlicherArbeitgeberbeitrag;
                        if (mtlBeitrag > decimal.Zero)
                        {
                            betrag += mtlBeitrag;
                        }
                    }
                }

                // Purely employer-financed BAV contracts add nothing.
                if (lebenVertrag != null && lebenVertrag.BAV != null && lebenVertrag.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    beitragsObjekt = null;
                }

                // Premium objects whose monthly conversion yields null are skipped.
                if (beitragsObjekt != null)
                {
                    decimal? mtlBetrag = beitragsObjekt.GetBetragProMonat();
                    if (mtlBetrag != null)
                    {
                        betrag += mtlBetrag.Value;
                    }
                }
            }

            return betrag;
        }

        /// <summary>
        /// Checks every existing contract type, not only life contracts, for at least one Leistung
        /// entry.
        /// </summary>
        public bool HatBestehendenLebenVertrag()
        {
            return this.BestehenderVertrag.Any(x => x.Leistung.Any());
        }

        /// <summary>
        /// Returns true when any life contract counts as BAV. The private variant below returns
        /// true for any life contract that does not.
        /// </summary>
        public bool HatBestehendenBavVertrag()
        {
            return this.BestehenderVertrag.OfType<BT_LebenVertrag>().Any(x => x.IstBav());
        }

        public bool HatBestehendenPrivatenLebenVertrag()
        {
            return this.BestehenderVertrag.OfType<BT_LebenVertrag>().Any(x => !x.IstBav());
        }

        /// <summary>
        /// Returns true when positive BAV modules exist without any BAV contract, or positive
        /// non-BAV modules exist without any private life contract.
        /// </summary>
        [Obsolete("Direkteingabe gibt es seit 02.2016 nicht mehr")]
        public bool HatVersorgungDirekteingabe()
        {
            bool bavBestehend = this.HatBestehendenBavVertrag();
            bool bavDirektEingabe = this.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Any(x => x.IstBav() && (x.Wert ?? decimal.Zero) > 0M);

            bool privatBestehend = this.HatBestehendenPrivatenLebenVertrag();
            bool privatDirektEingabe = this.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Any(x => x.IstBav() == false && (x.Wert ?? 0M) > 0);

            if (bavDirektEingabe == true && bavBestehend == false)
            {
                return true;
            }

            if (privatDirektEingabe == true && privatBestehend == false)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden KV-relevanten Verträgen zurück.
        /// </summary>
        public List<BT_PkvVertrag> BestehendePrivateKrankenVertraege()
        {
            return this.BestehenderVertrag.OfType<BT_PkvVertrag>().ToList();
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden KV-relevanten Verträgen zurück.
        /// </summary>
        public IEnumerable<BT_PkvVertrag> AbfrageBestehendePrivateKrankenVertraege(BT_ST_KVVersicherungart versicherungsArt, BT_ST_KVZusatzProduktattribut? zusatzAttribut)
        {
            // A null extra attribute disables the attribute filter, so every contract of the
            // insurance kind is returned.
            return this.BestehenderVertrag.OfType<BT_PkvVertrag>().Where(x => x.ArtID == versicherungsArt && (zusatzAttribut == null || x.HatKVZusatzProduktAttribut(zusatzAttribut)));
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Kranken-Vollversicherungen zurück
        /// </summary>
        public List<BT_PkvVertrag> BestehendePrivateKrankenVollVertraege()
        {
            return this.BestehenderVertrag.OfType<BT_PkvVertrag>().Where(x => x.ArtID == BT_ST_KVVersicherungart.Vollversicherung).ToList();
        }

        /// <summary>
        /// Gibt eine Liste mit bestehenden Kranken-Zusatzversicherungen zurück
        /// </summary>
        public IEnumerable<BT_PkvVertrag> AbfrageBestehendePrivateKrankenZusatzVertraege()
        {
            return this.BestehenderVertrag.OfType<BT_PkvVertrag>().Where(x => x.ArtID == BT_ST_KVVersicherungart.Zusatzversicherung);
        }

        /// <summary>
        /// True when at least one private full health insurance contract exists.
        /// </summary>
        public bool HatBestehendenPrivateKrankenVollVertrag()
        {
            List<BT_PkvVertrag> verträge = this.BestehendePrivateKrankenVollVertraege();
            return verträge.Any();
        }

        /// <summary>
        /// The result is a new list, so adding to it does not change BestehenderVertrag.
        /// </summary>
        public List<BT_UnfallVertrag> AbfrageBestehendeUnfallVertraege()
        {
            List<BT_UnfallVertrag> verträge = this.BestehenderVertrag.OfType<BT_UnfallVertrag>().ToList();
            return verträge;
        }

        /// <summary>
        /// Removes every full-coverage health contract. It returns false when none existed, and
        /// true only if all removals succeeded.
        /// </summary>
        public bool LoescheBestehendenPrivateKrankenVollVertrag()
        {
            List<BT_PkvVertrag> verträge = this.BestehendePrivateKrankenVollVertraege();
            if (verträge.Any())
            {
                bool result = true;
                foreach (var vertrag in verträge)
                {
                    if (!this.BestehenderVertrag.Remove(vertrag))
                    {
                        result = false;
                    }
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// Makes sure a full-coverage contract exists, then writes the monthly health and care
        /// premiums into the first one. The care premium is also used as the basic care premium,
        /// and SetBeitrag is called last, after every amount has been assigned.
        /// </summary>
        public void SetPrivateKrankenVollVersicherung(decimal? mtlKvBeitrag, decimal? mtlPflegeBeitrag, decimal? mtlKvBasisBeitrag)
        {
            // Has to run first, so the lookup below finds at least one contract.
            this.SetPrivateKrankenVollVersicherung();
            BT_PkvVertrag pkVertrag = this.BestehendePrivateKrankenVollVertraege().FirstOrDefault();
            if (pkVertrag == null)
            {
                return;
            }

            pkVertrag.MonatsbeitragKV = mtlKvBeitrag;
            pkVertrag.MonatsbeitragPV = mtlPflegeBeitrag;

            pkVertrag.MonatsBasisBeitragKV = mtlKvBasisBeitrag;
            pkVertrag.MonatsBasisBeitragPV = mtlPflegeBeitrag;

            pkVertrag.SetBeitrag();
        }

        /// <summary>
        /// Idempotent: it adds one empty contract with the full-coverage kind only when none
        /// exists. Existing contracts are not modified.
        /// </summary>
        public void SetPrivateKrankenVollVersicherung()
        {
            if (this.BestehendePrivateKrankenVollVertraege().Count == 0)
            {
                BT_PkvVertrag krank = new BT_PkvVertrag();
                krank.ArtID = BT_ST_KVVersicherungart.Vollversicherung;

                this.BestehenderVertrag.Add(krank);
            }
        }

        /// <summary>
        /// Returns true when the VersorgungsSumme amounts of a kind add up to more than the
        /// statutory modules. For example, statutory 1200 against sums of 1500 gives true. Entries
        /// without a positive value are ignored on both sides.
        /// </summary>
        public bool HatNichtGesetzlicheVersorgung(BT_ST_Versorgungsart versorgungsArt)
        {
            var gesetzlicheWerte = this.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().Where<BT_GesetzlicherVersorgungsbaustein>(x => x.ArtID == versorgungsArt && (x.Wert ?? decimal.Zero) > decimal.Zero).Sum(y => y.Wert.Value);
            var sonstigeWerte = this.VorhandeneVersorgung.OfType<BT_VersorgungsSumme>().Where<BT_VersorgungsSumme>(x => x.ArtID == versorgungsArt && (x.Wert ?? decimal.Zero) > decimal.Zero).Sum(y => y.Wert.Value);

            if (sonstigeWerte > gesetzlicheWerte)
            {
                return true;
            }

            // For old-age provision only, a life contract without any Leistung entries also counts
            // as non-statutory provision.
            if (versorgungsArt == BT_ST_Versorgungsart.Alter)
            {
                return this.BestehenderVertrag.OfType<BT_LebenVertrag>().Any(x => !x.Leistung.Any());
            }

            return false;
        }

        /// <summary>
        /// Gibt alle BAV-Versorgungen des Typs Unterstützungskasse und Pensionszusage zurück.
        /// </summary>
        public IEnumerable<BT_LebenVertrag> GetBestehendeUkPzu()
        {
            // Returns the BAV contracts whose path is a support fund or a direct pension promise.
            // Contracts without a BAV part are excluded.
            return this.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(x => x.BAV != null &&
                (x.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse || x.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage));
        }

        /// <summary>
        /// Gibt alle bestehenden Wertkonten zurück.
        /// </summary>
        public IEnumerable<BT_LebenVertrag> GetBestehendeWertkonten()
        {
            return this.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(x => x.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Wertkonto));
        }

        /// <summary>
        /// Gibt alle bestehenden Direktversicherungen, Pensionskassen und Pensionsfonds nach 3.63 zurück.
        /// </summary>
        public IEnumerable<BT_LebenVertrag> GetBestehendeDvPkPf()
        {
            return this.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(x => x.IstDvPkPf363());
        }

        /// <summary>
        /// Gibt alle bestehenden Direktversicherungen nach 40b zurück.
        /// </summary>
        public IEnumerable<BT_LebenVertrag> GetBestehendeDv40b(bool? ausSonderzahlung = null)
        {
            // The nullable flag acts as a three-way filter: true keeps only 40b direct insurance
            // paid from special payments, false excludes those, and null returns all 40b direct
            // insurance.
            if (ausSonderzahlung == true)
            {
                return this.BestehenderVertrag.OfType<BT_LebenVertrag>()
                            .Where(x => x.IstDv40b() && x.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.AusSonderzahlung));
            }
            else if (ausSonderzahlung == false)
            {
                return this.BestehenderVertrag.OfType<BT_LebenVertrag>()
                            .Where(x => x.IstDv40b() && !x.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.AusSonderzahlung));
            }
            else
            {
                return this.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(x => x.IstDv40b());
            }
        }

        /// <summary>
        /// Gibt alle als Basisrente gekennzeichneten LEistungen zurück.
        /// </summary>
        public IEnumerable<BT_LebenVertrag> AbfrageBestehendeBasisRente()
        {
            return this.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(x => x.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21));
        }

        /// <summary>
        /// Gibt alle gesetzlichen Rentenansprüche für Alter/Beruf zurück.
        /// </summary>
        public IEnumerable<BT_GesetzlicherVersorgungsbaustein> AbfrageGrvAlterBu()
        {
            // Statutory entries for old age and BU. The next query adds survivor provision. Both
            // are lazy and follow later list changes.
            return this.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().Where(x => x.ArtID == BT_ST_Versorgungsart.Alter || x.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit);
        }

        /// <summary>
        /// Gibt alle gesetzlichen Rentenansprüche für Alter/Beruf und Tod zurück.
        /// </summary>
        public IEnumerable<BT_GesetzlicherVersorgungsbaustein> AbfrageGrvAlterBuTod()
        {
            return this.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().Where(x => x.ArtID == BT_ST_Versorgungsart.Alter || x.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit || x.ArtID == BT_ST_Versorgungsart.Tod);
        }

        /// <summary>
        /// Finds the after-closing sum of a kind whose product IDs equal the given set in any
        /// order. For example, the arguments A, B match an entry with B, A but not one with A, B,
        /// C, because the counts must be equal.
        /// </summary>
        public BT_VersorgungsSumme GetVersorgungNachAbschluss(BT_ST_Versorgungsart versorgungsArt, params string[] produktId)
        {
            return this.VersorgungNachAbschluss.Where(
                x => x.ProduktID.Count == produktId.Length && x.ProduktID.Intersect(produktId).Count() == produktId.Length && x.ArtID == versorgungsArt).FirstOrDefault();
        }

        /// <summary>
        /// Returns the value of the first expense of the kind, or null when none exists. A null
        /// Wert on an existing entry also yields null.
        /// </summary>
        public decimal? GetAusgabe(BT_ST_Ausgabe ausgabeArt)
        {
            var ausgabe = this.Ausgabe.Where(x => x.ArtID == ausgabeArt).FirstOrDefault();
            if (ausgabe == null)
            {
                return null;
            }

            return ausgabe.Wert;
        }

        public string GetAusgabeZahlweise(BT_ST_Ausgabe ausgabeArt)
        {
            var ausgabe = this.Ausgabe.Where(x => x.ArtID == ausgabeArt).FirstOrDefault();
            if (ausgabe == null)
            {
                return null;
            }

            // Calling ToString on the nullable payment mode gives the enum name, or an empty
            // string when the entry has no mode.
            return ausgabe.Zahlweise.ToString();
        }

        /// <summary>
        /// A null value removes every expense of the kind. Otherwise the first entry is updated, or
        /// a new euro entry is created, so only one entry per kind is written.
        /// </summary>
        public void SetAusgabe(BT_ST_Ausgabe ausgabeArt, decimal? ausgabeWert)
        {
            var ausgabe = this.Ausgabe.Where(x => x.ArtID == ausgabeArt).FirstOrDefault();
            // The removal covers all duplicates, while the update path below touches only the
            // first match.
            if (ausgabeWert == null)
            {
                this.Ausgabe.RemoveAll(x => x.ArtID == ausgabeArt);
                return;
            }

            if (ausgabe == null && ausgabeWert != null)
            {
                ausgabe = new BT_Ausgabe();
                ausgabe.ArtID = ausgabeArt;
                ausgabe.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                this.Ausgabe.Add(ausgabe);
            }

            if (ausgabe != null)
            {
                ausgabe.Wert = ausgabeWert;
            }
        }

        /// <summary>
        /// Sets the payment mode of the first expense of the kind. A euro entry is created only
        /// when a non-null mode is given, and a null mode on an existing entry clears it.
        /// </summary>
        public void SetAusgabeZahlweise(BT_ST_Ausgabe ausgabeArt, BT_ST_Zahlungsweise? zahlweise)
        {
            var ausgabe = this.Ausgabe.Where(x => x.ArtID == ausgabeArt).FirstOrDefault();

            if (ausgabe == null && zahlweise != null)
            {
                ausgabe = new BT_Ausgabe();
                ausgabe.ArtID = ausgabeArt;
                ausgabe.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                this.Ausgabe.Add(ausgabe);
            }

            if (ausgabe != null)
            {
                ausgabe.Zahlweise = zahlweise;
            }
        }

        /// <summary>
        /// Setzt die Gesetzliche Rente 
        /// </summary>
        /// <param name="rente">Wenn null, dann wird GRV gelöscht wenn sie die Anwartschaft noch nicht in den eintrag übernommen wurde.</param>
        public void SetGesetzlicheRente(BT_ST_Versorgungsart versorgungsArt, decimal? rente, BT_ST_NaeherungErfassung vorgabeArt, bool? istBeamtenPension)
        {
            // Creates, updates or removes the statutory entry for a kind under the shared lock on
            // VorhandeneVersorgung. A new or updated entry always pays monthly in euros.
            lock (this.VorhandeneVersorgung)
            {
                var eintrag = GetGesetzlicheVersorgung(versorgungsArt);
                // A null pension with no existing entry does nothing.
                if (eintrag == null && rente != null)
                {
                    eintrag = new BT_GesetzlicherVersorgungsbaustein();
                    eintrag.ArtID = versorgungsArt;
                    eintrag.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                    eintrag.VorgabeArt = vorgabeArt;
                    eintrag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    eintrag.BeamtenPension = istBeamtenPension;

                    eintrag.Wert = rente;
                    this.VorhandeneVersorgung.Add(eintrag);
                }
                else if (eintrag != null)
                {
                    // An update overwrites the amount, the source of the value and the
                    // civil-servant flag. BisherigeRentenanwartschaft is kept.
                    if (rente != null)
                    {
                        eintrag.Wert = rente;
                        eintrag.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                        eintrag.VorgabeArt = vorgabeArt;
                        eintrag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                        eintrag.BeamtenPension = istBeamtenPension;
                    }
                    else
                    {
                        // With a null pension, the entry is removed only when its previous pension
                        // expectancy has a value. Otherwise the entry stays unchanged.
                        if (eintrag.BisherigeRentenanwartschaft != null)
                        {
                            this.VorhandeneVersorgung.Remove(eintrag);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shortcut for values typed in by the customer, with the civil-servant flag left null.
        /// </summary>
        public void SetGesetzlicheRente(BT_ST_Versorgungsart versorgungsArt, decimal? rente)
        {
            this.SetGesetzlicheRente(versorgungsArt, rente, BT_ST_NaeherungErfassung.Kundeneingabe, null);
        }

        /// <summary>
        /// Stores the previous pension expectancy on the statutory old-age entry, creating a
        /// monthly euro entry from customer input when none exists. Unlike SetGesetzlicheRente,
        /// this runs without the lock, and a null argument never clears the stored value.
        /// </summary>
        public void SetBisherigeRentenanwartschaft(decimal? rentenanwartschaft)
        {
            var eintrag = GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
            if (eintrag == null && rentenanwartschaft != null)
            {
                eintrag = new BT_GesetzlicherVersorgungsbaustein();
                eintrag.ArtID = BT_ST_Versorgungsart.Alter;
                eintrag.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                eintrag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                eintrag.BeamtenPension = null;
                eintrag.VorgabeArt = BT_ST_NaeherungErfassung.Kundeneingabe;

                eintrag.BisherigeRentenanwartschaft = rentenanwartschaft;
                this.VorhandeneVersorgung.Add(eintrag);
            }
            else if (eintrag != null && rentenanwartschaft != null)
            {
                eintrag.BisherigeRentenanwartschaft = rentenanwartschaft;
            }
        }

        /// <summary>
        /// Returns null for a missing net course. Otherwise it returns the first desired contract
        /// that HatProduktID matches to the course's product ID.
        /// </summary>
        public BT_GewuenschterVertrag GetGewuenschterVertrag(BT_NettoVerlauf nettoVerlauf)
        {
            if (nettoVerlauf == null)
            {
                return null;
            }

            return GewuenschterVertrag.Where(vtrg => vtrg.HatProduktID(nettoVerlauf.ProduktID)).FirstOrDefault();
        }
    }
}
