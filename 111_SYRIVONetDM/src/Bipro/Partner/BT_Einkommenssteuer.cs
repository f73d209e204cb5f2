/*
 * Holds a partner's income-tax data. Grenzsteuersatz, Freibetrag and a nested Kirchensteuer are
 * serialized from private fields, while the remaining tax settings are XmlIgnore properties stored
 * in a BT_EinkommenssteuerErweiterung reached through the private EinkommenssteuerErweiterung
 * accessor. Freibetrag is checked with BT_ST_Betrag.IsValid on change. SetLohnsteuerklasse and
 * SetSteuerrechnungsArt turn free text into the Lohnsteuerklasse and Veranlagung enum values.
 * SteuerTermin and SetSteuerTermin convert between a DateTime and the SteuerJahr/SteuerMonat pair,
 * so reading or writing any of these can create the extension object.
 */
using System;
using System.Xml.Serialization;
using Xml = System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Linq;

using Bt = SYRIVO.Net.DM.Bipro;
using B = SYRIVO.Net.DM.Bipro.Allgemein;
using D = SYRIVO.Net.DM.Bipro.Datentypen;
using Nvg = SYRIVO.Net.DM.Zendelio;
using Ser = SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Partner
{
    /// <summary>
    /// Typ für Einkommenssteuer
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType (TypeName = "Einkommenssteuer" , Namespace = "http://www.bipro.net/namespace/partner")]
    public class BT_Einkommenssteuer: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        /// <summary>
        /// Backing fields for the two serialized tax values; both are null until set or until
        /// Initialize runs.
        /// </summary>
        [XmlIgnore]
        private decimal? m_Grenzsteuersatz;
        [XmlIgnore]
        private decimal? m_Freibetrag;

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_Einkommenssteuer ()
        {
        }
        /// <summary>
        /// Standardkonstruktor mit Schnittstelle
        /// </summary>
        /// <param name="_initFlag"></param>
        public BT_Einkommenssteuer(bool _initFlag) : base(_initFlag)
        {
            // Defaults are applied only when the flag is true, after the base constructor has run
            // with the same flag.
            if (_initFlag)
                this.Initialize();
        }

        // /// <summary>
        // /// Grenzsteuersatz
        // /// </summary>
        [DataMember]
        [XmlElement(ElementName="Grenzsteuersatz", IsNullable=true, Namespace = "http://www.bipro.net/namespace/partner")]
        public decimal? Grenzsteuersatz
        {
            get
            {
                return this.m_Grenzsteuersatz;
            }
            set
            {
                // The marginal rate is stored without the amount check that Freibetrag applies.
                this.m_Grenzsteuersatz = value;
            }
        }

        // /// <summary>
        // /// Freibetrag
        // /// </summary>
        [DataMember]
        [XmlElement(ElementName="Freibetrag", IsNullable=true, Namespace = "http://www.bipro.net/namespace/partner")]
        [Ser.BT_Valid(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public decimal? Freibetrag
        {
            get
            {
                return this.m_Freibetrag;
            }
            set
            {
                // Only a changed non-null allowance is validated; null and repeated values are
                // stored directly.
                if (this.m_Freibetrag != value)
                {
                    if (value != null)
                    {
                        BT_Exception _valueExc;
                        // On failure, the exception produced by IsValid is thrown and the old
                        // allowance stays in place.
                        if (!BT_ST_Betrag.IsValid(value, out _valueExc))
                            throw _valueExc;
                    }
                }
                this.m_Freibetrag = value;
            }
        }

        // /// <summary>
        // /// Kirchensteuer
        // /// </summary>
        [XmlIgnore]
        private BT_Kirchensteuer m_Kirchensteuer;
        /// <summary>
        /// With IsNullable=false, a null Kirchensteuer is left out of the XML rather than written
        /// as a nil element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="Kirchensteuer", IsNullable=false, Namespace = "http://www.bipro.net/namespace/partner")]
        public BT_Kirchensteuer Kirchensteuer
        {
            get
            {
                return this.m_Kirchensteuer;
            }
            set
            {
                this.m_Kirchensteuer = value;
            }
        }

        /// <summary>
        /// Typed access to the inherited Erweiterung, rebuilt on every call. Every extension-backed
        /// property and helper method below depends on it.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenssteuerErweiterung EinkommenssteuerErweiterung
        {
            get
            {
                // A read alone installs an empty BT_EinkommenssteuerErweiterung when none exists
                // yet.
                if (this.Erweiterung == null)
                    this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenssteuerErweiterung();

                SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenssteuerErweiterung _result = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenssteuerErweiterung;
                if (_result == null)
                {
                    // When the stored extension has another type, ErweiterungUmwandeln for
                    // BT_EinkommenssteuerErweiterung is tried before giving up.
                    _result = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Partner.BT_EinkommenssteuerErweiterung>();
                }

                if (_result == null)
                {
                    // The message reports the type actually found in Erweiterung, using the
                    // FalscheErweiterung resource text.
                    string _meldung = string.Format(Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);

                    throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, _meldung));
                }

                return _result;
            }
        }

        /// <summary>
        /// From here on, values are XmlIgnore without DataMember and live only in the extension.
        /// BT_Valid declares 2 decimals and 9999999999.99 as limits, but the setter does not check
        /// them.
        /// </summary>
        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? AngenommenerSteuersatzImAlter
        {
            get
            {
                return this.EinkommenssteuerErweiterung.AngenommenerSteuersatzImAlter;
            }
            set
            {
                this.EinkommenssteuerErweiterung.AngenommenerSteuersatzImAlter = value;
            }
        }

        /// <summary>
        /// A decimal count with no declared limits, passed to the extension unchanged.
        /// </summary>
        [XmlIgnore]
        public decimal? AnzahlKinderfreibetrag
        {
            get
            {
                return this.EinkommenssteuerErweiterung.AnzahlKinderfreibetrag;
            }
            set
            {
                this.EinkommenssteuerErweiterung.AnzahlKinderfreibetrag = value;
            }
        }

        [XmlIgnore]
        public BT_ST_Zahlungsweise? Betrachtungsweise
        {
            get
            {
                return this.EinkommenssteuerErweiterung.Betrachtungsweise;
            }
            set
            {
                this.EinkommenssteuerErweiterung.Betrachtungsweise = value;
            }
        }

        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? GrvVersorgungswerkBeitragJahr
        {
            get
            {
                return this.EinkommenssteuerErweiterung.GrvVersorgungswerkBeitragJahr;
            }
            set
            {
                this.EinkommenssteuerErweiterung.GrvVersorgungswerkBeitragJahr = value;
            }
        }

        /// <summary>
        /// Also assigned by SetLohnsteuerklasse, which maps free text onto this enum.
        /// </summary>
        [XmlIgnore]
        public BT_ST_Lohnsteuerklasse? Lohnsteuerklasse
        {
            get
            {
                return this.EinkommenssteuerErweiterung.Lohnsteuerklasse;
            }
            set
            {
                this.EinkommenssteuerErweiterung.Lohnsteuerklasse = value;
            }
        }

        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? LVBeitragJahr
        {
            get
            {
                return this.EinkommenssteuerErweiterung.LVBeitragJahr;
            }
            set
            {
                this.EinkommenssteuerErweiterung.LVBeitragJahr = value;
            }
        }

        [XmlIgnore]
        public bool? MitKindernOderUnter23
        {
            get
            {
                return this.EinkommenssteuerErweiterung.MitKindernOderUnter23;
            }
            set
            {
                this.EinkommenssteuerErweiterung.MitKindernOderUnter23 = value;
            }
        }

        /// <summary>
        /// NaeherungsrechnungDurchSteuersatz and NaeherungsrechnungDurchZVE are separate nullable
        /// flags; nothing here keeps them mutually exclusive.
        /// </summary>
        [XmlIgnore]
        public bool? NaeherungsrechnungDurchSteuersatz
        {
            get
            {
                return this.EinkommenssteuerErweiterung.NaeherungsrechnungDurchSteuersatz;
            }
            set
            {
                this.EinkommenssteuerErweiterung.NaeherungsrechnungDurchSteuersatz = value;
            }
        }

        [XmlIgnore]
        public bool? NaeherungsrechnungDurchZVE
        {
            get
            {
                return this.EinkommenssteuerErweiterung.NaeherungsrechnungDurchZVE;
            }
            set
            {
                this.EinkommenssteuerErweiterung.NaeherungsrechnungDurchZVE = value;
            }
        }

        /// <summary>
        /// Stored with declared amount limits, passed straight through to the extension.
        /// </summary>
        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? SonstigjalveNexJahr
        {
            get
            {
                return this.EinkommenssteuerErweiterung.SonstigjalveNexJahr;
            }
            set
            {
                this.EinkommenssteuerErweiterung.SonstigjalveNexJahr = value;
            }
        }

        /// <summary>
        /// The declared maximum of 9999 matches the largest year DateTime accepts, which matters
        /// because SteuerTermin builds a DateTime from this value.
        /// </summary>
        [XmlIgnore]
        [Ser.BT_Valid(MaxWert = "9999")]
        public int? SteuerJahr
        {
            get
            {
                return this.EinkommenssteuerErweiterung.SteuerJahr;
            }
            set
            {
                this.EinkommenssteuerErweiterung.SteuerJahr = value;
            }
        }

        /// <summary>
        /// Written by SetSteuerTermin and read by SteuerTermin together with SteuerJahr.
        /// </summary>
        [XmlIgnore]
        public BT_ST_Monat? SteuerMonat
        {
            get
            {
                return this.EinkommenssteuerErweiterung.SteuerMonat;
            }
            set
            {
                this.EinkommenssteuerErweiterung.SteuerMonat = value;
            }
        }

        [XmlIgnore]
        public BT_ST_Veranlagung? Veranlagung
        {
            get
            {
                return this.EinkommenssteuerErweiterung.Veranlagung;
            }
            set
            {
                this.EinkommenssteuerErweiterung.Veranlagung = value;
            }
        }

        [XmlIgnore]
        [Ser.BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? ZuVersteuerndesEinkommen
        {
            get
            {
                return this.EinkommenssteuerErweiterung.ZuVersteuerndesEinkommen;
            }
            set
            {
                this.EinkommenssteuerErweiterung.ZuVersteuerndesEinkommen = value;
            }
        }

        /// <summary>
        /// LohnsteuerFaktor has no declared limits and is passed through as given.
        /// </summary>
        [XmlIgnore]
        public decimal? LohnsteuerFaktor
        {
            get
            {
                return this.EinkommenssteuerErweiterung.LohnsteuerFaktor;
            }
            set
            {
                this.EinkommenssteuerErweiterung.LohnsteuerFaktor = value;
            }
        }

        /// <summary>
        /// Initialisiert das Object
        /// </summary>
        public override void Initialize ()
        {
            // Default Werte setzen.
            this.Grenzsteuersatz = 1.99M;
            // Set through the property so that the default 1.99 passes BT_ST_Betrag.IsValid.
            this.Freibetrag = 1.99M;
            // The nested church-tax object is created with its init flag true.
            this.Kirchensteuer = new BT_Kirchensteuer(true);
        }

        public void SetLohnsteuerklasse(string _lohnsteuerklasse)
        {
            // An exact, case-sensitive match of an enum member name, for example "IV", is parsed
            // directly. A null argument does not match and falls through to the next check.
            if (Enum.GetNames (typeof (BT_ST_Lohnsteuerklasse)).Contains (_lohnsteuerklasse))
            {
                this.Lohnsteuerklasse = (BT_ST_Lohnsteuerklasse)Enum.Parse(typeof(BT_ST_Lohnsteuerklasse), _lohnsteuerklasse);
                return;
            }

            // Null or empty text clears the tax class.
            if (string.IsNullOrEmpty(_lohnsteuerklasse))
            {
                this.Lohnsteuerklasse = null;
                return;
            }

            // From here on the text has at least one character, so indexing position 0 is safe.
            // The checks run in order and the first match wins. For example, text starting with
            // "1", or with "i" or "I" not followed by "i", "I", "v" or "V", becomes class I.
            if (_lohnsteuerklasse[0] == '1' || ((_lohnsteuerklasse[0] == 'i' || _lohnsteuerklasse[0] == 'I') && (_lohnsteuerklasse.Length == 1 || "iIvV".IndexOf(_lohnsteuerklasse[1]) < 0)))
            {
                this.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.I;
                return;
            }

            // III is tested before II because any text containing "iii" also contains "ii". For
            // example, "iii" reaches this check (its second letter ruled out class I) and becomes
            // III.
            if (_lohnsteuerklasse[0] == '3' || _lohnsteuerklasse.Contains("iii") || _lohnsteuerklasse.Contains("III"))
            {
                this.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.III;
                return;
            }

            // For example, "2" becomes II here, as does text with "ii" or "II" that did not match
            // III above.
            if (_lohnsteuerklasse[0] == '2' || _lohnsteuerklasse.Contains("ii") || _lohnsteuerklasse.Contains("II"))
            {
                this.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.II;
                return;
            }

            // IV is tested before V because "iv" also contains "v". For example, "4" or "iv"
            // becomes IV.
            if (_lohnsteuerklasse[0] == '4' || _lohnsteuerklasse.Contains("iv") || _lohnsteuerklasse.Contains("IV"))
            {
                this.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.IV;
                return;
            }

            // VI is tested before V for the same reason: "vi" contains "v".
            if (_lohnsteuerklasse[0] == '6' || _lohnsteuerklasse.Contains("vi") || _lohnsteuerklasse.Contains("VI"))
            {
                this.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.VI;
                return;
            }

            // Last fallback. For example, "5" or "v" becomes V. Text that matches none of the
            // checks leaves Lohnsteuerklasse unchanged rather than clearing it.
            if (_lohnsteuerklasse[0] == '5' || _lohnsteuerklasse.Contains("v") || _lohnsteuerklasse.Contains("V"))
            {
                this.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.V;
            }
        }

        /// <summary>
        /// Der Steuertermin als DateTime
        /// </summary>
        /// <returns></returns>
        public DateTime SteuerTermin()
        {
            // The date is built from SteuerJahr and SteuerMonat. A year below 1 makes the DateTime
            // constructor throw ArgumentOutOfRangeException.
            if (this.SteuerJahr != null)
            {
                if (this.SteuerMonat != null)
                {
                    // The month enum is converted to its number by BT_DatenAllgemein.IntMonat, and
                    // the day is always the first.
                    return new DateTime(this.SteuerJahr.Value, BT_DatenAllgemein.IntMonat(this.SteuerMonat), 1);
                }

                // With a year but no month, the result is January 1 of that year.
                return new DateTime(this.SteuerJahr.Value, 1, 1);
            }

            // With no year set, the result is the current date, so it changes from day to day.
            return DateTime.Today;
        }

        public void SetSteuerTermin(DateTime termin)
        {
            // Only year and month are kept; day and time are dropped, so SteuerTermin afterwards
            // returns the first day of that month.
            this.SteuerJahr = termin.Year;
            // The month number 1 to 12 is turned into the enum by BT_DatenAllgemein.MonatAusInt.
            this.SteuerMonat = BT_DatenAllgemein.MonatAusInt(termin.Month);
        }

        public void SetSteuerrechnungsArt(string _steuerRechnungsArt)
        {
            // An exact, case-sensitive enum member name is parsed directly.
            if (Enum.GetNames(typeof(BT_ST_Veranlagung)).Contains(_steuerRechnungsArt))
            {
                this.Veranlagung = (BT_ST_Veranlagung)Enum.Parse(typeof(BT_ST_Veranlagung), _steuerRechnungsArt);
                return;
            }

            // Null, empty or whitespace-only text clears Veranlagung. Any other unmatched text
            // leaves the current value unchanged.
            if (string.IsNullOrWhiteSpace(_steuerRechnungsArt))
            {
                this.Veranlagung = null;
                return;
            }
        }
    }
}
