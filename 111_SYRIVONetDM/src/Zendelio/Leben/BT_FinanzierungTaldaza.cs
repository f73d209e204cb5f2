/*
 * Holds the financing data of a Taldaza arrangement: an amount, past-service funding, the payment
 * frequency of the retirement benefit, an investment strategy and one nested
 * BT_TaldazaBilanzfoermig object with the balance-sheet parameters. Unlike the list properties
 * elsewhere in this namespace, the nested object is not created on read. It stays null until it is
 * assigned or Initialize runs. Initialization therefore cascades: Initialize builds the nested
 * object with its flag set, and that object in turn creates its insurance, instalment and result
 * objects.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "FinanzierungTaldaza", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
    public class BT_FinanzierungTaldaza : BT_Objekt
    {
        #region Konstruktoren
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_FinanzierungTaldaza() : base()


        {

        }


        /// <summary>
        /// Passing true sets Betrag and creates a default TaldazaBilanzfoermig with its own nested
        /// defaults.
        /// </summary>
        public BT_FinanzierungTaldaza(bool _initFlag) : base(_initFlag)
        {
            // The flag goes to BT_Objekt before Initialize runs, so base setup is complete before
            // the defaults are applied.
            if (_initFlag){Initialize();}
        }


        #endregion



        [XmlIgnore]
        private decimal? m_Betrag;
        [DataMember()]
        [XmlElement(ElementName = "Betrag", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public decimal? Betrag
        {
          get 
            {
              return m_Betrag;
            }
          set
            {
              m_Betrag = value;
            }
        }

        [XmlIgnore]
        private BT_ST_FinanzierungPastService? m_FinanzierungPastService;
        [DataMember()]
        [XmlElement(ElementName = "FinanzierungPastService", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public BT_ST_FinanzierungPastService? FinanzierungPastService
        {
          get 
            {
              return m_FinanzierungPastService;
            }
          set
            {
              m_FinanzierungPastService = value;
            }
        }

        [XmlIgnore]
        private BT_ST_Zahlungsweise? m_ZahlweiseAltersleistung;
        /// <summary>
        /// The value is stored without any check, and IsNullable makes a null value appear as an
        /// explicit nil element in the XML.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "ZahlweiseAltersleistung", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public BT_ST_Zahlungsweise? ZahlweiseAltersleistung
        {
          get 
            {
              return m_ZahlweiseAltersleistung;
            }
          set
            {
              m_ZahlweiseAltersleistung = value;
            }
        }

        [XmlIgnore()]
        private BT_TaldazaBilanzfoermig m_TaldazaBilanzfoermig = null;
        [DataMember()]
        [XmlElement(ElementName = "TaldazaBilanzfoermig", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        [BT_NichtOeffentlich]
        public BT_TaldazaBilanzfoermig TaldazaBilanzfoermig
        {
            // This getter returns null on a default-constructed object, so code that reads nested
            // fields must check first or construct with true.
            get 
            { 
                return m_TaldazaBilanzfoermig;
            }
            set
            { m_TaldazaBilanzfoermig = value; }
        }

        [XmlIgnore]
        private BT_ST_Anlagestrategie? m_Kapitalanlagestrategie;
        [DataMember()]
        [XmlElement(ElementName = "Kapitalanlagestrategie", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public BT_ST_Anlagestrategie? Kapitalanlagestrategie
        {
          get 
            {
              return m_Kapitalanlagestrategie;
            }
          set
            {
              m_Kapitalanlagestrategie = value;
            }
        }



        #region Methoden

        /// <summary>
        /// Initialisierungsmethode. 
        /// </summary>
        public override void Initialize()
        {

            // Only Betrag and TaldazaBilanzfoermig get defaults; the enumeration members stay null.
            this.Betrag = 1.99M;

            // Any existing nested object is replaced, not merged, so running Initialize again
            // discards values the caller placed in it.
            this.TaldazaBilanzfoermig = new BT_TaldazaBilanzfoermig(true);

        }

        #endregion

    }
}
