/*
 * Describes a motor add-on insurance as an elementary product, with its kind held in ArtID. The
 * manual surcharge on the tariff premium is not a field of this class. ManuellerZuschlag reads and
 * writes it on the inherited Erweiterung object, which the private accessor creates, or converts
 * to the Zendelio extension type, on demand. Only ArtID carries data-contract and XML attributes
 * in this class.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Properties;
using System.Xml.Serialization;
using SYRIVO.Net.DM;
using System.Runtime.Serialization;
using Nvg = SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="KfzZusatzVersicherung", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_KfzZusatzVersicherung :
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKfzZusatzVersicherungBasis m_ArtID;

        
        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        public BT_KfzZusatzVersicherung() {
        }
    
        public BT_KfzZusatzVersicherung(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        [DataMember()]
        [XmlElement(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKfzZusatzVersicherungBasis ArtID
        {
            get { return m_ArtID; }
            set { m_ArtID = value; }
        }

        [XmlIgnore()]
        private Nvg.Kraftfahrt.BT_KfzZusatzVersicherungErweiterung KfzZusatzVersicherungErweiterung
        {
            // Makes sure Erweiterung holds the Zendelio motor add-on extension before returning
            // it. A null slot gets a new instance, and any other type is passed to
            // ErweiterungUmwandeln. If the slot still holds another type afterwards, a
            // BT_Exception naming that type is thrown, so callers never get a mismatched object.
            get
            {
                // Nvg is an alias for SYRIVO.Net.DM.Zendelio, so the object created here already
                // passes the type checks below.
                if (Erweiterung == null)
                    Erweiterung = new Nvg.Kraftfahrt.BT_KfzZusatzVersicherungErweiterung();

                //falsche Erweiterung
                if (!(Erweiterung is SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzZusatzVersicherungErweiterung))
                {
                    ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzZusatzVersicherungErweiterung>();
                }
                if (!(Erweiterung is SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzZusatzVersicherungErweiterung))
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        null,
                        String.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name)));
                return (SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzZusatzVersicherungErweiterung)Erweiterung;
            }
        }
        
        
        /// <summary>
        /// Manuell anzurechnender Zuschlag zum Tarifbeitrag.
        /// </summary>
        [XmlIgnore()]
        public decimal? ManuellerZuschlag
        {
            // Even reading the surcharge creates the extension object when none exists, so a plain
            // get can change Erweiterung.
            get { return KfzZusatzVersicherungErweiterung.ManuellerZuschlag; }
            set { KfzZusatzVersicherungErweiterung.ManuellerZuschlag= value; }
        }
        
        #endregion
    
        public override void Initialize() {
        }
    }
}
