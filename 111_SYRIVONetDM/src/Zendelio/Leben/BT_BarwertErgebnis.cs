/*
 * Groups the results of a present-value calculation: a BerechnungsArt, a list of BT_Barwert
 * entries and two lists of BT_VerlaufsEintrag, Rueckstellung and PsvGrundlage. All three lists are
 * created empty on first read, so a default-constructed object serializes as an empty container.
 * Constructing with true runs Initialize, which gives each list one element built with its own
 * init flag. The BT_Barwert in turn gets a Wert list with one entry, so the result is a populated
 * tree three levels deep.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "BarwertErgebnis", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
    public class BT_BarwertErgebnis : BT_Objekt
    {
        #region Konstruktoren
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_BarwertErgebnis() : base()


        {

        }


        /// <summary>
        /// The flag is forwarded to BT_Objekt first, and Initialize runs afterwards only when it is
        /// true.
        /// </summary>
        public BT_BarwertErgebnis(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag){Initialize();}
        }


        #endregion



        [XmlIgnore]
        private BT_ST_TopArt? m_BerechnungsArt;
        /// <summary>
        /// The value is nullable and the element is declared IsNullable, so a missing value is
        /// written as an explicit nil element rather than left out.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "BerechnungsArt", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public BT_ST_TopArt? BerechnungsArt
        {
          get 
            {
              return m_BerechnungsArt;
            }
          set
            {
              m_BerechnungsArt = value;
            }
        }

        /// <summary>
        /// Das Barwert Element
        /// </summary>
        [XmlIgnore()]
        private BT_List<BT_Barwert> m_Barwert = null;
        [DataMember()]
        [XmlElement(ElementName = "Barwert", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_Barwert> Barwert
        {
            get 
            { 
                // Because of lazy creation this getter never returns null, even after the setter
                // was given null.
                if (m_Barwert == null)
	            {
                    m_Barwert = new BT_List<BT_Barwert>();
	            }
                return m_Barwert;
            }
            set
            { m_Barwert = value; }
        }

        [XmlIgnore()]
        private BT_List<BT_VerlaufsEintrag> m_Rueckstellung = null;
        [DataMember()]
        [XmlElement(ElementName = "Rueckstellung", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_VerlaufsEintrag> Rueckstellung
        {
            get 
            { 
                if (m_Rueckstellung == null)
	            {
                    m_Rueckstellung = new BT_List<BT_VerlaufsEintrag>();
	            }
                return m_Rueckstellung;
            }
            set
            { m_Rueckstellung = value; }
        }

        [XmlIgnore()]
        private BT_List<BT_VerlaufsEintrag> m_PsvGrundlage = null;
        [DataMember()]
        [XmlElement(ElementName = "PsvGrundlage", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_VerlaufsEintrag> PsvGrundlage
        {
            get 
            { 
                if (m_PsvGrundlage == null)
	            {
                    m_PsvGrundlage = new BT_List<BT_VerlaufsEintrag>();
	            }
                return m_PsvGrundlage;
            }
            set
            { m_PsvGrundlage = value; }
        }



        #region Methoden

        /// <summary>
        /// Initialisierungsmethode. 
        /// </summary>
        public override void Initialize()
        {

            // Each list is replaced rather than appended to, so calling Initialize again on a
            // filled object discards existing entries and leaves exactly one element per list.
            this.Rueckstellung = new BT_List<BT_VerlaufsEintrag>();
            this.Rueckstellung.Add(new BT_VerlaufsEintrag(true));
            this.PsvGrundlage = new BT_List<BT_VerlaufsEintrag>();
            this.PsvGrundlage.Add(new BT_VerlaufsEintrag(true));
            this.Barwert = new BT_List<BT_Barwert>();
            this.Barwert.Add(new BT_Barwert(true));

        }

        #endregion

    }
}
