/*
 * Extends BT_ProduktbausteinErweiterung with two nullable integers, two nullable booleans, three
 * nullable BT_ST_ value types, two lists and one nested BT_IndexPortfolio object. None of the
 * setters validate. The two list getters create an empty list on first read, while IndexPortfolio
 * and all nullable values stay null until assigned. With the init flag, the base constructor runs
 * first. Initialize then fills the integers and booleans with test values and builds the portfolio
 * and one VerlaufZuzahlung entry, each with its own test values. It leaves WeiteresProduktAttribut
 * empty and the three BT_ST_ values null.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Leben;

    #region DataMember
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ElementarproduktErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_ElementarproduktErweiterung : BT_ProduktbausteinErweiterung
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_ElementarproduktErweiterung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_ElementarproduktErweiterung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        #endregion

        #region properties

        [XmlIgnore]
        private Int32? m_Tarifstufe;
        /// <summary>
        /// No range check applies, so any Int32 is stored as given.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Tarifstufe", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Int32? Tarifstufe
        {
            set
            {
                this.m_Tarifstufe = value;
            }
            get
            {
                return this.m_Tarifstufe;
            }
        }

        [XmlIgnore]
        private Boolean? m_UmstellungAufComfortBU;
        [DataMember]
        [XmlElement(ElementName = "UmstellungAufComfortBU", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Boolean? UmstellungAufComfortBU
        {
            set
            {
                this.m_UmstellungAufComfortBU = value;
            }
            get
            {
                return this.m_UmstellungAufComfortBU;
            }
        }

        [XmlIgnore]
        private BT_List<BT_ST_WeiteresProduktAttribut> m_WeiteresProduktAttribut;
        /// <summary>
        /// Unlike VerlaufZuzahlung, this list carries no BT_NichtOeffentlich marker. Otherwise both
        /// lists behave the same, and a null field becomes an empty list when it is read.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "WeiteresProduktAttribut", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public BT_List<BT_ST_WeiteresProduktAttribut> WeiteresProduktAttribut
        {
            set
            {
                this.m_WeiteresProduktAttribut = value;
            }
            get
            {
                // This check runs on every read, so after the first read the field holds a list
                // even if nothing was ever added.
                if (m_WeiteresProduktAttribut == null)
                    m_WeiteresProduktAttribut = new BT_List<BT_ST_WeiteresProduktAttribut>();
                return this.m_WeiteresProduktAttribut;
            }
        }

        [XmlIgnore]
        private BT_List<BT_Verlauf> m_VerlaufZuzahlung;
        [DataMember]
        [XmlElement(ElementName = "VerlaufZuzahlung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_Verlauf> VerlaufZuzahlung
        {
            set
            {
                this.m_VerlaufZuzahlung = value;
            }
            get
            {
                // Any null assigned through the setter is replaced again here on the next read.
                if (m_VerlaufZuzahlung == null)
                    m_VerlaufZuzahlung = new BT_List<BT_Verlauf>();
                return this.m_VerlaufZuzahlung;
            }
        }

        [XmlIgnore]
        private Boolean? m_BeitragserhaltungsgarantieAusVoreinstellungen;
        /// <summary>
        /// Here false and null differ: false is an explicit value, while null means not set and is
        /// written as a nil element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BeitragserhaltungsgarantieAusVoreinstellungen", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Boolean? BeitragserhaltungsgarantieAusVoreinstellungen
        {
            set
            {
                this.m_BeitragserhaltungsgarantieAusVoreinstellungen = value;
            }
            get
            {
                return this.m_BeitragserhaltungsgarantieAusVoreinstellungen;
            }
        }

        [XmlIgnore]
        private BT_ST_VorgabeRentenbeginn? m_VorgabeRentenbeginn;
        /// <summary>
        /// This is a nullable value type, so null means no choice was made. Initialize does not set
        /// it, so a flagged instance still has it null.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VorgabeRentenbeginn", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public BT_ST_VorgabeRentenbeginn? VorgabeRentenbeginn
        {
            set
            {
                this.m_VorgabeRentenbeginn = value;
            }
            get
            {
                return this.m_VorgabeRentenbeginn;
            }
        }

        [XmlIgnore]
        private BT_ST_VorgabeEndalterDauer? m_VorgabeEndalterDauer;
        [DataMember]
        [XmlElement(ElementName = "VorgabeEndalterDauer", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public BT_ST_VorgabeEndalterDauer? VorgabeEndalterDauer
        {
            set
            {
                this.m_VorgabeEndalterDauer = value;
            }
            get
            {
                return this.m_VorgabeEndalterDauer;
            }
        }

        [XmlIgnore]
        private BT_IndexPortfolio m_IndexPortfolio;
        /// <summary>
        /// Unlike the two lists, this object is not created on read, so code using it must handle
        /// null unless Initialize has run.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "IndexPortfolio", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_IndexPortfolio IndexPortfolio
        {
            set
            {
                this.m_IndexPortfolio = value;
            }
            get
            {
                return this.m_IndexPortfolio;
            }
        }

        [XmlIgnore]
        private Int32? m_Beitragsgarantiestufe;
        /// <summary>
        /// Like Tarifstufe, this is a plain nullable integer with no range check.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Beitragsgarantiestufe", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Int32? Beitragsgarantiestufe
        {
            set
            {
                this.m_Beitragsgarantiestufe = value;
            }
            get
            {
                return this.m_Beitragsgarantiestufe;
            }
        }

        [XmlIgnore]
        private BT_ST_VorgabeGarantierteErlebensfallleistung? m_VorgabeGarantierteErlebensfallleistung;
        [DataMember]
        [XmlElement(ElementName = "VorgabeGarantierteErlebensfallleistung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public BT_ST_VorgabeGarantierteErlebensfallleistung? VorgabeGarantierteErlebensfallleistung
        {
            set
            {
                this.m_VorgabeGarantierteErlebensfallleistung = value;
            }
            get
            {
                return this.m_VorgabeGarantierteErlebensfallleistung;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
            // These values go straight into the fields because none of these setters validate. The
            // value 1 for both levels and false for both flags are fixed test data.
            this.Tarifstufe = 1;
            this.UmstellungAufComfortBU = false;
            this.BeitragserhaltungsgarantieAusVoreinstellungen = false;
            this.Beitragsgarantiestufe = 1;
            // Passing true makes the portfolio object fill itself with its own test values.
            this.IndexPortfolio = new BT_IndexPortfolio(true);
            // A new list replaces any existing VerlaufZuzahlung entries and leaves exactly one
            // test entry.
            this.VerlaufZuzahlung = new BT_List<BT_Verlauf>();
            this.VerlaufZuzahlung.Add(new BT_Verlauf(true));
        }

        #endregion
    }
}
