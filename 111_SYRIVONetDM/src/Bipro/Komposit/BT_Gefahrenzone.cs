/*
 * Describes one hazard zone as a serializable data object with an optional zone kind and an
 * optional integer value, both written through the public properties. A further kind,
 * WeitereArtID, is kept outside this class in a BT_GefahrenzoneErweiterung held in the inherited
 * Erweiterung slot. The private GefahrenzoneErweiterung property creates or converts that
 * extension on demand. The constructor taking true calls Initialize, which sets only Wert.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Komposit
{
    // 
    // Dieser Quellcode wurde automatisch generiert von xsd, Version=4.4.30319.1.
    // 

    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Fahrzeug;
    using SYRIVO.Net.DM.Bipro.Kontext;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Properties;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using System;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Gefahrenzone", Namespace="http://www.bipro.net/namespace/komposit")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated class.")]
    public class BT_Gefahrenzone : BT_Objekt
    {
        /// <summary>
        /// Nullable, so an absent zone kind can be told apart from every enum value; it stays null
        /// after Initialize.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<BT_ST_Gefahrenzone> m_ArtID;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<Int32> m_Wert;

        /// <remarks/>
        public BT_Gefahrenzone()
        {
        }

        /// <remarks/>
        public BT_Gefahrenzone(bool _initFlag) :
            base(_initFlag)
        {
            // Runs after the base constructor, so the Wert set by Initialize is applied last.
            if (_initFlag)
                Initialize();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<BT_ST_Gefahrenzone> ArtID
        {
            get
            {
                return this.m_ArtID;
            }
            set
            {
                this.m_ArtID = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Wert", IsNullable=true, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<Int32> Wert
        {
            get
            {
                return this.m_Wert;
            }
            set
            {
                this.m_Wert = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnore()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Generated Code")]
        private SYRIVO.Net.DM.Zendelio.Komposit.BT_GefahrenzoneErweiterung GefahrenzoneErweiterung
        {
            get
            {
                // The first access attaches a new empty extension, so even reading WeitereArtID
                // alters Erweiterung.
                if ((this.Erweiterung == null))
                {
                    Erweiterung = new SYRIVO.Net.DM.Zendelio.Komposit.BT_GefahrenzoneErweiterung();
                }

                // Same resolution order as in BT_Deckung: first a direct cast, then
                // ErweiterungUmwandeln, and finally a BT_Exception built from the
                // FalscheErweiterung resource and the extension's runtime type name.
                var _GefahrenzoneErweiterung = Erweiterung as SYRIVO.Net.DM.Zendelio.Komposit.BT_GefahrenzoneErweiterung;
                if (_GefahrenzoneErweiterung == null)
                {
                    _GefahrenzoneErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Komposit.BT_GefahrenzoneErweiterung>();
                }

                if (_GefahrenzoneErweiterung == null)
                {
                    BT_MeldungsFactory _Factory = BT_Singleton<BT_MeldungsFactory>.Instance;

                    string _text = string.Format(Resources.FalscheErweiterung,   Erweiterung.GetType().Name);

                    throw new BT_Exception(_Factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _text));
                }
                return _GefahrenzoneErweiterung;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnore()]
        public Nullable<SYRIVO.Net.DM.Zendelio.Komposit.BT_ST_WeitereGefahrenzone> WeitereArtID 
        {
            get
            {
                // Forwarded to the extension. XmlIgnore keeps this property out of this type's own
                // XML, so the value is held by the extension object and not by this class.
                return this.GefahrenzoneErweiterung.WeitereArtID; 
            }
            set 
            {
                this.GefahrenzoneErweiterung.WeitereArtID = value; 
            }
        }

        /// <remarks />
        public override void Initialize()
        {
            // Wert starts at 1 while ArtID stays null; a BT_Deckung built with true adds exactly
            // one such zone.
            this.Wert = 1;
        }
    }
}

#pragma warning restore 1591
