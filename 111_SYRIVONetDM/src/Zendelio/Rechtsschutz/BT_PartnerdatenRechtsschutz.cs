/*
 * Carries the partner data specific to legal protection: a tariff group enumeration value and a
 * list of prior claims. The prior-claim list is created lazily on read. Constructing with true
 * calls Initialize after the base constructor, which seeds that list with one initialized
 * BT_Vorschaden, while the tariff group is not set there and stays null.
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
    /// Zusätzliche Partnerdaten des Rechtsschutz
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.Xml.Serialization.XmlType(TypeName = "PartnerdatenRechtsschutz", Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
    public class BT_PartnerdatenRechtsschutz : BT_ZusaetzlichePartnerdaten
    {
         #region Fields

        /// <summary>
        /// This is a reference-type enum wrapper, not a nullable struct, so null here means no
        /// tariff group. With IsNullable=true, a null value is written as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_EnumTarifgruppeBasis m_Tarifgruppe;

        [System.Xml.Serialization.XmlIgnore]
        private BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden> m_Vorschaden;

        #endregion

        #region Constructors ...

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_PartnerdatenRechtsschutz">BT_PartnerdatenRechtsschutz</see> class.
        /// </summary>
        public BT_PartnerdatenRechtsschutz()
        {
            // default Konstruktor ohne Initialisierung
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_PartnerdatenRechtsschutz">BT_PartnerdatenRechtsschutz</see> class.
        /// </summary>
        /// <param name="_initFlag">Steuert ob die Initialisierung ausgeführt wird oder nicht.</param>
        public BT_PartnerdatenRechtsschutz(bool _initFlag) : base(_initFlag)
        {
            // With false, Vorschaden stays null until it is first read, and Tarifgruppe stays
            // null.
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        #region Public Properties ...

        /// <summary>
        /// Tarifgruppe
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Tarifgruppe", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_EnumTarifgruppeBasis Tarifgruppe
        {
            get { return m_Tarifgruppe; }
            // The given object is stored as is, and no check restricts it to particular
            // tariff-group values.
            set { m_Tarifgruppe = value; }
        }

        /// <summary>
        /// Vorschaden zu einem Versicherungsfall
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Vorschaden", IsNullable=false, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        [BT_NichtOeffentlich()]
        public BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden> Vorschaden
        {
            get
            {
                // A null list, whether never set or set to null, is replaced by an empty one on
                // read.
                if (m_Vorschaden == null) { m_Vorschaden = new BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden>(); }
                return m_Vorschaden;
            }
            set { m_Vorschaden = value; }
        }

        #endregion


        #region Methods ...

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public override void Initialize()
        {
            // Every call resets the list, discarding earlier entries, and leaves exactly one
            // BT_Vorschaden built with true.
            Vorschaden = new BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden>();
            Vorschaden.Add(new SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden(true));
        }
        #endregion
    }
}
