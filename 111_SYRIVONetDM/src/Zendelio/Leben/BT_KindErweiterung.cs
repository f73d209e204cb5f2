/*
 * Extends BT_Erweiterung with two child-related values: a nullable flag GeborenAb2008, and a
 * Zuordnung of type BT_KindZuordnung, which is a BT_Partnerrolle. Both are kept in backing fields
 * and serialized through the attributed public properties in the zendelio-leben namespace.
 * Constructing with true runs the base initialization first and then Initialize, which sets the
 * flag to false and creates a fresh Zuordnung. The parameterless constructor leaves both null.
 */
using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// <para>ID: 6940; TYPE: [Klasse]; STATUS: [in Bearbeitung];VERSION: [2.2.10]</para>
    /// <para>Global eindeutige ID: {CEA6C332-F2E9-43ca-9712-1F51797A8C08}</para>
    /// <para>Umsetzung: [Code]</para>
    /// <para>Beschreibung: [Kinder bei VA anlegen]</para>
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlType(TypeName = "KindErweiterung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
    public class BT_KindErweiterung:BT_Erweiterung
    {

        #region private Felder

        [System.Xml.Serialization.XmlIgnore]
        private bool? m_GeborenAb2008;

        /// <summary>
        /// Holds a partner role object. The property hands out this same reference, so edits made
        /// to it change this object's data.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_KindZuordnung m_Zuordnung;

        #endregion
        #region public Konstruktoren

        public BT_KindErweiterung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">initializiert wenn true</param>
        public BT_KindErweiterung(bool _initFlag)
            : base (_initFlag)
        {
            // With false, both fields stay null, as with the parameterless constructor.
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion
        #region public Eigenschaften

        /// <summary>
        /// <para>Quelle: Tarifierung_ZENDELIO</para>
        /// <para>Länge: </para>
        /// <para>Typ: Boolean;null;optional</para>
        /// <para>undefiniert</para>
        /// 
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "GeborenAb2008", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public bool? GeborenAb2008
        {
            get { return m_GeborenAb2008; }
            set { m_GeborenAb2008 = value; }
        }

        /// <summary>
        /// Quelle: Tarifierung_ZENDELIO
        /// Hinweis:
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Zuordnung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = false)]
        [BT_NichtOeffentlichAttribute()]
        public BT_KindZuordnung Zuordnung
        {
            // With IsNullable = false, a null Zuordnung is left out of the XML, whereas a null
            // GeborenAb2008 is written as a nil element.
            get { return m_Zuordnung; }
            set { m_Zuordnung = value; }
        }
        #endregion
        #region public Methoden

        /// <summary>
        /// initialisiert alle internen Felder
        /// </summary>
        public override void Initialize()
        {
            this.GeborenAb2008 = false;
            // Replaces any existing Zuordnung, so calling Initialize again drops the previous
            // partner role.
            this.Zuordnung = new BT_KindZuordnung(true);
        }
        #endregion
    }
}
