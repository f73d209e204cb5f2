/*
 * Abstract life-insurance elementary product. It adds life-specific tarif data to the tarifing
 * base: interest rates, surplus usage, attribute lists, insured persons, occupation group and
 * projection rows. It then classifies itself through many Ist…/Hat… predicates. Most predicates
 * read the lazily created Produktattribut list, the WeiteresProduktAttribut list held in the
 * extension object, the surplus-usage values or the runtime subtype, and many combine other
 * predicates, so changing one check moves all its callers. Extension-backed properties create or
 * convert the extension on first access and throw BT_Exception when conversion fails. Get…/Set…
 * helpers find insured persons in a caller-given partner list by PartnerID and derive ages and
 * durations from dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Leben
{
    using _btpLebFondsanlage = SYRIVO.Net.DM.Zendelio.Leben.BT_Fondsanlage;

    /// <summary>
    /// Elementarprodukt der Sparte Leben
    /// </summary>
    [Serializable()]
    [DataContract]
	[XmlType(TypeName = "Elementarprodukt", Namespace = "http://www.bipro.net/namespace/leben")]
    public abstract class BT_Elementarprodukt : SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt
    {
        #region construction and destructor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_Elementarprodukt()
            : base()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">Objekt mit modifiziertem Request initialisieren</param>
        public BT_Elementarprodukt(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize runs only when the caller asks for a prefilled object. With false every
            // property keeps its default (null references, null nullable values), and the lazy
            // list getters still hand out empty lists on first read.
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion

        #region public properties
        /// <summary>
        /// Hochrechnungszins
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Hochrechnungszins", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public Decimal? Hochrechnungszins
        {
            // Hochrechnungszins is the value GetSzenario compares against 6.00 and 9.00, and the
            // value Wertsteigerung returns when an assumed value increase is allowed. A null value
            // makes those comparisons false.
            get { return m_Hochrechnungszins; }
            set { m_Hochrechnungszins = value; }
        }

        /// <summary>
        /// Hauptversicherung
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "IstHauptversicherung", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public Boolean? IstHauptversicherung
        {
            // The flag is nullable and the predicates test it with == true or == false, so null
            // counts as neither main nor supplementary insurance. For example, IstBaz, IstBuz,
            // IstNES and IstSbu all return false when it is null.
            get { return m_IstHauptversicherung; }
            set { m_IstHauptversicherung = value; }
        }

        /// <summary>
        /// Rechnungszins
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Rechnungszins", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public Decimal? Rechnungszins
        {
            get { return m_Rechnungszins; }
            set { m_Rechnungszins = value; }
        }


        /// <summary>
        /// Überschussverwendung nach Leistung
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "UeberschussverwendungNachLeistung", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public BT_EnumUeberschussverwendungBasis UeberschussverwendungNachLeistung
        {
            // The surplus use after the benefit starts is read by IstInvestmentorientierteRente_R,
            // IstTeildynamischeBonusrente_I, IstDynamischeUeberschussrente_H and
            // GetTeildynamischeBonusRenteWert, each comparing it against one surplus-usage
            // constant.
            get { return m_UeberschussverwendungNachLeistung; }
            set { m_UeberschussverwendungNachLeistung = value; }
        }

        /// <summary>
        /// Überschussverwendung vor Leistung
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "UeberschussverwendungVorLeistung", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public BT_EnumUeberschussverwendungBasis UeberschussverwendungVorLeistung
        {
            // The surplus use before the benefit drives HatInvestBonus, HatVerzinslicheAnsammlung,
            // the bonus predicates and IstAngenommeneWertsteigerungErlaubt. It is compared against
            // values from both the basic and the extended surplus-usage sets, e.g.
            // Investmentanlage_12 and ModellKRI_104.
            get { return m_UeberschussverwendungVorLeistung; }
            set { m_UeberschussverwendungVorLeistung = value; }
        }

        /// <summary>
        /// Produktattribut
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Produktattribut", Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_ST_Produktattribut> Produktattribut
        {
            get
            {
                // Lazy creation means every Contains call in this class sees a list. Assigning
                // null through the setter is undone on the next read, which returns a fresh empty
                // list. Reading therefore changes the object, and a serializer that reads the
                // property gets an empty list rather than null.
                if (m_Produktattribut == null) { m_Produktattribut = new BT_List<BT_ST_Produktattribut>(); }
                return m_Produktattribut;
            }
            // The setter stores the given list reference itself, so later Add and Remove calls
            // from ProduktAttributHinzufuegen or LoescheProduktAttribut act on the caller's list
            // object.
            set { m_Produktattribut = value; }
        }

        /// <summary>
        /// Kategorisierung nach Gdv-Regel 101 der ProduktgruppeSparte
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Produktgruppe", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public BT_ST_Produktgruppe? Produktgruppe
        {
            // The product group is nullable, and predicates such as IstKapitalisierungstarif,
            // IstPflegeTarif and IstSgu compare it with == against one enum value. That comparison
            // yields false for null, so an unset group matches none of the group predicates.
            get { return m_Produktgruppe; }
            set { m_Produktgruppe = value; }
        }

        /// <summary>
        /// Beitrag weitererheben Ablauf
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BeitragWeitererhebenBeiAblauf", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public Boolean? BeitragWeitererhebenBeiAblauf
        {
            get { return m_BeitragWeitererhebenBeiAblauf; }
            set { m_BeitragWeitererhebenBeiAblauf = value; }
        }

        /// <summary>
        /// Endalter
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Endalter", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public Int32? Endalter
        {
            // Endalter is tied to the insured person's entry age in both directions.
            // SetDauerAusEndalter computes the duration as Endalter minus entry age, and
            // SetEndalterAusDauer writes entry age plus DauerInJahren back here.
            get { return m_Endalter; }
            set { m_Endalter = value; }
        }

        /// <summary>
        /// Umstellungsoption
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Umstellungsoption", Namespace = "http://www.bipro.net/namespace/leben", IsNullable = true)]
        public Boolean? Umstellungsoption
        {
            get { return m_Umstellungsoption; }
            set { m_Umstellungsoption = value; }
        }

        /// <summary>
        /// Mitversicherte Person
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "MitversichertePerson", Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_MitversichertePerson MitversichertePerson
        {
            // The co-insured person holds a PartnerID reference; the partner itself is looked up
            // in a caller-supplied list. A non-null value here also switches several predicates,
            // such as IstJuniorSchutzBriefEinVersorger, IstJuniorSchutzBriefOhneVersorger and
            // IstPflegeOptionErlaubt.
            get { return m_MitversichertePerson; }
            set { m_MitversichertePerson = value; }
        }

        /// <summary>
        /// Versicherte Person
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VersichertePerson", Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_VersichertePerson VersichertePerson
        {
            // Like MitversichertePerson, this stores a reference by PartnerID.
            // SetVersichertePerson keeps the existing instance and only swaps the ID when a new
            // one is given.
            get { return m_VersichertePerson; }
            set { m_VersichertePerson = value; }
        }

        /// <summary>
        /// Berufsgruppe
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Berufsgruppe", Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_Berufsgruppe Berufsgruppe
        {
            // GetBerufsgruppe, GetBerufsgruppeInt and GetBerufsgruppeEnum all read ArtID from this
            // object and treat a null group as no occupation group.
            get { return m_Berufsgruppe; }
            set { m_Berufsgruppe = value; }
        }

        /// <summary>
        /// Modellrechnung
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Verlauf", Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_Verlauf> Verlauf
        {
            get
            {
                // Same lazy pattern as Produktattribut: a null list is replaced by a new empty one
                // on read, so callers can add rows without a null check.
                if (m_Verlauf == null) { m_Verlauf = new BT_List<BT_Verlauf>(); }
                return m_Verlauf;
            }
            set { m_Verlauf = value; }
        }
        #endregion

        #region private properties
        /// <summary>
        /// Elementarprodukt-Erweiterung
        /// </summary>
        [XmlIgnore]
        BT_ElementarproduktErweiterung ElementarproduktErweiterung
        {
            get
            {
                // Resolution order: create a fresh extension when none exists; use it directly
                // when it already has this type; otherwise ask ErweiterungUmwandeln to convert it.
                // Only when that also yields null is an error raised. Every extension-backed
                // property in the last region goes through here, so even a plain read can create
                // Erweiterung or throw.
                BT_ElementarproduktErweiterung _result;
                // Creating the extension on read means that a getter call on, for example,
                // Tarifstufe leaves a non-null Erweiterung behind on this object.
                if (this.Erweiterung == null) { this.Erweiterung = new BT_ElementarproduktErweiterung(); }
                _result = this.Erweiterung as BT_ElementarproduktErweiterung;
                // The conversion is tried only after the direct cast has failed, i.e. when
                // Erweiterung holds some other extension type.
                if (_result == null) { _result = ErweiterungUmwandeln<BT_ElementarproduktErweiterung>(); }
                if (_result == null)
                {
                    // The error text is built from the Resources.FalscheErweiterung format with
                    // the runtime type name of the stored extension. It is wrapped in a Fehler
                    // message from the shared message factory.
                    var _meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    var _text = String.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _text));
                }
                return _result;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// init
        /// </summary>
        public override void Initialize()
        {
            // Prefills this class's own members with fixed defaults: both interest rates 1.99,
            // Endalter 1, all flags false, one projection row, and new person and occupation-group
            // objects, each created with the init flag. Produktattribut, Produktgruppe and both
            // surplus-usage values are not touched and keep what they hold. This override sets
            // only the members declared in this class.
            this.Hochrechnungszins = 1.99M;
            this.IstHauptversicherung = false;
            this.Rechnungszins = 1.99M;
            this.BeitragWeitererhebenBeiAblauf = false;
            this.Endalter = 1;
            this.Umstellungsoption = false;
            // The Verlauf list is replaced rather than extended, so calling Initialize twice still
            // leaves exactly one row.
            this.Verlauf = new BT_List<BT_Verlauf>() { new BT_Verlauf(true) };
            this.MitversichertePerson = new BT_MitversichertePerson(true);
            this.VersichertePerson = new BT_VersichertePerson(true);
            this.Berufsgruppe = new BT_Berufsgruppe(true);
        }

        /// <summary>
        /// Komfortvariante
        /// </summary>
        public Boolean IstBerufsunfaehigkeit()
        {
            // Both Contains calls always run and are joined with a non-short-circuit OR. The
            // result is true when either Berufsunfaehigkeit_30 or Erwerbsminderung_31 is in the
            // attribute list; a product with neither gives false.
            Boolean _result = this.Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
            Boolean _erweitert = this.Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungErwerbsminderung_31);
            return _result | _erweitert;
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung und Produktgruppe
        /// Berufsunfähigkeitversicherung und Variante Premium-BU
        /// </summary>
        /// <returns></returns>
        public Boolean IstPremiumBU()
        {
            // Only the BT_ArbeitskraftAbsicherung subtype carries an Auspraegung, so every other
            // subtype is answered false before the cast.
            if (!(this is BT_ArbeitskraftAbsicherung)) { return false; }
            BT_ArbeitskraftAbsicherung _this = (BT_ArbeitskraftAbsicherung)this;
            // The check needs the extended PremiumBU value and the main-insurance flag exactly
            // true; a null or false flag fails.
            return (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)
                && (_this.IstHauptversicherung == true);
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung und Produktgruppe
        /// Berufsunfähigkeitversicherung und Variante Comfort-BU
        /// </summary>
        /// <returns></returns>
        public Boolean IstComfortBU()
        {
            if (!(this is BT_ArbeitskraftAbsicherung)) { return false; }
            BT_ArbeitskraftAbsicherung _this = (BT_ArbeitskraftAbsicherung)this;
            // Mirror of IstPremiumBU for the basic KomfortBU value. IstSbuc, IstIbuc, IstSbuDC and
            // IstIbuDC all depend on this check, so it also limits them to the
            // BT_ArbeitskraftAbsicherung subtype and to main insurances.
            return (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU) && (_this.IstHauptversicherung == true);
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung und Produktgruppe Berufsunfähigkeitversicherung und Eigenschaft Konventionell
        /// </summary>
        /// <returns></returns>
        public Boolean IstSbu()
        {
            // All three conditions must hold before the group is looked at: the main-insurance
            // flag must be set and true, and the attribute list must contain
            // KlassischNichtFondsgebunden_50.
            if ((this.IstHauptversicherung != null) && (this.IstHauptversicherung.Value) && (this.IstKonventionell()))
            {
                // Then the product group must be Berufsunfaehigkeitsversicherung and the list must
                // contain Berufsunfaehigkeit_30. A conventional main policy in another group, or
                // without that attribute, falls through to false.
                if ((this.Produktgruppe != null) && (this.Produktgruppe.Value == BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung))
                {
                    return this.Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
                }
            }
            return false;
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung und Produktgruppe Berufsunfähigkeitversicherung und Eigenschaft Konventionell
        /// Steigend, SBUC
        /// </summary>
        /// <returns></returns>
        public Boolean IstSbuc(BT_Produkt _produkt)
        {
            // Four conditions, short-circuited left to right: IstSbu, IstComfortBU, no
            // FallendeLeistung_27, and the passed product not reporting IstNbl. The last check
            // reads the passed product rather than this elementary product, so callers have to
            // hand in a product instance.
            return this.IstSbu() && this.IstComfortBU() && !this.Produktattribut.Contains(BT_ST_Produktattribut.FallendeLeistung_27) && !_produkt.IstNbl();
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung und Produktgruppe Berufsunfähigkeitversicherung und Eigenschaft Fondsgebunden
        /// Steigend, IBUC
        /// </summary>
        /// <returns></returns>
        public Boolean IstIbuc(BT_Produkt _produkt)
        {
            // Fund-linked counterpart of IstSbuc: IstIbu replaces IstSbu, and there is no
            // FallendeLeistung_27 test.
            return this.IstIbu() && this.IstComfortBU() && !_produkt.IstNbl();
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung und Produktgruppe Berufsunfähigkeitversicherung und Eigenschaft Konventionell
        /// </summary>
        /// <returns></returns>
        public Boolean IstSbuP()
        {
            // True only for a conventional main BU that is also the PremiumBU variant.
            // IstPremiumBU adds the subtype and variant test to the attribute and group checks of
            // IstSbu.
            if (this.IstSbu() && this.IstPremiumBU())
            {
                return true;
            }
            else
	        {
                return false;
	        }
        }

        /// <summary>
        /// Handelt es kinddynamische SBU
        /// </summary>
        /// <returns></returns>
        public Boolean IstSbuDC()
        {
            // All three checks are evaluated before combining, so the attribute lookup runs even
            // when the first check has already failed. The result needs ComfortBU, SBU and
            // Dynamisch_04 together.
            Boolean _result = this.IstComfortBU();
            Boolean _result1 = this.IstSbu();
            Boolean _result2 = this.Produktattribut.Contains(BT_ST_Produktattribut.Dynamisch_04);
            return _result && _result1 && _result2;
        }

        /// <summary>
        /// Handelt es kinddynamische IBU
        /// </summary>
        /// <returns></returns>
        public Boolean IstIbuDC()
        {
            // Same combination as IstSbuDC, with the fund-linked IstIbu in place of IstSbu.
            Boolean _result = this.IstComfortBU();
            Boolean _result1 = this.IstIbu();
            Boolean _result2 = this.Produktattribut.Contains(BT_ST_Produktattribut.Dynamisch_04);
            return _result && _result1 && _result2;
        }

        /// <summary>
        /// Produktgruppe Tätigkeitsunfähigkeitsversicherung
        /// </summary>
        /// <returns></returns>
        public Boolean IstSgu()
        {
            // Lifted comparison on the nullable group, so an unset group yields false.
            return this.Produktgruppe == BT_ST_Produktgruppe.Taetigkeitsunfaehigkeitsversicherung;
        }

        /// <summary>
        /// SBU mit fallender Leistung
        /// </summary>
        /// <returns></returns>
        public Boolean IstEinsteigerBU()
        {
            // An SBU in the sense of IstSbu that also carries FallendeLeistung_27. IstSbuc
            // excludes exactly these products.
            return this.IstSbu() && this.Produktattribut.Contains(BT_ST_Produktattribut.FallendeLeistung_27);
        }

        /// <summary>
        /// SBUS, bei Kinderversorgung jede SBU, sonst anhand der Bezeichnung
        /// </summary>
        /// <returns></returns>
        public Boolean IstSbuS()
        {
            // With Kinderversorgung_06 in the attribute list the name is ignored and any SBU
            // counts.
            if (this.IstBieneMaja()) { return this.IstSbu(); }
            // Otherwise the decision rests on Bezeichnung, which must start with SBU, four digits
            // and an S. Example: SBU1234S-Tarif matches, while SBU12S and XSBU1234S do not. A null
            // Bezeichnung gives false.
            Regex _regex = new Regex("^SBU\\d{4}S");
            String _bezeichnung = this.Bezeichnung;
            return _bezeichnung != null && _regex.IsMatch(_bezeichnung);
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung, Eigenschaft Fondsgebunden und Ausprägung Berufsunfähigkeit
        /// </summary>
        /// <returns></returns>
        public Boolean IstIbu()
        {
            // Unlike IstSbu there is no product-group test here. Main insurance, Fondsgebunden_01
            // and Berufsunfaehigkeit_30 are enough.
            return this.IstHauptversicherung == true && this.IstFondsgebunden()
                && this.Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
        }

        /// <summary>
        /// IBUS, bei Kinderversorgung jede IBU, sonst anhand der Bezeichnung
        /// </summary>
        /// <returns></returns>
        public Boolean IstIbuS()
        {
            // Same structure as IstSbuS: IstIbu is used in the Kinderversorgung_06 case, and the
            // IBU prefix otherwise. For example, IBU1234S matches.
            if (this.IstBieneMaja()) { return this.IstIbu(); }
            Regex _regex = new Regex("^IBU\\d{4}S");
            String _bezeichnung = this.Bezeichnung;
            return _bezeichnung != null && _regex.IsMatch(_bezeichnung);
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung, Eigenschaft Fondsgebunden und Ausprägung Erwerbsminderung
        /// </summary>
        /// <returns></returns>
        [Obsolete("Kann gelöscht werden, da Tarif IBA zu 01.2017 wegfällt")]
        public Boolean IstIba()
        {
            // Fund-linked main insurance that carries Erwerbsminderung_31 instead of
            // Berufsunfaehigkeit_30.
            return this.IstHauptversicherung == true && this.IstFondsgebunden()
                && this.Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungErwerbsminderung_31);
        }

        /// <summary>
        /// Basis-BU
        /// </summary>
        /// <returns></returns>
        public Boolean IstBasisBU()
        {
            // Any BT_ArbeitskraftAbsicherung with the EM_EM value counts, whether main or
            // supplementary; IstBaz narrows this to the supplementary case.
            BT_ArbeitskraftAbsicherung _this = this as BT_ArbeitskraftAbsicherung;
            return (_this != null)
                && (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM);
        }

        /// <summary>
        /// Prüft ob es sich um eine GrundschutzVariante handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstSchuelerOderStudentBU(BT_Person _person)
        {
            // Three conditions are short-circuited in order: a non-null person whose occupation
            // check passes, this object being a BT_ArbeitskraftAbsicherung, and that subtype
            // reporting its comfort variant. A null person returns false without touching this
            // object.
            return _person != null && _person.IstBerufSchuelerStudentSchuelerBu()
                && this is BT_ArbeitskraftAbsicherung
                && ((BT_ArbeitskraftAbsicherung)this).IstKomfortvariante();
        }

        /// <summary>
        /// Prüft auf Vertragsart Versicherung
        /// </summary>
        /// <returns></returns>
        public Boolean IstNES()
        {
            // The main-insurance flag must be exactly true, and the runtime type must be
            // BT_SchwereErkrankungAbsicherung or a type derived from it.
            return this.IstHauptversicherung == true && (this is BT_SchwereErkrankungAbsicherung);
        }

        /// <summary>
        /// IstNESComfort
        /// </summary>
        /// <returns></returns>
        public Boolean IstNESComfort()
        {
            // Unlike IstNES this does not check the main-insurance flag; only the subtype and its
            // Comfort value matter.
            BT_SchwereErkrankungAbsicherung _this = this as BT_SchwereErkrankungAbsicherung;
            return (_this != null)
                && _this.Auspraegung == BT_ST_SchwereErkrankungAuspraegung.Comfort;
        }

        /// <summary>
        /// IstNESPremium
        /// </summary>
        /// <returns></returns>
        public Boolean IstNESPremium()
        {
            // Same as IstNESComfort, for the Premium value.
            BT_SchwereErkrankungAbsicherung _this = this as BT_SchwereErkrankungAbsicherung;
            return (_this != null)
                && _this.Auspraegung == BT_ST_SchwereErkrankungAuspraegung.Premium;
        }

        /// <summary>
        /// IstNESK
        /// </summary>
        /// <returns></returns>
        public Boolean IstNESK()
        {
            BT_SchwereErkrankungAbsicherung _this = this as BT_SchwereErkrankungAbsicherung;
            // ErweiterteKinderkrankheiten is nullable, and only an explicit true counts.
            return (_this != null) && (_this.ErweiterteKinderkrankheiten == true);
        }

        /// <summary>
        ///  Gibt true zurück wenn es sich um eine Keyman Absicherung handelt sonst false
        /// </summary>
        /// <returns></returns>
        public Boolean IstKeymanAbsicherung()
        {
            BT_SchwereErkrankungAbsicherung _this = this as BT_SchwereErkrankungAbsicherung;
            // Same pattern for KeymanAbsicherung: the subtype plus an explicit true.
            return (_this != null) && (_this.KeymanAbsicherung == true);
        }

        /// <summary>
        /// Prüft ob es sich um eine steuerfinanzierte Basisrente handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstSteuerfinanzierteBasisRente()
        {
            // Non-pension subtypes return false. For a BT_Rente the decision is left to the method
            // of the same name reached through that type.
            BT_Rente _this = this as BT_Rente;
            return _this != null && _this.IstSteuerfinanzierteBasisRente();
        }

        /// <summary>
        /// Prüft ob es sich um eine Investmentanlage handelt, d.h. alles was nicht Konzeptrente, Sofortbeginnende Rente
        /// oder SBU mit Gebrauchernachweis ist, oder entweder HatInvesgBonus() oder IstFondsgebunden() zutrifft und IstHauptversicherung()
        /// zutrifft
        /// </summary>
        /// <returns></returns>
        public Boolean IstInvestmentAnlageErlaubt()
        {
            // alles was nicht Konzeptrente, Sofortbeginnende Rente oder SBU mit Gebrauchernachweis ist
            if (this.IstSofortbeginnendeRente() || this.IstKonzeptTarif()) { return false; }
            // The SBUS check may run the name regular expression, see IstSbuS.
            if (this.IstSbuS()) { return false; }
            // The DaxRente attribute is read from WeiteresProduktAttribut, which goes through the
            // extension and can create it.
            if (this.IstDaxRente()) { return false; }
            // Only a main insurance qualifies: a conventional product needs an investment bonus,
            // fund-linked products always qualify here.
            return this.IstHauptversicherung == true
                && ((this.IstKonventionell() && this.HatInvestBonus()) || this.IstFondsgebunden());
        }

        /// <summary>
        /// Prüft ob es sich um Portfolio Defensiv handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstPortfolioDefensiv()
        {
            // The two tests may look at different portfolios. The first asks only whether any
            // portfolio has the Vermoegensverwaltung art; the second reads the first portfolio
            // without guarantee-fund shares.
            if (this.HatVermoegensverwaltung())
            {
                BT_FondsPortfolio _fp = GetInvestmentanlagePortfolio();
                // The depot number is compared against the static PortfolioDefensiv field, which
                // all instances share, so assigning that field changes this result everywhere.
                if (_fp != null && _fp.Depotnummer == PortfolioDefensiv) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob es sich um ein Konventionelle Rente handelt, d.h. Hauptversicherung und Konventionell und Rententarif
        /// </summary>
        /// <returns></returns>
        public Boolean IstKonventionelleRente()
        {
            // Type plus attribute: any BT_Rente that carries KlassischNichtFondsgebunden_50.
            return this is BT_Rente && IstKonventionell();
        }

        /// <summary>
        /// Prüft ob es sich um ein Konventionelle Rente handelt, d.h. Hauptversicherung und Konventionell und Rententarif und Einmalbeitrag
        /// </summary>
        /// <returns></returns>
        public Boolean IstKonventionelleRenteEinmalbeitrag()
        {
            // Combines the BT_Rente type test with IstKonventionellEinmalbeitrag.
            return this is BT_Rente && IstKonventionellEinmalbeitrag();
        }

        /// <summary>
        /// Prüft ob es sich um einen konventionellen Vertrag mit Einmalbeitrag handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstKonventionellEinmalbeitrag()
        {
            // IstEinmalbeitrag is inherited, and the attribute check only runs when it passes.
            return IstEinmalbeitrag() && IstKonventionell();
        }

        /// <summary>
        /// Prüft ob der Partner Versicherte Person ist
        /// </summary>
        /// <param name="_person">Die zu prüfende Person</param>
        /// <returns>true, wenn der Partner Versicherte Person ist</returns>
        public Boolean IstVersichertePerson(BT_Person _person)
        {
            // A null person is never the insured person. The comparison is by PartnerID string, so
            // two different person objects with the same ID count as the same partner.
            if (_person == null)
            {
                return false;
            }
            return VersichertePerson != null && VersichertePerson.PartnerID == _person.PartnerID;
        }

        /// <summary>
        /// Prüft ob der Partner Mitversicherte Person ist
        /// </summary>
        /// <param name="_person">Die zu prüfende Person</param>
        /// <returns>true, wenn der Partner Mitversicherte Person ist</returns>
        public Boolean IstMitVersichertePerson(BT_Person _person)
        {
            if (_person == null)
            {
                return false;
            }
            // Same rule as IstVersichertePerson, applied to the co-insured reference.
            return MitversichertePerson != null && MitversichertePerson.PartnerID == _person.PartnerID;
        }

        /// <summary>
        /// Prüft ob es sich um ein Vertrag der Bienemaja-Produktfamilie handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstBieneMaja()
        {
            // Membership rests solely on the Kinderversorgung_06 attribute. IstSbuS, IstIbuS,
            // GetKindID and the Schutzbrief predicates all branch on it.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Kinderversorgung_06);
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag der SchuelerSchutzBrief handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstSchuelerSchutzBrief()
        {
            // A Kinderversorgung_06 product of the BT_ArbeitskraftAbsicherung subtype that has an
            // insured person set.
            return this.IstBieneMaja() && (this is BT_ArbeitskraftAbsicherung) && VersichertePerson != null;
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag der Junior-Schutzbrief mit zwei versicherten Personen handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstJuniorSchutzBriefEinVersorger()
        {
            // A Kinderversorgung_06 pension with a co-insured person. When this is true,
            // GetEintrittsalterKind, GetKindID and SetEndalterAusDauer switch to the co-insured
            // person, and IstInvestGarant switches to a different benefit-type attribute.
            return this.IstBieneMaja() && (this is BT_Rente) && MitversichertePerson != null;
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag der Junior-Schutzbrief ohne zwei Versorger handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstJuniorSchutzBriefOhneVersorger()
        {
            // Nested form of four conditions: Kinderversorgung_06, fund-linked or conventional,
            // BT_Rente, and no co-insured person. Every other combination ends in one of the else
            // branches with false.
            if (this.IstBieneMaja())
            {
                if (this.IstFondsgebunden() || this.IstKonventionell())
                {
                    if (this is BT_Rente)
                    {
                        return this.MitversichertePerson == null;
                    }
                    else { return false; }
                }
                else { return false; }
            }
            else { return false; }
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag der Zulagenrente handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstZulagenRente()
        {
            // The single criterion is Riesterrente_20; IstAvmG returns the same answer.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Riesterrente_20);
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag der Basisrentenrente handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstBasisRente()
        {
            // Basisrente_21 alone decides. IstZHV, IstBasisRenteMitBtrgRueck and
            // HatTodesfallleistung build on it.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21);
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag der DAX-Rente handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstDaxRente()
        {
            // Reads the additional attribute list held in the extension, so the call can create or
            // convert Erweiterung.
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.DaxRente);
        }

        /// <summary>
        /// istPrivateRente
        /// </summary>
        /// <returns></returns>
        public Boolean IstPrivateRente()
        {
            // Pure alias; both names always return the same value.
            return IstRenteOhneBasisZulagenRenteBieneMaja();
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag der PrivateRententarif handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstRenteOhneBasisZulagenRenteBieneMaja()
        {
            // IstRententarif returns false in this class and is overridden in pension subclasses.
            // For subclasses that keep the base answer, the whole expression is false whatever the
            // attributes.
            return IstRententarif() && !IstBasisRente() && !IstZulagenRente() && !IstBieneMaja();
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag der Basisrente mit Beitragsrückgewähr handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstBasisRenteMitBtrgRueck()
        {
            // Both Basisrente_21 and MitBeitragsrueckgewaehr_22 must be present.
            return IstBasisRente() && this.Produktattribut.Contains(BT_ST_Produktattribut.MitBeitragsrueckgewaehr_22);
        }

        /// <summary>
        /// Comfortrente
        /// </summary>
        /// <returns></returns>
        public Boolean IstComfortRente()
        {
            // First path: a BT_Rente with any of the three death-benefit attributes (rising,
            // falling, constant) and a Tarifstufe above zero. Tarifstufe lives in the extension
            // and is only read when one of the attributes matches; a null Tarifstufe makes the
            // comparison false.
            if (this is BT_Rente)
            {
                if ((this.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungSteigend_02)
                    || this.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungFallend_03) || this.Produktattribut.Contains(BT_ST_Produktattribut.KonstanteTodesfallleistung_51))
                    && this.Tarifstufe > 0)
                {
                    return true;
                }
            }
            // Second path, for any subtype: a mixed benefit type counts only together with
            // MitRentengarantiezeit_23. Example: a BT_Rente with TodesfallleistungSteigend_02 but
            // Tarifstufe 0 fails the first path, yet still counts if it has both
            // LeistungsartGemischt_38 and MitRentengarantiezeit_23.
            if (this.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartGemischt_38))
            {
                return this.Produktattribut.Contains(BT_ST_Produktattribut.MitRentengarantiezeit_23);
            }
            return false;
        }

        /// <summary>
        /// Kapitalisierungstarif:
        /// </summary>
        /// <returns></returns>
        public Boolean IstKapitalisierungstarif()
        {
            // Nullable comparison, so an unset group is never a capitalisation tariff.
            if (this.Produktgruppe == BT_ST_Produktgruppe.Kapitalisierungsprodukt)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  true, wenn in dem Elementarprodukt Produktgruppe KapitalisierungsprodukprodFondsTyp = Leistungsdepot gesetzt ist, sonst false
        /// </summary>
        /// <returns></returns>
        public Boolean IstLeistungsdepot()
        {
            // Within the capitalisation group, KlassischNichtFondsgebunden_50 selects the
            // Leistungsdepot. IstWertkonto is its exact complement inside that group, so for a
            // capitalisation tariff exactly one of the two is true.
            return this.IstKapitalisierungstarif() && this.Produktattribut.Contains(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
        }

        /// <summary>
        /// true, wenn in dem Elementarprodukt Produktgruppe KapitalisierungsprodProdFondsTyp = Wertkonto gesetzt ist, sonst false
        /// </summary>
        /// <returns></returns>
        public Boolean IstWertkonto()
        {
            // Outside the capitalisation group both this and IstLeistungsdepot are false.
            return this.IstKapitalisierungstarif() && !this.Produktattribut.Contains(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
        }

        /// <summary>
        /// Prüft ob es sich um einen Vertrag ohne Gesundheitsfragen handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstOhneGesundheitsfragen()
        {
            // Same attribute as Ist14Tarif, so the two always agree.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.OhneGesundheitsfragen_13);
        }

        /// <summary>
        /// Lebenslang
        /// </summary>
        /// <returns></returns>
        public Boolean IstLebenslangerTarif()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Lebenslang_16);
        }

        /// <summary>
        /// Lebenslang kapitalbildend
        /// </summary>
        /// <returns></returns>
        public Boolean IstLebenslangerKapitalbildenderTarif()
        {
            // Lifelong plus TodesfallleistungSteigend_02. IstLebenslangerKapitallebensTarif is
            // similar but uses the endowment product group instead of the attribute.
            return IstLebenslangerTarif() && this.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungSteigend_02);
        }

        /// <summary>
        ///Konzept
        /// </summary>
        /// <returns></returns>
        public Boolean IstKonzeptTarif()
        {
            // A concept tariff is recognised by NiedrigerGranatiezins_15, the same attribute
            // HatNiedrigenGarantiezins reads.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.NiedrigerGranatiezins_15);
        }

        /// <summary>
        /// Vorteilsrente
        /// </summary>
        /// <returns></returns>
        public Boolean IstVorteilsRente()
        {
            // Uses the Pflegeoption additional attribute, the same one HatPflegeoption reads, so
            // the two always agree.
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Pflegeoption);
        }

        /// <summary>
        /// Pflegetarif
        /// </summary>
        /// <returns></returns>
        public Boolean IstPflegeTarif()
        {
            if (this.Produktgruppe == BT_ST_Produktgruppe.Pflegeversicherung)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pflegerente
        /// </summary>
        /// <returns></returns>
        public Boolean IstPflegeRente()
        {
            // Alias of IstPflegeTarif, like IstNP.
            return IstPflegeTarif();
        }

        /// <summary>
        /// N
        /// </summary>
        /// <returns></returns>
        public Boolean IstN()
        {
            // The product must be conventional and fall into one of three cases: the risk or
            // death-benefit group, the endowment group without Bestattungsversorgung_07, or
            // Bestattungsversorgung_07 itself.
            return this.IstKonventionell() && (this.IstRisikoOderTodesfallversicherung() || this.IstKapitallebensTarif() || this.IstBestattungsversorgung());
        }

        /// <summary>
        /// NP
        /// </summary>
        /// <returns></returns>
        public Boolean IstNP()
        {
            return this.IstPflegeTarif();
        }

        /// <summary>
        /// Risiko Kapital oder VwlTarif
        /// </summary>
        /// <returns></returns>
        public Boolean IstRisikoKapitalOderVwltarif()
        {
            // The exclusion removes only Bestattungsvorsorge, i.e. Bestattungsversorgung_07
            // without the Sterbegeld attribute. A burial product with Sterbegeld is not excluded
            // here, though IstKapitallebensTarif already rejects every Bestattungsversorgung_07
            // product.
            return (this.IstRisikoOderTodesfallversicherung()
                || this.IstKapitallebensTarif() || this.IstVWL()) && !this.IstBestattungsvorsorge();
        }

        /// <summary>
        /// Risikoversicherung
        /// </summary>
        /// <returns></returns>
        public Boolean IstRisikoversicherung()
        {
            if (this.Produktgruppe == BT_ST_Produktgruppe.Risikoversicherung)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Todesfallversicherung
        /// </summary>
        /// <returns></returns>
        public Boolean IstTodesfallversicherung()
        {
            if (this.Produktgruppe == BT_ST_Produktgruppe.Todesfallversicherung)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Risiko, Todesfallversicherung
        /// </summary>
        /// <returns></returns>
        public Boolean IstRisikoOderTodesfallversicherung()
        {
            // Either of the two group checks; an unset group fails both.
            return this.IstRisikoversicherung() || this.IstTodesfallversicherung();
        }

        /// <summary>
        /// Kapitallebensversicherung
        /// </summary>
        /// <returns></returns>
        public Boolean IstKapitallebensTarif()
        {
            // Endowment-group products that carry Bestattungsversorgung_07 are excluded. Burial
            // products therefore never count as endowment tariffs, and so not for
            // IstLebensversicherung or IstFLV either.
            if (this.Produktgruppe == BT_ST_Produktgruppe.Kapitallebensversicherung
                && !this.Produktattribut.Contains(BT_ST_Produktattribut.Bestattungsversorgung_07))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lebensversicherung
        /// </summary>
        /// <returns></returns>
        public Boolean IstLebensversicherung()
        {
            return this.IstRisikoOderTodesfallversicherung() || this.IstKapitallebensTarif();
        }

        /// <summary>
        /// Lebenslang kapitalbildend
        /// </summary>
        /// <returns></returns>
        public Boolean IstLebenslangerKapitallebensTarif()
        {
            // Needs both the lifelong attribute and the endowment group without the burial
            // attribute.
            return this.IstLebenslangerTarif() && this.IstKapitallebensTarif();
        }

        /// <summary>
        /// Sofortbeginnende Rente
        /// </summary>
        /// <returns></returns>
        public Boolean IstSofortbeginnendeRente()
        {
            // Group and attribute must both match. IstSofortbeginnend checks only the attribute,
            // so a product outside the Rentenversicherung group can be immediate without being an
            // immediate pension.
            if (this.Produktgruppe == BT_ST_Produktgruppe.Rentenversicherung
                && this.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Sofortbeginnende Rente mit Wertsteigerung
        /// </summary>
        /// <returns></returns>
        public Boolean IstSofortbeginnendeRenteMitWertsteigerung()
        {
            // All three checks run before combining. Example: a fund-linked immediate pension with
            // Beitragserhaltungsgarantie_47 or _48 gives true; the same product without any
            // guarantee attribute gives false.
            Boolean _fondsgebunden = this.IstFondsgebunden();
            Boolean _sofortbeginnendeRente = this.IstSofortbeginnendeRente();
            Boolean _hatBeitragEG = this.HatBeitragserhaltungsgarantie();
            if (_fondsgebunden && _sofortbeginnendeRente && _hatBeitragEG) { return true; }
            return false;
        }

        /// <summary>
        /// Sofortbeginnend
        /// </summary>
        /// <returns></returns>
        public Boolean IstSofortbeginnend()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18);
        }

        /// <summary>
        /// Aufgeschoben
        /// </summary>
        /// <returns></returns>
        public Boolean IstAufgeschoben()
        {
            // Deferred simply means Sofortbeginnend_18 is absent, so a product without any
            // attributes counts as deferred.
            return !this.IstSofortbeginnend();
        }

        /// <summary>
        /// Fondsgebunden
        /// </summary>
        /// <returns></returns>
        public Boolean IstFondsgebunden()
        {
            // ProduktAttributHinzufuegen keeps Fondsgebunden_01 and KlassischNichtFondsgebunden_50
            // mutually exclusive. Adding directly to the list bypasses that rule, and then
            // IstFondsgebunden and IstKonventionell can both be true.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01);
        }

        /// <summary>
        /// Konventionell
        /// </summary>
        /// <returns></returns>
        public Boolean IstKonventionell()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
        }

        /// <summary>
        /// Nichtrauchertarif
        /// </summary>
        /// <returns></returns>
        public Boolean IstNichtrauchertarif()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Nichtraucher_25);
        }

        /// <summary>
        /// true wenn  IstDoppelInvestOderInvestGarant() vorhanden
        /// </summary>
        public Boolean IstGarantiefondsNoetig()
        {
            // Alias of IstDoppelInvestOderInvestGarant.
            return IstDoppelInvestOderInvestGarant();
        }

        /// <summary>
        /// true wenn IstFondsgebunden and HatSicherungskonzept vorhanden
        /// </summary>
        /// <returns></returns>
        public Boolean IstDoppelInvestOderInvestGarant()
        {
            // Fund-linked plus Beitragserhaltungsgarantie_48 (HatSicherungskonzept).
            return IstFondsgebunden() && HatSicherungskonzept();
        }

        /// <summary>
        /// Prüft ob es sich um einen DoppelInvest Sofortrentenvertrag handelt
        /// => Fondsgebunden && Sofortbeginnend && vomtyp Rente
        /// </summary>
        /// <returns></returns>
        public Boolean IstDoppelInvestSofortRente()
        {
            // IstDoppelInvestRente already requires Fondsgebunden_01 and _48 and excludes
            // IstInvestGarant; this adds the Sofortbeginnend_18 attribute.
            return IstDoppelInvestRente() && IstSofortbeginnend();
        }

        /// <summary>
        /// Prüft ob es sich um einen DoppelInvest Rentenvertrag handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstDoppelInvestRente()
        {
            // The InvestGarant exclusion comes first. A fund-linked product with _48 that also has
            // the guaranteed survival benefit and the matching benefit type passes
            // IstInvestGarant, and so is not a DoppelInvest pension.
            if (this.IstInvestGarant()) { return false; }
            if (this.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01) &&
                this.Produktattribut.Contains(BT_ST_Produktattribut.Beitragserhaltungsgarantie_48)) { return true; }
            return false;
        }

        /// <summary>
        /// Prüft ob es sich um einen InvestGarant Rentenvertrag handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstGarantieInvestRente()
        {
            // Uses _47 where IstDoppelInvestRente uses _48, so a product carrying both could
            // satisfy both predicates.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01) &&
                this.Produktattribut.Contains(BT_ST_Produktattribut.Beitragserhaltungsgarantie_47);
        }

        /// <summary>
        /// VWL
        /// </summary>
        /// <returns></returns>
        public Boolean IstVWL()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.VermoegenswirksameLeistung_10);
        }

        /// <summary>
        /// AVmG
        /// </summary>
        /// <returns></returns>
        public Boolean IstAvmG()
        {
            // Alias of IstZulagenRente.
            return IstZulagenRente();
        }

        /// <summary>
        /// Investmentvariante
        /// </summary>
        /// <returns></returns>
        public Boolean IstInvestGarant()
        {
            // Four conditions are collected first: GarantierteErlebensfallleistung in the
            // additional attributes, Fondsgebunden_01, Beitragserhaltungsgarantie_48 and a
            // benefit-type attribute.
            Boolean _erlebensfallGarantie = this.HatGarantierteErlebensfallleistung();
            Boolean _fondsgebunden = this.IstFondsgebunden();
            Boolean _sicherungskonzept = this.HatSicherungskonzept();
            Boolean _leistungsart = this.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartRente_37);
            // For the one-provider child pension the required benefit type switches from
            // LeistungsartRente_37 to LeistungsartGemischt_38, and the _37 result read above is
            // discarded.
            if (this.IstJuniorSchutzBriefEinVersorger())
            {
                _leistungsart = this.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartGemischt_38);
            }
            return _erlebensfallGarantie && _fondsgebunden && _sicherungskonzept && _leistungsart;
        }

        /// <summary>
        /// true wenn BT_ST_Portfolioart.VermoegensverwaltungmitLifeCycleModell aktiv
        /// </summary>
        /// <returns></returns>
        public Boolean IstLifeCycleModell()
        {
            // The investment portfolio is the first one without guarantee-fund shares; when there
            // is none the result is false.
            BT_FondsPortfolio _portefolio = this.GetInvestmentanlagePortfolio();
            return _portefolio != null && _portefolio.Portfoliomanagement == BT_EnumPortfoliomanagementErweitert.LifeCycle;
        }

        /// <summary>
        /// true wenn BT_FondsPortfolio.BT_EnumPortfoliomanagementErweitert.AaAManagement
        /// aktiv
        /// </summary>
        /// <returns></returns>
        public Boolean IstAaaManagement()
        {
            BT_FondsPortfolio _portefolio = this.GetInvestmentanlagePortfolio();
            return _portefolio != null && _portefolio.Portfoliomanagement == BT_EnumPortfoliomanagementErweitert.AAA;
        }

        /// <summary>
        /// true wenn BT_FondsPortfolio.Rebalancing.Value == true
        /// </summary>
        /// <returns></returns>
        public Boolean IstRebalancing()
        {
            BT_FondsPortfolio _portefolio = this.GetInvestmentanlagePortfolio();
            // Rebalancing is nullable, and only an explicit true counts.
            return _portefolio != null && _portefolio.Rebalancing == true;
        }

        /// <summary>
        /// 14Tarif
        /// </summary>
        /// <returns></returns>
        public Boolean Ist14Tarif()
        {
            // Same attribute as IstOhneGesundheitsfragen.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.OhneGesundheitsfragen_13);
        }

        /// <summary>
        /// GTarif
        /// </summary>
        /// <returns></returns>
        public Boolean IstGTarif()
        {
            // A G tariff carries Beitragserhaltungsgarantie_47; IstFLVG combines it with IstFLV.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Beitragserhaltungsgarantie_47);
        }

        /// <summary>
        /// FLVG
        /// </summary>
        /// <returns></returns>
        public Boolean IstFLVG()
        {
            return this.IstFLV() && this.IstGTarif();
        }

        /// <summary>
        /// FLV
        /// </summary>
        /// <returns></returns>
        public Boolean IstFLV()
        {
            // The group part is endowment (without burial) or the risk or death-benefit group. It
            // is combined with Fondsgebunden_01 by a non-short-circuit AND, so IstFondsgebunden
            // always runs.
            Boolean _risKapitalLeben = (this.IstKapitallebensTarif() || this.IstRisikoOderTodesfallversicherung());
            return _risKapitalLeben & this.IstFondsgebunden();
        }

        /// <summary>
        /// FRV
        /// </summary>
        /// <returns></returns>
        public Boolean IstFRV()
        {
            // IstRententarif is false in this class, so only pension subclasses that override it
            // can return true.
            return this.IstFondsgebunden() && this.IstRententarif();
        }

        /// <summary>
        /// NR
        /// </summary>
        /// <returns></returns>
        public Boolean IstNR()
        {
            // Conventional pension that is neither a comfort pension nor has Pflegeoption. IstNRP
            // covers the Pflegeoption case.
            return this.IstRententarif() && this.IstKonventionell() && !this.IstComfortRente() && !this.HatPflegeoption();
        }

        /// <summary>
        /// Honorartarif
        /// </summary>
        /// <returns></returns>
        public Boolean IstHonorartarif()
        {
            // Variante is inherited and is compared here with the extended Honorartarife_H value.
            return this.Variante == BT_EnumVarianteErweitert.Honorartarife_H;
        }

        /// <summary>
        /// NRP
        /// </summary>
        /// <returns></returns>
        public Boolean IstNRP()
        {
            return this.IstRententarif() && this.IstKonventionell() && this.HatPflegeoption();
        }

        /// <summary>
        /// NFR
        /// </summary>
        /// <returns></returns>
        public Boolean IstNFR()
        {
            // Fund-linked counterpart of IstNR. IstNFRP and IstNFCR take the Pflegeoption and
            // comfort cases.
            return this.IstRententarif() && this.IstFondsgebunden() && !this.IstComfortRente() && !this.HatPflegeoption();
        }

        /// <summary>
        /// Zehner Tarif
        /// </summary>
        /// <returns></returns>
        public Boolean IstZehnerTarif()
        {
            // Fund-linked products count unless the additional attributes contain
            // GarantierteErlebensfallleistung or Beitragsrueckgewaehr101. No pension or group test
            // is made.
            return this.IstFondsgebunden() && !this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.GarantierteErlebensfallleistung)
                && !this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Beitragsrueckgewaehr101);
        }

        /// <summary>
        /// NFRP
        /// </summary>
        /// <returns></returns>
        public Boolean IstNFRP()
        {
            return this.IstRententarif() && this.IstFondsgebunden() && this.HatPflegeoption();
        }

        /// <summary>
        /// NFCR
        /// </summary>
        /// <returns></returns>
        public Boolean IstNFCR()
        {
            return this.IstRententarif() && this.IstFondsgebunden() && this.IstComfortRente();
        }

        /// <summary>
        /// NCR
        /// </summary>
        /// <returns></returns>
        public Boolean IstNCR()
        {
            // No pension-type test is made here. Any comfort pension in the sense of
            // IstComfortRente, including its mixed-benefit path, counts when it is not
            // fund-linked.
            return this.IstComfortRente() && !this.IstFondsgebunden();
        }

        /// <summary>
        /// ZHV
        /// </summary>
        /// <returns></returns>
        public Boolean IstZHV()
        {
            // Main-insurance flag exactly true plus Basisrente_21.
            return this.IstHauptversicherung == true && this.IstBasisRente();
        }

        /// <summary>
        /// NV
        /// </summary>
        /// <returns></returns>
        public Boolean IstNV()
        {
            // Conventional product with VermoegenswirksameLeistung_10; IstNFV is the fund-linked
            // counterpart.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.VermoegenswirksameLeistung_10) && this.IstKonventionell();
        }

        /// <summary>
        /// NFV
        /// </summary>
        /// <returns></returns>
        public Boolean IstNFV()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.VermoegenswirksameLeistung_10) && this.IstFondsgebunden();
        }

        /// <summary>
        /// BAZ
        /// </summary>
        /// <returns></returns>
        public Boolean IstBaz()
        {
            // BAZ is the supplementary form of EM_EM, with the main flag exactly false; a null
            // flag gives false.
            BT_ArbeitskraftAbsicherung _this = this as BT_ArbeitskraftAbsicherung;
            return (_this != null)
                && (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM)
                && (_this.IstHauptversicherung == false);
        }

        /// <summary>
        /// BUZ
        /// </summary>
        /// <returns></returns>
        public Boolean IstBuz()
        {
            // For BT_ArbeitskraftAbsicherung, each of BU_BU, KomfortBU, EM_EM and EU_EU counts
            // when the main flag is exactly false. Any other value, such as UnfallBU_UBU, and any
            // other subtype fall through to false; UBUZ has its own check in IstUBuz.
            BT_ArbeitskraftAbsicherung _this = this as BT_ArbeitskraftAbsicherung;
            if (_this != null)
            {
                if (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                {
                    return (_this.IstHauptversicherung == false);
                }
                else if (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
                {
                    return (_this.IstHauptversicherung == false);
                }
                else if (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM)
                {
                    return (_this.IstHauptversicherung == false);
                }
                else if (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU)
                {
                    return (_this.IstHauptversicherung == false);
                }
            }
            return false;
        }

        /// <summary>
        /// BUZ, UBUZ, SBU, SBUS, IBU, IBUS, SGU
        /// </summary>
        /// <returns></returns>
        public Boolean IstBuzUbuzSbuIbuSgu()
        {
            // Short-circuit OR over seven checks in this order. Later ones, such as the name
            // regular expression in IstSbuS, only run when the earlier ones fail.
            Boolean _buzgrund = this.IstBuz() || this.IstUBuz() || this.IstSbu() || this.IstSbuS() || this.IstIbu() || this.IstIbuS() || this.IstSgu();
            return _buzgrund;
        }

        /// <summary>
        /// BUZ I + H
        /// </summary>
        /// <returns></returns>
        public Boolean IstBuzStandard()
        {
            // Supplementary BU_BU only; IstBuzC is the KomfortBU counterpart.
            BT_ArbeitskraftAbsicherung _this = this as BT_ArbeitskraftAbsicherung;
            return (_this != null)
                && (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                && (_this.IstHauptversicherung == false);
        }

        /// <summary>
        /// BUZ C
        /// </summary>
        /// <returns></returns>
        public Boolean IstBuzC()
        {
            BT_ArbeitskraftAbsicherung _this = this as BT_ArbeitskraftAbsicherung;
            return (_this != null)
                && (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
                && (_this.IstHauptversicherung == false);
        }


        /// <summary>
        /// BiSEX BUZ
        /// </summary>
        /// <returns></returns>
        public Boolean IstBisex()
        {
            // BiSex is an additional attribute and is read through the extension.
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BiSex);
        }

        /// <summary>
        /// BUZI + BiSex
        /// </summary>
        /// <returns></returns>
        public Boolean IstBuzBisex()
        {
            return this.IstBuzStandard() && this.IstBisex();
        }

        /// <summary>
        /// BUZC + BiSex
        /// </summary>
        /// <returns></returns>
        public Boolean IstBuzCBisex()
        {
            return this.IstBuzC() && this.IstBisex();
        }

        /// <summary>
        /// Handelt es sich um einen Vertrag mit Hauptversicherung und Produktgruppe
        /// Berufsunfähigkeitversicherung und Variante Premium-BUZ
        /// </summary>
        /// <returns></returns>
        public Boolean IstPremiumBUZ()
        {
            // Unlike IstPremiumBU this needs the main flag exactly false, i.e. the supplementary
            // PremiumBU.
            BT_ArbeitskraftAbsicherung _this = this as BT_ArbeitskraftAbsicherung;
            return (_this != null)
                && (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)
                && (_this.IstHauptversicherung == false);
        }

        /// <summary>
        /// UBUZ
        /// </summary>
        /// <returns></returns>
        public Boolean IstUBuz()
        {
            BT_ArbeitskraftAbsicherung _this = this as BT_ArbeitskraftAbsicherung;
            // Supplementary accident BU: UnfallBU_UBU with the main flag exactly false.
            return (_this != null)
                && (_this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU)
                && (_this.IstHauptversicherung == false);
        }

        /// <summary>
        /// Investementorientierte Rente
        /// </summary>
        /// <returns></returns>
        public Boolean IstInvestmentorientierteRente_R()
        {
            // The null check guards against an unset value, and only Investmentanlage_12 counts.
            return this.UeberschussverwendungNachLeistung != null
                && this.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12;
        }

        /// <summary>
        /// Teildynamische Bonusrente
        /// </summary>
        /// <returns></returns>
        public Boolean IstTeildynamischeBonusrente_I()
        {
            // Same pattern for TeildynamischeBonusrente_15, the value
            // GetTeildynamischeBonusRenteWert also tests.
            return this.UeberschussverwendungNachLeistung != null
                && this.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;
        }

        /// <summary>
        /// Dynamische Überschussrente, dynamische Bonusrente
        /// </summary>
        /// <returns></returns>
        public Boolean IstDynamischeUeberschussrente_H()
        {
            // Same pattern for DynamischeBonusrente_14.
            return this.UeberschussverwendungNachLeistung != null
                && this.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14;
        }

        /// <summary>
        /// Prüft auf Jti
        /// </summary>
        /// <returns></returns>
        public Boolean IstTeildynamischeBonusrenteI_oder_dynamischeBonusrenteH()
        {
            // True when either of the two previous surplus-usage checks holds.
            return IstTeildynamischeBonusrente_I() || IstDynamischeUeberschussrente_H();
        }

        /// <summary>
        /// Prüft ob es sich um eine UBUZ (Unfall BUZ) anhand Personenbezug handelt.
        /// </summary>
        /// <param name="_person">prüft Partner-ID</param>
        /// <returns></returns>
        public Boolean IstUnfallBUZusatzVersicherungUR(BT_Person _person)
        {
            // A supplementary accident BU whose insured person has the given person's PartnerID.
            // The PartnerID comparison only runs when IstUBuz holds and an insured person is set.
            return this.IstUBuz() && VersichertePerson != null && VersichertePerson.PartnerID == _person.PartnerID;
        }

        /// <summary>
        /// Prüft ob es sich um eine UBUZ (Unfall BUZ) anhand Produktattribut handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstUnfallBUZusatzVersicherungUR()
        {
            // Overload without a person; it returns the same answer as IstUBuz.
            return this.IstUBuz();
        }

        /// <summary>
        /// Rententarif, wird in den Rentenelementarprodukten überschrieben
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstRententarif()
        {
            // Base answer for every predicate built on IstRententarif. Pension subclasses override
            // it; for subclasses that do not, IstNR, IstFRV, IstPflegeOptionErlaubt,
            // IstPrivateRente and the like are all false.
            return false;
        }

        /// <summary>
        /// EUZ
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstEuz()
        {
            // Default false here; a subclass has to override this to answer true. The same applies
            // to the virtual predicates that follow.
            return false;
        }

        /// <summary>
        /// UB
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstUB()
        {
            return false;
        }

        /// <summary>
        /// BUZ B
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstBuzB()
        {
            return false;
        }

        /// <summary>
        /// BUZ BP
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstBuzBp()
        {
            return false;
        }

        /// <summary>
        /// BUZ Rente R
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstBuzRenteR()
        {
            return false;
        }

        /// <summary>
        /// BUZ Rente RA
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstBuzRenteRa()
        {
            return false;
        }

        /// <summary>
        /// BUZ Rente RD
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstBuzRenteRd()
        {
            return false;
        }

        /// <summary>
        /// SchnellHilfe B
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstSchnellHilfeB()
        {
            return false;
        }

        /// <summary>
        /// SchnellHilfe R
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstSchnellHilfeR()
        {
            return false;
        }

        /// <summary>
        /// SH
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IstSH()
        {
            return false;
        }

        /// <summary>
        /// Bestattungsversorgung
        /// </summary>
        /// <returns></returns>
        public Boolean IstBestattungsversorgung()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Bestattungsversorgung_07);
        }

        /// <summary>
        /// Bestattungsvorsorge, d.h. Bestattungsversorgung ohne Sterbegeld
        /// </summary>
        /// <returns></returns>
        public Boolean IstBestattungsvorsorge()
        {
            // Burial provision without the Sterbegeld additional attribute. With Sterbegeld the
            // product is Bestattungsversorgung but not Bestattungsvorsorge.
            return this.IstBestattungsversorgung() && !this.IstSterbegeld();
        }

        /// <summary>
        /// Sterbegeld
        /// </summary>
        /// <returns></returns>
        public Boolean IstSterbegeld()
        {
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Sterbegeld);
        }

        /// <summary>
        /// Ungezillmert
        /// </summary>
        /// <returns></returns>
        public Boolean IstUngezillmert()
        {
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Ungezillmert);
        }

        /// <summary>
        /// Ist eine angenommene Wertsteigerung erlaubt
        /// </summary>
        /// <returns></returns>
        public Boolean IstAngenommeneWertsteigerungErlaubt()
        {
            // A deferred product allows an assumed value increase in any of these cases:
            // fund-linked, pre-benefit surplus going into Investmentanlage_12 or ModellKRI_104, a
            // concept tariff, or the DaxRente attribute.
            if (!this.IstSofortbeginnend())
            {
                if (this.IstFondsgebunden()
                    || this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12
                    || this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKRI_104
                    || this.IstKonzeptTarif() || this.IstDaxRente())
                {
                    return true;
                }
            }
            // An immediate product only allows it as a fund-linked immediate pension with a
            // premium guarantee. Example: an immediate conventional pension gives false, while a
            // deferred conventional product with Investmentanlage_12 surplus gives true.
            if (this.IstSofortbeginnendeRenteMitWertsteigerung()) { return true; }
            return false;
        }

        /// <summary>
        /// Angenommene Wertsteigerung in % (der Hochrechnungszins), mit der die Verläufe der
        /// Versicherung gerechnet sind; null, wenn keine Wertsteigerung angenommen werden darf
        /// oder keine gesetzt ist.
        /// </summary>
        public decimal? Wertsteigerung()
        {
            // Returns Hochrechnungszins itself, which may still be null when an increase is
            // allowed.
            return this.IstAngenommeneWertsteigerungErlaubt() ? this.Hochrechnungszins : null;
        }

        /// <summary>
        /// Ist die Versicherung als NuernbergerPlus gekennzeichnet (weiteres Produktattribut)
        /// </summary>
        public Boolean NuernbergerPlus()
        {
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.NuernbergerPlus);
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Zugriff
        /// </summary>
        public Boolean IstPflegeOptionErlaubt()
        {
            // IstRententarif is false in this class, so for non-pension subclasses the care option
            // is never allowed; a co-insured person also rules it out.
            if (this.IstRententarif() && MitversichertePerson == null) { return true; }
            return false;
        }

        /// <summary>
        /// Zugriff
        /// </summary>
        public Boolean IstWertsicherungErlaubt()
        {
            // DoppelInvest or InvestGarant (fund-linked with _48), except an immediate
            // DoppelInvest pension.
            return IstDoppelInvestOderInvestGarant() && !IstDoppelInvestSofortRente();
        }

        /// <summary>
        /// Zugriff
        /// </summary>
        public Boolean IstRentengarantiezeitErlaubt()
        {
            // The Pflegeoption attribute rules out the guarantee period even when
            // MitRentengarantiezeit_23 is present.
            if (this.IstVorteilsRente()) { return false; }
            return HatRentengarantiezeit();
        }

        /// <summary>
        /// IstVorgabeRentenbeginnGanzjaehrig
        /// </summary>
        /// <returns></returns>
        public Boolean IstVorgabeRentenbeginnGanzjaehrig()
        {
            // VorgabeRentenbeginn lives in the extension. These comparisons go through it and are
            // false when it is null.
            return this.VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.ganzjaehrig;
        }

        /// <summary>
        /// IstVorgabeRentenbeginnVollendetesLebensjahr
        /// </summary>
        /// <returns></returns>
        public Boolean IstVorgabeRentenbeginnVollendetesLebensjahr()
        {
            return this.VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr;
        }

        /// <summary>
        /// IstVorgabeRentenbeginnGRV
        /// </summary>
        /// <returns></returns>
        public Boolean IstVorgabeRentenbeginnGRV()
        {
            return this.VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.lautGRV;
        }

        /// <summary>
        /// IstVorgabeRentenbeginnVollendetesLebensjahrOderGRV
        /// </summary>
        /// <returns></returns>
        public Boolean IstVorgabeRentenbeginnVollendetesLebensjahrOderGRV()
        {
            // Both checks run; either the completed-year rule or the statutory-pension rule gives
            // true.
            Boolean _result = this.IstVorgabeRentenbeginnVollendetesLebensjahr();
            Boolean _result1 = this.IstVorgabeRentenbeginnGRV();
            return _result || _result1;
        }

        /// <summary>
        /// IstBeitragszahlungsdauerAbgekuerzt
        /// </summary>
        /// <returns></returns>
        public Boolean IstBeitragszahlungsdauerAbgekuerzt()
        {
            // Compares contract duration in years (0 when unknown) with the premium-payment years
            // of the first Beitrag (0 when unknown). Example: Dauer 30 years and payment 20 years
            // give true. With no payment duration, any positive contract duration gives true; both
            // unknown give false.
            Int32 _eberDauer = this.DauerInJahren() ?? 0;
            Int32 _versJahre = this.GetBeitragsZahlungsDauerJahre();
            return _eberDauer > _versJahre;
        }

        /// <summary>
        /// Prüft ob es sich um einen TZ-Vertrag handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstTodesfallZusatzAbsicherungTZ()
        {
            // This is an exact type comparison, so subclasses of BT_TodesfallAbsicherung do not
            // match. A supplementary product (flag exactly false) with the capital benefit type is
            // TZ.
            if (this.GetType() == typeof(BT_TodesfallAbsicherung))
            {
                if (IstHauptversicherung == false)
                {
                    return this.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartKapital_36);
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob es sich um einen RZ-Vertrag handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstRentenZusatzVersicherungRZ()
        {
            // Same type and flag test as the TZ check, with LeistungsartRente_37 instead of the
            // capital benefit. A product with both attributes is both TZ and RZ.
            if (this.GetType() == typeof(BT_TodesfallAbsicherung))
            {
                if (IstHauptversicherung == false)
                {
                    return this.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartRente_37);
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob es sich um einen UZ-Vertrag handelt
        /// </summary>
        /// <returns></returns>
        public Boolean IstUnfallZusatzVersicherungUZ()
        {
            // Exact type BT_UnfallAbsicherung with the main flag exactly false; a null flag gives
            // false.
            if (this.GetType() == typeof(BT_UnfallAbsicherung)) { return IstHauptversicherung == false; }
            return false;
        }

        /// <summary>
        /// DieBerufsgruppeplus kann erweitert werden, hier lieferm ich derzt immer FALSE
        /// </summary>
        public Boolean HatBerufsgruppePlus()
        {
            return false;
        }

        /// <summary>
        /// SBUWechseloption
        /// </summary>
        /// <returns></returns>
        public Boolean HatSBUWechseloption()
        {
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.SBUWechseloption);
        }

        /// <summary>
        /// Todesfallleistung
        /// </summary>
        /// <returns></returns>
        public Boolean HatTodesfallleistung()
        {
            // Basic pensions have a death benefit only through MitBeitragsrueckgewaehr_22 together
            // with either MitRentengarantiezeit_23 or the Pflegeoption attribute; their
            // death-benefit attributes are not consulted. Example: Basisrente_21 with _22 and _23
            // gives true, but Basisrente_21 with only TodesfallleistungSteigend_02 gives false.
            if (this.IstBasisRente())
            {
                Boolean _hatBeitragsrueckgewaehrRentenGarantie = this.Produktattribut.Contains(BT_ST_Produktattribut.MitBeitragsrueckgewaehr_22)
                    && this.Produktattribut.Contains(BT_ST_Produktattribut.MitRentengarantiezeit_23);
                Boolean _hatBeitragsrueckgewaehrPflegeoption = this.Produktattribut.Contains(BT_ST_Produktattribut.MitBeitragsrueckgewaehr_22)
                    && this.HatPflegeoption();
                return _hatBeitragsrueckgewaehrRentenGarantie | _hatBeitragsrueckgewaehrPflegeoption;
            }
            // For all other products, any of the rising, falling or constant death-benefit
            // attributes counts.
            return this.HatTodesfallleistungSteigend() || this.HatTodesfallleistungFallend() || this.HatTodesfallleistungKonstant();
        }

        /// <summary>
        /// Todesfallleistung Steigend
        /// </summary>
        /// <returns></returns>
        public Boolean HatTodesfallleistungSteigend()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungSteigend_02);
        }

        /// <summary>
        /// Todesfallleistung Fallend
        /// </summary>
        /// <returns></returns>
        public Boolean HatTodesfallleistungFallend()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungFallend_03);
        }

        /// <summary>
        /// todesgfall variabel
        /// </summary>
        /// <returns></returns>
        public Boolean HatTodesfallleistungVariabel()
        {
            // Rising or falling, but not constant. ProduktAttributHinzufuegen keeps at most one of
            // the two in the list.
            return Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungFallend_03) ||
                Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungSteigend_02);
        }

        /// <summary>
        /// Todesfallleistung Konstant
        /// </summary>
        /// <returns></returns>
        public Boolean HatTodesfallleistungKonstant()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.KonstanteTodesfallleistung_51);
        }

        /// <summary>
        /// Erlebensfallleistung
        /// </summary>
        /// <returns></returns>
        public Boolean HatErlebensfallleistung40()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Erlebensfallleistung_40);
        }

        /// <summary>
        /// Erlebensfallleistung
        /// </summary>
        /// <returns></returns>
        public Boolean HatErlebensfallleistung41()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Erlebensfallleistung_41);
        }

        /// <summary>
        /// Variable Erlebensfallleistung
        /// </summary>
        /// <returns></returns>
        public Boolean HatVariableErlebensfallleistung()
        {
            // Either of the two survival-benefit attributes.
            return HatErlebensfallleistung40() || HatErlebensfallleistung41();
        }

        /// <summary>
        /// Beitragsrückgewähr
        /// </summary>
        /// <returns></returns>
        public Boolean HatBeitragsRueckgewaehr()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.MitBeitragsrueckgewaehr_22);
        }

        /// <summary>
        /// Beitragserhaltungsgarantie
        /// </summary>
        /// <returns></returns>
        public Boolean HatBeitragserhaltungsgarantie()
        {
            // Either guarantee attribute counts. HatSicherungskonzept checks only _48, and
            // IstGTarif checks only _47.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Beitragserhaltungsgarantie_47)
                || this.Produktattribut.Contains(BT_ST_Produktattribut.Beitragserhaltungsgarantie_48);
        }

        /// <summary>
        /// Niedriger Garantiezins
        /// </summary>
        /// <returns></returns>
        public Boolean HatNiedrigenGarantiezins()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.NiedrigerGranatiezins_15);
        }

        /// <summary>
        /// reduzierteKosten
        /// </summary>
        /// <returns></returns>
        public Boolean HatReduzierteKosten()
        {
            // Any of the four reduced-cost additional attributes; the single-level methods below
            // each test one of them.
            return this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ReduzierteKosten01)
                || this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ReduzierteKosten30)
                || this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ReduzierteKosten40)
                || this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ReduzierteKosten50);
        }

        /// <summary>
        /// ReduzierteKosten
        /// </summary>
        /// <returns></returns>
        public Boolean HatReduzierteKosten01()
        {
            return this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ReduzierteKosten01);
        }

        /// <summary>
        /// ReduzierteKosten
        /// </summary>
        /// <returns></returns>
        public Boolean HatReduzierteKosten30()
        {
            return this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ReduzierteKosten30);
        }

        /// <summary>
        /// ReduzierteKosten
        /// </summary>
        /// <returns></returns>
        public Boolean HatReduzierteKosten40()
        {
            return this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ReduzierteKosten40);
        }

        /// <summary>
        /// ReduzierteKosten
        /// </summary>
        /// <returns></returns>
        public Boolean HatReduzierteKosten50()
        {
            return this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ReduzierteKosten50);
        }

        /// <summary>
        /// Sicherungskonzept
        /// </summary>
        /// <returns></returns>
        public Boolean HatSicherungskonzept()
        {
            // Only _48 counts; SetBeitragserhaltungsgarantie is the setter that adds and removes
            // this attribute.
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Beitragserhaltungsgarantie_48);
        }

        /// <summary>
        /// GarantierteErlebensfallleistung
        /// </summary>
        /// <returns></returns>
        public Boolean HatGarantierteErlebensfallleistung()
        {
            return this.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.GarantierteErlebensfallleistung);
        }

        /// <summary>
        /// Rentengarantiedauer
        /// </summary>
        /// <returns></returns>
        public Boolean HatRentengarantiezeit()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.MitRentengarantiezeit_23);
        }

        /// <summary>
        /// LeistungsartGemischt
        /// </summary>
        /// <returns></returns>
        public Boolean HatLeistungsartGemischt()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartGemischt_38);
        }

        /// <summary>
        /// LeistungsartRente
        /// </summary>
        /// <returns></returns>
        public Boolean HatLeistungsartRente()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartRente_37);
        }

        /// <summary>
        /// GruppenvertragsKonditionen
        /// </summary>
        /// <returns></returns>
        public Boolean HatGruppenvertragskonditionen()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Gruppenvertragskonditionen_12);
        }

        /// <summary>
        /// Hinterbliebenenrente
        /// </summary>
        /// <returns></returns>
        public Boolean HatHinterbliebenenrente()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.Hinterbliebenenrente_43);
        }

        /// <summary>
        /// InvestBonus
        /// </summary>
        /// <returns></returns>
        public Boolean HatInvestBonus()
        {
            // Fund-linked products never have an invest bonus, so IstInvestmentAnlageErlaubt can
            // only get true from this method for conventional products.
            if (this.IstFondsgebunden()) { return false; }
            if (this.UeberschussverwendungVorLeistung == null) { return false; }
            // Either the basic Investmentanlage_12 or the extended ModellKRI_104 pre-benefit
            // surplus usage counts.
            return this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12
                || this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKRI_104;
        }


        /// <summary>
        /// PrüftobVerzinslicheAnsammlunginUeberschuse
        /// </summary>
        /// <returns></returns>
        public Boolean HatVerzinslicheAnsammlung()
        {
            if (this.UeberschussverwendungVorLeistung == null) { return false; }
            return this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00;
        }

        /// <summary>
        /// Hat EnumUeberschussverwendungBasis.Bonusrente_10
        /// </summary>
        /// <returns></returns>
        public Boolean HatBonusRente()
        {
            return this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10;
        }

        /// <summary>
        /// hat enum UeberschussverwendungBasis.Beitragsverrechnung_08
        /// </summary>
        /// <returns></returns>
        public Boolean HatBeitragsverrechnung()
        {
            return this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
        }

        /// <summary>
        /// hat enum UeberschussverwendungBasis.Beitragsverrechnung_08
        /// </summary>
        /// <returns></returns>
        public Boolean HatBeitragsabzug()
        {
            // Alias of HatBeitragsverrechnung.
            return this.HatBeitragsverrechnung();
        }

        /// <summary>
        /// hat UeberschussverwendungBasis.BonusTodesUndErlebensfall_07
        /// </summary>
        /// <returns></returns>
        public Boolean HatBonusansammlung()
        {
            return this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07;
        }

        /// <summary>
        /// Hat UeberschussverwendungBasis.BonusErlebensfall_06
        /// </summary>
        /// <returns></returns>
        public Boolean HatErlebensfallbonus()
        {
            return this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06;
        }

        /// <summary>
        /// Hat UeberschussverwendungBasis.BonusTodesfall_05
        /// </summary>
        /// <returns></returns>
        public Boolean HatTodesfallbonus()
        {
            return this.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05;
        }

        /// <summary>
        /// ProzentualeBeitragsverrechnungUeberschuss
        /// </summary>
        /// <returns></returns>
        public Boolean HatDynamikAngestelltenversicherung()
        {
            // Dynamik is the inherited list of dynamics. Each of the following checks asks whether
            // any entry has one specific ArtID.
            return Dynamik.Any(_dyn => _dyn.ArtID == BT_EnumDynamikBasis.GemaessAnpassungDerBeitragsbemessungsgrenze_04);
        }

        /// <summary>
        /// Prozentuale Dynamiken
        /// </summary>
        /// <returns></returns>
        public Boolean HatDynamikProzent()
        {
            return Dynamik.Any(_dyn => _dyn.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);
        }

        /// <summary>
        /// Hat BUplus (Aufgrund Mantis 0263382 nach der Version 01.2017 löschen)
        /// </summary>
        /// <returns></returns>
        [Obsolete("Aufgrund Mantis 0263382 nach der Version 01.2017 löschen!")]
        public Boolean HatDynamikBuPlus()
        {
            return Dynamik.Any(_dyn => _dyn.ArtID == BT_EnumDynamikErweitert.BUplus_52);
        }

        /// <summary>
        /// Hat BbgDynamik
        /// </summary>
        /// <returns></returns>
        public Boolean HatDynamikBbg()
        {
            return Dynamik.Any(_dyn => _dyn.ArtID == BT_EnumDynamikErweitert.BBGDynamik_50);
        }

        /// <summary>
        /// EnhaeltDynamikenOhneBerechnung
        /// </summary>
        /// <returns></returns>
        public Boolean HatDynamikOhneBerechnung()
        {
            return Dynamik.Any(_dyn => _dyn.ArtID == BT_EnumDynamikErweitert.MitDynamikOhneBerechnung_51);
        }

        /// <summary>
        /// EnhaeltDynamikenMitBerechnung
        /// </summary>
        /// <returns></returns>
        public Boolean HatDynamikMitBerechnung()
        {
            // True when any entry has a set ArtID and a Hochrechnung that is explicitly true.
            return Dynamik.Any(_dyn => _dyn.ArtID != null && _dyn.Hochrechnung == true);
        }

        /// <summary>
        /// Ist mindestens eine Dynamik gesetzt?
        /// </summary>
        /// <returns></returns>
        public Boolean HatDynamik()
        {
            // True when at least one entry carries an ArtID. Entries that only have a null ArtID
            // give false.
            if (Dynamik.Count() > 0)
            {
                return Dynamik.Any(_dyn => _dyn.ArtID != null);
            }
            return false;
        }

        /// <summary>
        /// Wertsicherung
        /// HatDynamikWertsichernd
        /// </summary>
        /// <returns></returns>
        public Boolean HatWertsicherung()
        {
            // A null or zero Hoechststandsicherung, or no investment portfolio at all, gives
            // false.
            return GetWertsicherung() > 0;
        }

        /// <summary>
        /// Vermoegensverwaltung mit Wertsicherung
        /// HatDynamikWertsichernd
        /// </summary>
        /// <returns></returns>
        public Boolean HatVermoegensverwaltung()
        {
            // A null FondsPortfolio gives false; otherwise any portfolio with the
            // Vermoegensverwaltung art is enough.
            if (this.FondsPortfolio != null)
            {
                return this.FondsPortfolio.Any(x => x.Portfolioart == BT_ST_Portfolioart.Vermoegensverwaltung);
            }
            return false;
        }

        /// <summary>
        /// Prüft ob Object alle gewünschteProduktAttribute enthaelt
        /// </summary>
        /// <param name="_produktAttribute">Die Liste der zu berücksichtigenden Attribute</param>
        /// <returns>true, wenn alle Produktattribute vorhanden</returns>
        public Boolean HatAlleProduktAttribute(IEnumerable<BT_ST_Produktattribut> _produktAttribute)
        {
            // A null or empty required set is trivially met. Except yields the required attributes
            // missing from this product, ignoring duplicates. Example: required {Fondsgebunden_01,
            // Nichtraucher_25} on a product with only Fondsgebunden_01 leaves {Nichtraucher_25},
            // so the result is false.
            if (_produktAttribute == null || !_produktAttribute.Any()) { return true; }
            if (_produktAttribute.Except(this.Produktattribut).Any()) { return false; }
            return true;
        }

        /// <summary>
        /// Prüft, dass zum Objekt nicht alle nicht gewünschteProduktAttribute enthaelt
        /// </summary>
        /// <param name="_nichtGewuenschteProduktAttribute">Die Liste der nicht zu berücksichtigenden Attribute</param>
        /// <returns>true, wenn alle Produktattribute vorhanden</returns>
        public Boolean HatKeinProduktAttribut(IEnumerable<BT_ST_Produktattribut> _nichtGewuenschteProduktAttribute)
        {
            // A null or empty forbidden set gives true. Intersect yields the forbidden attributes
            // that are present, and any overlap gives false. Example: forbidden {Lebenslang_16} on
            // a product with Lebenslang_16 and Fondsgebunden_01 overlaps in {Lebenslang_16}, so
            // the result is false.
            if (_nichtGewuenschteProduktAttribute == null || !_nichtGewuenschteProduktAttribute.Any()) { return true; }
            if (_nichtGewuenschteProduktAttribute.Intersect(this.Produktattribut).Any()) { return false; }
            return true;
        }

        /// <summary>
        /// Prüft ob Object alle gewünschteWeiteresProduktAttribute enthaelt
        /// </summary>
        /// <param name="_weitereProduktAttribute">Die Liste der zu berücksichtigenden Attribute</param>
        /// <returns>true, wenn alle veitereProduktattribute vorhanden</returns>
        public Boolean HatAlleWeiterenProduktAttribute(IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereProduktAttribute)
        {
            // Same Except logic applied to the additional attribute list, which is read through
            // the extension.
            if (_weitereProduktAttribute == null || !_weitereProduktAttribute.Any()) { return true; }
            if (_weitereProduktAttribute.Except(this.WeiteresProduktAttribut).Any()) { return false; }
            return true;
        }

        /// <summary>
        /// Prüft ob Object alle gewünschteWeiteresProduktAttribute enthaelt
        /// </summary>
        /// <param name="_nichtGewuenschteWeitereProduktAttribute">Die Liste der nicht zu berücksichtigenden Attribute</param>
        /// <returns>true, wenn alle veitereProduktattribute vorhanden</returns>
        public Boolean HatKeineWeiterenProduktAttribute(IEnumerable<BT_ST_WeiteresProduktAttribut> _nichtGewuenschteWeitereProduktAttribute)
        {
            // Intersect logic on the additional attributes: true when none of the listed ones is
            // present.
            if (_nichtGewuenschteWeitereProduktAttribute == null || !_nichtGewuenschteWeitereProduktAttribute.Any()) { return true; }
            if (_nichtGewuenschteWeitereProduktAttribute.Intersect(this.WeiteresProduktAttribut).Any()) { return false; }
            return true;
        }

        /// <summary>
        /// Hat Pflegeoption
        /// </summary>
        /// <returns></returns>
        public Boolean HatPflegeoption()
        {
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Pflegeoption);
        }

        /// <summary>
        /// verteilteKosten
        /// </summary>
        public Boolean HatVerteilteKosten()
        {
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.VerteilteKosten);
        }

        /// <summary>
        /// hatBeamtendarlehen
        /// </summary>
        public Boolean HatBeamtendarlehen()
        {
            return WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Beamtendarlehen);
        }

        /// <summary>
        /// verbundeneLeben
        /// </summary>
        public Boolean HatVerbundeneLeben()
        {
            return this.Produktattribut.Contains(BT_ST_Produktattribut.VerbundeneLeben_09);
        }

        /// <summary>
        /// istGarantierteRentensteigerungErlaubt
        /// </summary>
        public Boolean HatGarantierteRentensteigerung()
        {
            // Null and zero both mean no guaranteed increase; for example 0.0 gives false and 1.5
            // gives true.
            Decimal? _rentensteigerung = GetRentensteigerung();
            return !(_rentensteigerung == null || _rentensteigerung == 0);
        }

        /// <summary>
        /// Verfügungsoption
        /// </summary>
        public Boolean HatVerfuegungsoption()
        {
            return Produktattribut.Contains(BT_ST_Produktattribut.Verfuegungsoption_44);
        }

        /// <summary>
        /// Teilentnahme
        /// </summary>
        public Boolean HatTeilauszahlung()
        {
            return Produktattribut.Contains(BT_ST_Produktattribut.Teilauszahlung_08);
        }

        /// <summary>
        /// Fester Ablauftermin
        /// </summary>
        public Boolean HatFestenAblauftermin()
        {
            return Produktattribut.Contains(BT_ST_Produktattribut.FesterAblauftermin_05);
        }

        /// <summary>
        /// LeistungBeiHeirat
        /// </summary>
        public Boolean HatLeistungBeiHeirat()
        {
            return Produktattribut.Contains(BT_ST_Produktattribut.LeistungBeiHeirat_42);
        }

        /// <summary>
        /// Prüft ob es eine Rente GRV und Gebrochendes VersJahr handelt
        /// </summary>
        /// <returns></returns>
        public Boolean HatGebrochenesVersJahr()
        {
            // Only a set start rule of GRV or completed year of life counts, and then only when
            // the contract duration has a positive month part. Example: LaufzeitMonate 6 gives
            // true, while LaufzeitMonate 0 or null gives false.
            if (this.VorgabeRentenbeginn == null) { return false; }
            if (this.IstVorgabeRentenbeginnGRV() || this.IstVorgabeRentenbeginnVollendetesLebensjahr())
            {
                if (this.Dauer != null)
                {
                    if (Dauer.LaufzeitMonate > 0) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob es sich um eine im Elementarprodukt hinterlegte Abrufphase handelt
        /// </summary>
        /// <returns></returns>
        public virtual Boolean HatAbrufphase()
        {
            // Default false here; subclasses may override.
            return false;
        }

        /// <summary>
        /// DU-oder Soldatenklausel
        /// </summary>
        /// <returns></returns>
        public virtual Boolean HatDUoderSoldatenklausel()
        {
            return false;
        }

        /// <summary>
        /// GetBeitragsZahlungsDauerJahre
        /// </summary>
        /// <returns></returns>
        public Int32 GetBeitragsZahlungsDauerJahre()
        {
            // Only the first Beitrag is considered, and its LaufzeitJahre is returned. The value 0
            // covers no contribution, no duration or no year value alike.
            if (Beitrag.Count > 0)
            {
                BT_Beitrag _btrg = this.Beitrag.FirstOrDefault();
                if ((_btrg != null) && (_btrg.Dauer != null))
                {
                    if (_btrg.Dauer.LaufzeitJahre.HasValue)
                    {
                        return _btrg.Dauer.LaufzeitJahre.Value;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// GetBeitragsZahlungsDauerMonate
        /// </summary>
        /// <returns></returns>
        public int GetBeitragsZahlungsDauerMonate()
        {
            // Same as GetBeitragsZahlungsDauerJahre for the month part of the first contribution's
            // duration.
            if (Beitrag.Count > 0)
            {
                BT_Beitrag _btrg = this.Beitrag.FirstOrDefault();
                if ((_btrg != null) && (_btrg.Dauer != null))
                {
                    if (_btrg.Dauer.LaufzeitMonate.HasValue)
                    {
                        return _btrg.Dauer.LaufzeitMonate.Value;
                    }
                }

            }
            return 0;
        }

        /// <summary>
        /// Die Hoehe der Rente fuer den Todesfall einer Teildynamischen Bonusrente I
        /// </summary>
        /// <returns></returns>
        public Decimal? GetTeildynamischeBonusRenteWert()
        {
            // Only for TeildynamischeBonusrente_15. The value is the Bonusrente entry looked up
            // with monthly payment through the inherited helper.
            if (this.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
            {
                return GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Monatlich_8);
            }
            return null;
        }

        /// <summary>
        /// GetEintrittsalterVP
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public Int32? GetEintrittsalterVP(List<BT_Partner> _partnerListe)
        {
            // Needs a non-empty partner list, a start date and an insured-person reference; any
            // missing input yields null. The age is taken at Beginn, so it is the entry age.
            if (_partnerListe == null || _partnerListe.Count == 0) { return null; }
            if (!Beginn_DateTime.HasValue) { return null; }
            if (VersichertePerson == null) { return null; }
            BT_Person _person = this.GetVersichertePerson(_partnerListe);
            // A partner found under that ID that is not a BT_Person also gives null, because of
            // the as cast in GetVersichertePerson.
            if (_person != null) { return _person.Lebensalter(Beginn_DateTime.Value); }
            return null;
        }

        /// <summary>
        /// GetEintrittsalterVP
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public Int32? GetEintrittsalterKind(IEnumerable<BT_Partner> _partnerListe)
        {
            if (_partnerListe == null || _partnerListe.Count() == 0) { return null; }
            if (!Beginn_DateTime.HasValue) { return null; }
            if (VersichertePerson == null) { return null; }
            BT_Person _person = GetVersichertePerson(_partnerListe);
            // For the one-provider child pension the co-insured person is taken as the child. When
            // that partner is not found in the list, the insured person's age is used instead.
            if (IstJuniorSchutzBriefEinVersorger())
            {
                if (MitversichertePerson == null) { return null; }
                BT_Person __person = GetMitVersichertePerson(_partnerListe);
                if (__person != null) { return __person.Lebensalter(Beginn_DateTime.Value); }
            }
            if (_person != null) { return _person.Lebensalter(Beginn_DateTime.Value); }
            return null;
        }

        /// <summary>
        /// GetEintrittsalterMVP
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public Int32? GetEintrittsalterMVP(List<BT_Partner> _partnerListe)
        {
            // Same as GetEintrittsalterVP, for the co-insured person.
            if (_partnerListe == null || _partnerListe.Count() == 0) { return null; }
            if (!Beginn_DateTime.HasValue) { return null; }
            if (MitversichertePerson == null) { return null; }
            BT_Person _person = GetMitVersichertePerson(_partnerListe);
            if (_person != null) { return _person.Lebensalter(Beginn_DateTime.Value); }
            return null;
        }

        /// <summary>
        /// GetVP
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public BT_Person GetVP(List<BT_Partner> _partnerListe)
        {
            if (_partnerListe == null || _partnerListe.Count() == 0) { return null; }
            if (VersichertePerson == null) { return null; }
            // Direct List.Find by PartnerID, unlike GetVersichertePerson, which goes through
            // BT_Geschaeftsvorgang.GetPartner. Non-person partners come back as null.
            return _partnerListe.Find(_partner => _partner.PartnerID == VersichertePerson.PartnerID) as BT_Person;
        }

        /// <summary>
        /// GetMVP
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public BT_Person GetMVP(List<BT_Partner> _partnerListe)
        {
            if (_partnerListe == null || _partnerListe.Count() == 0) { return null; }
            if (MitversichertePerson == null) { return null; }
            return _partnerListe.Find(_partner => _partner.PartnerID == MitversichertePerson.PartnerID) as BT_Person;
        }

        /// <summary>
        /// GetEndalterVP
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public Int32? GetEndalterVP(List<BT_Partner> _partnerListe)
        {
            if (_partnerListe == null || _partnerListe.Count() == 0) { return null; }
            // The age is taken at Ablauf rather than Beginn, so a missing end date gives null.
            if (!Ablauf_DateTime.HasValue) { return null; }
            if (VersichertePerson == null) { return null; }
            BT_Person _person = _partnerListe.Find(_partner => _partner.PartnerID == VersichertePerson.PartnerID) as BT_Person;
            if (_person != null) { return _person.Lebensalter(Ablauf_DateTime.Value); }
            return null;
        }

        /// <summary>
        /// GetEndalterMVP
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public Int32? GetEndalterMVP(List<BT_Partner> _partnerListe)
        {
            if (_partnerListe == null || _partnerListe.Count() == 0) { return null; }
            if (!Ablauf_DateTime.HasValue) { return null; }
            if (MitversichertePerson == null) { return null; }
            BT_Person _person = _partnerListe.Find(_partner => _partner.PartnerID == MitversichertePerson.PartnerID) as BT_Person;
            if (_person != null) { return _person.Lebensalter(Ablauf_DateTime.Value); }
            return null;
        }

        /// <summary>
        /// GetVertragFuerPartner
        /// </summary>
        /// <returns></returns>
        public Boolean GetVertragFuerPartner()
        {
            // True when a co-insured person with a PartnerID is set.
            if (this.MitversichertePerson != null && this.MitversichertePerson.PartnerID != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// GetKindID
        /// </summary>
        /// <returns></returns>
        public String GetKindID()
        {
            String _result = null;
            // Only Kinderversorgung_06 products give an ID. By default it is the insured person's
            // ID; for the one-provider child pension the co-insured person's ID replaces it. Other
            // products give null.
            if (IstBieneMaja())
            {
                if (VersichertePerson != null)
                {
                    _result = VersichertePerson.PartnerID;
                }
                if (IstJuniorSchutzBriefEinVersorger())
                {
                    if (MitversichertePerson != null)
                    {
                        _result = MitversichertePerson.PartnerID;
                    }
                    else { _result = null; }
                }
            }
            return _result;
        }

        /// <summary>
        /// GetBerufsgruppe
        /// </summary>
        /// <returns></returns>
        public String GetBerufsgruppe()
        {
            if ((this.Berufsgruppe != null) && (this.Berufsgruppe.ArtID != null))
            {
                // Maps the eleven extended occupation-group values to their text, e.g. _3 gives
                // "3". Any other ArtID, or a missing group, gives null.
                if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._1) { return "1"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._2) { return "2"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._3) { return "3"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._4) { return "4"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._5) { return "5"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._6) { return "6"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._7) { return "7"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._8) { return "8"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._9) { return "9"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._10) { return "10"; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._11) { return "11"; }
            }
            return null;
        }

        /// <summary>
        /// GetBerufsgruppeEnum
        /// </summary>
        /// <returns></returns>
        public BT_EnumBerufsgruppeBasis GetBerufsgruppeEnum()
        {
            if (Berufsgruppe != null)
            {
                // Returns ArtID itself, which may be null; a missing occupation group also gives
                // null.
                return this.Berufsgruppe.ArtID;
            }
            return null;
        }

        /// <summary>
        /// Risikogruppe VP
        /// </summary>
        /// <returns></returns>
        public String GetRisikogruppeVp()
        {
            if (VersichertePerson != null && VersichertePerson.Risikogruppe != null)
            {
                // Maps the risk groups to A to D. No person, no group or any other value gives an
                // empty string rather than null.
                if (VersichertePerson.Risikogruppe == BT_ST_Risikogruppe.RisikogruppeA_A) { return "A"; }
                if (VersichertePerson.Risikogruppe == BT_ST_Risikogruppe.RisikogruppeB_B) { return "B"; }
                if (VersichertePerson.Risikogruppe == BT_ST_Risikogruppe.RisikogruppeC_C) { return "C"; }
                if (VersichertePerson.Risikogruppe == BT_ST_Risikogruppe.RisikogruppeD_D) { return "D"; }
            }
            return String.Empty;
        }

        /// <summary>
        /// Risikogruppe MVP
        /// </summary>
        /// <returns></returns>
        public String GetRisikogruppeMvp()
        {
            if (MitversichertePerson != null && MitversichertePerson.Risikogruppe != null)
            {
                // Same mapping for the co-insured person.
                if (MitversichertePerson.Risikogruppe == BT_ST_Risikogruppe.RisikogruppeA_A) { return "A"; }
                if (MitversichertePerson.Risikogruppe == BT_ST_Risikogruppe.RisikogruppeB_B) { return "B"; }
                if (MitversichertePerson.Risikogruppe == BT_ST_Risikogruppe.RisikogruppeC_C) { return "C"; }
                if (MitversichertePerson.Risikogruppe == BT_ST_Risikogruppe.RisikogruppeD_D) { return "D"; }
            }
            return String.Empty;
        }

        /// <summary>
        /// GetBerufsgruppeInt
        /// </summary>
        /// <returns></returns>
        public Int32? GetBerufsgruppeInt()
        {
            if ((this.Berufsgruppe != null) && (this.Berufsgruppe.ArtID != null))
            {
                // The same eleven values as GetBerufsgruppe, returned as numbers; e.g. _11 gives
                // 11.
                if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._1) { return 1; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._2) { return 2; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._3) { return 3; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._4) { return 4; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._5) { return 5; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._6) { return 6; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._7) { return 7; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._8) { return 8; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._9) { return 9; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._10) { return 10; }
                else if (this.Berufsgruppe.ArtID == BT_EnumBerufsgruppeErweitert._11) { return 11; }
            }
            return null;
        }
        /// <summary>
        /// Die Laufzeit der Rentengarantie in Jahren
        /// </summary>
        /// <returns>Die Laufzeit der Rentengarantie in Jahren</returns>
        public virtual Int32? GetRentengarantiezeitInJahren()
        {
            // In den Rentenelementarversicherungen wird die ggf. vorhandenen Rentengarantie überschrieben
            return null;
        }

        /// <summary>
        /// Gibt eine Liste mit den Beitraegen zurueck, welche mit der Vorgabe uebereinstimmt
        /// </summary>
        /// <param name="_vorgabeBerechnung">Die Vorgabe mit den gewuenschten Beitragshoehen</param>
        /// <returns></returns>
        public List<BT_Beitrag> GetBeitraegeEntsprechendVorgabe(BT_VorgabeBerechnung _vorgabeBerechnung)
        {
            // Without a matching Vorgabe the result is null, not an empty list. Otherwise the
            // first contribution art of the Vorgabe selects every contribution of that art that
            // has an ObjektID.
            if (_vorgabeBerechnung != null && _vorgabeBerechnung.IstVorgabeArtInBeitrag())
            {
                var _beitragArtID = _vorgabeBerechnung.GetEnumListeBeitragArt().FirstOrDefault();
                return this.Beitrag.Where(_btrg => _btrg.ArtID == _beitragArtID && _btrg.ObjektID != null).ToList();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// GetWertsicherung
        /// </summary>
        /// <returns></returns>
        public Decimal? GetWertsicherung()
        {
            // Hoechststandsicherung of the first portfolio without guarantee-fund shares, or null
            // when there is no such portfolio.
            BT_FondsPortfolio _portefolio = this.GetInvestmentanlagePortfolio();
            return _portefolio != null ? _portefolio.Hoechststandsicherung : null;
        }

        /// <summary>
        /// GetWertsicherungGanzzahl
        /// </summary>
        /// <returns></returns>
        public int getWertsicherungGanzzahl()
        { 
            // The decimal cast truncates toward zero, so 80.9 gives 80; a missing value gives 0.
            Decimal _decWert = GetWertsicherung() ?? decimal.Zero;
            return (int)_decWert;
        }

        /// <summary>
        /// Garantierte Rentensteigerung in % 
        /// </summary>
        /// <returns></returns>
        public Decimal? GetRentensteigerung()
        {
            // Takes the first GarantierteRente entry that has at least one guaranteed increase and
            // returns that increase list's first Wert. Entries with an empty increase list are
            // skipped, so a later entry can be the one used.
            var _vLeistung = this.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente
                && x.GarantierteErhoehung != null && x.GarantierteErhoehung.Count > 0);
            
            // Wertsicherung über Rentensteigerung
            if (_vLeistung != null) { return _vLeistung.GarantierteErhoehung.FirstOrDefault().Wert; }
            return null;
        }

        /// <summary>
        /// Gibt die Vermögensverwaltung
        /// </summary>
        /// <returns></returns>
        public BT_FondsPortfolio GetInvestmentanlagePortfolio()
        {
            // The investment portfolio is the first one in which no share is flagged
            // Garantiefonds. A portfolio with no shares also qualifies, since All over an empty
            // sequence is true.
            return FondsPortfolio.FirstOrDefault(_fp => _fp.FondsAnteil.All(_fa => _fa.Garantiefonds != true));
        }

        /// <summary>
        /// Gibt die Portfolioart
        /// </summary>
        /// <returns></returns>
        public BT_ST_Portfolioart? GetInvestmentanlagePortfolioart()
        {
            BT_FondsPortfolio _portefolio = this.GetInvestmentanlagePortfolio();
            if (_portefolio == null) { return null; }
            return _portefolio.Portfolioart;
        }

        /// <summary>
        /// Gibt den Garantiefonds
        /// </summary>
        public BT_FondsPortfolio GetGarantiefondsPortfolio()
        {
            // Complement of GetInvestmentanlagePortfolio: the first portfolio with at least one
            // share flagged Garantiefonds.
            return FondsPortfolio.FirstOrDefault(_fp => _fp.FondsAnteil.Any(_fa => _fa.Garantiefonds == true));
        }

        /// <summary>
        /// Gibt das Portfolio der Profi-Auswahldepot, wenn vorhanden aus. Ggf. wird der Fondsdepot aggregiert
        /// Wenn nicht vorhanden, dann wird null zurück gegeben
        /// </summary>
        /// <returns></returns>
        public BT_FondsPortfolio ProfiAuswahlDepotFondsPortfolio(int _profiAuswahlDepotNr)
        {
            // Looks up the given depot number first. Only when none matches is the first portfolio
            // of the ProfiAuswahlDepot art taken.
            BT_FondsPortfolio result = FondsPortfolio.Find(_fp => _fp != null && _fp.Depotnummer == _profiAuswahlDepotNr);
            if(result == null) {
                result = FondsPortfolio.Find(_fp => _fp != null && _fp.Portfolioart == BT_ST_Portfolioart.ProfiAuswahlDepot);
            }
            if (result != null && result.FondsAnteil != null)
            {
                List<BT_FondsAnteil> _matchedAnteil = new List<BT_FondsAnteil>();
                // Shares with a positive percentage are grouped by Fondsnummer and merged into one
                // clone per fund whose Prozentsatz is the group sum. Example: two shares of the
                // same Fondsnummer with 30 and 20 become one share with 50, copied from the first.
                foreach (var _group in result.FondsAnteil.Where(_ant=>_ant.Prozentsatz > 0).GroupBy(_ant => _ant.Fondsnummer))
                {
                    BT_FondsAnteil _newFa = _group.First().Clone() as BT_FondsAnteil;
                    if (_newFa != null)
                    {
                        _newFa.Prozentsatz = _group.Sum(_ant => _ant.Prozentsatz);
                        _matchedAnteil.Add(_newFa);
                    }
                }
                // Shares with a null percentage are kept unchanged after the merged ones; shares
                // with a zero or negative percentage are dropped.
                List<BT_FondsAnteil> _unmatchedAnteil = result.FondsAnteil.Where(_ant => _ant.Prozentsatz == null).ToList();
                // The found portfolio's share list is rewritten in place. The aggregation
                // therefore stays on this product, and a second call works on already merged
                // shares.
                result.FondsAnteil.Clear();
                result.FondsAnteil.AddRange(_matchedAnteil);
                result.FondsAnteil.AddRange(_unmatchedAnteil);
            }
            return result;
        }

        /// <summary>
        /// GetAbrufphaseJahre
        /// </summary>
        /// <returns></returns>
        public virtual Int32? GetAbrufphaseJahre()
        {
            // Default null here; subclasses may override.
            return null;
        }

        /// <summary>
        /// Modellrechnung anhand Hochrechnungszins, Fondsportfolio und Bezeichnung
        /// der Personenart. Setzen von BT_ST_Szenario.Szenario4_4
        /// </summary>
        /// <returns></returns>
        public BT_ST_Szenario GetSzenario()
        {
            // For fund-linked products other than IBU, Hochrechnungszins 9.00 gives Szenario4_4,
            // and so does 6.00 with the defensive portfolio; any other value gives Szenario3_3.
            // Example: 6.00 without the defensive portfolio gives Szenario3_3.
            if (IstFondsgebunden() && !IstIbu())
            {
                if (Hochrechnungszins == 6.00M && IstPortfolioDefensiv()) { return BT_ST_Szenario.Szenario4_4; }
                if (Hochrechnungszins == 9.00M) { return BT_ST_Szenario.Szenario4_4; }
                return BT_ST_Szenario.Szenario3_3;
            }
            // For products with the DaxRente attribute, 6.00 gives Szenario4_4 and any other value
            // Szenario3_3. Every remaining product, including IBU, gives Szenario2_2. A null
            // Hochrechnungszins never matches the value comparisons.
            if (IstDaxRente())
            {
                if (Hochrechnungszins == 6.00M) { return BT_ST_Szenario.Szenario4_4; }
                return BT_ST_Szenario.Szenario3_3;
            }
            return BT_ST_Szenario.Szenario2_2;
        }

        /// <summary>
        /// Die Beitragssumme
        /// </summary>
        /// <returns></returns>
        public Decimal? GetInvenstmentfondsGesamt()
        {
            // This getter and the five that follow return a value only for the _btpLebFondsanlage
            // subtype. Each takes the Wert of the first VersicherungssummeOderLeistung entry of
            // one art, here Beitragssumme, and returns null otherwise.
            if (this is _btpLebFondsanlage)
            {
                BT_VersicherungssummeOderLeistung _vs = VersicherungssummeOderLeistung.FirstOrDefault(_vs1 => _vs1.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                if (_vs != null) { return _vs.Wert; }
            }
            return null;
        }

        /// <summary>
        /// Die Kapitalzahlung zum Auszahlungsplan
        /// </summary>
        /// <returns></returns>
        public Decimal? GetAuszahlungsplanInvenstmentfondsMonatlich()
        {
            if (this is _btpLebFondsanlage)
            {
                // Reads the first PoliceErleben entry.
                BT_VersicherungssummeOderLeistung _vs = VersicherungssummeOderLeistung.FirstOrDefault(_vs1 => _vs1.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben);
                if (_vs != null) { return _vs.Wert; }
            }
            return null;
        }

        /// <summary>
        /// Die Hoehe der Rente im Erlebensfall
        /// </summary>
        /// <returns></returns>
        public Decimal? GetFondsgebundeneRentenversicherungGesamt()
        {
            if (this is _btpLebFondsanlage)
            {
                // Reads the first PoliceMtlRente entry.
                BT_VersicherungssummeOderLeistung _vs = VersicherungssummeOderLeistung.FirstOrDefault(_vs1 => _vs1.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente);
                if (_vs != null) { return _vs.Wert; }
            }
            return null;
        }

        /// <summary>
        /// Hoehe der Rente
        /// </summary>
        public Decimal? GetLebenslangeRenteMonatlich()
        {
            if (this is _btpLebFondsanlage)
            {
                // Reads the first PoliceHinterbliebenenRente entry.
                BT_VersicherungssummeOderLeistung _vs = VersicherungssummeOderLeistung.FirstOrDefault(_vs1 => _vs1.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente);
                if (_vs != null) { return _vs.Wert; }
            }
            return null;
        }

        /// <summary>
        /// Die Hoehe der Rente im Erlebensfall
        /// </summary>
        /// <returns></returns>
        public Decimal? GetLebenslangeMehrrenteMonatlich()
        {
            if (this is _btpLebFondsanlage)
            {
                // Reads the first SummeDerBruttobeitraege entry.
                BT_VersicherungssummeOderLeistung _vs = VersicherungssummeOderLeistung.FirstOrDefault(_vs1 => _vs1.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege);
                if (_vs != null) { return _vs.Wert; }
            }
            return null;
        }

        /// <summary>
        /// Die Beitragssumme
        /// </summary>
        /// <returns></returns>
        public Decimal? GetEinmalinvest()
        {
            if (this is _btpLebFondsanlage)
            {
                // Reads the first entry with the basic Versicherungssumme art.
                BT_VersicherungssummeOderLeistung _vs = VersicherungssummeOderLeistung.FirstOrDefault(_vs1 => _vs1.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                if (_vs != null) { return _vs.Wert; }
            }
            return null;
        }

        /// <summary>
        /// GetVersichertePerson
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public BT_Person GetVersichertePerson(IEnumerable<BT_Partner> _partnerListe)
        {
            // The partner is resolved through BT_Geschaeftsvorgang.GetPartner. A reference without
            // a PartnerID gives null without any lookup.
            if (this.VersichertePerson != null && this.VersichertePerson.PartnerID != null)
            {
                return BT_Geschaeftsvorgang.GetPartner(_partnerListe, this.VersichertePerson.PartnerID) as BT_Person;
            }
            return null;
        }

        /// <summary>
        /// GetMitVersichertePerson
        /// </summary>
        /// <param name="_partnerListe"></param>
        /// <returns></returns>
        public BT_Person GetMitVersichertePerson(IEnumerable<BT_Partner> _partnerListe)
        {
            if (this.MitversichertePerson != null && this.MitversichertePerson.PartnerID != null)
            {
                return BT_Geschaeftsvorgang.GetPartner(_partnerListe, this.MitversichertePerson.PartnerID) as BT_Person;
            }
            return null;
        }

        /// <summary>
        /// SetVersichertePerson
        /// </summary>
        /// <param name="_person"></param>
        public void SetVersichertePerson(BT_Person _person)
        {
            // A null person, or one without a PartnerID, clears the insured person through the
            // string overload.
            if (_person != null && _person.PartnerID != null)
            {
                SetVersichertePerson(_person.PartnerID);
            }
            else
            {
                SetVersichertePerson(String.Empty);
            }
        }

        /// <summary>
        /// SetVersichertePerson
        /// </summary>
        /// <param name="_partnerID"></param>
        public void SetVersichertePerson(String _partnerID)
        {
            // A blank ID removes the reference. Otherwise the existing object is kept and only its
            // PartnerID replaced, so other data on it, such as Risikogruppe, survives.
            if (!String.IsNullOrWhiteSpace(_partnerID))
            {
                if (VersichertePerson == null) { VersichertePerson = new BT_VersichertePerson(); }
                VersichertePerson.PartnerID = _partnerID;
            }
            else
            {
                VersichertePerson = null;
            }
        }

        /// <summary>
        /// SetMitVersichertePerson
        /// </summary>
        /// <param name="_person"></param>
        public void SetMitVersichertePerson(BT_Person _person)
        {
            // A null person clears the reference. A person with a null PartnerID also clears it,
            // because the string overload treats null as blank.
            if (_person != null)
            {
                SetMitVersichertePerson(_person.PartnerID);
            }
            else
            {
                SetMitVersichertePerson(String.Empty);
            }
        }

        /// <summary>
        /// SetMitVersichertePerson
        /// </summary>
        /// <param name="_partnerID"></param>
        public void SetMitVersichertePerson(string _partnerID)
        {
            // Same rule as the insured-person overload: a blank ID removes the co-insured
            // reference, otherwise the existing object keeps its other data.
            if (!String.IsNullOrWhiteSpace(_partnerID))
            {
                if (MitversichertePerson == null) { MitversichertePerson = new BT_MitversichertePerson(); }
                MitversichertePerson.PartnerID = _partnerID;
            }
            else
            {
                MitversichertePerson = null;
            }
        }

        /// <summary>
        /// SetProduktgruppe
        /// </summary>
        /// <param name="_produktgruppe"></param>
        public void SetProduktgruppe(string _produktgruppe)
        {
            // Blank input clears the group. Other input must equal an enum name exactly, since
            // Contains compares the strings case-sensitively. Example: "Risikoversicherung" sets
            // the group, while "risikoversicherung" or an unknown name leaves the current value
            // unchanged.
            if (String.IsNullOrWhiteSpace(_produktgruppe))
            {
                this.Produktgruppe = null;
            }
            else
            {
                var _names = Enum.GetNames(typeof(BT_ST_Produktgruppe));
                if (_names.Contains(_produktgruppe))
                {
                    this.Produktgruppe = (BT_ST_Produktgruppe)Enum.Parse(typeof(BT_ST_Produktgruppe), _produktgruppe);
                }
            }
        }
        /// <summary>
        ///  Setzt das Sicherungskonzept wenn _wert true ist, sonst wird es nicht gesetzt
        /// </summary>
        /// <param name="_wert"></param>
        public void SetBeitragserhaltungsgarantie(Boolean? _wert)
        {
            // Null means no decision and changes nothing, including the preset marker.
            if (_wert != null)
            {
                // true adds _48 through ProduktAttributHinzufuegen, which avoids a duplicate;
                // false removes only the first occurrence.
                if (_wert == true) { this.ProduktAttributHinzufuegen(BT_ST_Produktattribut.Beitragserhaltungsgarantie_48); }
                else { this.Produktattribut.Remove(BT_ST_Produktattribut.Beitragserhaltungsgarantie_48); }
                // Any explicit choice resets the marker saying the guarantee came from presets.
                this.BeitragserhaltungsgarantieAusVoreinstellungen = null;
            }
        }

        /// <summary>
        /// SetzeZahlungsweise
        /// </summary>
        /// <param name="_zw"></param>
        public override void SetZahlweise(BT_ST_Zahlungsweise? _zw)
        {
            // Every contribution except Zuzahlung gets the new payment mode, and a null mode is
            // written as well.
            IEnumerable<BT_Beitrag> _grdBerg = Beitrag.Where(_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung);
            if (_grdBerg.Any())
            {
                foreach (BT_Beitrag _btrg in _grdBerg)
                {
                    _btrg.Zahlungsweise = _zw;
                    // A one-off payment has no payment duration, so its Dauer is dropped.
                    if (_zw == BT_ST_Zahlungsweise.Einmalig_6) { _btrg.Dauer = null; }
                }
            }
            else
            {
                // With no contribution at all, a null mode changes nothing.
                if (_zw != null)
                {
                    // es darf nur dann ein Grundbetrag neu erzeugt werden wenn das Elementarprodukt die Hauptversicherung ist
                    // bei Satellitenverträgen sollte dies durch den Aufrufer davor geprüft werden
                    if (IstHauptversicherung == true)
                    {
                        Beitrag.Add(new BT_Beitrag() { Zahlungsweise = _zw });
                    }
                }
            }
        }

        /// <summary>
        /// Setzt die Dauer auf die Endalterdifferenz
        /// </summary>
        /// <param name="_partnerListe"></param>
        public void SetDauerAusEndalter(IList<BT_Partner> _partnerListe)
        {
            // Needs an insured person with an ID, a found BT_Person with a birth date, and a
            // Beginn date; otherwise nothing changes.
            if (VersichertePerson == null || String.IsNullOrEmpty(VersichertePerson.PartnerID)) { return; }
            BT_Person _person = BT_Geschaeftsvorgang.GetPartner(_partnerListe, VersichertePerson.PartnerID) as BT_Person;
            if (_person == null || !_person.Geburtsdatum_DateTime.HasValue || !Beginn_DateTime.HasValue) { return; }
            Int32? _eintritt = _person.Lebensalter(Beginn_DateTime.Value);
            // Lifted arithmetic: a null Endalter or age gives a null duration, which is passed on
            // to SetDauer. Example: Endalter 67 and entry age 35 give Dauer 32.
            Int32? _dauer = Endalter - _eintritt;
            this.SetDauer(_dauer);
        }

        /// <summary>
        /// Setzt Endalter auf Partner
        /// </summary>
        /// <param name="_partnerListe"></param>
        public void SetEndalterAusDauer(IList<BT_Partner> _partnerListe)
        {
            if (this.VersichertePerson == null || String.IsNullOrEmpty(this.VersichertePerson.PartnerID)) { return; }
            BT_Person _person = BT_Geschaeftsvorgang.GetPartner(_partnerListe, this.VersichertePerson.PartnerID) as BT_Person;
            if (_person == null || !_person.Geburtsdatum_DateTime.HasValue || !Beginn_DateTime.HasValue) { return; }
            // For the one-provider child pension the co-insured person replaces the insured
            // person, and the date checks are repeated for that person.
            if (this.IstJuniorSchutzBriefEinVersorger())
            {
                _person = BT_Geschaeftsvorgang.GetPartner(_partnerListe, this.MitversichertePerson.PartnerID) as BT_Person;
            }
            if (_person == null || !_person.Geburtsdatum_DateTime.HasValue || !Beginn_DateTime.HasValue) { return; }
            Int32? _eintritt = _person.Lebensalter(Beginn_DateTime.Value);
            Int32? _dauer = DauerInJahren();
            // Example: entry age 30 and DauerInJahren 37 give Endalter 67; a null duration sets
            // Endalter to null.
            this.Endalter = _eintritt + _dauer;
        }

        /// <summary>
        /// ProduktAttributHinzufuegen
        /// </summary>
        /// <param name="_attribut"></param>
        public void ProduktAttributHinzufuegen(BT_ST_Produktattribut _attribut)
        {
            // Adds the attribute without creating a duplicate, then keeps opposing pairs
            // exclusive: the attribute just added removes its counterpart.
            if (!Produktattribut.Contains(_attribut)) { Produktattribut.Add(_attribut); }
            // Falling and rising death benefit exclude each other. Example: with Steigend_02
            // present, adding Fallend_03 leaves only Fallend_03.
            if (_attribut == BT_ST_Produktattribut.TodesfallleistungFallend_03 && Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungSteigend_02))
            {
                Produktattribut.Remove(BT_ST_Produktattribut.TodesfallleistungSteigend_02);
            }
            if (_attribut == BT_ST_Produktattribut.TodesfallleistungSteigend_02 && Produktattribut.Contains(BT_ST_Produktattribut.TodesfallleistungFallend_03))
            {
                Produktattribut.Remove(BT_ST_Produktattribut.TodesfallleistungFallend_03);
            }
            // Fund-linked and conventional exclude each other in the same way.
            if (_attribut == BT_ST_Produktattribut.Fondsgebunden_01 && Produktattribut.Contains(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50))
            {
                Produktattribut.Remove(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
            }
            if (_attribut == BT_ST_Produktattribut.KlassischNichtFondsgebunden_50 && Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01))
            {
                Produktattribut.Remove(BT_ST_Produktattribut.Fondsgebunden_01);
            }
            // The BU and Erwerbsminderung characteristics exclude each other.
            if (_attribut == BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30 && Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungErwerbsminderung_31))
            {
                Produktattribut.Remove(BT_ST_Produktattribut.AuspraegungErwerbsminderung_31);
            }
            if (_attribut == BT_ST_Produktattribut.AuspraegungErwerbsminderung_31 && Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30))
            {
                Produktattribut.Remove(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
            }
            // Adding OeffentlicherDienst_49 to a fund-linked BU turns it conventional:
            // Fondsgebunden_01 is replaced by KlassischNichtFondsgebunden_50.
            if (_attribut == BT_ST_Produktattribut.OeffentlicherDienst_49
                && Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01)
                && Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30))
            {
                Produktattribut.Remove(BT_ST_Produktattribut.Fondsgebunden_01);
                Produktattribut.Add(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
            }
        }

        /// <summary>
        /// LoescheProduktAttribut
        /// </summary>
        /// <param name="_attribut"></param>
        public void LoescheProduktAttribut(BT_ST_Produktattribut _attribut)
        {
            // RemoveAll drops every occurrence, whereas List.Remove drops only the first.
            Produktattribut.RemoveAll(_produktattribut => _produktattribut == _attribut);
        }
        /// <summary>
        /// Prozenzbetrag fuer  Dynamiken 
        /// </summary>
        /// <returns></returns>
        public Int32? DynamikProzentWert()
        {
            // Only the first Dynamik entry counts. Convert.ToInt16 narrows its value to a 16-bit
            // integer, rounding a decimal or double fraction to the nearest even integer, and the
            // result is widened to Int32. Values outside the Int16 range throw OverflowException.
            BT_Dynamik _dyn = Dynamik.FirstOrDefault();
            if (_dyn != null)
            {
                if (_dyn.Wert != null) { return Convert.ToInt16(_dyn.Wert); }
            }
            return null;
        }
        /// <summary>
        /// Wird es zur Dynamikberechnung verwendet
        /// </summary>
        /// <returns></returns>
        public Boolean DynamikHochrechung()
        {
            // Again only the first entry counts; a null Hochrechnung gives false.
            BT_Dynamik _dyn = Dynamik.FirstOrDefault();
            if (_dyn != null)
            {
                if (_dyn.Hochrechnung != null)
                {
                    return _dyn.Hochrechnung == true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob eine der Plus-Dynamiken gesetzt ist
        /// </summary>
        /// <returns></returns>
        public Boolean EvradorPlus()
        {
            // True when any of five dynamic checks holds: progressive, BBG adjustment,
            // BBGDynamik_50, BUplus_52 or MitDynamikOhneBerechnung_51.
            return this.HatDynamikProzent() || this.HatDynamikAngestelltenversicherung() || this.HatDynamikBbg()
                || this.HatDynamikBuPlus() || this.HatDynamikOhneBerechnung();
        }

        /// <summary>
        /// Prueft ob ein Profi-Auswahl-Depot vorhanden ist 
        /// </summary>
        /// <param name="_profiAuswahlDepotNr">Profi-Auswahl-Depot-Nr, bei welcher Aggregiert wird</param>
        /// <returns></returns>
        public Boolean ProfiAuswahlDepotVorhanden(int _profiAuswahlDepotNr)
        {
            // Same lookup order as ProfiAuswahlDepotFondsPortfolio, first by depot number and then
            // by the ProfiAuswahlDepot art, but the shares are left unchanged.
            if(FondsPortfolio.Find(_fp => _fp.Depotnummer == _profiAuswahlDepotNr)!=null) { return true; }
            return FondsPortfolio.
                Find(_fp => _fp.Portfolioart == BT_ST_Portfolioart.ProfiAuswahlDepot)!=null;
        }
        #endregion


        #region internal methods and properties
        /// <summary>
        /// PortfolioDefensiv
        /// </summary>
        public static Int32 PortfolioDefensiv = 110088;

        /// <summary>
        /// PortfolioDynamisch
        /// </summary>
        public static Int32 PortfolioDynamisch = 110087;

        /// <summary>
        /// PortfolioOffensiv
        /// </summary>
        public static Int32 PortfolioOffensiv = 110086;

        /// <summary>
        /// EinzelDepotDWSAkkumula
        /// </summary>
        public static Int32 EinzelDepotDWSAkkumula = 995;

        /// <summary>
        /// EinzelDepotHendersonGartmoreContinentalEuropean
        /// </summary>
        public static Int32 EinzelDepotHendersonGartmoreContinentalEuropean = 900001;

        /// <summary>
        /// The backing fields are excluded from XML. Serialization goes through the public
        /// properties with their XmlElement and DataMember attributes.
        /// </summary>
        [XmlIgnore]
        private Decimal? m_Hochrechnungszins;

        [XmlIgnore]
        private Boolean? m_IstHauptversicherung;

        [XmlIgnore]
        private Decimal? m_Rechnungszins;

        [XmlIgnore]
        private BT_EnumUeberschussverwendungBasis m_UeberschussverwendungNachLeistung;

        [XmlIgnore]
        private BT_EnumUeberschussverwendungBasis m_UeberschussverwendungVorLeistung;

        /// <summary>
        /// Stays null until first read through Produktattribut.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_ST_Produktattribut> m_Produktattribut;

        [XmlIgnore]
        private BT_ST_Produktgruppe? m_Produktgruppe;

        [XmlIgnore]
        private Boolean? m_BeitragWeitererhebenBeiAblauf;

        [XmlIgnore]
        private Int32? m_Endalter;

        [XmlIgnore]
        private Boolean? m_Umstellungsoption;

        [XmlIgnore]
        private BT_MitversichertePerson m_MitversichertePerson;

        [XmlIgnore]
        private BT_VersichertePerson m_VersichertePerson;

        [XmlIgnore]
        private BT_Berufsgruppe m_Berufsgruppe;

        [XmlIgnore]
        private BT_List<BT_Verlauf> m_Verlauf;
        #endregion


        #region vererbte, auszubauende Methoden und Properties
        /// <summary>
        /// getTarifstufe
        /// </summary>
        [XmlIgnore]
        public Int32? Tarifstufe
        {
            // These properties have no storage of their own. Each read or write goes through
            // ElementarproduktErweiterung, so it can create or convert Erweiterung and can throw
            // BT_Exception. They are XmlIgnore here.
            get { return ElementarproduktErweiterung.Tarifstufe; }
            set { ElementarproduktErweiterung.Tarifstufe = value; }
        }

        /// <summary>
        /// Umstellung auf ComfortBu, ja oder nein
        /// </summary>
        [XmlIgnore]
        public Boolean? UmstellungAufComfortBU
        {
            get { return ElementarproduktErweiterung.UmstellungAufComfortBU; }
            set { ElementarproduktErweiterung.UmstellungAufComfortBU = value; }
        }

        /// <summary>
        /// Weitere Produktattribute
        /// </summary>
        [XmlIgnore]
        public BT_List<BT_ST_WeiteresProduktAttribut> WeiteresProduktAttribut
        {
            // The list returned belongs to the extension, and every WeiteresProduktAttribut
            // predicate above reads it through this property.
            get { return ElementarproduktErweiterung.WeiteresProduktAttribut; }
            set { ElementarproduktErweiterung.WeiteresProduktAttribut = value; }
        }

        /// <summary>
        /// Angabe ob Beitragserhaltungsgarantie aus Voreinstellungen
        /// </summary>
        [XmlIgnore]
        public Boolean? BeitragserhaltungsgarantieAusVoreinstellungen
        {
            // SetBeitragserhaltungsgarantie resets this to null whenever an explicit value is set.
            get { return ElementarproduktErweiterung.BeitragserhaltungsgarantieAusVoreinstellungen; }
            set { ElementarproduktErweiterung.BeitragserhaltungsgarantieAusVoreinstellungen = value; }
        }

        /// <summary>
        /// Enthält die Rentenbeginnvorgabe im Falle eines Prämien-, Rentenangebotes
        /// </summary>
        [XmlIgnore]
        public BT_ST_VorgabeRentenbeginn? VorgabeRentenbeginn
        {
            get { return ElementarproduktErweiterung.VorgabeRentenbeginn; }
            set { ElementarproduktErweiterung.VorgabeRentenbeginn = value; }
        }

        /// <summary>
        /// Enthält die Vorgabe Endalter bzw. Vorgabe Laufzeit im Falle eines Prämien-, Rentenangebotes
        /// </summary>
        [XmlIgnore]
        public BT_ST_VorgabeEndalterDauer? VorgabeEndalterDauer
        {
            get { return ElementarproduktErweiterung.VorgabeEndalterDauer; }
            set { ElementarproduktErweiterung.VorgabeEndalterDauer = value; }
        }

        /// <summary>
        /// Die Beitragsgarantiestufe
        /// </summary>
        [XmlIgnore]
        public Int32? Beitragsgarantiestufe
        {
            get { return ElementarproduktErweiterung.Beitragsgarantiestufe; }
            set { ElementarproduktErweiterung.Beitragsgarantiestufe = value; }
        }

        /// <summary>
        /// Die VorgabeGarantierteErlebensfallleistung
        /// </summary>
        [XmlIgnore]
        public BT_ST_VorgabeGarantierteErlebensfallleistung? VorgabeGarantierteErlebensfallleistung
        {
            get { return ElementarproduktErweiterung.VorgabeGarantierteErlebensfallleistung; }
            set { ElementarproduktErweiterung.VorgabeGarantierteErlebensfallleistung = value; }
        }

        /// <summary>
        /// Indexportfolio
        /// </summary>
        [XmlIgnore]
        public BT_IndexPortfolio IndexPortfolio
        {
            get { return ElementarproduktErweiterung.IndexPortfolio; }
            set { ElementarproduktErweiterung.IndexPortfolio = value; }
        }

        /// <summary>
        /// Zuzahlungen zur Todesfalleistung
        /// Aufgaben von SYRIVO.Net, da Benutzereingaben abweichen muessen
        /// </summary>
        [XmlIgnore]
        public BT_List<BT_Verlauf> VerlaufZuzahlung
        {
            get { return ElementarproduktErweiterung.VerlaufZuzahlung; }
            set { ElementarproduktErweiterung.VerlaufZuzahlung = value; }
        }
        #endregion
    }
}
