/*
 * Describes a fund investment as a kind of BT_Elementarprodukt and adds three decimal fields: the
 * issue surcharge, a fund-switch value and the share of interest and dividends. The setters store
 * values without any check. All three fields are nullable and are written as nil when absent.
 * Constructing with true runs Initialize, which sets each of the three to 1.99.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Fondsanlage", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
    public class BT_Fondsanlage : BT_Elementarprodukt
    {
        #region Konstruktoren
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Fondsanlage() : base()


        {

        }


        /// <summary>
        /// The flag is passed on to BT_Elementarprodukt, and Initialize then runs here only when it
        /// is true.
        /// </summary>
        public BT_Fondsanlage(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag){Initialize();}
        }


        #endregion



        /// <summary>
        /// Not range-checked here, unlike the percentage fields in BT_TaldazaBilanzfoermig; any
        /// decimal, including negative, is accepted.
        /// </summary>
        [XmlIgnore]
        private decimal? m_Ausgabeaufschlag;
        [DataMember()]
        [XmlElement(ElementName = "Ausgabeaufschlag", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public decimal? Ausgabeaufschlag
        {
          get 
            {
              return m_Ausgabeaufschlag;
            }
          set
            {
              m_Ausgabeaufschlag = value;
            }
        }

        [XmlIgnore]
        private decimal? m_Fondsswitch;
        [DataMember()]
        [XmlElement(ElementName = "Fondsswitch", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public decimal? Fondsswitch
        {
          get 
            {
              return m_Fondsswitch;
            }
          set
            {
              m_Fondsswitch = value;
            }
        }

        [XmlIgnore]
        private decimal? m_AnteilZinsenDividenden;
        /// <summary>
        /// The value is held as a plain decimal, so the code does not fix whether it is a fraction
        /// or a percentage; callers must agree on the scale.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "AnteilZinsenDividenden", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public decimal? AnteilZinsenDividenden
        {
          get 
            {
              return m_AnteilZinsenDividenden;
            }
          set
            {
              m_AnteilZinsenDividenden = value;
            }
        }



        #region Methoden

        /// <summary>
        /// Initialisierungsmethode. 
        /// </summary>
        public override void Initialize()
        {

            // This override does not call base.Initialize, so only the three fields declared in
            // this class receive defaults from it.
            this.Ausgabeaufschlag = 1.99M;

            this.Fondsswitch = 1.99M;

            this.AnteilZinsenDividenden = 1.99M;

        }

        #endregion

    }
}
