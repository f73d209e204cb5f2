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
    /// Insured object, typically a vehicle or trailer, with count, payload class and type of number
    /// plate.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.Xml.Serialization.XmlType(TypeName = "VersichertesObjekt", Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
    public class BT_VersichertesObjekt : BT_Gegenstandsrolle
    {
         #region Fields

        /// <summary>
        /// Number of like objects. Null means not given, and nothing in this class rejects zero or
        /// negative values.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Int32? m_AnzahlGleichartigerObjekte;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Nutzlastklasse? m_Nutzlastklasse;

        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_KennzeichenartRechtsschutz? m_Kennzeichenart;

        #endregion

        #region Constructors ...

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_VersichertesObjekt">BT_VersichertesObjekt</see> class.
        /// </summary>
        public BT_VersichertesObjekt()
        {
            // default Konstruktor ohne Initialisierung
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_VersichertesObjekt">BT_VersichertesObjekt</see> class.
        /// </summary>
        /// <param name="_initFlag">Steuert ob die Initialisierung ausgeführt wird oder nicht.</param>
        public BT_VersichertesObjekt(bool _initFlag) : base(_initFlag)
        {
            // With the true flag the count defaults to 1; the default constructor leaves it null.
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        #region Public Properties ...

        /// <summary>
        /// Anzahl gleichartiger Objekte (Fahrzeuge)
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "AnzahlGleichartigerObjekte", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public Int32? AnzahlGleichartigerObjekte
        {
            // Null is written as a nil element because IsNullable is true.
            get { return m_AnzahlGleichartigerObjekte; }
            set { m_AnzahlGleichartigerObjekte = value; }
        }

        /// <summary>
        /// Gewichtsklasse des Objektes (Fahrzeug und Anhänger)
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Nutzlastklasse", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_Nutzlastklasse? Nutzlastklasse
        {
            get { return m_Nutzlastklasse; }
            set { m_Nutzlastklasse = value; }
        }

        /// <summary>
        /// Art der Kennzeichnung (Fahrzeug und Anhänger)
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Kennzeichenart", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_KennzeichenartRechtsschutz? Kennzeichenart
        {
            get { return m_Kennzeichenart; }
            set { m_Kennzeichenart = value; }
        }

        #endregion


        #region Methods ...

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public override void Initialize()
        {
            // A default of one object, so a freshly initialised entry stands for a single vehicle.
            AnzahlGleichartigerObjekte = 1;
        }
        #endregion
    }
}
