/*
 * Holds a set of health-insurance transfer amounts and two dates as a serializable data object,
 * and checks each value as it is assigned. Each date lives in one nullable DateTime field shared
 * by three properties: the raw value, an ISO yyyy-MM-dd string that XML and data-contract
 * serialization write, and a German dd.MM.yyyy string. Setting any one of them therefore changes
 * the other two. Amount setters run a shared amount check before storing. SonstigerAbzug is kept
 * outside this class's fields, in an extension object created on first use. The bool constructor
 * with true fills placeholder values through Initialize.
 */
#pragma warning disable 1591

using System;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	/// <summary>
	/// Serialized as UebertragungswertKranken in the kranken namespace. The private m_ fields are
	/// marked XmlIgnore, so only the public properties below carry data, each under its own element
	/// name.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Xml.Serialization.XmlType(TypeName = "UebertragungswertKranken", Namespace = "http://www.bipro.net/namespace/kranken")]
	public class BT_UebertragungswertKranken : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		
		/// <summary>
		/// Shared backing value for Datum_DateTime, Datum and Datum_Datum. Null means no date, and
		/// then both string views return null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		private System.DateTime? m_Datum_DateTime;

		[global::System.Xml.Serialization.XmlIgnore()]
		private decimal? m_Hoehe;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private decimal? m_SubstitutiveKVAusNeubestand;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private decimal? m_MittelAusGZNeubestand;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private decimal? m_BeitragsstabilisierendEingesetztNeubestand;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private decimal? m_SubstitutiveKVAusAltbestand;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private decimal? m_MittelAusGZAltbestand;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private decimal? m_BeitragsstabilisierendEingesetztAltbestand;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_HistorischerVerlauf? m_HistorischerVerlauf;
		
		/// <summary>
		/// Shared backing value for BeginndatumSBStufe_DateTime, BeginndatumSBStufe and
		/// BeginndatumSBStufe_Datum, handled exactly like m_Datum_DateTime.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		private System.DateTime? m_BeginndatumSBStufe_DateTime;

		[global::System.Xml.Serialization.XmlIgnore()]
		private decimal? m_HoeheSBStufe;

		/// <summary>
		/// Leaves every field null. XmlSerializer needs a public parameterless constructor to
		/// rebuild the object when reading XML.
		/// </summary>
		public BT_UebertragungswertKranken() 
		{
		}

		/// <summary>
		/// The base constructor runs first. Initialize then fills the placeholder values only when
		/// the flag is true; with false every field stays null.
		/// </summary>
		public BT_UebertragungswertKranken(bool _initFlag) : base (_initFlag) 
		{
			if (_initFlag) 
				this.Initialize();
		}
		
		[global::System.Xml.Serialization.XmlIgnore()]
		public System.DateTime? Datum_DateTime
		{
			get
			{
				return this.m_Datum_DateTime;
			}
			set
			{
				this.m_Datum_DateTime = value;
			}
		}
		
		/// <summary>
		/// Serialized form of the date. Because IsNullable is false, XmlSerializer leaves the Datum
		/// element out entirely when the getter returns null.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "Datum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		public string Datum
		{
			get
			{
				if(m_Datum_DateTime.HasValue)
		        {
		            DateTime _dateval = m_Datum_DateTime.Value;
		            // Drops the time part, so 15 March 2021 14:30 is written as 2021-03-15.
		            return m_Datum_DateTime.Value.ToString("yyyy-MM-dd");
		        }
		        return null;
			}
			set
			{
			    // Assigning null is ignored, so the stored date cannot be cleared through this
			    // property; Datum_DateTime can clear it.
			    if (value != null)
			    {
		            global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
	                // The shared date check runs first, and its own exception is thrown unchanged.
	                // Only text it accepts reaches the parse below.
	                if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out exception)) throw exception;
		            DateTime _dateval;
		            // Parses with the current culture. A string such as 2021-03-15 becomes 15
		            // March 2021 at midnight.
		            if (DateTime.TryParse(value, out _dateval))
		            {
		                m_Datum_DateTime = _dateval;
		            }
			        else
		            {
		                // Raised when the date check accepts the text but DateTime cannot parse
		                // it. The message text comes from the resource FalschesDatumsFormat.
		                throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(global::SYRIVO.Net.Global.BT_Singleton<global::SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, global::SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
		            }
			    }
			}
		}
		
		/// <summary>
		/// XmlIgnore: a second string view of m_Datum_DateTime that is never serialized.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		public string Datum_Datum
		{
			get
			{
				if(m_Datum_DateTime.HasValue)
		        {
		            DateTime _dateval = m_Datum_DateTime.Value;
		            // Returns the same stored date in German order, so 15 March 2021 comes back as
		            // 15.03.2021.
		            return m_Datum_DateTime.Value.ToString("dd.MM.yyyy");
		        }
		        return null;
			}
			set
			{
			    System.Text.RegularExpressions.Regex _regEx = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
			    // A null value is ignored, as in the Datum setter.
			    if (value != null && _regEx.IsMatch(value))
			    {
		            DateTime _dateval;
		            // Parsed with the de-DE culture whatever the current culture is, so 03.04.2021
		            // means 3 April. Text that matches the pattern but is no real date, such as
		            // 31.02.2021, falls through to the else branch and throws.
		            if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _dateval))
		            {
		                m_Datum_DateTime = _dateval;
		            }
			        else
		            {
		                // Reached only when the text matches the pattern but de-DE parsing fails.
		                // It raises the same FalschesDatumsFormat message as Datum.
		                throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(global::SYRIVO.Net.Global.BT_Singleton<global::SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, global::SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
		            }
			    }
			}
		}
		
		/// <summary>
		/// BT_ValidAttribute records 9999999999.99 and two decimal places as metadata; the setter's
		/// own check is BT_ST_Betrag.IsValid. With IsNullable true, a null amount is written as a
		/// nil element rather than left out. Every amount property below follows this same pattern.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "Hoehe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? Hoehe
		{
			get
			{
				return this.m_Hoehe;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				// The check runs only when the new value differs from the stored one and is not
				// null. Re-assigning the current value never throws, and assigning null clears the
				// amount without a check. On failure the exception supplied by IsValid is thrown
				// and the old value is kept.
				if (this.m_Hoehe != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception))
					throw exception;
				this.m_Hoehe = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "SubstitutiveKVAusNeubestand", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? SubstitutiveKVAusNeubestand
		{
			get
			{
				return this.m_SubstitutiveKVAusNeubestand;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				if (this.m_SubstitutiveKVAusNeubestand != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception))
					throw exception;
				this.m_SubstitutiveKVAusNeubestand = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "MittelAusGZNeubestand", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? MittelAusGZNeubestand
		{
			get
			{
				return this.m_MittelAusGZNeubestand;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				if (this.m_MittelAusGZNeubestand != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception))
					throw exception;
				this.m_MittelAusGZNeubestand = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "BeitragsstabilisierendEingesetztNeubestand", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? BeitragsstabilisierendEingesetztNeubestand
		{
			get
			{
				return this.m_BeitragsstabilisierendEingesetztNeubestand;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				if (this.m_BeitragsstabilisierendEingesetztNeubestand != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception))
					throw exception;
				this.m_BeitragsstabilisierendEingesetztNeubestand = value;
			}
		}
		
		/// <summary>
		/// The Altbestand amounts mirror the three Neubestand properties above, with the same
		/// change-only check and recorded limits.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "SubstitutiveKVAusAltbestand", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? SubstitutiveKVAusAltbestand
		{
			get
			{
				return this.m_SubstitutiveKVAusAltbestand;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				if (this.m_SubstitutiveKVAusAltbestand != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception))
					throw exception;
				this.m_SubstitutiveKVAusAltbestand = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "MittelAusGZAltbestand", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? MittelAusGZAltbestand
		{
			get
			{
				return this.m_MittelAusGZAltbestand;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				if (this.m_MittelAusGZAltbestand != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception))
					throw exception;
				this.m_MittelAusGZAltbestand = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "BeitragsstabilisierendEingesetztAltbestand", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? BeitragsstabilisierendEingesetztAltbestand
		{
			get
			{
				return this.m_BeitragsstabilisierendEingesetztAltbestand;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				if (this.m_BeitragsstabilisierendEingesetztAltbestand != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception))
					throw exception;
				this.m_BeitragsstabilisierendEingesetztAltbestand = value;
			}
		}
		
		/// <summary>
		/// Has no value check and is not set by Initialize, so it stays null unless assigned.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "HistorischerVerlauf", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_HistorischerVerlauf? HistorischerVerlauf
		{
			get
			{
				return this.m_HistorischerVerlauf;
			}
			set
			{
				this.m_HistorischerVerlauf = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnore()]
		public System.DateTime? BeginndatumSBStufe_DateTime
		{
			get
			{
				return this.m_BeginndatumSBStufe_DateTime;
			}
			set
			{
				this.m_BeginndatumSBStufe_DateTime = value;
			}
		}
		
		/// <summary>
		/// The second date uses the same ISO handling as Datum: null is ignored on set, and the
		/// element is omitted when no date is stored.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "BeginndatumSBStufe", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		public string BeginndatumSBStufe
		{
			get
			{
				if(m_BeginndatumSBStufe_DateTime.HasValue)
		        {
		            DateTime _dateval = m_BeginndatumSBStufe_DateTime.Value;
		            return m_BeginndatumSBStufe_DateTime.Value.ToString("yyyy-MM-dd");
		        }
		        return null;
			}
			set
			{
			    if (value != null)
			    {
		            global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
	                if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out exception)) throw exception;
		            DateTime _dateval;
		            if (DateTime.TryParse(value, out _dateval))
		            {
		                m_BeginndatumSBStufe_DateTime = _dateval;
		            }
			        else
		            {
		                throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(global::SYRIVO.Net.Global.BT_Singleton<global::SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, global::SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
		            }
			    }
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnore()]
		public string BeginndatumSBStufe_Datum
		{
			get
			{
				if(m_BeginndatumSBStufe_DateTime.HasValue)
		        {
		            DateTime _dateval = m_BeginndatumSBStufe_DateTime.Value;
		            return m_BeginndatumSBStufe_DateTime.Value.ToString("dd.MM.yyyy");
		        }
		        return null;
			}
			set
			{
			    // Same loose, unanchored pattern as Datum_Datum; non-matching input and null are
			    // dropped silently.
			    System.Text.RegularExpressions.Regex _regEx = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
			    if (value != null && _regEx.IsMatch(value))
			    {
		            DateTime _dateval;
		            // Parses with de-DE as in Datum_Datum. For example, 01.07.2022 becomes 1 July
		            // 2022, which BeginndatumSBStufe then writes as 2022-07-01.
		            if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _dateval))
		            {
		                m_BeginndatumSBStufe_DateTime = _dateval;
		            }
			        else
		            {
		                throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(global::SYRIVO.Net.Global.BT_Singleton<global::SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, global::SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
		            }
			    }
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "HoeheSBStufe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? HoeheSBStufe
		{
			get
			{
				return this.m_HoeheSBStufe;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				// Uses the same change-only, non-null amount check as Hoehe.
				if (this.m_HoeheSBStufe != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exception))
					throw exception;
				this.m_HoeheSBStufe = value;
			}
		}

		/// <summary>
		/// Returns the extension object that holds values this class has no field for. If
		/// Erweiterung is null, a new extension of this type is created and stored first, so even
		/// reading SonstigerAbzug attaches one. An Erweiterung of another type is passed to
		/// ErweiterungUmwandeln. If that yields null, a BT_Exception is thrown whose
		/// FalscheErweiterung message names the type actually found.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
        private SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswertKrankenErweiterung UebertragungswertKrankenErweiterung
		{
			get
			{
				if (this.Erweiterung == null)
					this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswertKrankenErweiterung();

				SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswertKrankenErweiterung erweiterung = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswertKrankenErweiterung;

				if (erweiterung == null)
				{
					erweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswertKrankenErweiterung>();
				}

				if (erweiterung == null)
				{
					string message = string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, message));
				}
				return erweiterung;
			}
		}

		/// <summary>
		/// XmlIgnore keeps this out of this class's own elements. The value is read and written
		/// through the extension object, and this setter does no check of its own.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? SonstigerAbzug
		{
			get
			{
				return this.UebertragungswertKrankenErweiterung.SonstigerAbzug;
			}
			set
			{
				this.UebertragungswertKrankenErweiterung.SonstigerAbzug = value;
			}
		}

		/// <summary>
		/// Sets every date to 1 January 2000 and every amount to 1.99. The amounts go through their
		/// setters, so on a fresh object each one runs the BT_ST_Betrag check. The dates are set
		/// through the _DateTime properties and skip the string checks. HistorischerVerlauf and
		/// SonstigerAbzug are left unset, so no extension object is created here.
		/// </summary>
		public override void Initialize()
		{
			this.Datum_DateTime = new DateTime(2000, 1, 1);
			this.Hoehe = 1.99M;
			this.SubstitutiveKVAusNeubestand = 1.99M;
			this.MittelAusGZNeubestand = 1.99M;
			this.BeitragsstabilisierendEingesetztNeubestand = 1.99M;
			this.SubstitutiveKVAusAltbestand = 1.99M;
			this.MittelAusGZAltbestand = 1.99M;
			this.BeitragsstabilisierendEingesetztAltbestand = 1.99M;
			this.BeginndatumSBStufe_DateTime = new DateTime(2000, 1, 1);
			this.HoeheSBStufe = 1.99M;
		}
	}
}

#pragma warning restore 1591
