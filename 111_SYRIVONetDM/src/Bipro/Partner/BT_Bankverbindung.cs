/*
 * Holds a partner's bank account as a serializable data object, with account number and bank code,
 * IBAN, BIC, institution, holder, a direct-debit flag, a type and an identifying number. Each
 * string setter validates with its own BT_ST_* type and throws the returned BT_Exception, while
 * null values are stored without a check. SEPA mandate data and the long international IBAN are
 * not fields of this class. They are forwarded to a BT_BankverbindungErweiterung kept in the
 * inherited Erweiterung slot, which a private accessor creates or converts on first use.
 * Initialize fills test values when the bool constructor is called with true.
 */
namespace SYRIVO.Net.DM.Bipro.Partner {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    /// <summary>
    /// Bankverbindung
    /// </summary>
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/partner", TypeName="Bankverbindung")]
    [Serializable()]
    public class BT_Bankverbindung : BT_Objekt
    {
        /// <summary>
        /// Account type; because the property is marked IsNullable=true, a null value is written as
        /// a nil element.
        /// </summary>
        [XmlIgnore()]
        private BT_ST_TypDerBankverbindung? m_Bankverbindung;

        [XmlIgnore()]
        private string m_Kontonummer;

        [XmlIgnore()]
        private string m_Bankleitzahl;

        [XmlIgnore()]
        private string m_Institut;

        [XmlIgnore()]
        private string m_Kontoinhaber;

        [XmlIgnore()]
        private string m_IBAN;

        [XmlIgnore()]
        private string m_BIC;

        /// <summary>
        /// A three-state flag: null means not stated and is serialized as nil, which is distinct
        /// from false.
        /// </summary>
        [XmlIgnore()]
        private bool? m_Einzugsermaechtigung;

        [XmlIgnore()]
        private string m_Bankverbindungsnummer;

        

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_Bankverbindung() 
            : base()
        {
        }

		/// <summary>
		/// Konstruktor, mit der Moeglichkeit der BT_Bankverbindung-Klasse embryonalen Daten einzubetten.
		/// </summary>
		/// <param name="_initFlag">
		/// Flag für embryonale Daten:
		/// 
		/// True=setze mit embryonale Daten in BT_Bankverbindung
		/// False= keine Initialisierung.
		/// </param>
		public BT_Bankverbindung(bool _initFlag)
            : base(_initFlag)
        {
			// Test values are set only on request, after the base constructor has run; with false,
			// every field declared here starts as null.
			if (_initFlag)
			{
				this.Initialize();
			}
		}

        /// <summary>
        /// Bankverbindung
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Bankverbindung", IsNullable=true)]
        public BT_ST_TypDerBankverbindung? Bankverbindung
        {
            get {
                return this.m_Bankverbindung;
            }
            set {
                this.m_Bankverbindung = value;
            }
        }

