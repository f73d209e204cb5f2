/*
 * Holds one coverage entry of an insurance product as a serializable data object. It has single
 * values for the coverage kind, the underinsurance-waiver flag, a rate and its unit, one insured
 * person, and lists of perils, deductibles, insured objects, risks and hazard zones. XmlSerializer
 * and the data contract serializer both read and write it through the public properties, which
 * carry the element and DataMember attributes. SonstigeArtID and FremdesEigentumVersichert are not
 * stored here. They are forwarded to a BT_DeckungErweiterung held in the inherited Erweiterung
 * slot, which the private DeckungErweiterung property creates or converts on first use. Passing
 * true to the constructor fills the object with default children through Initialize.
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
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Properties;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using System;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Deckung", Namespace="http://www.bipro.net/namespace/komposit")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated class.")]
    public class BT_Deckung : BT_Elementarprodukt
    {
        /// <summary>
        /// The backing fields have no DataMember attribute, so under the data contract they are
        /// never written under their own names; each value is serialized through its public
        /// property instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_EnumDeckungBasis m_ArtID;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<bool> m_Unterversicherungsverzicht;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<decimal> m_Beitragssatz;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<BT_ST_Berechnungseinheit> m_Beitragssatzeinheit;
        /// <summary>
        /// Stays null until the Gefahr getter is first read, and that read stores an empty list
        /// here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<BT_EnumGefahrBasis> m_Gefahr;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<BT_Selbstbeteiligung> m_Selbstbeteiligung;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<BT_VersichertesObjekt> m_VersichertesObjekt;
        /// <summary>
        /// Unlike the list fields, this one is never created on demand: it is null until it is
        /// assigned or until Initialize runs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_VersichertePerson m_VersichertePerson;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<BT_VersichertesWagnis> m_VersichertesWagnis;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<BT_Gefahrenzone> m_Gefahrenzone;

        /// <remarks/>
        public BT_Deckung()
        {
        }

        /// <remarks/>
        public BT_Deckung(bool _initFlag) :
            base(_initFlag)
        {
            // Initialize is called only after the base constructor has returned, so the members it
            // sets overwrite anything the base class put there. Because Initialize is virtual, a
            // subclass's override runs instead when a subclass is constructed.
            if (_initFlag)
                Initialize();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_EnumDeckungBasis ArtID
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
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Unterversicherungsverzicht", IsNullable=true, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<bool> Unterversicherungsverzicht
        {
            get
            {
                return this.m_Unterversicherungsverzicht;
            }
            set
            {
                this.m_Unterversicherungsverzicht = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Beitragssatz", IsNullable=true, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<decimal> Beitragssatz
        {
            get
            {
                // No range check is made on the decimal rate. Its unit is held separately in
                // Beitragssatzeinheit, and both stay null until set.
                return this.m_Beitragssatz;
            }
            set
            {
                this.m_Beitragssatz = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Beitragssatzeinheit", IsNullable=true, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<BT_ST_Berechnungseinheit> Beitragssatzeinheit
        {
            get
            {
                return this.m_Beitragssatzeinheit;
            }
            set
            {
                this.m_Beitragssatzeinheit = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Gefahr", IsNullable=false, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_List<BT_EnumGefahrBasis> Gefahr
        {
            get
            {
                // Because of lazy creation this getter never returns null. Assigning null through
                // the setter only makes the next read create and store a fresh empty list, so
                // items added through Gefahr always land in the stored instance.
                if ((this.m_Gefahr == null))
                {
                    this.m_Gefahr = new BT_List<BT_EnumGefahrBasis>();
                }
                return this.m_Gefahr;
            }
            set
            {
                this.m_Gefahr = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Selbstbeteiligung", IsNullable=false, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_List<BT_Selbstbeteiligung> Selbstbeteiligung
        {
            get
            {
                // Same lazy pattern as Gefahr: a null field is replaced by an empty list on read.
                if ((this.m_Selbstbeteiligung == null))
                {
                    this.m_Selbstbeteiligung = new BT_List<BT_Selbstbeteiligung>();
                }
                return this.m_Selbstbeteiligung;
            }
            set
            {
                this.m_Selbstbeteiligung = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="VersichertesObjekt", IsNullable=false, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_List<BT_VersichertesObjekt> VersichertesObjekt
        {
            get
            {
                // Same lazy pattern; the returned list is the stored one, so adding to it changes
                // this coverage.
                if ((this.m_VersichertesObjekt == null))
                {
                    this.m_VersichertesObjekt = new BT_List<BT_VersichertesObjekt>();
                }
                return this.m_VersichertesObjekt;
            }
            set
            {
                this.m_VersichertesObjekt = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="VersichertePerson", IsNullable=false, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_VersichertePerson VersichertePerson
        {
            get
            {
                // Returns null on an object built with the parameterless constructor, so callers
                // must check before dereferencing.
                return this.m_VersichertePerson;
            }
            set
            {
                this.m_VersichertePerson = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="VersichertesWagnis", IsNullable=false, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_List<BT_VersichertesWagnis> VersichertesWagnis
        {
            get
            {
                // Same lazy pattern as the other list properties.
                if ((this.m_VersichertesWagnis == null))
                {
                    this.m_VersichertesWagnis = new BT_List<BT_VersichertesWagnis>();
                }
                return this.m_VersichertesWagnis;
            }
            set
            {
                this.m_VersichertesWagnis = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Gefahrenzone", IsNullable=false, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_List<BT_Gefahrenzone> Gefahrenzone
        {
            get
            {
                // Same lazy pattern; Initialize replaces this list with one holding a single
                // initialized zone.
                if ((this.m_Gefahrenzone == null))
                {
                    this.m_Gefahrenzone = new BT_List<BT_Gefahrenzone>();
                }
                return this.m_Gefahrenzone;
            }
            set
            {
                this.m_Gefahrenzone = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnore()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Generated Code")]
        private SYRIVO.Net.DM.Bipro.KompositGewerbe.BT_DeckungErweiterung DeckungErweiterung
        {
            get
            {
                // On an object that has no extension yet, even reading one of the forwarded
                // properties attaches a new, empty BT_DeckungErweiterung, so a plain read changes
                // Erweiterung.
                if ((this.Erweiterung == null))
                {
                    Erweiterung = new SYRIVO.Net.DM.Bipro.KompositGewerbe.BT_DeckungErweiterung();
                }

                // An extension of another type is not rejected at once. The as-cast yields null,
                // and the inherited ErweiterungUmwandeln is then asked for a
                // BT_DeckungErweiterung.
                var _deckungErweiterung = Erweiterung as SYRIVO.Net.DM.Bipro.KompositGewerbe.BT_DeckungErweiterung;
                if (_deckungErweiterung == null)
                {
                    _deckungErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Bipro.KompositGewerbe.BT_DeckungErweiterung>();
                }

                // The getter fails only when both the cast and the conversion give null. The
                // message is the FalscheErweiterung resource formatted with the runtime type name
                // of the current extension, raised as an error-level BT_Exception.
                if (_deckungErweiterung == null)
                {
                    BT_MeldungsFactory _Factory = BT_Singleton<BT_MeldungsFactory>.Instance;

                    string _text = string.Format(Resources.FalscheErweiterung,   Erweiterung.GetType().Name);

                    throw new BT_Exception(_Factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _text));
                }
                return _deckungErweiterung;
            }
        }

        /// <remarks />
        [BT_Valid(MinLaenge = "1")]
        [System.Xml.Serialization.XmlIgnore()]
        public string SonstigeArtID 
        {
            get
            { 
                // The value lives in the extension object, not in a field of this class, and
                // XmlIgnore keeps the property itself out of this type's XML. BT_Valid declares a
                // minimum length of 1, but this accessor does not check it.
                return this.DeckungErweiterung.SonstigeArtID; 
            }
            set 
            {
                this.DeckungErweiterung.SonstigeArtID = value; 
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnore()]
        public Nullable<bool> FremdesEigentumVersichert 
        {
            get
            { 
                // Null means that no value is recorded in the extension; every read or write goes
                // through DeckungErweiterung and can therefore throw its BT_Exception.
                return this.DeckungErweiterung.FremdesEigentumVersichert; 
            }
            set 
            {
                this.DeckungErweiterung.FremdesEigentumVersichert = value; 
            }
        }

        /// <remarks />
        public override void Initialize()
        {
            // Initialize sets only some members: ArtID, Beitragssatzeinheit and Gefahr keep
            // whatever they held before. Beitragssatz is set to the fixed decimal 1.99.
            this.Unterversicherungsverzicht = false;
            this.Beitragssatz = 1.99M;
            // Each list is replaced by a new one, which discards any existing items, and receives
            // exactly one child built with true. The child's own Initialize therefore runs too;
            // for example, the BT_Gefahrenzone added below starts with Wert = 1.
            this.Selbstbeteiligung = new BT_List<BT_Selbstbeteiligung>();
            this.Selbstbeteiligung.Add(new BT_Selbstbeteiligung(true));
            // The insured person is also built with true, so its own defaults are filled in rather
            // than leaving it empty.
            this.VersichertePerson = new BT_VersichertePerson(true);
            this.VersichertesWagnis = new BT_List<BT_VersichertesWagnis>();
            this.VersichertesWagnis.Add(new BT_VersichertesWagnis(true));
            this.Gefahrenzone = new BT_List<BT_Gefahrenzone>();
            this.Gefahrenzone.Add(new BT_Gefahrenzone(true));
            this.VersichertesObjekt = new BT_List<BT_VersichertesObjekt>();
            this.VersichertesObjekt.Add(new BT_VersichertesObjekt(true));
        }
    }
}

#pragma warning restore 1591
