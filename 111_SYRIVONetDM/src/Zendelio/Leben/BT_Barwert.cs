/*
 * Holds one present-value entry for the nvg-leben XML namespace: an optional ArtID of type
 * BT_ST_Versorgungsart and a list of BT_VerlaufsEintrag values named Wert. The parameterless
 * constructor leaves both unset. Passing true to the other constructor runs Initialize, which
 * seeds Wert with one entry that is itself built with its own defaults.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Barwert", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
    public class BT_Barwert : BT_Objekt
    {
        #region Konstruktoren
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Barwert() : base()


        {

        }


        /// <summary>
        /// Only a true flag triggers Initialize here, after the flag has been passed on to
        /// BT_Objekt; false leaves ArtID null and Wert unset.
        /// </summary>
        public BT_Barwert(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag){Initialize();}
        }


        #endregion



        [XmlIgnore]
        private BT_ST_Versorgungsart? m_ArtID;
        [DataMember()]
        [XmlElement(ElementName = "ArtID", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public BT_ST_Versorgungsart? ArtID
        {
          get 
            {
              return m_ArtID;
            }
          set
            {
              m_ArtID = value;
            }
        }

        [XmlIgnore()]
        private BT_List<BT_VerlaufsEintrag> m_Wert = null;
        [DataMember()]
        [XmlElement(ElementName = "Wert", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_VerlaufsEintrag> Wert
        {
            // The list is created on first read, so callers can Add without a null check;
            // assigning null only resets it, and the next read yields a fresh empty list.
            get 
            { 
                if (m_Wert == null)
	            {
                    m_Wert = new BT_List<BT_VerlaufsEintrag>();
	            }
                return m_Wert;
            }
            set
            { m_Wert = value; }
        }



        #region Methoden

        /// <summary>
        /// Initialisierungsmethode. 
        /// </summary>
        public override void Initialize()
        {

            this.Wert = new BT_List<BT_VerlaufsEintrag>();
            this.Wert.Add(new BT_VerlaufsEintrag(true));

        }

        #endregion

    }
}
