/*
 * Holds Zendelio allowance data used for calculation and application and extends BT_Erweiterung.
 * The data is nine nullable yes/no flags, an increase year, a financing form and a list of granted
 * allowances. Values live in private backing fields and reach DataContract and XML serialization
 * only through the attributed public properties in the zendelio-leben namespace. The parameterless
 * constructor leaves every field null. With true, the flag constructor lets the base constructor
 * run and then calls Initialize, which fills every field except Finanzierungsform. ZulagenGewaehrt
 * is the only property with logic of its own: its getter creates an empty list on demand.
 */
using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// <para>ID: 6489; TYPE: [Klasse]; STATUS: [in Bearbeitung];VERSION: [2.2.10]</para>
    /// <para>Global eindeutige ID: {BC221117-DB2C-419a-8693-9EA8F9905FE4}</para>
    /// <para>Umsetzung: [Code]</para>
    /// <para>Beschreibung: [Zulagendaten zur Berechnung ind Antragsstellung]</para>
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlType(TypeName = "ZulagenDatenErweiterung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
    public class BT_ZulagenDatenErweiterung:BT_Erweiterung
    {

        #region private Felder

        /// <summary>
        /// Nine of these backing fields are bool? flags, and null stands for a value not supplied.
        /// Since their properties use IsNullable = true, XmlSerializer writes a null flag as an
        /// xsi:nil element rather than omitting it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_ZulagePartnerBeruecksichtigen;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_AVWL;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_VereinfachteGesundheitsfragenGewuenscht;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_PartnerIstUnmittelbarFoerderberechtigt;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_DauerantragGewuenscht;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_DauerantragLiegtVor;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_ZulagenGekuerzt;

        /// <summary>
        /// Stays null after the parameterless constructor until the ZulagenGewaehrt getter or
        /// setter touches it. Code inside this class that reads the field directly must still
        /// expect null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_ZulagenGewaehrt> m_ZulagenGewaehrt;

        /// <summary>
        /// Nullable enum in which null means no financing form was given. Initialize does not set
        /// it, so it stays null even on the initializing constructor path unless it is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Finanzierungsform? m_Finanzierungsform;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_ZulagenAktionKinderdatenVorhanden;

        /// <summary>
        /// Increase year as int?. The type puts no range on it, and Initialize sets it to 1.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private int? m_Erhoehungsjahr;

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_ZuzahlungZuVersicherungsbeginn;

        #endregion
        #region public Konstruktoren

        /// <summary>
        /// Leaves every field null, including the list. XmlSerializer needs such a public
        /// parameterless constructor to create the object before filling its properties.
        /// </summary>
        public BT_ZulagenDatenErweiterung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">initializiert wenn true</param>
        public BT_ZulagenDatenErweiterung(bool _initFlag)
            : base (_initFlag)
        {
            // Initialize runs only after base(_initFlag) has completed, so base-class state is in
            // place before this class's defaults are written.
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion
        #region public Eigenschaften

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "ZulagePartnerBeruecksichtigen", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? ZulagePartnerBeruecksichtigen
        {
            get { return m_ZulagePartnerBeruecksichtigen; }
            set { m_ZulagePartnerBeruecksichtigen = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "AVWL", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? AVWL
        {
            get { return m_AVWL; }
            set { m_AVWL = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis: "Es sollen nur die reduzierten Gesundheitsfragen aus den MELTENEX gestellt werden. Dies ist individuell entscheidbar daher ist immer anzugeben, ob individuell vereinfachte Fragen gewünscht sind. Ausweispflicht bei einer Anmeldung im Internet immer als "Ja"."
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "VereinfachteGesundheitsfragenGewuenscht", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? VereinfachteGesundheitsfragenGewuenscht
        {
            get { return m_VereinfachteGesundheitsfragenGewuenscht; }
            set { m_VereinfachteGesundheitsfragenGewuenscht = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "PartnerIstUnmittelbarFoerderberechtigt", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? PartnerIstUnmittelbarFoerderberechtigt
        {
            get { return m_PartnerIstUnmittelbarFoerderberechtigt; }
            set { m_PartnerIstUnmittelbarFoerderberechtigt = value; }
        }

        /// <summary>
        /// Quelle: geerbt von BT_Zulagendaten.DauerantragGewuenscht
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "DauerantragGewuenscht", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? DauerantragGewuenscht
        {
            get { return m_DauerantragGewuenscht; }
            set { m_DauerantragGewuenscht = value; }
        }

        /// <summary>
        /// Quelle: geerbt von BT_Zulagendaten.DauerantragLiegtVor
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "DauerantragLiegtVor", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? DauerantragLiegtVor
        {
            get { return m_DauerantragLiegtVor; }
            set { m_DauerantragLiegtVor = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "ZulagenGekuerzt", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? ZulagenGekuerzt
        {
            get { return m_ZulagenGekuerzt; }
            set { m_ZulagenGekuerzt = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "ZulagenGewaehrt", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = false)]
        [BT_NichtOeffentlichAttribute()]
        public BT_List<BT_ZulagenGewaehrt> ZulagenGewaehrt
        {
            get
            {
                // Creates the list lazily. If the field is null, for example after the
                // parameterless constructor or after null was assigned through the setter, the
                // first read stores and returns a new empty list, so callers can Add without a
                // null check. Example: new BT_ZulagenDatenErweiterung().ZulagenGewaehrt.Count
                // gives 0, not an exception.
                if (m_ZulagenGewaehrt == null)
                    m_ZulagenGewaehrt = new BT_List<BT_ZulagenGewaehrt>();
                // Returns the stored list itself, not a copy, so items that callers add become
                // part of this object.
                return m_ZulagenGewaehrt;
            }
            // Accepts null, and the next read replaces it with a new empty list. Assigning null
            // therefore leaves an empty list once the property is read again.
            set { m_ZulagenGewaehrt = value; }
        }

        /// <summary>
        /// <para>Quelle: Zendelio_Tarifierung</para>
        /// <para>Länge: </para>
        /// <para>Typ: Finanzierungsform;optional</para>
        /// <para>enthält eine Angabe zur Art der Finanzierung: 0=Kontiert auf Rente, 1=Separater Fonds</para>
        /// 
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Finanzierungsform", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public BT_ST_Finanzierungsform? Finanzierungsform
        {
            // IsNullable = true on a nullable enum makes a null value appear as a nil element in
            // XML.
            get { return m_Finanzierungsform; }
            set { m_Finanzierungsform = value; }
        }

        /// <summary>
        /// Quelle: Zendelio_Tarifierung
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "ZulagenAktionKinderdatenVorhanden", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? ZulagenAktionKinderdatenVorhanden
        {
            get { return m_ZulagenAktionKinderdatenVorhanden; }
            set { m_ZulagenAktionKinderdatenVorhanden = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Erhoehungsjahr", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public int? Erhoehungsjahr
        {
            get { return m_Erhoehungsjahr; }
            set { m_Erhoehungsjahr = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "ZuzahlungZuVersicherungsbeginn", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? ZuzahlungZuVersicherungsbeginn
        {
            get { return m_ZuzahlungZuVersicherungsbeginn; }
            set { m_ZuzahlungZuVersicherungsbeginn = value; }
        }
        #endregion
        #region public Methoden

        /// <summary>
        /// initialisiert alle internen Felder
        /// </summary>
        public override void Initialize()
        {
            // Sets every flag to false rather than null and Erhoehungsjahr to 1, and leaves
            // Finanzierungsform as it was.
            this.AVWL = false;
            this.VereinfachteGesundheitsfragenGewuenscht = false;
            this.ZulagePartnerBeruecksichtigen = false;
            this.PartnerIstUnmittelbarFoerderberechtigt = false;
            this.DauerantragGewuenscht = false;
            this.DauerantragLiegtVor = false;
            this.ZulagenGekuerzt = false;
            this.ZulagenAktionKinderdatenVorhanden = false;
            this.Erhoehungsjahr = 1;
            this.ZuzahlungZuVersicherungsbeginn = false;
            // Assigns a new list first, which discards any allowances already present, so calling
            // Initialize twice still ends with exactly one entry.
            this.ZulagenGewaehrt = new BT_List<BT_ZulagenGewaehrt>();
            // Goes through the getter, which now returns the list just assigned, and adds one
            // BT_ZulagenGewaehrt created with its init flag. After Initialize,
            // ZulagenGewaehrt.Count is 1.
            this.ZulagenGewaehrt.Add(new BT_ZulagenGewaehrt(true));
        }
        #endregion
    }
}
