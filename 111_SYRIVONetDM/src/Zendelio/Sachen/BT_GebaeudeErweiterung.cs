using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Sach;


namespace SYRIVO.Net.DM.Zendelio.Sachen
{
    /// <summary>
    /// Erweiterung für eine Gebäude Sparte.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "GebaeudeErweiterung", Namespace = "http://services.versicherer.example/bipro/sachen")]
    public class BT_GebaeudeErweiterung : BT_Erweiterung
    {
        /// <summary>
        /// The four lists are XML-ignored at field level because each one is serialized through its
        /// property, which also replaces a null list.
        /// </summary>
        [XmlIgnoreAttribute()]
        private BT_List<BT_Mieter> m_Mieter;
        [XmlIgnoreAttribute()]
        private BT_List<BT_Vermieter> m_Vermieter;
        [XmlIgnoreAttribute()]
        private BT_List<BT_Eigentuemer> m_Eigentuemer;
        [XmlIgnoreAttribute()]
        private BT_List<BT_Beinhaltet> m_Beinhaltet;

        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor der Klasse BT_GebaeudeErweiterung
        /// </summary>
        /// <remarks>
        /// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
        /// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
        /// mit konkreten Datentypen initialisiert werden.
        /// </remarks>
        public BT_GebaeudeErweiterung()
            : base()
        {
        }

        // <summary>
        /// Konstruktor der Klasse BT_GebaeudeErweiterung
        /// </summary>
        /// <param name="_initFlag">Gesetzt, falls Standardwerte zugewiesen werden sollen</param>
        /// <remarks>
        /// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
        /// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
        /// mit konkreten Datentypen initialisiert werden.
        /// </remarks>
        public BT_GebaeudeErweiterung(bool _initFlag)
            : base(_initFlag)
        {
            // Only the flagged constructor fills the lists; the parameterless one leaves all four
            // null until a getter first reads them.
            if (_initFlag)
            {
                // Initialize replaces any lists already created and leaves exactly one default
                // entry in each.
                Initialize();
            }
        }

        #endregion

        /// <summary>
        /// Mieter
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Mieter", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/sachen")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_Mieter> Mieter
        {
            // The getter creates an empty list on first read, so callers never get null, but
            // reading the property already allocates a list.
            get
            {
                // A null assigned through the setter is turned back into an empty list on the next
                // read.
                if (m_Mieter == null) { m_Mieter = new BT_List<BT_Mieter>(); }
                return m_Mieter;
            }
            set { m_Mieter = value; }
        }

        /// <summary>
        /// Vermieter
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Vermieter", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/sachen")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_Vermieter> Vermieter
        {
            get
            {
                // The same lazy creation as for Mieter applies here, so reading the property has
                // the side effect of creating the list.
                if (m_Vermieter == null) { m_Vermieter = new BT_List<BT_Vermieter>(); }
                return m_Vermieter;
            }
            set { m_Vermieter = value; }
        }

        /// <summary>
        /// Eigentuemer
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Eigentuemer", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/sachen")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_Eigentuemer> Eigentuemer
        {
            get
            {
                // If null was assigned earlier, the next read replaces it with an empty list, so a
                // cleared value can never be read back as null.
                if (m_Eigentuemer == null) { m_Eigentuemer = new BT_List<BT_Eigentuemer>(); }
                return m_Eigentuemer;
            }
            set { m_Eigentuemer = value; }
        }


        /// <summary>
        /// Beinhaltet
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Beinhaltet", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/sachen")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_Beinhaltet> Beinhaltet
        {
            get
            {
                // Adding an entry straight through the getter works even when nothing was set
                // before, because the list is created on demand.
                if (m_Beinhaltet == null) { m_Beinhaltet = new BT_List<BT_Beinhaltet>(); }
                return m_Beinhaltet;
            }
            // The setter stores the given list itself and does not copy it, so later changes to
            // that list show up here.
            set { m_Beinhaltet = value; }
        }

        /// <summary>
        /// Initialisierung mit Standardwerten.
        /// <para />
        /// <b>ACHTUNG:</b> Diese Annotation ist folgendermaßen zu interpretieren: Falls Standardwerte im Konzept angegeben wurden, dann werden sie auf
        /// ein neues Objekt gesetzt. Falls dies aufgrund des geforderten Datentyps nicht möglich ist, werden folgendes Defaultwerte verwendet:
        /// <para />
        /// Die Defaultwerte belaufen sich wie folgt:
        /// <para />
        /// <ul type ="square">
        /// <li>Für einen OnlyDATE oder OnlyTIME Datentyp wird das Ereignisdatum verwendet.</li>
        /// <li>Für eine Zeichenkette wird <b>Plattformtest</b> verwendet.</li>
        /// <li>Für einen Integer-Datentyp wird <b>1</b> verwendet.</li>
        /// <li>Ein BIPRO-Enum wird auf das erste Element gesetzt.</li>
        /// <li>Für einen anderen Enum wird das erste Element des Enums verwendet.</li>
        /// <li>Für einen Bool-Datentyp wird <b>true</b> verwendet.</li>
        /// <li>Für Strukturtypen wird der Ausprägung auf einen neuen Standardwert gesetzt und/oder die Initialize-Methode mit dem Initialisierungsflag <b>true</b> aufgerufen.</li>
        /// <li>Für einen Klassentyp wird der Ausprägung auf <b>null</b> gesetzt.</li>
        /// </ul>
        /// <para />
        /// Für den Zeit- und Datumsdatentyp werde keine Defaultwerte verwendet. Diese sind gemäß des Datenkonzeptes zu setzen.
        /// </summary>
        public override void Initialize()
        {
            #region Paket

            #region Mieter
            // A fresh list is assigned before the Add, so any entries added earlier are dropped
            // and exactly one default tenant remains.
            Mieter = new BT_List<BT_Mieter>();
            // The default tenant is built with the init flag set, so its own defaults apply as
            // well.
            Mieter.Add(new BT_Mieter(true));
            #endregion

            #region Vermieter
            Vermieter = new BT_List<BT_Vermieter>();
            // As with the tenants, the list ends with a single landlord entry built with its own
            // defaults.
            Vermieter.Add(new BT_Vermieter(true));
            #endregion

            #region Eigentuemer
            Eigentuemer = new BT_List<BT_Eigentuemer>();
            // BT_Eigentuemer(true) calls an empty Initialize, so this entry carries only the
            // defaults from BT_Partnerrolle.
            Eigentuemer.Add(new BT_Eigentuemer(true));
            #endregion

            #region Beinhaltet
            Beinhaltet = new BT_List<BT_Beinhaltet>();
            // After Initialize each of the four lists holds exactly one entry, and all four are
            // serialized because none of them is empty.
            Beinhaltet.Add(new BT_Beinhaltet(true));
            #endregion
            #endregion
        }
    }
}
