/*
 * Carries the financing data of a Raldator arrangement: an amount Betrag and three nullable
 * enumeration choices for running contributions, the reinsurance variant and past-service funding.
 * It has no lists or child objects, so each property is a plain nullable field with a pass-through
 * getter and setter and no validation. Constructing with true runs Initialize, which sets only
 * Betrag to 1.99 and leaves every enumeration null.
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
    [XmlType(TypeName = "FinanzierungRaldator", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
    public class BT_FinanzierungRaldator : BT_Objekt
    {
        #region Konstruktoren
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_FinanzierungRaldator() : base()


        {

        }


        public BT_FinanzierungRaldator(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag){Initialize();}
        }


        #endregion



        [XmlIgnore]
        private decimal? m_Betrag;
        /// <summary>
        /// Any decimal, including zero or a negative value, is stored unchanged; because of
        /// IsNullable, null is serialized as a nil element.
        /// </summary>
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
        private BT_ST_UmfangLaufendeZuwendung? m_LaufendeZuwendung;
        [DataMember()]
        [XmlElement(ElementName = "LaufendeZuwendung", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public BT_ST_UmfangLaufendeZuwendung? LaufendeZuwendung
        {
          get 
            {
              return m_LaufendeZuwendung;
            }
          set
            {
              m_LaufendeZuwendung = value;
            }
        }

        /// <summary>
        /// Rueckdeckungsvariante uses the same enumeration type as Kapitalanlagestrategie in
        /// BT_FinanzierungTaldaza.
        /// </summary>
        [XmlIgnore]
        private BT_ST_Anlagestrategie? m_Rueckdeckungsvariante;
        [DataMember()]
        [XmlElement(ElementName = "Rueckdeckungsvariante", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public BT_ST_Anlagestrategie? Rueckdeckungsvariante
        {
          get 
            {
              return m_Rueckdeckungsvariante;
            }
          set
            {
              m_Rueckdeckungsvariante = value;
            }
        }

        [XmlIgnore]
        private BT_ST_FinanzierungPastService? m_FinanzierungPastService;
        /// <summary>
        /// This property shares its enumeration type and element name with the property of the same
        /// name in BT_FinanzierungTaldaza, so both classes produce the same XML element for this
        /// setting.
        /// </summary>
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



        #region Methoden

        /// <summary>
        /// Initialisierungsmethode. 
        /// </summary>
        public override void Initialize()
        {

            // The setter has no check, so this assignment cannot throw; a second call to
            // Initialize simply overwrites any Betrag the caller set.
            this.Betrag = 1.99M;

        }

        #endregion

    }
}