        /// <summary>
        /// Kontonummer
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Kontonummer", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="1", MaxLaenge="12")]
        public string Kontonummer
        {
            get {
                return this.m_Kontonummer;
            }
            set {
                // Assigning the current value returns early without validation; any other non-null
                // value must pass BT_ST_Kontonummer, or the exception is thrown and the old value
                // kept. The attribute records a length of 1 to 12.
                if (this.m_Kontonummer != value) {
					if (value != null) {
						BT_Exception exception = null;
						if (!BT_ST_Kontonummer.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_Kontonummer = value;
                }
            }
        }

        /// <summary>
        /// Bankleitzahl
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Bankleitzahl", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="8", MaxLaenge="8")]
        public string Bankleitzahl
        {
            get {
                return this.m_Bankleitzahl;
            }
            set {
                // Uses the same guard; the attribute records exactly 8 characters, and null skips
                // the check, which is how Initialize can set this to null.
                if (this.m_Bankleitzahl != value) {
					if (value != null) {
						BT_Exception exception = null;
						if (!BT_ST_Bankleitzahl.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_Bankleitzahl = value;
                }
            }
        }

        /// <summary>
        /// Institut
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Institut", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="0", MaxLaenge="60")]
        public string Institut
        {
            get {
                return this.m_Institut;
            }
            set {
                if (this.m_Institut != value) {
					if (value != null) {
						BT_Exception exception = null;
						if (!BT_ST_Text060.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_Institut = value;
                }
            }
        }

        /// <summary>
        /// Kontoinhaber
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Kontoinhaber", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="0", MaxLaenge="30")]
        public string Kontoinhaber
        {
            get {
                return this.m_Kontoinhaber;
            }
            set {
                if (this.m_Kontoinhaber != value) {
					if (value != null) {
						BT_Exception exception = null;
						if (!BT_ST_Text030.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_Kontoinhaber = value;
                }
            }
        }

        /// <summary>
        /// IBAN
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="IBAN", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="22", MaxLaenge="34")]
        public string IBAN
        {
            get {
                return this.m_IBAN;
            }
            set {
                // Checked by BT_ST_IBAN, and the attribute records 22 to 34 characters;
                // InternationaleIBAN, stored in the extension, carries a 0 to 50 range instead.
                if (this.m_IBAN != value) {
					if (value != null) {
						BT_Exception exception = null;
						if (!BT_ST_IBAN.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_IBAN = value;
                }
            }
        }

        /// <summary>
        /// BIC
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="BIC", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="8", MaxLaenge="11")]
        public string BIC
        {
            get {
                return this.m_BIC;
            }
            set {
                // The attribute records a range of 8 to 11 characters, and the actual check is
                // done by BT_ST_BIC.
                if (this.m_BIC != value) {
					if (value != null) {
						BT_Exception exception = null;
						if (!BT_ST_BIC.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_BIC = value;
                }
            }
        }

        /// <summary>
        /// Einzugsermaechtigung
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Einzugsermaechtigung", IsNullable=true)]
        public bool? Einzugsermaechtigung
        {
            get {
                return this.m_Einzugsermaechtigung;
            }
            set {
                this.m_Einzugsermaechtigung = value;
            }
        }

        /// <summary>
        /// Bankverbindungsnummer zur eindeutigen Identifizierung nutzen
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Bankverbindungsnummer", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="0", MaxLaenge="255")]
        public string Bankverbindungsnummer
        {
            get {
                return this.m_Bankverbindungsnummer;
            }
            set {
                // The setter only checks the format with BT_ST_Bankverbindungsnummer and does not
                // test whether another object already uses the same number.
                if (this.m_Bankverbindungsnummer != value) {
					if (value != null) {
						BT_Exception exception = null;
						if (!BT_ST_Bankverbindungsnummer.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_Bankverbindungsnummer = value;
                }
            }
        }

		/// <summary>
		/// Überprüft, ob die Erweiterung BankverbindungErweiterung vorhanden sind,
		/// wenn nicht, erstellt ein neues Erweiterung-Objekt.
		/// </summary>
		[XmlIgnore]
		private BT_BankverbindungErweiterung BankverbindungErweiterung
		{
			get
			{
				// Reading any SEPA property or InternationaleIBAN has a side effect: if no
				// extension exists yet, an empty BT_BankverbindungErweiterung is created and
				// stored in Erweiterung, so even a getter call changes the object.
				if (Erweiterung == null)
				{
					Erweiterung = new BT_BankverbindungErweiterung();
				}
				BT_BankverbindungErweiterung ext = Erweiterung as BT_BankverbindungErweiterung;
				// An extension of another type is passed to ErweiterungUmwandeln for conversion;
				// if that also yields null, the getter throws a BT_Exception naming the actual
				// extension type, so every forwarding property below fails the same way.
				if (ext == null)
				{
					ext = ErweiterungUmwandeln<BT_BankverbindungErweiterung>();
				}
				if (ext == null)
				{
					string fehlerMeldung = string.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new BT_Exception( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, fehlerMeldung));
				}
				return ext;
			}
		}

		/// <summary>
		/// Definiert, ob es sich um ein SEPA-Mandat handelt. 
		/// 
		/// Nur relevant, falls die BankverbindungErweiterung gesetzt sind.
		/// Ansonsten null
		/// </summary>
		[XmlIgnore]
		public bool? SEPAMandat 
		{
			get
			{
				// The getter and the setter both go through BankverbindungErweiterung, so the
				// value lives in the extension object, which is created on first access.
				return BankverbindungErweiterung.SEPAMandat;
			}
			set
			{
				BankverbindungErweiterung.SEPAMandat = value;
			}
		}

		/// <summary>
		/// Definiert ab wann das SEPA - Mandat gültig ist, es gelten die für "DATUM" definierten Vorgaben.
		/// 
		/// Nur relevant, falls die BankverbindungErweiterung gesetzt sind.
		/// Ansonsten null
		/// </summary>
		[XmlIgnore]
		[BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
		public string SEPAMandatGueltigAb
		{
			get
			{
				// This property passes the string to and from the extension unchanged; the pattern
				// attribute records the yyyy-MM-dd shape.
				return BankverbindungErweiterung.SEPAMandatGueltigAb;
			}
			set
			{
				BankverbindungErweiterung.SEPAMandatGueltigAb = value;
			}
		}

		/// <summary>
		/// Nur zu Konvertierungszwecken.
		/// 
		/// Nur relevant, falls die BankverbindungErweiterung gesetzt sind.
		/// Ansonsten null
		/// </summary>
		[XmlIgnore]
		public DateTime? SEPAMandatGueltigAb_DateTime
		{
			get
			{
				// Forwards to the extension's DateTime view; how it relates to the string views is
				// decided inside the extension.
				return BankverbindungErweiterung.SEPAMandatGueltigAb_DateTime;
			}
			set
			{
				BankverbindungErweiterung.SEPAMandatGueltigAb_DateTime = value;
			}
		}

		/// <summary>
		/// Nur zu Konvertierungszwecken.
		/// 
		/// Nur relevant, falls die BankverbindungErweiterung gesetzt sind.
		/// Ansonsten null
		/// </summary>
		[XmlIgnore]
		public string SEPAMandatGueltigAb_Datum
		{
			get
			{
				return BankverbindungErweiterung.SEPAMandatGueltigAb_Datum;
			}
			set
			{
				BankverbindungErweiterung.SEPAMandatGueltigAb_Datum = value;
			}
		}

		/// <summary>
		/// Internationale IBAN, länger als der SWIFT-Standard.
		/// 
		/// Nur relevant, falls die BankverbindungErweiterung gesetzt sind.
		/// Ansonsten null
		/// </summary>
		[XmlIgnore]
		[BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public string InternationaleIBAN
		{
			get
			{
				// Forwarded to the extension; the attribute records a range of 0 to 50 characters,
				// wider than the 22 to 34 of the IBAN property.
				return BankverbindungErweiterung.InternationaleIBAN;
			}
			set
			{
				BankverbindungErweiterung.InternationaleIBAN = value;
			}
		}

		/// <summary>
		/// Initialisiert die embryonalen Daten.
		/// </summary>
		public override void Initialize()
		{
			// Each assignment runs the setter checks; the three null assignments meet the
			// unchanged-value guard and stay empty. Bankverbindung stays null, and no extension
			// property is touched, so Initialize creates no extension object.
			this.Kontonummer=@"Test";
			this.Bankleitzahl=null;
			this.Institut=@"Test";
			this.Kontoinhaber=@"Test";
			this.IBAN=null;
			this.BIC=null;
			// False rather than null, so the element is written with a value instead of as nil.
			this.Einzugsermaechtigung=false;
			this.Bankverbindungsnummer=@"Test";
		}
    }
}
