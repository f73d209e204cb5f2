/*
 * Adds three nullable settings to BT_Elementarprodukt: a BT_ST_SchwereErkrankungAuspraegung
 * selection and two boolean flags, ErweiterteKinderkrankheiten and KeymanAbsicherung. The setters
 * store their values unchanged, with no validation. The flagged constructor first hands the flag
 * to the base constructor and then calls this class's Initialize. That Initialize sets both flags
 * to false and leaves Auspraegung null.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Leben;

    #region DataMember
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "SchwereErkrankungAbsicherung", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_SchwereErkrankungAbsicherung : BT_Elementarprodukt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_SchwereErkrankungAbsicherung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_SchwereErkrankungAbsicherung(bool _initFlag)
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
        private BT_ST_SchwereErkrankungAuspraegung? m_Auspraegung;
        /// <summary>
        /// This is a nullable value type, so null means no selection. Nothing in this class assigns
        /// it, so it stays null until a caller or deserializer sets it.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Auspraegung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public BT_ST_SchwereErkrankungAuspraegung? Auspraegung
        {
            set
            {
                this.m_Auspraegung = value;
            }
            get
            {
                return this.m_Auspraegung;
            }
        }

        [XmlIgnore]
        private Boolean? m_ErweiterteKinderkrankheiten;
        /// <summary>
        /// Because IsNullable is true, false is written as an ordinary element and null as a nil
        /// element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ErweiterteKinderkrankheiten", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Boolean? ErweiterteKinderkrankheiten
        {
            set
            {
                this.m_ErweiterteKinderkrankheiten = value;
            }
            get
            {
                return this.m_ErweiterteKinderkrankheiten;
            }
        }

        [XmlIgnore]
        private Boolean? m_KeymanAbsicherung;
        /// <summary>
        /// Like ErweiterteKinderkrankheiten, this is a plain nullable flag with no check.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "KeymanAbsicherung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Boolean? KeymanAbsicherung
        {
            set
            {
                this.m_KeymanAbsicherung = value;
            }
            get
            {
                return this.m_KeymanAbsicherung;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
            // This override does not call base.Initialize, so it sets only these two fields. Any
            // values the base constructor set stay as they were.
            this.ErweiterteKinderkrankheiten = false;
            this.KeymanAbsicherung = false;
        }

        #endregion
    }
}
