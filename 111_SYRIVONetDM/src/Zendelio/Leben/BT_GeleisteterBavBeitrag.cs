/*
 * Holds one year number and one amount, each nullable and checked in its setter before it is
 * stored. The year goes through BT_ST_Jahr.IsValid and the amount through BT_ST_Betrag.IsValid. A
 * failed check throws the reported BT_Exception and leaves the old value in place. Initialize runs
 * only with the init flag and assigns both values through those setters, so its test values face
 * the same checks.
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

    #region DataMember
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "GeleisteterBavBeitrag", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_GeleisteterBavBeitrag : BT_Objekt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_GeleisteterBavBeitrag()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_GeleisteterBavBeitrag(bool _initFlag)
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
        /// BT_Valid records MaxWert 9999 as metadata only; the setter calls BT_ST_Jahr.IsValid and
        /// does not read this attribute.
        /// </summary>
        [XmlIgnore]
        private Int32? m_Jahr;
        /// <summary>
        /// {MaxWert:9999}
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Jahr", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_Valid(MaxWert = "9999")]
        public Int32? Jahr
        {
            set
            {
                BT_Exception BTValidException;
                // The check is skipped for null and for an unchanged value. Example: with Jahr at
                // 2, setting 2 again stores it without calling IsValid, while setting 3 calls
                // IsValid first.
                if ((m_Jahr != value) &&
                    (value != null) &&
                    (BT_ST_Jahr.IsValid(value, out BTValidException) == false))
                {
                    // The throw happens before the assignment, so the earlier year stays stored.
                    throw BTValidException;
                }
                
                this.m_Jahr = value;
            }
            get
            {
                return this.m_Jahr;
            }
        }

        [XmlIgnore]
        private Decimal? m_Betrag;
        /// <summary>
        /// {MaxNachkommastellen:2}
        /// {MaxWert:9999999999.99}
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Betrag", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public Decimal? Betrag
        {
            set
            {
                BT_Exception BTValidException;
                // Applies the same change-and-not-null rule as Jahr, but checks the value as an
                // amount with BT_ST_Betrag instead of as a year.
                if ((m_Betrag != value) &&
                    (value != null) &&
                    (BT_ST_Betrag.IsValid(value, out BTValidException) == false))
                {
                    throw BTValidException;
                }
                
                this.m_Betrag = value;
            }
            get
            {
                return this.m_Betrag;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
            // The base object is already constructed at this point. These assignments pass through
            // the validating setters, so a rejected test value would surface as an exception from
            // the flagged constructor.
            this.Jahr = 1;
            this.Betrag = 1.99M;
        }

        #endregion
    }
}
