/*
 * Holds two validated decimal amounts, Ablaufleistung and LetzterAktivwert, a BT_Beitrag object
 * and a lazily created list of BT_VerlaufsEintrag entries. Each amount setter checks a new
 * non-null value through BT_ST_Betrag.IsValid and throws the exception that call reports, so an
 * amount rejected by IsValid is not stored. Initialize runs only when the init flag is set. It
 * assigns both amounts through those setters, so its test values face the same check, and it
 * builds the nested objects with their own test values.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Leben;

    #region DataMember
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Bilanz", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_Bilanz : BT_Objekt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_Bilanz()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_Bilanz(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// The BT_Valid limits below are recorded only as attribute metadata. The setter does not
        /// read them; it calls BT_ST_Betrag.IsValid instead.
        /// </summary>
        [XmlIgnore]
        private Decimal? m_Ablaufleistung;
        /// <summary>
        /// {MaxNachkommastellen:2}
        /// {MaxWert:9999999999.99}
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Ablaufleistung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public Decimal? Ablaufleistung
        {
            set
            {
                BT_Exception BTValidException;
                // Validation runs only when the value changes and is not null, so assigning null
                // succeeds and reassigning the current value skips the check. Example: with the
                // field null, setting 1.99M differs and is non-null, so IsValid is called. Setting
                // null afterwards stores null with no call.
                if ((m_Ablaufleistung != value) &&
                    (value != null) &&
                    (BT_ST_Betrag.IsValid(value, out BTValidException) == false))
                {
                    // When this throws, the assignment below is skipped, so the field keeps its
                    // previous value.
                    throw BTValidException;
                }
                
                this.m_Ablaufleistung = value;
            }
            get
            {
                return this.m_Ablaufleistung;
            }
        }

        [XmlIgnore]
        private Decimal? m_LetzterAktivwert;
        /// <summary>
        /// {MaxNachkommastellen:2}
        /// {MaxWert:9999999999.99}
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "LetzterAktivwert", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public Decimal? LetzterAktivwert
        {
            set
            {
                BT_Exception BTValidException;
                // Applies the same change-and-not-null rule as Ablaufleistung, with the same
                // BT_ST_Betrag validator.
                if ((m_LetzterAktivwert != value) &&
                    (value != null) &&
                    (BT_ST_Betrag.IsValid(value, out BTValidException) == false))
                {
                    throw BTValidException;
                }
                
                this.m_LetzterAktivwert = value;
            }
            get
            {
                return this.m_LetzterAktivwert;
            }
        }

        [XmlIgnore]
        private BT_Beitrag m_Beitrag;
        /// <summary>
        /// Unlike Aktivwert, this property has no lazy creation, so it stays null until it is set.
        /// Because IsNullable is false, a null Beitrag is left out of the XML.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Beitrag", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_Beitrag Beitrag
        {
            set
            {
                this.m_Beitrag = value;
            }
            get
            {
                return this.m_Beitrag;
            }
        }

        [XmlIgnore]
        private BT_List<BT_VerlaufsEintrag> m_Aktivwert;
        [DataMember]
        [XmlElement(ElementName = "Aktivwert", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_VerlaufsEintrag> Aktivwert
        {
            set
            {
                this.m_Aktivwert = value;
            }
            get
            {
                // After any read the field is no longer null, even if the list stays empty.
                if (m_Aktivwert == null)
                    m_Aktivwert = new BT_List<BT_VerlaufsEintrag>();
                return this.m_Aktivwert;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
            // The validating setter handles this assignment, so an exception from BT_ST_Betrag
            // would propagate out of the flagged constructor.
            this.Ablaufleistung = 1.99M;
            this.LetzterAktivwert = 1.99M;
            // Passing true makes the BT_Beitrag fill itself with its own test values.
            this.Beitrag = new BT_Beitrag(true);
            this.Aktivwert = new BT_List<BT_VerlaufsEintrag>();
            this.Aktivwert.Add(new BT_VerlaufsEintrag(true));
        }

        #endregion
    }
}
