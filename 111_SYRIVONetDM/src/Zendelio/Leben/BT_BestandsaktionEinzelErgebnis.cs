/*
 * Holds a description string and a list of BT_BestandsaktionErgebnisElement entries, each holding
 * a key, a string value and a decimal value. The list property creates its list on first read, so
 * callers can add to it without a null check. With the init flag set, Initialize fills the
 * description and adds one element built with that element's own test values, which gives a small
 * complete sample. BT_BestandsaktionGesamtErgebnis nests this type in its Einzelergebnisse list,
 * so its samples include this one.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Basis;

    #region DataMember
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "BestandsaktionEinzelErgebnis", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_BestandsaktionEinzelErgebnis : BT_Objekt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_BestandsaktionEinzelErgebnis()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_BestandsaktionEinzelErgebnis(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        #endregion

        #region properties

        [XmlIgnore]
        private BT_List<BT_BestandsaktionErgebnisElement> m_Einzelergebnisdaten;
        [DataMember]
        [XmlElement(ElementName = "Einzelergebnisdaten", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_BestandsaktionErgebnisElement> Einzelergebnisdaten
        {
            set
            {
                this.m_Einzelergebnisdaten = value;
            }
            get
            {
                // A null field is replaced by a fresh empty list on the next read, and that
                // includes a null assigned through the setter. Callers therefore get a list here
                // instead of null.
                if (m_Einzelergebnisdaten == null)
                    m_Einzelergebnisdaten = new BT_List<BT_BestandsaktionErgebnisElement>();
                return this.m_Einzelergebnisdaten;
            }
        }

        [XmlIgnore]
        private String m_Beschreibung;
        [DataMember]
        [XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public String Beschreibung
        {
            set
            {
                this.m_Beschreibung = value;
            }
            get
            {
                return this.m_Beschreibung;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
            this.Beschreibung = "Test";
            // Assigning a new list drops any entries added earlier, so the sample ends with
            // exactly one element.
            this.Einzelergebnisdaten = new BT_List<BT_BestandsaktionErgebnisElement>();
            this.Einzelergebnisdaten.Add(new BT_BestandsaktionErgebnisElement(true));
        }

        #endregion
    }
}
