/*
 * Gathers a description, a list of BT_BestandsaktionErgebnisElement entries and a list of
 * BT_BestandsaktionEinzelErgebnis objects, each of which holds its own element list. Both list
 * properties create an empty list on first read, so callers and Initialize can add to them without
 * a null check. With the init flag, Initialize builds a three-level sample: one overall element,
 * plus one single result that contains one more element. The tree therefore holds two
 * BT_BestandsaktionErgebnisElement objects in total, each with key "Test", string "Test" and
 * decimal 1.99.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;

    #region DataMember
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "BestandsaktionGesamtErgebnis", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_BestandsaktionGesamtErgebnis : BT_Objekt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_BestandsaktionGesamtErgebnis()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_BestandsaktionGesamtErgebnis(bool _initFlag)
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
        private BT_List<BT_BestandsaktionErgebnisElement> m_Gesamtergebnisdaten;
        [DataMember]
        [XmlElement(ElementName = "Gesamtergebnisdaten", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_BestandsaktionErgebnisElement> Gesamtergebnisdaten
        {
            set
            {
                this.m_Gesamtergebnisdaten = value;
            }
            get
            {
                // A missing or null-assigned list is replaced with an empty one at this point. As
                // a result, even a plain read creates the list and stores it in the field.
                if (m_Gesamtergebnisdaten == null)
                    m_Gesamtergebnisdaten = new BT_List<BT_BestandsaktionErgebnisElement>();
                return this.m_Gesamtergebnisdaten;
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

        [XmlIgnore]
        private BT_List<BT_BestandsaktionEinzelErgebnis> m_Einzelergebnisse;
        [DataMember]
        [XmlElement(ElementName = "Einzelergebnisse", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_BestandsaktionEinzelErgebnis> Einzelergebnisse
        {
            set
            {
                this.m_Einzelergebnisse = value;
            }
            get
            {
                // Uses the same lazy creation as Gesamtergebnisdaten. Each Einzelergebnis owns its
                // own Einzelergebnisdaten list, separate from Gesamtergebnisdaten.
                if (m_Einzelergebnisse == null)
                    m_Einzelergebnisse = new BT_List<BT_BestandsaktionEinzelErgebnis>();
                return this.m_Einzelergebnisse;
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
            // Fresh lists replace any earlier contents, so the sample has exactly one entry per
            // list whatever was assigned before.
            this.Gesamtergebnisdaten = new BT_List<BT_BestandsaktionErgebnisElement>();
            this.Gesamtergebnisdaten.Add(new BT_BestandsaktionErgebnisElement(true));
            this.Einzelergebnisse = new BT_List<BT_BestandsaktionEinzelErgebnis>();
            // Constructing the child with true runs the child's own Initialize, which in turn adds
            // one element and so produces the nested level of the sample.
            this.Einzelergebnisse.Add(new BT_BestandsaktionEinzelErgebnis(true));
        }

        #endregion
    }
}
