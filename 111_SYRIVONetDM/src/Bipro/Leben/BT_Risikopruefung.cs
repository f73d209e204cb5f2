/*
 * Holds life-insurance risk-assessment data as a list of question groups, with a count of the
 * health questions across all groups. ArtID is stored in an extension object that is created or
 * converted on each access. The list is created lazily. The bool constructor can call Initialize,
 * which replaces the list with one containing a single initialized group.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.DM.Bipro.Leben
{
    [DataContract]
    [Serializable]
    [XmlType("Risikopruefung", Namespace = "http://www.bipro.net/namespace/leben")]
    public class BT_Risikopruefung : BT_ZusaetzlichePartnerdaten
    {
        [XmlIgnore]
        private BT_List<BT_Fragenkomplex> m_Fragenkomplex;

        /// <summary>
        /// The getter creates an empty list on demand, and a null that was set is replaced on the
        /// next read.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Fragenkomplex", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_Fragenkomplex> Fragenkomplex
        {
            get
            {
                if (m_Fragenkomplex == null)
                {
                    m_Fragenkomplex = new BT_List<BT_Fragenkomplex>();
                }
                return m_Fragenkomplex;

            }
            set { m_Fragenkomplex = value; }
        }



        /// <summary>
        /// Counts only the elements of type BT_Frage in each group's Element list and adds the
        /// counts up. With no groups the result is 0.
        /// </summary>
        public int AnzahlGesundheitsfragen()
        {
            return Fragenkomplex.Sum(_fk => _fk.Element.OfType<BT_Frage>().Count());
        }

        /// <summary>
        /// Creates Erweiterung when it is null, converts it when it has another type, and throws
        /// BT_Exception with the actual type name if conversion does not produce a
        /// BT_RisikopruefungErweiterung.
        /// </summary>
        [XmlIgnore]
        private BT_RisikopruefungErweiterung RisikopruefungErweiterung
        {
            get
            {
                if (Erweiterung == null)
                    Erweiterung = new BT_RisikopruefungErweiterung();
                if (!(Erweiterung is BT_RisikopruefungErweiterung))
                    ErweiterungUmwandeln<BT_RisikopruefungErweiterung>();
                var lRetVal = Erweiterung as BT_RisikopruefungErweiterung;
                if (lRetVal == null)
                {
                    var lMeldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), string.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name));
                    throw new Global.Meldung.BT_Exception(lMeldung);
                }
                return lRetVal;
            }
        }
        [XmlIgnore]
        public BT_ST_ArtRisikofragen? ArtID { get { return RisikopruefungErweiterung.ArtID; } set { RisikopruefungErweiterung.ArtID = value; } }

        public BT_Risikopruefung()
        {

        }

        /// <summary>
        /// The flag is passed to the base constructor first, and Initialize runs only afterwards
        /// and only when the flag is true.
        /// </summary>
        public BT_Risikopruefung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        /// <summary>
        /// Discards any existing groups and leaves exactly one initialized group.
        /// </summary>
        public override void Initialize()
        {
            Fragenkomplex = new BT_List<BT_Fragenkomplex>();
            Fragenkomplex.Add(new BT_Fragenkomplex(true));
        }
    }
}
