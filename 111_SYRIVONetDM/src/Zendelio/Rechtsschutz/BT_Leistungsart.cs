/*
 * Models one benefit type of a legal-protection product as a serializable data object: two
 * optional coded values plus four child lists for deductibles, co-insured persons, insured objects
 * and insured persons. Scalars are plain nullable fields, while each list property creates its
 * list on first read, so a getter never returns null. Constructing with true runs the base
 * constructor and then Initialize, which replaces every list with a new one holding a single
 * initialized entry. The parameterless constructor leaves all fields null for serializers to fill.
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
    /// <summary>
    /// The type is serialized as Leistungsart in the rechtsschutz namespace, and every element
    /// below uses the same namespace, so a namespace change must be made in all of them together.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.Xml.Serialization.XmlType(TypeName = "Leistungsart", Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
    public class BT_Leistungsart : BT_Elementarprodukt
    {
         #region Fields

        /// <summary>
        /// Only the public properties, which carry DataMember and XmlElement, take part in
        /// serialization; these fields are just their storage.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Leistungsart? m_ArtID;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_LeistungsartTyp? m_LeistungsartTyp;

        /// <summary>
        /// This stays null until the property getter or Initialize assigns a list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung> m_Selbstbeteiligung;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_MitversichertePerson> m_MitversichertePerson;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_VersichertesObjekt> m_VersichertesObjekt;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_VersichertePerson> m_VersichertePerson;

        #endregion

        #region Constructors ...

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_Leistungsart">BT_Leistungsart</see> class.
        /// </summary>
        public BT_Leistungsart()
        {
            // default Konstruktor ohne Initialisierung
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_Leistungsart">BT_Leistungsart</see> class.
        /// </summary>
        /// <param name="_initFlag">Steuert ob die Initialisierung ausgeführt wird oder nicht.</param>
        public BT_Leistungsart(bool _initFlag) : base(_initFlag)
        {
            // With false, the object stays as empty as after the parameterless constructor, apart
            // from whatever the base constructor does with the flag it also receives.
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        #region Public Properties ...

        /// <summary>
        /// Id der Leistungsart
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "ArtID", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_Leistungsart? ArtID
        {
            get { return m_ArtID; }
            // Null is accepted and, because of IsNullable=true, is written to XML as a nil element
            // rather than left out.
            set { m_ArtID = value; }
        }

        /// <summary>
        /// Tarifliche Kodierung der Leistungsart
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "LeistungsartTyp", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_LeistungsartTyp? LeistungsartTyp
        {
            get { return m_LeistungsartTyp; }
            set { m_LeistungsartTyp = value; }
        }

        /// <summary>
        /// Selbstbeteiligung für die Leistungsart 
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Selbstbeteiligung", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung> Selbstbeteiligung
        {
            get
            {
                // After the setter stores null, the next read builds a fresh empty list, so this
                // property never returns null.
                if (m_Selbstbeteiligung == null) { m_Selbstbeteiligung = new BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung>(); }
                return m_Selbstbeteiligung;
            }
            // The caller's list object itself is stored, so later changes through either reference
            // are seen by both.
            set { m_Selbstbeteiligung = value; }
        }

        /// <summary>
        /// Mitversicherte Person
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "MitversichertePerson", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_MitversichertePerson> MitversichertePerson
        {
            get
            {
                if (m_MitversichertePerson == null) { m_MitversichertePerson = new BT_List<BT_MitversichertePerson>(); }
                return m_MitversichertePerson;
            }
            set { m_MitversichertePerson = value; }
        }

        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "VersichertesObjekt", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_VersichertesObjekt> VersichertesObjekt
        {
            get
            {
                if (m_VersichertesObjekt == null) { m_VersichertesObjekt = new BT_List<BT_VersichertesObjekt>(); }
                return m_VersichertesObjekt;
            }
            set { m_VersichertesObjekt = value; }
        }

        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "VersichertePerson", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_VersichertePerson> VersichertePerson
        {
            get
            {
                if (m_VersichertePerson == null) { m_VersichertePerson = new BT_List<BT_VersichertePerson>(); }
                return m_VersichertePerson;
            }
            set { m_VersichertePerson = value; }
        }

        #endregion


        #region Methods ...

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public override void Initialize()
        {
            // Initialize replaces any existing lists rather than appending, so calling it again
            // resets each list to exactly one entry.
            Selbstbeteiligung = new BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung>();
            Selbstbeteiligung.Add(new SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung(true));
            VersichertePerson = new BT_List<BT_VersichertePerson>();
            VersichertePerson.Add(new BT_VersichertePerson(true));
            MitversichertePerson = new BT_List<BT_MitversichertePerson>();
            MitversichertePerson.Add(new BT_MitversichertePerson(true));
            VersichertesObjekt = new BT_List<BT_VersichertesObjekt>();
            // Each child is built with its own true flag, so its Initialize runs too. For example,
            // this VersichertesObjekt entry starts with AnzahlGleichartigerObjekte set to 1.
            VersichertesObjekt.Add(new BT_VersichertesObjekt(true));
        }
        #endregion
    }
}
