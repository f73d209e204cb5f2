/*
 * Carries the Zendelio-specific extra tariff data of a work-capacity insurance elementary product
 * and extends BT_ElementarproduktErweiterung. The data is one duration, eight nullable yes/no
 * flags, a short combination code and a maximum end age. All values live in private backing fields
 * and are exposed through public properties, whose DataMember and XmlElement attributes define the
 * serialized shape in the zendelio-leben namespace. The parameterless constructor leaves a new
 * instance empty, with every field null. Passing true to the flag constructor has Initialize fill
 * it after the base constructor has run. Kombi_KV is the only property whose setter checks its
 * input; the others store whatever they receive.
 */
using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Erweiterung für die Arbeitskraftabsicherung
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlType(TypeName = "ArbeitskraftAbsicherungErweiterung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
    public class BT_ArbeitskraftAbsicherungErweiterung : BT_ElementarproduktErweiterung
    {

        #region private Felder

        /// <summary>
        /// The backing fields carry XmlIgnore because the XML form comes from the attributed public
        /// properties. [Serializable] formatters copy these private fields directly, so renaming a
        /// field changes that field-based form but not the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_Dauer m_Wartezeit;

        /// <summary>
        /// Each flag is a bool?, so null means the value was not supplied. Because its property
        /// uses IsNullable = true, XmlSerializer writes a null flag as an element marked xsi:nil
        /// instead of leaving it out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_KombiKTBU;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_Rollstuhlklausel;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_TrixiJN;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_FairFirstPolice;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_Dienstunfaehigkeit;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_BeitragsrueckgewaehrAusVoreinstellungen;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_Soldatenklausel;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_Wechseloption;

        /// <summary>
        /// The Kombi_KV property sets this field and validates the value on the way in. Formatters
        /// that fill fields directly do not pass through that setter.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_Kombi_KV;


        /// <summary>
        /// Maximum end age as int?; null means not given, and Initialize sets it to 1.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private int? m_MaxEndalter;

        #endregion
        #region public Konstruktoren

        /// <summary>
        /// Leaves every field null. XmlSerializer needs a public parameterless constructor, so it
        /// uses this one to create the object and then fills values through the property setters.
        /// </summary>
        public BT_ArbeitskraftAbsicherungErweiterung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">initializiert wenn true</param>
        public BT_ArbeitskraftAbsicherungErweiterung(bool _initFlag)
            : base (_initFlag)
        {
            // Initialize runs only after base(_initFlag) has finished, so the base part is set up
            // before this class's defaults are written. With false, the fields stay null, as with
            // the parameterless constructor.
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion
        #region public Eigenschaften

        /// <summary>
        /// <para>Quelle: geerbt von BT_ElementarproduktErweiterungen.Wartezeit</para>
        /// <para>Länge: 1-5</para>
        /// <para>Typ: Dauer X3.10K;optional</para>
        /// <para>Das Alter/die Wartezeit, bis wann eine festgestellte Berufsunfähigkeit als gegeben angesehen wird.</para>
        /// 
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Wartezeit", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = false)]
        [BT_NichtOeffentlichAttribute()]
        public BT_Dauer Wartezeit
        {
            // Returns the stored reference rather than a copy, so changes made to the returned
            // BT_Dauer show up in this object. With IsNullable = false, a null Wartezeit is left
            // out of the XML rather than written as nil.
            get { return m_Wartezeit; }
            set { m_Wartezeit = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "KombiKTBU", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? KombiKTBU
        {
            get { return m_KombiKTBU; }
            set { m_KombiKTBU = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Rollstuhlklausel", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? Rollstuhlklausel
        {
            get { return m_Rollstuhlklausel; }
            set { m_Rollstuhlklausel = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "TrixiJN", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? TrixiJN
        {
            get { return m_TrixiJN; }
            set { m_TrixiJN = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "FairFirstPolice", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? FairFirstPolice
        {
            get { return m_FairFirstPolice; }
            set { m_FairFirstPolice = value; }
        }

        /// <summary>
        /// Quelle: Bestandsverwaltung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Dienstunfaehigkeit", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? Dienstunfaehigkeit
        {
            get { return m_Dienstunfaehigkeit; }
            set { m_Dienstunfaehigkeit = value; }
        }

        /// <summary>
        /// Quelle: Bestandsverwaltung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "BeitragsrueckgewaehrAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? BeitragsrueckgewaehrAusVoreinstellungen
        {
            get { return m_BeitragsrueckgewaehrAusVoreinstellungen; }
            set { m_BeitragsrueckgewaehrAusVoreinstellungen = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Soldatenklausel", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? Soldatenklausel
        {
            get { return m_Soldatenklausel; }
            set { m_Soldatenklausel = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Wechseloption", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? Wechseloption
        {
            get { return m_Wechseloption; }
            set { m_Wechseloption = value; }
        }

        /// <summary>
        /// <para>Quelle: SN-LVG</para>
        /// <para>Länge: </para>
        /// <para>Typ: Text(5);optional</para>
        /// <para>Gibt die Kombination für die Prämienberechnung an.</para>
        /// 
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Kombi_KV", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = false)]
        [BT_Valid(MaxLaenge = "5", MinLaenge = "0")]
        public string Kombi_KV
        {
            get { return m_Kombi_KV; }
            set
            {
                BT_Exception ex;
                // Short-circuit evaluation skips validation when the value is unchanged or null.
                // Assigning "AB" twice validates only the first time, and assigning null always
                // clears the field. In every other case BT_ST_Text005.IsValid decides. On
                // rejection the BT_Exception it returned is thrown and the old value stays in
                // place. The BT_Valid attribute above declares a length of 0 to 5 characters.
                if (m_Kombi_KV != value && value != null && !BT_ST_Text005.IsValid(value, out ex))
                    throw ex;
                m_Kombi_KV = value;
            }
        }


        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "MaxEndalter", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public int? MaxEndalter
        {
            get { return m_MaxEndalter; }
            set { m_MaxEndalter = value; }
        }
        #endregion
        #region public Methoden

        /// <summary>
        /// initialisiert alle internen Felder
        /// </summary>
        public override void Initialize()
        {
            // Gives every one of the eleven fields a value, so no property returns null after
            // Initialize. All eight flags start as false rather than null.
            this.BeitragsrueckgewaehrAusVoreinstellungen = false;
            this.Dienstunfaehigkeit = false;
            this.Soldatenklausel = false;
            this.FairFirstPolice = false;
            this.TrixiJN = false;
            this.KombiKTBU = false;
            this.Rollstuhlklausel = false;
            this.Wechseloption = false;
            // Goes through the validating setter. On a fresh object m_Kombi_KV is null, so the
            // check runs and Initialize throws if BT_ST_Text005 rejects the text. On a second call
            // the value is unchanged and the check is skipped.
            this.Kombi_KV = "Test";
            this.MaxEndalter = 1;
            // Creates a new nested BT_Dauer by passing true to its constructor, the same init-flag
            // pattern this class uses, and replaces any previous duration.
            this.Wartezeit = new BT_Dauer(true);
        }
        #endregion
    }
}
