/*
 * Holds a partner's income data in two groups. The first group is five amounts, a currency and a
 * nested VermoegenswirksameLeistung, kept in private fields and marked for XML and data-contract
 * serialization. The second group is many XmlIgnore properties that read and write through the
 * private EinkommenErweiterung accessor into an extension object of type BT_EinkommenErweiterung.
 * When a new non-null value is set, the net and gross monthly and yearly amounts are checked with
 * BT_ST_Betrag.IsValid, and the exception it reports is thrown. Constructing with true runs
 * Initialize after the base constructor. Any access to an extension-backed property can create the
 * extension, or throw when the stored one cannot be obtained as the expected type.
 */
using System;
using System.Xml.Serialization;
using Xml = System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using Bt = SYRIVO.Net.DM.Bipro;
using B = SYRIVO.Net.DM.Bipro.Allgemein;
using D = SYRIVO.Net.DM.Bipro.Datentypen;
using Nvg = SYRIVO.Net.DM.Zendelio;
using Ser = SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.Partner
{
    /// <summary>
    /// Typ für Einkommen
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType (TypeName = "Einkommen" , Namespace = "http://www.bipro.net/namespace/partner")]
    public class BT_Einkommen: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        /// <summary>
        /// Backing fields for the directly serialized values. They are XmlIgnore so that only the
        /// public properties produce XML elements, and they stay null until a setter or Initialize
        /// assigns them.
        /// </summary>
        [XmlIgnore]
        private decimal? m_AnzahlGehaelterProJahr;
        [XmlIgnore]
        private decimal? m_Nettomonatseinkommen;
        [XmlIgnore]
        private decimal? m_Nettojahreseinkommen;
        [XmlIgnore]
        private decimal? m_Bruttomonatseinkommen;
        [XmlIgnore]
        private decimal? m_Bruttojahreseinkommen;

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_Einkommen ()
        {
        }
        /// <summary>
        /// Standardkonstruktor mit Schnittstelle
        /// </summary>
        /// <param name="_initFlag"></param>
        public BT_Einkommen(bool _initFlag) : base(_initFlag)
        {
            // The base constructor has already run with the same flag. Defaults are applied only
            // when the flag is true, so the parameterless constructor and new BT_Einkommen(false)
            // leave every field null.
            if (_initFlag)
                this.Initialize();
        }

        // /// <summary>
        // /// Anzahl Gehälter pro Jahr
        // /// </summary>
        [DataMember]
        [XmlElement(ElementName="AnzahlGehaelterProJahr", IsNullable=true, Namespace = "http://www.bipro.net/namespace/partner")]
        public decimal? AnzahlGehaelterProJahr
        {
            get
            {
                return this.m_AnzahlGehaelterProJahr;
            }
            set
            {
                // Unlike the four income amounts, this count is stored without any BT_ST_Betrag
                // check, so values such as 0 or negative numbers pass through unchanged.
                this.m_AnzahlGehaelterProJahr = value;
            }
        }

        // /// <summary>
        // /// Nettomonatseinkommen
        // /// </summary>
        [DataMember]
        [XmlElement(ElementName="Nettomonatseinkommen", IsNullable=true, Namespace = "http://www.bipro.net/namespace/partner")]
        [Ser.BT_Valid(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public decimal? Nettomonatseinkommen
        {
            get
            {
                return this.m_Nettomonatseinkommen;
            }
            set
            {
                // Validation runs only when the value actually changes. Setting the current value
                // again, for example 2500 twice, skips the check.
                if (this.m_Nettomonatseinkommen != value)
                {
                    // Null is always accepted and clears the amount.
                    if (value != null)
                    {
                        BT_Exception _valueExc;
                        // IsValid returns false together with the exception to raise. Throwing
                        // here happens before the assignment below, so the field keeps its
                        // previous value.
                        if (!BT_ST_Betrag.IsValid(value, out _valueExc))
                            throw _valueExc;
                    }
                }
                // Reached for null, for an unchanged value, or for an amount that passed
                // BT_ST_Betrag.IsValid.
                this.m_Nettomonatseinkommen = value;
            }
        }

        // /// <summary>
        // /// Nettojahreseinkommen
        // /// </summary>
        [DataMember]
        [XmlElement(ElementName="Nettojahreseinkommen", IsNullable=true, Namespace = "http://www.bipro.net/namespace/partner")]
        [Ser.BT_Valid(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public decimal? Nettojahreseinkommen
        {
            get
            {
                return this.m_Nettojahreseinkommen;
            }
            set
            {
                // Same rule as Nettomonatseinkommen: a changed non-null value must pass
                // BT_ST_Betrag.IsValid or its exception is thrown, and the old value stays.
                if (this.m_Nettojahreseinkommen != value)
                {
                    if (value != null)
                    {
                        BT_Exception _valueExc;
                        if (!BT_ST_Betrag.IsValid(value, out _valueExc))
                            throw _valueExc;
                    }
                }
                this.m_Nettojahreseinkommen = value;
            }
        }

        // /// <summary>
        // /// Währung
        // /// </summary>
        [XmlIgnore]
        private BT_ST_Waehrungsschluessel? m_Waehrung;
        /// <summary>
        /// The currency key is stored without checks. With IsNullable=true, XmlSerializer writes a
        /// null value as an element marked xsi:nil rather than leaving it out.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="Waehrung", IsNullable=true, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_ST_Waehrungsschluessel? Waehrung
        {
            get
            {
                return this.m_Waehrung;
            }
            set
            {
                this.m_Waehrung = value;
            }
        }

        // /// <summary>
        // /// Bruttomonatseinkommen
        // /// </summary>
        [DataMember]
        [XmlElement(ElementName="Bruttomonatseinkommen", IsNullable=true, Namespace = "http://www.bipro.net/namespace/partner")]
        [Ser.BT_Valid(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public decimal? Bruttomonatseinkommen
        {
            get
            {
                return this.m_Bruttomonatseinkommen;
            }
            set
            {
                // A changed non-null gross monthly amount must pass BT_ST_Betrag.IsValid before it
                // is stored.
                if (this.m_Bruttomonatseinkommen != value)
                {
                    if (value != null)
                    {
                        BT_Exception _valueExc;
                        if (!BT_ST_Betrag.IsValid(value, out _valueExc))
                            throw _valueExc;
                    }
                }
                this.m_Bruttomonatseinkommen = value;
            }
        }

        // /// <summary>
        // /// Bruttojahreseinkommen
        // /// </summary>
        [DataMember]
        [XmlElement(ElementName="Bruttojahreseinkommen", IsNullable=true, Namespace = "http://www.bipro.net/namespace/partner")]
        [Ser.BT_Valid(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public decimal? Bruttojahreseinkommen
        {
            get
            {
                return this.m_Bruttojahreseinkommen;
            }
            set
            {
                // A changed non-null gross yearly amount must pass BT_ST_Betrag.IsValid before it
                // is stored.
                if (this.m_Bruttojahreseinkommen != value)
                {
                    if (value != null)
                    {
                        BT_Exception _valueExc;
                        if (!BT_ST_Betrag.IsValid(value, out _valueExc))
                            throw _valueExc;
                    }
                }
                this.m_Bruttojahreseinkommen = value;
            }
        }

        // /// <summary>
        // /// Vermögenswirksame Leistung
        // /// </summary>
        [XmlIgnore]
        private BT_VermoegenswirksameLeistung m_VermoegenswirksameLeistung;
        /// <summary>
        /// IsNullable=false makes XmlSerializer omit the element entirely when this reference is
        /// null.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="VermoegenswirksameLeistung", IsNullable=false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_VermoegenswirksameLeistung VermoegenswirksameLeistung
        {
            get
            {
                return this.m_VermoegenswirksameLeistung;
            }
            set
            {
                this.m_VermoegenswirksameLeistung = value;
            }
        }

        /// <summary>
        /// Typed view of the inherited Erweiterung object, used by every extension-backed property
        /// below. Each call repeats the lookup rather than caching a result.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenErweiterung EinkommenErweiterung
        {
            get
            {
                // A plain read of any extension-backed property therefore has a side effect: it
                // installs an empty BT_EinkommenErweiterung when no extension exists yet.
                if (this.Erweiterung == null)
                    this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenErweiterung();

                // The common case: the stored extension already has the expected type, and the
                // cast returns it.
                SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenErweiterung _result = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenErweiterung;
                if (_result == null)
                {
                    // When Erweiterung holds an object of another type, ErweiterungUmwandeln for
                    // BT_EinkommenErweiterung is tried as a second way to obtain the typed
                    // extension.
                    _result = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenErweiterung>();
                }

                if (_result == null)
                {
                    // The error text names the type actually found in Erweiterung, formatted into
                    // the FalscheErweiterung resource.
                    string _meldung = string.Format(Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);

                    // The error is raised as a BT_Exception whose message, of kind Fehler, comes
                    // from the BT_MeldungsFactory singleton.
                    throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, _meldung));
                }

                return _result;
            }
        }

        /// <summary>
        /// This and the following properties are XmlIgnore and carry no DataMember, so their values
        /// live only in the extension object. Each get or set goes through EinkommenErweiterung and
        /// may create the extension or throw.
        /// </summary>
        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? KindergeldProMonat
        {
            get
            {
                return this.EinkommenErweiterung.KindergeldProMonat;
            }
            set
            {
                // BT_Valid declares at most 2 decimals and a maximum of 9999999999.99, but this
                // setter performs no check of its own before passing the value on.
                this.EinkommenErweiterung.KindergeldProMonat = value;
            }
        }

        [XmlIgnore]
        public BT_ST_NaeherungErfassung? NettoBerechnungsArt
        {
            get
            {
                return this.EinkommenErweiterung.NettoBerechnungsArt;
            }
            set
            {
                // NettoBerechnungsArt and the two VorgabeArt properties below share the
                // BT_ST_NaeherungErfassung type and are stored unchecked.
                this.EinkommenErweiterung.NettoBerechnungsArt = value;
            }
        }

        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? ZusaetzlicheJaehrlicheEinkuenfte
        {
            get
            {
                return this.EinkommenErweiterung.ZusaetzlicheJaehrlicheEinkuenfte;
            }
            set
            {
                this.EinkommenErweiterung.ZusaetzlicheJaehrlicheEinkuenfte = value;
            }
        }

        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? SteuerPflichtigProMonat
        {
            get
            {
                return this.EinkommenErweiterung.SteuerPflichtigProMonat;
            }
            set
            {
                this.EinkommenErweiterung.SteuerPflichtigProMonat = value;
            }
        }

        [XmlIgnore]
        public BT_ST_NaeherungErfassung? SteuerPflichtigVorgabeArt
        {
            get
            {
                return this.EinkommenErweiterung.SteuerPflichtigVorgabeArt;
            }
            set
            {
                this.EinkommenErweiterung.SteuerPflichtigVorgabeArt = value;
            }
        }

        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? SVPflichtigProMonat
        {
            get
            {
                return this.EinkommenErweiterung.SVPflichtigProMonat;
            }
            set
            {
                this.EinkommenErweiterung.SVPflichtigProMonat = value;
            }
        }

        [XmlIgnore]
        public BT_ST_NaeherungErfassung? SVPflichtigVorgabeArt
        {
            get
            {
                return this.EinkommenErweiterung.SVPflichtigVorgabeArt;
            }
            set
            {
                this.EinkommenErweiterung.SVPflichtigVorgabeArt = value;
            }
        }

        [XmlIgnore]
        public BT_ST_Monat? Monat
        {
            get
            {
                return this.EinkommenErweiterung.Monat;
            }
            set
            {
                this.EinkommenErweiterung.Monat = value;
            }
        }

        /// <summary>
        /// BT_Valid declares only a maximum of 9999 for the year; no minimum is given.
        /// </summary>
        [XmlIgnore]
        [Ser.BT_Valid (MaxWert = "9999")]
        public int? Jahr
        {
            get
            {
                return this.EinkommenErweiterung.Jahr;
            }
            set
            {
                this.EinkommenErweiterung.Jahr = value;
            }
        }

        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? SonstEinkommenMtl
        {
            get
            {
                return this.EinkommenErweiterung.SonstEinkommenMtl;
            }
            set
            {
                this.EinkommenErweiterung.SonstEinkommenMtl = value;
            }
        }

        [XmlIgnore]
        public decimal? Versorgungspunkte
        {
            get
            {
                // Versorgungspunkte declares no BT_Valid limits and is passed to the extension as
                // given.
                return this.EinkommenErweiterung.Versorgungspunkte;
            }
            set
            {
                this.EinkommenErweiterung.Versorgungspunkte = value;
            }
        }

        [XmlIgnore]
        public bool? BezuegeAlsBeamter
        {
            get
            {
                return this.EinkommenErweiterung.BezuegeAlsBeamter;
            }
            set
            {
                this.EinkommenErweiterung.BezuegeAlsBeamter = value;
            }
        }


        /// <summary>
        /// Only a minimum of 0 is declared here, with no upper bound and no decimal limit.
        /// </summary>
        [XmlIgnore]
        [Ser.BT_Valid(MinWert = "0")]
        public decimal? Gehaltsentwicklung
        {
            get
            {
                return this.EinkommenErweiterung.Gehaltsentwicklung;
            }
            set
            {
                this.EinkommenErweiterung.Gehaltsentwicklung = value;
            }
        }

        [XmlIgnore]
        public decimal? Wochenstunden
        {
            get
            {
                // Wochenstunden declares no limits and is passed through as given.
                return this.EinkommenErweiterung.Wochenstunden;
            }
            set
            {
                this.EinkommenErweiterung.Wochenstunden = value;
            }
        }

        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? Abfindung
        {
            get
            {
                return this.EinkommenErweiterung.Abfindung;
            }
            set
            {
                this.EinkommenErweiterung.Abfindung = value;
            }
        }


        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? HaushaltsBudget
        {
            get
            {
                return this.EinkommenErweiterung.HaushaltsBudget;
            }
            set
            {
                this.EinkommenErweiterung.HaushaltsBudget = value;
            }
        }

        /// <summary>
        /// The list of previous-year salaries belongs to the extension; both accessors pass the
        /// reference through EinkommenErweiterung.
        /// </summary>
        [XmlIgnore]
        public SYRIVO.Net.DM.Basis.BT_List<Nvg.Partner.BT_VorjahresGehalt> VorjahresGehalt
        {
            get
            {
                return this.EinkommenErweiterung.VorjahresGehalt;
            }
            set
            {
                this.EinkommenErweiterung.VorjahresGehalt = value;
            }
        }


        /// <summary>
        /// Initialisiert das Object
        /// </summary>
        public override void Initialize ()
        {
            // Default Werte setzen.
            this.AnzahlGehaelterProJahr = 1.99M;
            // The defaults go through the property setters, so each 1.99 is checked by
            // BT_ST_Betrag.IsValid, because the fields are still null and the value counts as a
            // change.
            this.Nettomonatseinkommen = 1.99M;
            this.Nettojahreseinkommen = 1.99M;
            this.Bruttomonatseinkommen = 1.99M;
            this.Bruttojahreseinkommen = 1.99M;
            // The nested object is created with the init flag true, so it also goes through its
            // own initializing constructor.
            this.VermoegenswirksameLeistung = new BT_VermoegenswirksameLeistung(true);
        }
    }
}
