/*
 * Holds the subsidy data of a life-insurance object. Its own values (eligibility, prior-year
 * incomes for the holder and partner, own-contribution type, offset model, children) sit in
 * nullable private fields and are serialized directly. The remaining properties are marked
 * XmlIgnore and read or write a Zendelio extension object stored in the inherited Erweiterung.
 * They reach that object through the private ZulagenDatenErweiterung accessor, which creates or
 * converts the extension on first use. Constructing with the init flag set runs Initialize, which
 * fills sample values through the validating setters.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Leben
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ZulagenDaten", Namespace = "http://www.bipro.net/namespace/leben")]
    public class BT_ZulagenDaten : BT_Objekt
    {
        #region Felder

        /// <summary>
        /// The fields are nullable so that an unset value stays distinct from zero or false. They
        /// carry XmlIgnore so that only the matching public properties appear in the XML.
        /// </summary>
        [XmlIgnore]
        private BT_ST_Foerderungsberechtigung? m_Foerderungsberechtigung;

        [XmlIgnore]
        private decimal? m_EinkommenVorjahr;

        [XmlIgnore]
        private decimal? m_EinkommenVorjahrPartner;

        [XmlIgnore]
        private BT_ST_Eigenbeitragsart? m_Eigenbeitragsart;

        [XmlIgnore]
        private bool? m_Verrechnungsmodell;

        /// <summary>
        /// Stays null until the Kinder getter first creates a list, or until a list is assigned.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Kind> m_Kinder;

        #endregion Felder

        #region Konstruktoren

        public BT_ZulagenDaten()
        {
        }

        /// <summary>
        /// The flag is passed to the base constructor, and Initialize runs only when it is true.
        /// The parameterless constructor leaves every field null.
        /// </summary>
        public BT_ZulagenDaten(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        #endregion Konstruktoren

        #region public

        [DataMember]
        [XmlElement(ElementName = "Foerderungsberechtigung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_ST_Foerderungsberechtigung? Foerderungsberechtigung
        {
            get { return m_Foerderungsberechtigung; }
            set { m_Foerderungsberechtigung = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "EinkommenVorjahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? EinkommenVorjahr
        {
            get { return m_EinkommenVorjahr; }
            set
            {
                BT_Exception fehler;
                // The check runs only when the value changes and is non-null. Clearing to null is
                // always accepted, and assigning the current value again, such as 5.00 over 5.00,
                // skips validation. An invalid amount throws the exception that
                // BT_ST_Betrag.IsValid returns through fehler, and the field keeps its old value.
                if (m_EinkommenVorjahr != value && value.HasValue && !BT_ST_Betrag.IsValid(value, out fehler))
                    throw fehler;
                m_EinkommenVorjahr = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "EinkommenVorjahrPartner", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? EinkommenVorjahrPartner
        {
            get { return m_EinkommenVorjahrPartner; }
            set
            {
                BT_Exception fehler;
                // Applies the same rule as the holder's income: only a changed, non-null partner
                // income is validated before it is stored.
                if (m_EinkommenVorjahrPartner != value && value.HasValue && !BT_ST_Betrag.IsValid(value, out fehler))
                    throw fehler;
                m_EinkommenVorjahrPartner = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "Eigenbeitragsart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_ST_Eigenbeitragsart? Eigenbeitragsart
        {
            get { return m_Eigenbeitragsart; }
            set { m_Eigenbeitragsart = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "Verrechnungsmodell", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public bool? Verrechnungsmodell
        {
            get { return m_Verrechnungsmodell; }
            set { m_Verrechnungsmodell = value; }
        }

        /// <summary>
        /// The element is declared non-nullable, and the getter backs this up by never returning
        /// null. If null is assigned, the next read replaces it with a new empty list, so callers
        /// can add children without checking first.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Kinder", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_Kind> Kinder
        {
            get
            {
                if (m_Kinder == null)
                    m_Kinder = new BT_List<BT_Kind>();
                return m_Kinder;
            }
            set { m_Kinder = value; }
        }

        /// <summary>
        /// Each extension-backed property, from here to ZulagenGewaehrt, goes through
        /// ZulagenDatenErweiterung on every get and set. Even reading AVWL can therefore create or
        /// replace Erweiterung, or throw if the existing extension cannot be converted.
        /// </summary>
        [XmlIgnore]
        public bool? AVWL
        {
            get { return ZulagenDatenErweiterung.AVWL; }
            set { ZulagenDatenErweiterung.AVWL = value; }
        }

        [XmlIgnore]
        public bool? VereinfachteGesundheitsfragenGewuenscht
        {
            get { return ZulagenDatenErweiterung.VereinfachteGesundheitsfragenGewuenscht; }
            set { ZulagenDatenErweiterung.VereinfachteGesundheitsfragenGewuenscht = value; }
        }

        [XmlIgnore]
        public bool? ZulagePartnerBeruecksichtigen
        {
            get { return ZulagenDatenErweiterung.ZulagePartnerBeruecksichtigen; }
            set { ZulagenDatenErweiterung.ZulagePartnerBeruecksichtigen = value; }
        }

        [XmlIgnore]
        public bool? PartnerIstUnmittelbarFoerderberechtigt
        {
            get { return ZulagenDatenErweiterung.PartnerIstUnmittelbarFoerderberechtigt; }
            set { ZulagenDatenErweiterung.PartnerIstUnmittelbarFoerderberechtigt = value; }
        }

        [XmlIgnore]
        public bool? DauerantragGewuenscht
        {
            get { return ZulagenDatenErweiterung.DauerantragGewuenscht; }
            set { ZulagenDatenErweiterung.DauerantragGewuenscht = value; }
        }

        [XmlIgnore]
        public bool? DauerantragLiegtVor
        {
            get { return ZulagenDatenErweiterung.DauerantragLiegtVor; }
            set { ZulagenDatenErweiterung.DauerantragLiegtVor = value; }
        }

        [XmlIgnore]
        public bool? ZulagenGekuerzt
        {
            get { return ZulagenDatenErweiterung.ZulagenGekuerzt; }
            set { ZulagenDatenErweiterung.ZulagenGekuerzt = value; }
        }

        [XmlIgnore]
        public BT_ST_Finanzierungsform? Finanzierungsform
        {
            get { return ZulagenDatenErweiterung.Finanzierungsform; }
            set { ZulagenDatenErweiterung.Finanzierungsform = value; }
        }

        [XmlIgnore]
        public bool? ZulagenAktionKinderdatenVorhanden
        {
            get { return ZulagenDatenErweiterung.ZulagenAktionKinderdatenVorhanden; }
            set { ZulagenDatenErweiterung.ZulagenAktionKinderdatenVorhanden = value; }
        }

        [XmlIgnore]
        public int? Erhoehungsjahr
        {
            get { return ZulagenDatenErweiterung.Erhoehungsjahr; }
            set { ZulagenDatenErweiterung.Erhoehungsjahr = value; }
        }

        [XmlIgnore]
        public bool? ZuzahlungZuVersicherungsbeginn
        {
            get { return ZulagenDatenErweiterung.ZuzahlungZuVersicherungsbeginn; }
            set { ZulagenDatenErweiterung.ZuzahlungZuVersicherungsbeginn = value; }
        }

        [XmlIgnore]
        public BT_List<Zendelio.Leben.BT_ZulagenGewaehrt> ZulagenGewaehrt
        {
            get { return ZulagenDatenErweiterung.ZulagenGewaehrt; }
            set { ZulagenDatenErweiterung.ZulagenGewaehrt = value; }
        }

        /// <summary>
        /// Leaves the extension-backed properties untouched. Erweiterung keeps whatever state the
        /// base class gave it.
        /// </summary>
        public override void Initialize()
        {
            // The value 1.99 has two decimals, so it passes the amount validation in the setter.
            EinkommenVorjahr = 1.99m;
            EinkommenVorjahrPartner = 1.99m;
            Verrechnungsmodell = false;
            // Replaces any existing list, so after Initialize the object holds exactly one child,
            // constructed with its init flag.
            Kinder = new BT_List<BT_Kind>();
            Kinder.Add(new BT_Kind(true));
        }

        #endregion public

        #region private

        /// <summary>
        /// Returns the Zendelio subsidy extension, creating it or cloning a foreign extension into
        /// it on first access. Every extension-backed property goes through here, so even a read
        /// can replace Erweiterung.
        /// </summary>
        [XmlIgnore]
        private Zendelio.Leben.BT_ZulagenDatenErweiterung ZulagenDatenErweiterung
        {
            get
            {
                // With no extension present, an empty Zendelio extension is created and stored, so
                // later reads and writes hit the same instance.
                if (Erweiterung == null)
                    Erweiterung = new Zendelio.Leben.BT_ZulagenDatenErweiterung();

                // The as-cast yields null when Erweiterung holds another extension type. That
                // object is then converted through ErweiterungUmwandeln instead of being
                // discarded.
                Zendelio.Leben.BT_ZulagenDatenErweiterung erweiterung = Erweiterung as Zendelio.Leben.BT_ZulagenDatenErweiterung;
                if (erweiterung == null)
                {
                    erweiterung = ErweiterungUmwandeln<Zendelio.Leben.BT_ZulagenDatenErweiterung>();
                }
                // The cast in ErweiterungUmwandeln throws rather than yielding null if Clone returns
                // an object of another type, so this branch is reached only when Clone returns
                // null; the message names the extension type actually found.
                if (erweiterung == null)
                {
                    BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    string text = String.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, text));
                }
                return erweiterung;
            }
        }

        #endregion private
    }
}
