/*
 * Holds the kranken Risikopruefung element: a serialized list of BT_Fragenkomplex entries, plus
 * AufenthaltBis date views and an Arbeitsgenehmigung that are not serialized by this class but
 * stored in an extension object held in the inherited Erweiterung member. The list getter creates
 * an empty list on demand. The private RisikopruefungErweiterung getter creates or converts the
 * extension on first access. The constructor called with true runs Initialize, which leaves the
 * list with exactly one entry.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Risikopruefung", Namespace = "http://www.bipro.net/namespace/kranken")]
    public class BT_Risikopruefung : BT_ZusaetzlichePartnerdaten
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<BT_Fragenkomplex> m_Fragenkomplex;
        
        /// <summary>
        /// <para>BT_Risikopruefung</para>
        /// </summary>
        public BT_Risikopruefung()
        {
        }

        /// <summary>
        /// <para>BT_Risikopruefung</para>
        /// </summary>
        public BT_Risikopruefung(bool _initFlag) : 
                base(_initFlag)
        {
            // Passing true runs Initialize after the base constructor. Otherwise the list is
            // created only by the first read of Fragenkomplex.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Fragenkomplex",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_List<BT_Fragenkomplex> Fragenkomplex
        {
            get
            {
                // The getter never returns null. A missing list, including one set to null, is
                // replaced by a new empty list on the next read, so callers can call Add directly.
                if ((this.m_Fragenkomplex == null))
                {
                    this.m_Fragenkomplex = new BT_List<BT_Fragenkomplex>();
                }
                return this.m_Fragenkomplex;
            }
            set
            {
                this.m_Fragenkomplex = value;
            }
        }
        
        /// <summary>
        /// This works like PartnerdatenErweiterung. A null Erweiterung is replaced by a new
        /// BT_RisikopruefungErweiterung, another type is passed to ErweiterungUmwandeln, and
        /// failure throws a BT_Exception with the FalscheErweiterung text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Zendelio.Kranken.BT_RisikopruefungErweiterung RisikopruefungErweiterung
        {
            get
            {
                if ((Erweiterung == null))
                {
                    Erweiterung = new SYRIVO.Net.DM.Zendelio.Kranken.BT_RisikopruefungErweiterung();
                }
                SYRIVO.Net.DM.Zendelio.Kranken.BT_RisikopruefungErweiterung _Local1 = (this.Erweiterung as SYRIVO.Net.DM.Zendelio.Kranken.BT_RisikopruefungErweiterung);
                if ((_Local1 == null))
                {
                    _Local1 = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kranken.BT_RisikopruefungErweiterung>();
                }
                if ((_Local1 == null))
                {
                    string _Local2 = string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _Local2));
                }
                return _Local1;
            }
        }
        
        /// <summary>
        /// The three AufenthaltBis views only forward to the extension, which performs any
        /// conversion. The pattern attribute declares the yyyy-MM-dd form, with a four-digit year
        /// first.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [BT_ValidAttribute(Pattern="\\d{4}\\-[0-1][0-9]-[0-3][0-9]")]
        public string AufenthaltBis
        {
            get
            {
                return this.RisikopruefungErweiterung.AufenthaltBis;
            }
            set
            {
                this.RisikopruefungErweiterung.AufenthaltBis = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime? AufenthaltBis_DateTime
        {
            get
            {
                return this.RisikopruefungErweiterung.AufenthaltBis_DateTime;
            }
            set
            {
                this.RisikopruefungErweiterung.AufenthaltBis_DateTime = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string AufenthaltBis_Datum
        {
            get
            {
                return this.RisikopruefungErweiterung.AufenthaltBis_Datum;
            }
            set
            {
                this.RisikopruefungErweiterung.AufenthaltBis_Datum = value;
            }
        }
        
        /// <summary>
        /// This property is not serialized by this class. Reading it creates the extension if none
        /// exists yet, and it can throw the BT_Exception from RisikopruefungErweiterung.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SYRIVO.Net.DM.Zendelio.Kranken.BT_Arbeitsgenehmigung Arbeitsgenehmigung
        {
            get
            {
                return this.RisikopruefungErweiterung.Arbeitsgenehmigung;
            }
            set
            {
                this.RisikopruefungErweiterung.Arbeitsgenehmigung = value;
            }
        }
        
        ///<summary>
        ///<para>[en]:</para>
        ///<para>Initializes the object.</para>
        ///<para>[de]:</para>
        ///<para>Initialisiert das Objekt.</para>
        ///</summary>
        public override void Initialize() 
        {
            // Initialize replaces any existing list, including one created by an earlier getter
            // call. It then adds one BT_Fragenkomplex built with true, so the list holds exactly
            // one entry.
            this.Fragenkomplex = new BT_List<BT_Fragenkomplex>();
            this.Fragenkomplex.Add(new BT_Fragenkomplex(true));
        }
    }
}
