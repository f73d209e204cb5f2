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
    /// Holds property-related rating factors for the legal-protection schema, serialised under the
    /// rechtsschutz namespace as element type GrundstueckEinflussfaktoren. It adds one optional
    /// field to the inherited additional-item data.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.Xml.Serialization.XmlType(TypeName = "GrundstueckEinflussfaktoren", Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
    public class BT_GrundstueckEinflussfaktoren : BT_ZusaetzlicheGegenstandsdaten
    {
         #region Fields

        /// <summary>
        /// XmlIgnore keeps the backing field out of the XML; the element is written through the
        /// Nutzung property.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Nutzung? m_Nutzung;

        #endregion

        #region Constructors ...

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_GrundstueckEinflussfaktoren">BT_GrundstueckEinflussfaktoren</see> class.
        /// </summary>
        public BT_GrundstueckEinflussfaktoren()
        {
            // default Konstruktor ohne Initialisierung
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_GrundstueckEinflussfaktoren">BT_GrundstueckEinflussfaktoren</see> class.
        /// </summary>
        /// <param name="_initFlag">Steuert ob die Initialisierung ausgeführt wird oder nicht.</param>
        public BT_GrundstueckEinflussfaktoren(bool _initFlag) : base(_initFlag)
        {
            // The parameterless constructor skips this step, so a deserialised instance starts
            // without defaults and only gets the values the XML brings.
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        #region Public Properties ...

        /// <summary>
        /// Nutzung des Gebäudes, z. B. privat oder gewerblich.
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Nutzung", IsNullable=true, Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
        public BT_ST_Nutzung? Nutzung
        {
            // Null means no usage was given; because IsNullable is true, the XML serialiser writes
            // it as an element marked xsi:nil rather than leaving it out.
            get { return m_Nutzung; }
            set { m_Nutzung = value; }
        }

        #endregion


        #region Methods ...

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion
    }
}
