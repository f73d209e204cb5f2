/*
 * Holds one identity document of a partner as a serializable data object, with a type, issuing
 * authority, number, issue date and expiry date. Each string setter checks its value with a
 * matching BT_ST_* validator and throws the BT_Exception that the validator returns on failure.
 * Each date is stored once as a nullable DateTime and exposed three ways: the raw DateTime, an ISO
 * yyyy-MM-dd string that is the serialized element, and a dd.MM.yyyy string used only for
 * conversion. All three views read and write the same field. The bool constructor fills test
 * values through Initialize after the base constructor has run.
 */
namespace SYRIVO.Net.DM.Bipro.Partner {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    /// <summary>
    /// Ausweis
    /// </summary>
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/partner", TypeName="Ausweis")]
    [Serializable()]
    public class BT_Ausweis : BT_Objekt
    {
        /// <summary>
        /// Null means no type is given; because the public property is marked IsNullable=true,
        /// XmlSerializer writes a null value as a nil element instead of omitting it.
        /// </summary>
        [XmlIgnore()]
        private BT_ST_Ausweistyp? m_Ausweistyp;

        [XmlIgnore()]
        private string m_AusstellendeBehoerde;

        /// <summary>
        /// This is the only store for the issue date: Austellungsdatum, Austellungsdatum_Datum and
        /// Austellungsdatum_DateTime all read and write it, so setting one view changes what the
        /// other two return.
        /// </summary>
        [XmlIgnore()]
        private DateTime? m_Austellungsdatum_DateTime;

        [XmlIgnore()]
        private string m_Ausweisnummer;

        [XmlIgnore()]
        private DateTime? m_GueltigBis_DateTime;

        

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_Ausweis() 
            : base()
        {
        }

		/// <summary>
		/// Konstruktor, mit der Moeglichkeit der BT_Ausweis-Klasse embryonalen Daten einzubetten.
		/// </summary>
		/// <param name="_initFlag">
		/// Flag für embryonale Daten:
		/// 
		/// True=setze mit embryonale Daten in BT_Ausweis
		/// False= keine Initialisierung.
		/// </param>
		public BT_Ausweis(bool _initFlag)
            : base(_initFlag)
        {
			// Test values are applied only on request, and only after the base constructor has
			// finished; with false, every field of this class starts as null.
			if (_initFlag)
			{
				this.Initialize();
			}
		}

        /// <summary>
        /// Ausweistyp
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Ausweistyp", IsNullable=true)]
        public BT_ST_Ausweistyp? Ausweistyp
        {
            get {
                return this.m_Ausweistyp;
            }
            set {
                this.m_Ausweistyp = value;
            }
        }

