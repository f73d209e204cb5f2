/*
 * Groups the benefit types of one legal-protection area: a coded area, two optional coded kinds
 * for traffic and property cover, and a list of BT_Leistungsart entries. Nullable scalars pass
 * straight through their properties, the list is created lazily on read, and the true-flag
 * constructor calls Initialize after the base constructor. Initialize seeds the list with one
 * BT_Leistungsart built with true, which in turn seeds its own four lists, so a single call
 * produces a whole nested default tree.
 */
#region using directives

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

#endregion

// ReSharper disable CheckNamespace
namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
// ReSharper restore CheckNamespace
{
    [Serializable()]
    [DataContract()]
    [System.Xml.Serialization.XmlType(TypeName = "LeistungsartBereich", Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
    public class BT_LeistungsartBereich : BT_Elementarprodukt
    {
         #region Fields

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_LeistungsartBereich? m_LeistungsartBereich;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_ArtVerkehrsrechtsschutz? m_ArtVerkehrsrechtsschutz;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_ArtImmobilienrechtsschutz? m_ArtImmobilienrechtsschutz;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_Leistungsart> m_Leistungsart;

        #endregion

        #region Constructors ...

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_LeistungsartBereich">BT_LeistungsartBereich</see> class.
        /// </summary>
        public BT_LeistungsartBereich()
        {
            // default Konstruktor ohne Initialisierung
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_LeistungsartBereich">BT_LeistungsartBereich</see> class.
        /// </summary>
        /// <param name="_initFlag">Steuert ob die Initialisierung ausgeführt wird oder nicht.</param>
        public BT_LeistungsartBereich(bool _initFlag) : base(_initFlag)
        {
            // A false flag skips Initialize and leaves the Leistungsart list null until it is
            // first read.
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        #region Public Properties ...

        /// <summary>
        /// Id des Leistungsartbereich
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "LeistungsartBereich", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_LeistungsartBereich? LeistungsartBereich
        {
            get { return m_LeistungsartBereich; }
            // All three scalars are nullable, so null means not set and is written as a nil
            // element because of IsNullable=true.
            set { m_LeistungsartBereich = value; }
        }

        /// <summary>
        /// Zu bildende Varianten für Zahlung aus Verkehrsrechtsschutz; 1= Gesamtschaden, 2= anteilig je Einzelschaden
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "ArtVerkehrsrechtsschutz", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_ArtVerkehrsrechtsschutz? ArtVerkehrsrechtsschutz
        {
            get { return m_ArtVerkehrsrechtsschutz; }
            set { m_ArtVerkehrsrechtsschutz = value; }
        }

        /// <summary>
        /// This uses the same nullable pass-through as ArtVerkehrsrechtsschutz. No check ties it to
        /// LeistungsartBereich, so both kind fields may be set together.
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "ArtImmobilienrechtsschutz", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_ArtImmobilienrechtsschutz? ArtImmobilienrechtsschutz
        {
            get { return m_ArtImmobilienrechtsschutz; }
            set { m_ArtImmobilienrechtsschutz = value; }
        }

        /// <summary>
        /// Eine Leistungsart.
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Leistungsart", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_Leistungsart> Leistungsart
        {
            get
            {
                // An empty list is created on first read, so code can call Add without a null
                // check, even on an object built with the parameterless constructor.
                if (m_Leistungsart == null) { m_Leistungsart = new BT_List<BT_Leistungsart>(); }
                return m_Leistungsart;
            }
            // Setting null is allowed; the getter then replaces it with a new empty list.
            set { m_Leistungsart = value; }
        }

        #endregion


        #region Methods ...

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public override void Initialize()
        {
            // This overwrites any list already present.
            Leistungsart = new BT_List<BT_Leistungsart>();
            // For example, new BT_LeistungsartBereich(true) ends up with one Leistungsart. That
            // entry holds one Selbstbeteiligung, one VersichertePerson, one MitversichertePerson
            // and one VersichertesObjekt whose AnzahlGleichartigerObjekte is 1.
            Leistungsart.Add(new BT_Leistungsart(true));
        }
        #endregion
    }
}
