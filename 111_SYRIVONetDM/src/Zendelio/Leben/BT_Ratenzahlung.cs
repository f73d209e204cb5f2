/*
 * Holds one instalment record for XML and data-contract serialization: a nullable count, a list of
 * nullable decimal amounts and a nullable mode value. The Rate getter creates an empty list on
 * first read, so callers can add to it without a null check. Anzahl and VorgabeArt stay null until
 * they are set. Passing true to the constructor fills the object with sample values through
 * Initialize.
 */
using System;
using SYRIVO.Net.Global;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [Serializable]
    #region SerialisierungsAttribute
    [DataContract]
    [XmlType(TypeName = "Ratenzahlung", Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
    #endregion
    public class BT_Ratenzahlung : BT_Objekt
    {
        #region private Member
        [XmlIgnore]
        private Int32? m_Anzahl;
        [XmlIgnore]
        private BT_List<Decimal?> m_Rate;
        [XmlIgnore]
        private BT_ST_RatenVorgabeArt? m_VorgabeArt;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one leaves every field
        /// null.
        /// </summary>
        public BT_Ratenzahlung()
            : base()
        { }

        public BT_Ratenzahlung(Boolean _initFlag)
            : base(_initFlag)
        {
            // Initialize runs only after base(_initFlag) has returned, so its values are written
            // last. With false the object ends up as empty as one built with the parameterless
            // constructor.
            if (_initFlag)
                Initialize();
        }
        #endregion

        #region Properties
        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "Anzahl", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        #endregion
        public Int32? Anzahl
        {
            get
            {
                return this.m_Anzahl;
            }
            set
            {
                this.m_Anzahl = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "Rate", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        #endregion
        public BT_List<Decimal?> Rate
        {
            get
            {
                // Because of this lazy creation, merely reading Rate makes the field non-null, so
                // the getter never hands out null.
                if (this.m_Rate == null)
                    this.m_Rate = new BT_List<Decimal?>();
                return this.m_Rate;
            }
            set
            {
                this.m_Rate = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "VorgabeArt", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        #endregion
        public BT_ST_RatenVorgabeArt? VorgabeArt
        {
            get
            {
                return this.m_VorgabeArt;
            }
            set
            {
                this.m_VorgabeArt = value;
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Initialisiert die Anzahl mit 1 und füllt die Liste Rate mit einem Element (1.99).
        /// </summary>
        public override void Initialize()
        {
            this.Anzahl = 1;
            // A fresh list replaces any earlier one instead of being appended to, so repeated
            // calls leave exactly one entry, 1.99.
            this.Rate = new BT_List<Decimal?>();
            this.Rate.Add(1.99m);
        }
        #endregion
    }

}
