using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    ///Antwort auf eine Frage oder ein Themenfeld
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "Antwort", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_Antwort : BT_Objekt
    {
        [XmlIgnore]
        private System.String m_Freitext;
        public BT_Antwort()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_Antwort  aus der aktuellen Klasse BT_Objekt .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_Antwort(System.Boolean _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Property Freitext.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Freitext", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        public System.String Freitext
        {
            get { return m_Freitext; }
            set
            {
            // Free text has no length or format check; any string, including null, is stored.
            m_Freitext = value;
            }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// <para>
        /// Initialisierungsmethode.
        /// </para>
        /// </summary>
        public override void Initialize()
        {
            // Subclasses that override Initialize replace this body, so the free text is set here
            // only when the override calls the base.
            this.Freitext = "Test";
        }
        #endregion //Methoden
    }
}
