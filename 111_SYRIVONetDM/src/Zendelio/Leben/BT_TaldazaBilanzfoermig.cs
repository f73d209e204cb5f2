/*
 * Holds the balance-sheet parameters for a Taldaza calculation: three cost or interest rates, a
 * list of benefit kinds excluded from valuation, a part-payment amount and three nested objects
 * for reinsurance, instalment payment and the calculation result. The three rate setters share one
 * pattern. A new non-null value is checked by BT_ST_Prozent.IsValid, and the exception it supplies
 * is thrown before the field changes; null or an unchanged value is stored without a check. Only
 * NichtBewertung is created lazily, while the nested objects stay null until set. Constructing
 * with true runs Initialize, which assigns every scalar through its setter and builds each nested
 * object with its own defaults.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// TALDAZA (aus BT_Finanzierung).
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "TaldazaBilanzfoermig", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
    public class BT_TaldazaBilanzfoermig : BT_Objekt
    {
        #region Konstruktoren
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_TaldazaBilanzfoermig() : base()


        {

        }


        /// <summary>
        /// The flag passes to BT_Objekt first; Initialize, and with it the construction of the
        /// nested objects, happens only for true.
        /// </summary>
        public BT_TaldazaBilanzfoermig(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag){Initialize();}
        }


        #endregion



        /// <summary>
        /// (Kostenaufschlag für Betreuung- und Verwaltungsaufwand)
        /// </summary>
        [XmlIgnore]
        private decimal? m_Betreuungskosten;
        [DataMember()]
        [XmlElement(ElementName = "Betreuungskosten", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        [BT_Valid(MinWert = "0")]
        public decimal? Betreuungskosten
        {
          get 
            {
              return m_Betreuungskosten;
            }
          set
            {
                // Comparing with the current value skips validation for repeats, so assigning 1.99
                // twice checks it once; null clears the field without any check.
                if ((m_Betreuungskosten != value) &&
                    value != null)
                {
                    BT_Exception validationException;                    
                    // On failure the throw leaves m_Betreuungskosten unchanged, so the object
                    // keeps its last accepted rate.
                    if (!BT_ST_Prozent.IsValid(value, out validationException))
                        throw validationException;
                }
                m_Betreuungskosten = value;
            }
        }

        [XmlIgnore]
        private decimal? m_Kalkulationszins;
        /// <summary>
        /// This rate is validated as a percentage by the same pattern as Betreuungskosten and is
        /// marked with a minimum of "0" in BT_Valid.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Kalkulationszins", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        [BT_Valid(MinWert = "0")]
        public decimal? Kalkulationszins
        {
          get 
            {
              return m_Kalkulationszins;
            }
          set
            {
                if ((m_Kalkulationszins != value) &&
                    value != null)
                {
                    BT_Exception validationException;                    
                    if (!BT_ST_Prozent.IsValid(value, out validationException))
                        throw validationException;
                }
                m_Kalkulationszins = value;
            }
        }

        /// <summary>
        /// Versorgungsarten, die nicht analysiert werden sollen
        /// </summary>
        [XmlIgnore()]
        private BT_List<BT_ST_Versorgungsart> m_NichtBewertung = null;
        [DataMember()]
        [XmlElement(ElementName = "NichtBewertung", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        public BT_List<BT_ST_Versorgungsart> NichtBewertung
        {
            get 
            { 
                // The list is created on first read, so excluded kinds can be added on a
                // default-constructed object; a null assignment is undone on the next read.
                if (m_NichtBewertung == null)
	            {
                    m_NichtBewertung = new BT_List<BT_ST_Versorgungsart>();
	            }
                return m_NichtBewertung;
            }
            set
            { m_NichtBewertung = value; }
        }

        [XmlIgnore]
        private decimal? m_Abschlusskosten;
        [DataMember()]
        [XmlElement(ElementName = "Abschlusskosten", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        [BT_Valid(MinWert = "0")]
        public decimal? Abschlusskosten
        {
          get 
            {
              return m_Abschlusskosten;
            }
          set
            {
                if ((m_Abschlusskosten != value) &&
                    value != null)
                {
                    BT_Exception validationException;                    
                    if (!BT_ST_Prozent.IsValid(value, out validationException))
                        throw validationException;
                }
                m_Abschlusskosten = value;
            }
        }

        [XmlIgnore()]
        private BT_Rueckdeckungsversicherung m_Rueckdeckungsversicherung = null;
        [DataMember()]
        [XmlElement(ElementName = "Rueckdeckungsversicherung", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        [BT_NichtOeffentlich]
        public BT_Rueckdeckungsversicherung Rueckdeckungsversicherung
        {
            get 
            { 
                // There is no lazy creation here, unlike NichtBewertung, so null is returned until
                // the object is assigned or Initialize runs.
                return m_Rueckdeckungsversicherung;
            }
            set
            { m_Rueckdeckungsversicherung = value; }
        }

        /// <summary>
        /// Das eigentliche ErgebnisObjekt des NP.
        /// </summary>
        [XmlIgnore()]
        private BT_TaldazaErgebnis m_TaldazaErgebnis = null;
        [DataMember()]
        [XmlElement(ElementName = "TaldazaErgebnis", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        [BT_NichtOeffentlich]
        public BT_TaldazaErgebnis TaldazaErgebnis
        {
            get 
            { 
                return m_TaldazaErgebnis;
            }
            set
            { m_TaldazaErgebnis = value; }
        }

        [XmlIgnore()]
        private BT_Ratenzahlung m_Ratenzahlung = null;
        [DataMember()]
        [XmlElement(ElementName = "Ratenzahlung", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        [BT_NichtOeffentlich]
        public BT_Ratenzahlung Ratenzahlung
        {
            get 
            { 
                return m_Ratenzahlung;
            }
            set
            { m_Ratenzahlung = value; }
        }

        [XmlIgnore]
        private decimal? m_TeilzahlungEinloesebeitrag;
        /// <summary>
        /// This amount is not range-checked, unlike the three rates above, although it also
        /// receives 1.99 in Initialize.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "TeilzahlungEinloesebeitrag", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public decimal? TeilzahlungEinloesebeitrag
        {
          get 
            {
              return m_TeilzahlungEinloesebeitrag;
            }
          set
            {
              m_TeilzahlungEinloesebeitrag = value;
            }
        }



        #region Methoden

        /// <summary>
        /// Initialisierungsmethode. 
        /// </summary>
        public override void Initialize()
        {

            // These defaults go through the validating setters, so they face the same
            // BT_ST_Prozent check as caller input, and a rejection would surface as an exception
            // from the constructor with true.
            this.Abschlusskosten = 1.99M;

            this.Betreuungskosten = 1.99M;

            this.Kalkulationszins = 1.99M;

            this.TeilzahlungEinloesebeitrag = 1.99M;

            // Each nested object is constructed with its own flag set, so its defaults are filled
            // in recursively; an existing object is replaced.
            this.Rueckdeckungsversicherung = new BT_Rueckdeckungsversicherung(true);

            this.Ratenzahlung = new BT_Ratenzahlung(true);

            this.TaldazaErgebnis = new BT_TaldazaErgebnis(true);

        }

        #endregion

    }
}