        /// <summary>
        /// Ausstellende Behoerde
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="AusstellendeBehoerde", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="0", MaxLaenge="80")]
        public string AusstellendeBehoerde
        {
            get {
                return this.m_AusstellendeBehoerde;
            }
            set {
                // Assigning the current value returns early, so re-assigning the same string skips
                // validation; null is stored without any check, and since the element is not
                // nullable, XmlSerializer then leaves AusstellendeBehoerde out.
                if (this.m_AusstellendeBehoerde != value) {
					if (value != null) {
						BT_Exception exception = null;
						// IsValid reports failure through its out parameter; throwing that
						// exception means the assignment below is never reached, so the old value
						// stays in place.
						if (!BT_ST_Text080.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_AusstellendeBehoerde = value;
                }
            }
        }

        /// <summary>
        /// Austellungsdatum_DateTime
        /// </summary>
        [XmlIgnore()]
        public DateTime? Austellungsdatum_DateTime
        {
            get {
                return this.m_Austellungsdatum_DateTime;
            }
            set {
                this.m_Austellungsdatum_DateTime = value;
            }
        }

        /// <summary>
        /// Austellungsdatum
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Austellungsdatum", IsNullable=false)]
        public string Austellungsdatum
        {
            get {
				// This is the serialized form: the stored date is written as yyyy-MM-dd, so any
				// time of day is dropped, and with no date the getter returns null and the element
				// is omitted.
				if(m_Austellungsdatum_DateTime.HasValue)
				{
					DateTime datetime=m_Austellungsdatum_DateTime.Value;
					return datetime.ToString("yyyy-MM-dd");
				}
				return null;
            }
            set {
				// Null is ignored here rather than clearing the date, so this setter cannot reset
				// the value; assigning null to Austellungsdatum_DateTime is the way to clear it.
				if(value!=null)
				{
			        BT_Exception exception = null;
					// BT_ST_Datum checks the format first, and only a value it accepts reaches
					// TryParse, which uses the current culture; a value that passes the check but
					// fails parsing throws the date-format error.
					if (!BT_ST_Datum.IsValid(value,out exception)) 
					{
						throw exception;
					}
			        System.DateTime date_XXX = new System.DateTime();
					if(System.DateTime.TryParse(value,out date_XXX))
					{
						this.m_Austellungsdatum_DateTime = date_XXX;
					}
					else
					{
						throw new BT_Exception( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,Properties.Resources.FalschesDatumsFormat));
					}
				}
            }
        }

        /// <summary>
        /// Austellungsdatum_Datum nur zu Konvertierungszwecken.
        /// </summary>
        [XmlIgnore()]
        public string Austellungsdatum_Datum
        {
            get
            {
				// Returns the same stored date in day.month.year order, as a two-digit day, a
				// two-digit month and a four-digit year separated by dots.
				if(m_Austellungsdatum_DateTime.HasValue)
				{
					DateTime datetime=m_Austellungsdatum_DateTime.Value;
					return datetime.ToString("dd.MM.yyyy");
				}
				return null;
            }
            set
            {
				System.Text.RegularExpressions.Regex regex_date;
				// The pattern is not anchored and fixes only digit positions, so a value passes if
				// any part of it has two digits, any character, two digits, any character and four
				// digits; day and month ranges are left to the parse below.
				regex_date = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
			    
			    // A null or non-matching value is ignored without an exception and the stored date
			    // stays as it was.
			    if(value != null && regex_date.IsMatch(value))
			    {
			        System.DateTime date_XXX = new System.DateTime ();
					// Parsing reads the day.month.year order with the German culture. A
					// matching but unparsable value, such as day 39, throws the date-format error.
					if(System.DateTime.TryParse(value,System.Globalization.CultureInfo.GetCultureInfo("de-DE"),System.Globalization.DateTimeStyles.None,out date_XXX))
					{
						this.m_Austellungsdatum_DateTime = date_XXX;
					}
					else
					{
						throw new BT_Exception( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
					}
				}
            }
        }

        /// <summary>
        /// Ausweisnummer
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="Ausweisnummer", IsNullable=false)]
        [BT_ValidAttribute(MinLaenge="0", MaxLaenge="30")]
        public string Ausweisnummer
        {
            get {
                return this.m_Ausweisnummer;
            }
            set {
                // Follows the same guard as AusstellendeBehoerde, with BT_ST_Text030 as the check;
                // the attribute records a length range of 0 to 30.
                if (this.m_Ausweisnummer != value) {
					if (value != null) {
						BT_Exception exception = null;
						if (!BT_ST_Text030.IsValid(value,out exception)) {
							throw exception;
						}
					}
					this.m_Ausweisnummer = value;
                }
            }
        }

        /// <summary>
        /// GueltigBis_DateTime
        /// </summary>
        [XmlIgnore()]
        public DateTime? GueltigBis_DateTime
        {
            get {
                return this.m_GueltigBis_DateTime;
            }
            set {
                this.m_GueltigBis_DateTime = value;
            }
        }

        /// <summary>
        /// GueltigBis
        /// </summary>
        [DataMemberAttribute()]
        [XmlElementAttribute(Namespace="http://www.bipro.net/namespace/partner", ElementName="GueltigBis", IsNullable=false)]
        public string GueltigBis
        {
            get {
				// Expiry date in ISO form, built from the same field as GueltigBis_DateTime;
				// returns null, and so omits the element, when no date is stored.
				if(m_GueltigBis_DateTime.HasValue)
				{
					DateTime datetime=m_GueltigBis_DateTime.Value;
					return datetime.ToString("yyyy-MM-dd");
				}
				return null;
            }
            set {
				// As with Austellungsdatum, null leaves the stored expiry date unchanged, and a
				// value rejected by BT_ST_Datum or by TryParse throws.
				if(value!=null)
				{
			        BT_Exception exception = null;
					if (!BT_ST_Datum.IsValid(value,out exception)) 
					{
						throw exception;
					}
			        System.DateTime date_XXX = new System.DateTime();
					if(System.DateTime.TryParse(value,out date_XXX))
					{
						this.m_GueltigBis_DateTime = date_XXX;
					}
					else
					{
						throw new BT_Exception( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,Properties.Resources.FalschesDatumsFormat));
					}
				}
            }
        }

        /// <summary>
        /// GueltigBis_Datum nur zu Konvertierungszwecken.
        /// </summary>
        [XmlIgnore()]
        public string GueltigBis_Datum
        {
            get
            {
				if(m_GueltigBis_DateTime.HasValue)
				{
					DateTime datetime=m_GueltigBis_DateTime.Value;
					return datetime.ToString("dd.MM.yyyy");
				}
				return null;
            }
            set
            {
				System.Text.RegularExpressions.Regex regex_date;
				regex_date = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
			    
			    // A non-matching or null value is dropped without an error; a matching value is
			    // parsed with the German culture, and a parse failure throws the date-format
			    // error.
			    if(value != null && regex_date.IsMatch(value))
			    {
			        System.DateTime date_XXX = new System.DateTime ();
					if(System.DateTime.TryParse(value,System.Globalization.CultureInfo.GetCultureInfo("de-DE"),System.Globalization.DateTimeStyles.None,out date_XXX))
					{
						this.m_GueltigBis_DateTime = date_XXX;
					}
					else
					{
						throw new BT_Exception( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
					}
				}
            }
        }

		/// <summary>
		/// Initialisiert die embryonalen Daten.
		/// </summary>
		public override void Initialize()
		{
			// String values go through the validating setters, while both dates are set through
			// the DateTime properties, which skips string parsing; Ausweistyp is left null.
			this.AusstellendeBehoerde=@"Test";
			this.Austellungsdatum_DateTime=new DateTime(2000,01,01);
			this.Ausweisnummer=@"Test";
			this.GueltigBis_DateTime=new DateTime(2000,01,01);
		}
    }
}
