#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// PflegeBedarfDaten
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "PflegeBedarfDaten", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_PflegeBedarfDaten : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
	
		#region Private Felder
	
		/// <summary>
		/// Dauer der Pflegebedürftigkeit (48 Monate = 4 Jahre)
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<int>
			m_DauerPflegebeduerftigkeit
			= default(System.Nullable<int>);
	
		/// <summary>
		/// In welchem Bundesland wird hauptsächlich gepflegt
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland>
			m_PflegeBundesland
			= default(System.Nullable<global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland>);
	
		/// <summary>
		/// Von der Rechnerseite empfohlener Beitrag. Eventuelle Zulagen werden bereits abgezogen.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal>
			m_EmpfohlenerBeitrag
			= default(System.Nullable<decimal>);
	
		#endregion // Private Felder
	
		#region Konstruktoren

		public BT_PflegeBedarfDaten()
			: base()
		{
		}

		public BT_PflegeBedarfDaten(bool _initFlag)
			: base(_initFlag)
		{
			// This runs after the base constructor with the same flag has finished, so Initialize
			// sees a fully built base part. The parameterless constructor skips it, and all
			// nullable members stay null, as for XML or data contract deserialization.
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Eigenschaften
		
		/// <summary>
		/// Dauer der Pflegebedürftigkeit (48 Monate = 4 Jahre)
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "DauerPflegebeduerftigkeit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<int>
			DauerPflegebeduerftigkeit
		{
			get
			{
				return this.m_DauerPflegebeduerftigkeit;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_DauerPflegebeduerftigkeit = value;
					
			}
		}
		
		/// <summary>
		/// In welchem Bundesland wird hauptsächlich gepflegt
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "PflegeBundesland", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland>
			PflegeBundesland
		{
			get
			{
				return this.m_PflegeBundesland;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_PflegeBundesland = value;
					
			}
		}
		
		/// <summary>
		/// Von der Rechnerseite empfohlener Beitrag. Eventuelle Zulagen werden bereits abgezogen.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "EmpfohlenerBeitrag", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<decimal>
			EmpfohlenerBeitrag
		{
			get
			{
				return this.m_EmpfohlenerBeitrag;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_EmpfohlenerBeitrag = value;
					
			}
		}
	
		#endregion // Eigenschaften
	
		#region Factory		
	
		/// <summary>
		/// Fills test defaults only for the members declared here. base.Initialize is not called,
		/// so inherited members keep whatever the base constructor left in them. PflegeBundesland
		/// is left null.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

			// This is a test default of 1, not a realistic duration. The setter stores any int,
			// including zero and negatives.
			this.DauerPflegebeduerftigkeit = 1;

			// new decimal(199, 0, 0, false, 2) is the integer 199 with a scale of 2, which is
			// 1.99. The same test amount is used in the other classes of this namespace.
			this.EmpfohlenerBeitrag = new decimal(199, 0, 0, false, 2);
		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// KinderZulage
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "KinderZulage", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_KinderZulage : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
	{
	
		#region Private Felder
	
		/// <summary>
		/// Wie hoch ist die Zulage?
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal>
			m_Betrag
			= default(System.Nullable<decimal>);
	
		/// <summary>
		/// Bei TRUE muss der Berechnungswert der Zulage bei der BIPRO Analyse vom als Beitrag hinterlegten Eigenbetrag abgezogen werden
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool>
			m_AlsEigenbeitrag
			= default(System.Nullable<bool>);
	
		#endregion // Private Felder
	
		#region Konstruktoren

		public BT_KinderZulage()
			: base()
		{
		}

		public BT_KinderZulage(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Eigenschaften
		
		#region Betrag
		
		/// <summary>
		/// Wie hoch ist die Zulage?
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "Betrag", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]		
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public System.Nullable<decimal>
			Betrag
		{
			get
			{
				return this.m_Betrag;	
				
			}
			set
			{
				// Validation is skipped for null and for a value equal to the stored one, so null
				// always clears the amount without a check. A rejected value throws before
				// assignment and leaves the old amount in place.
				if(this.m_Betrag != value && value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
	
					// BT_ST_Betrag decides the range, matching the BT_ValidAttribute of at most 2
					// decimals and 9999999999.99. For example, 1.999 or 10000000000 would throw
					// here.
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out validResult))
						throw validResult;
				}
	
				this.m_Betrag = value;
			}
		}
		
		#endregion //Betrag
		
		/// <summary>
		/// Bei TRUE muss der Berechnungswert der Zulage bei der BIPRO Analyse vom als Beitrag hinterlegten Eigenbetrag abgezogen werden
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "AlsEigenbeitrag", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<bool>
			AlsEigenbeitrag
		{
			get
			{
				return this.m_AlsEigenbeitrag;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_AlsEigenbeitrag = value;
					
			}
		}
	
		#endregion // Eigenschaften
	
		#region Factory		
	
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

			// Goes through the validating setter, so the default 1.99 must itself pass
			// BT_ST_Betrag.
			this.Betrag = new decimal(199, 0, 0, false, 2);

			// false is set explicitly, so the XML carries AlsEigenbeitrag=false instead of a nil
			// element.
			this.AlsEigenbeitrag = false;
		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// KapitalVertrag
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "KapitalVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_KapitalVertrag : BT_BestehenderVertrag
	{
	
		#region Private Felder
	
		/// <summary>
		/// Welche Leistung wird fällig (Abläufe)?
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Anlageform>
			m_ArtID
			= default(System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Anlageform>);
	
		/// <summary>
		/// <para type="description">Prüfung Individuelle Zahlweise</para><para type="hinweis">Individuelle Zahlweise: individuelle Berechnungsgrundlage pro Policierung im Gesamtvertrag; z.B.: Hauptversicherung halbjährlich, Zusatzversicherung monatlich; Berufsständische, die z.B. in Hauptversicherung vierteljährlich einzahlen und Zusatzversicherung monatlich einzahlen.</para><para type="schnittstelle">Reservierter Name: IndividuelleZahlweise</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool>
			m_IndividuelleZahlweise
			= default(System.Nullable<bool>);
	
		#endregion // Private Felder
	
		#region Konstruktoren

		public BT_KapitalVertrag()
			: base()
		{
		}

		public BT_KapitalVertrag(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Eigenschaften
		
		/// <summary>
		/// Welche Leistung wird fällig (Abläufe)?
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Anlageform>
			ArtID
		{
			get
			{
				return this.m_ArtID;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_ArtID = value;
					
			}
		}
		
		/// <summary>
		/// <para type="description">Prüfung Individuelle Zahlweise</para><para type="hinweis">Individuelle Zahlweise: individuelle Berechnungsgrundlage pro Policierung im Gesamtvertrag; z.B.: Hauptversicherung halbjährlich, Zusatzversicherung monatlich; Berufsständische, die z.B. in Hauptversicherung vierteljährlich einzahlen und Zusatzversicherung monatlich einzahlen.</para><para type="schnittstelle">Reservierter Name: IndividuelleZahlweise</para>
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "IndividuelleZahlweise", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<bool>
			IndividuelleZahlweise
		{
			get
			{
				return this.m_IndividuelleZahlweise;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_IndividuelleZahlweise = value;
					
			}
		}
	
		#endregion // Eigenschaften
	
		#region Factory		
	
		/// <summary>
		/// Only IndividuelleZahlweise gets a default. ArtID stays null, and base.Initialize is not
		/// called.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

			// The explicit false makes the element serialize as false rather than nil.
			this.IndividuelleZahlweise = false;
		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// ZustaendigeFamilienkasse
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "ZustaendigeFamilienkasse", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_ZustaendigeFamilienkasse : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
	{

		#region Konstruktoren

		public BT_ZustaendigeFamilienkasse()
			: base()
		{
		}

		public BT_ZustaendigeFamilienkasse(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Factory		
	
		/// <summary>
		/// Sets nothing. The override exists only so that the _initFlag constructor has a defined
		/// Initialize to call.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// VersichertesObjekt
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "VersichertesObjekt", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_VersichertesObjekt : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstandsrolle
	{

		#region Konstruktoren

		public BT_VersichertesObjekt()
			: base()
		{
		}

		public BT_VersichertesObjekt(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Factory		
	
		/// <summary>
		/// Sets nothing. Members of the base class are not defaulted here.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// Folgetermin
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "Folgetermin", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_Folgetermin : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
	
		#region Private Felder
	
		/// <summary>
		/// Datum des Folgetermins
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<System.DateTime>
			m_Datum_DateTime
			= default(System.Nullable<System.DateTime>);
	
		/// <summary>
		/// Uhrzeit des Folgetermins
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<System.DateTime>
			m_Uhrzeit_DateTime
			= default(System.Nullable<System.DateTime>);
	
		/// <summary>
		/// Thema des Folgetermins (Wann können wir nächstes mal telefonieren). Nur intern pflegebar.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private string @m_Thema;

		/// <summary>
		/// <para type="description">Einstellung, ob eine Erninnerung an ein Termin geschickt werden soll. Mögliche Werte: Nein, Erinnerung als E-Mail. Weitere Werte ggf. später möglich (SMS, Serienbrief)</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_TerminErinnerung>
			m_TerminErinnerung
			= default(System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_TerminErinnerung>);
	
		#endregion // Private Felder
	
		#region Konstruktoren

		public BT_Folgetermin()
			: base()
		{
		}

		public BT_Folgetermin(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Eigenschaften
		
		#region Datum
		
		/// <summary>
		/// Interne Eigenschaft m_Datum_DateTime
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public System.Nullable<System.DateTime> Datum_DateTime
		{
			// Raw date without any format check. Initialize writes through here, so its defaults
			// bypass BT_ST_Datum validation.
			get { return this.m_Datum_DateTime; }
			set { this.m_Datum_DateTime = value; }
		}
	
		/// <summary>
		/// Datum des Folgetermins
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "Datum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]		
		public string Datum
		{
			get
			{
				// The wire format is always yyyy-MM-dd, so any time part of the stored DateTime is
				// dropped. For example, 2000-01-01 00:00 gives "2000-01-01".
				if (this.@m_Datum_DateTime != null)
					return this.@m_Datum_DateTime.Value.ToString(@"yyyy-MM-dd");
				else
					return null;	
				
			}
			set
			{
				// A null value is ignored and does not clear the stored date. Only Datum_DateTime
				// = null clears it.
				if(value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
						
					// The text must first pass BT_ST_Datum. Only then is it parsed, with the
					// current culture.
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out validResult))
						throw validResult;	
						
					System.DateTime tryResult;
					tryResult = System.DateTime.MinValue;				
						
					// DateTime.TryParse uses the current thread culture. A string that passes
					// BT_ST_Datum but cannot be parsed raises FalschesDatumsFormat, and the stored
					// date stays unchanged.
					if (System.DateTime.TryParse(value, out tryResult))
						@m_Datum_DateTime = tryResult;
					else
						throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
				}
			}
		}
		
		/// <summary>
		/// Interne öffentliche Eigenschaft Datum_Datum
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string Datum_Datum
		{
			get
			{
				// Display format dd.MM.yyyy, so 2000-01-01 gives "01.01.2000". The dots in a
				// custom format string are literal.
				if (this.@m_Datum_DateTime != null)
					return this.@m_Datum_DateTime.Value.ToString(@"dd.MM.yyyy");
				else
					return null;					
			}
			set
			{
				// The pattern is not anchored, and '.' matches any character. So a string merely
				// containing something like 12-05-2020 matches, and the later TryParse decides.
				System.Text.RegularExpressions.Regex regEx_00_00_0000 = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				
				// A null value or one that does not match is silently ignored, and the stored date
				// is kept.
				if (value != null && regEx_00_00_0000.IsMatch(value))
				{
					System.DateTime tryResult;
					tryResult = System.DateTime.MinValue;			
				
					// Parsed with the German culture, so dd.MM.yyyy is read day-first whatever
					// the thread culture.
					if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tryResult))
						@m_Datum_DateTime = tryResult;
					else
						throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
				}
			}
		}
		#endregion //Datum
		
		#region Uhrzeit
		/// <summary>
		/// Interne Eigenschaft m_Uhrzeit_DateTime
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public System.Nullable<System.DateTime> Uhrzeit_DateTime
		{
			// Raw value without validation. Initialize sets it directly.
			get { return this.m_Uhrzeit_DateTime; }
			set { this.m_Uhrzeit_DateTime = value; }
		}
		
		/// <summary>
		/// Uhrzeit des Folgetermins
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "Uhrzeit", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]		
		public string
			Uhrzeit
		{
			get
			{
				// The 'T' is copied literally, and ':' is replaced by the culture's time
				// separator. 2000-01-01 00:00 gives "2000-01-01T00:00". Seconds are dropped.
				if (this.@m_Uhrzeit_DateTime != null)
					return this.@m_Uhrzeit_DateTime.Value.ToString(@"yyyy-MM-ddTHH:mm");
				else
					return null;		
				
			}
			set
			{
				// A null value is ignored and leaves the stored time as it was.
				if(value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
						
					// BT_ST_DatumZeit checks the combined date-time text before parsing. A failure
					// throws its own exception, not FalschesDatumZeitFormat.
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DatumZeit.IsValid(value, out validResult))
						throw validResult;	
						
					System.DateTime tryResult;
					tryResult = System.DateTime.MinValue;				
						
					// The full date and time are kept from the parsed string. An unparsable string
					// raises FalschesDatumZeitFormat and leaves the old value.
					if (System.DateTime.TryParse(value, out tryResult))
						@m_Uhrzeit_DateTime = tryResult;
					else
						throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumZeitFormat));
				}
			}
		}
		
		/// <summary>
		/// Interne öffentliche Eigenschaft Uhrzeit_Datum
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string Uhrzeit_Datum
		{
			get
			{
				// Display form dd.MM.yyyyTHH:mm, so 2000-01-01 00:00 gives "01.01.2000T00:00".
				if (this.@m_Uhrzeit_DateTime != null)
					return this.@m_Uhrzeit_DateTime.Value.ToString(@"dd.MM.yyyyTHH:mm");
				else
					return null;					
			}
			set
			{
				// The same date-only pattern as Datum_Datum is used, and it is not anchored. Any
				// time part after the date is accepted or rejected by TryParse alone.
				System.Text.RegularExpressions.Regex regEx_00_00_0000 = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				
				// A null or non-matching value is ignored without error.
				if (value != null && regEx_00_00_0000.IsMatch(value))
				{
					System.DateTime tryResult;
					tryResult = System.DateTime.MinValue;			
				
					// DateTime.TryParse may not read the literal 'T' produced by the getter of
					// this property. If it fails, FalschesDatumZeitFormat is thrown.
					if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tryResult))
						@m_Uhrzeit_DateTime = tryResult;
					else
						throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumZeitFormat));
				}
			}
		}
		#endregion //Uhrzeit
		
		/// <summary>
		/// Thema des Folgetermins (Wann können wir nächstes mal telefonieren). Nur intern pflegebar.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "Thema", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]		
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		public string
			Thema
		{
			get
			{
				return this.@m_Thema;	
				
			}
			set
			{
				// Null and unchanged values skip the check. Null is stored as is, even though the
				// XML element is declared IsNullable = false.
				if(this.m_Thema != value && value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
	
					// BT_ST_Text255 enforces the 0 to 255 length from BT_ValidAttribute. A longer
					// text throws, and the old Thema stays.
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out validResult))
						throw validResult;
				}
	
				this.@m_Thema = value;
			}
		}
		
		/// <summary>
		/// <para type="description">Einstellung, ob eine Erninnerung an ein Termin geschickt werden soll. Mögliche Werte: Nein, Erinnerung als E-Mail. Weitere Werte ggf. später möglich (SMS, Serienbrief)</para>
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "TerminErinnerung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_TerminErinnerung>
			TerminErinnerung
		{
			get
			{
				return this.m_TerminErinnerung;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_TerminErinnerung = value;
					
			}
		}
	
		#endregion // Eigenschaften
	
		#region Factory		
	
		/// <summary>
		/// Date and time both default to 2000-01-01 00:00 and bypass the string validators.
		/// TerminErinnerung stays null.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

			this.Datum_DateTime = new System.DateTime(2000, 1, 1);
		
			this.Uhrzeit_DateTime = new System.DateTime(2000, 1, 1);
		
			// Goes through the Text255 check, so the default must stay within 255 characters.
			this.Thema = "Test";
		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// BuVertrag
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "BuVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_BuVertrag : BT_LebenVertrag
	{

		#region Konstruktoren

		public BT_BuVertrag()
			: base()
		{
		}

		public BT_BuVertrag(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Factory		
	
		/// <summary>
		/// Sets nothing, and BT_LebenVertrag.Initialize is not called from here.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// RisikoVertrag
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "RisikoVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_RisikoVertrag : BT_LebenVertrag
	{
	
		#region Private Felder
	
		/// <summary>
		/// Art des Risikolebensvertrags (z.B. abschnittsweise fallend/steigend/gleichbleibend)
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_RisikoArt>
			m_RisikoArt
			= default(System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_RisikoArt>);
	
		#endregion // Private Felder
	
		#region Konstruktoren

		public BT_RisikoVertrag()
			: base()
		{
		}

		public BT_RisikoVertrag(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Eigenschaften
		
		/// <summary>
		/// Art des Risikolebensvertrags (z.B. abschnittsweise fallend/steigend/gleichbleibend)
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "RisikoArt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_RisikoArt>
			RisikoArt
		{
			get
			{
				return this.m_RisikoArt;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_RisikoArt = value;
					
			}
		}
	
		#endregion // Eigenschaften
	
		#region Factory		
	
		/// <summary>
		/// Sets nothing. RisikoArt stays null after initialization.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// Teilanalyse
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "Teilanalyse", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_Teilanalyse : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
	
		#region Private Felder
	
		/// <summary>
		/// <para type="description">Art der Teilanalyse. Hier handelt es sich um Kompaktanalyse (Schnellcheck) oder standardisierte Erfassung als zwei Alternativen der Analyse</para><para type="hinweis">Mögliche Werte: BU, Erwerbsunfähigkeit, Krankentagegeld, Krankenpflege, Krankenvoll, KFZ, Rechtsschutz, Privathaftpflicht, Hausrat, Wohngebäude</para><para type="schnittstelle">Reservierter Name: ArtID</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_TeilanalyseArt>
			m_ArtID
			= default(System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_TeilanalyseArt>);
	
		/// <summary>
		/// <para type="description">Teilanalyse wurde zumindest begonnen</para><para type="hinweis">entspricht dem Wert TRUE im VU-Status, wenn im Datenpaket gemappt</para><para type="schnittstelle">Reservierter Name: Begonnen</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool>
			m_Erfassung
			= default(System.Nullable<bool>);
	
		/// <summary>
		/// <para type="description">Teilanalyse ist abgeschlossen</para><para type="hinweis">entspricht dem Wert FALSE im VU-Status, wenn im Datenpaket gemappt</para><para type="schnittstelle">Reservierter Name: SchnellCheck</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool>
			m_SchnellCheck
			= default(System.Nullable<bool>);
	
		#endregion // Private Felder
	
		#region Konstruktoren

		public BT_Teilanalyse()
			: base()
		{
		}

		public BT_Teilanalyse(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Eigenschaften
		
		/// <summary>
		/// <para type="description">Art der Teilanalyse. Hier handelt es sich um Kompaktanalyse (Schnellcheck) oder standardisierte Erfassung als zwei Alternativen der Analyse</para><para type="hinweis">Mögliche Werte: BU, Erwerbsunfähigkeit, Krankentagegeld, Krankenpflege, Krankenvoll, KFZ, Rechtsschutz, Privathaftpflicht, Hausrat, Wohngebäude</para><para type="schnittstelle">Reservierter Name: ArtID</para>
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<global::SYRIVO.Net.DM.Bipro.Analyse.BT_ST_TeilanalyseArt>
			ArtID
		{
			get
			{
				return this.m_ArtID;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_ArtID = value;
					
			}
		}
		
		/// <summary>
		/// <para type="description">Teilanalyse wurde zumindest begonnen</para><para type="hinweis">entspricht dem Wert TRUE im VU-Status, wenn im Datenpaket gemappt</para><para type="schnittstelle">Reservierter Name: Begonnen</para>
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "Erfassung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<bool>
			Erfassung
		{
			get
			{
				return this.m_Erfassung;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_Erfassung = value;
					
			}
		}
		
		/// <summary>
		/// <para type="description">Teilanalyse ist abgeschlossen</para><para type="hinweis">entspricht dem Wert FALSE im VU-Status, wenn im Datenpaket gemappt</para><para type="schnittstelle">Reservierter Name: SchnellCheck</para>
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "SchnellCheck", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<bool>
			SchnellCheck
		{
			get
			{
				return this.m_SchnellCheck;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_SchnellCheck = value;
					
			}
		}
	
		#endregion // Eigenschaften
	
		#region Factory		
	
		/// <summary>
		/// ArtID is left null. Only the two flags get false.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

			// Erfassung serializes under the element name Erfassung, even though the documented
			// reserved name is Begonnen.
			this.Erfassung = false;
		
			this.SchnellCheck = false;
		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// GewuenschterVertragLeistung
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "GewuenschterVertragLeistung", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_GewuenschterVertragLeistung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
	
		#region Private Felder
	
		/// <summary>
		/// Welche Altersrente wird garantiert?
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal>
			m_GarantierteMtlAltersrente
			= default(System.Nullable<decimal>);
	
		/// <summary>
		/// Welche Altersrente inkl. Überschüsse wird gewünscht
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal>
			m_GesamteMtlAltersrente
			= default(System.Nullable<decimal>);
	
		/// <summary>
		/// Welche Kapitalleistung wird garantiert?
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal>
			m_GarantierteKapitalabfindung
			= default(System.Nullable<decimal>);
	
		/// <summary>
		/// Welche Kapitalleistung inkl. Überschüsse wird gewünscht
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal>
			m_GesamteKapitalabfindung
			= default(System.Nullable<decimal>);
	
		/// <summary>
		/// Welche BU Rente wird garantiert?
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal>
			m_GarantierteMtlBuRente
			= default(System.Nullable<decimal>);
	
		/// <summary>
		/// Welche BU Rente inkl. Überschüsse wird gewünscht
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal>
			m_GesamteMtlBuRente
			= default(System.Nullable<decimal>);
	
		#endregion // Private Felder
	
		#region Konstruktoren

		public BT_GewuenschterVertragLeistung()
			: base()
		{
		}

		public BT_GewuenschterVertragLeistung(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Eigenschaften
		
		#region GarantierteMtlAltersrente
		
		/// <summary>
		/// Welche Altersrente wird garantiert?
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "GarantierteMtlAltersrente", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]		
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public System.Nullable<decimal>
			GarantierteMtlAltersrente
		{
			get
			{
				return this.m_GarantierteMtlAltersrente;	
				
			}
			set
			{
				// This follows the same rule as every amount here: null and the stored value skip
				// validation. Anything else must pass BT_ST_Betrag or throw before assignment.
				if(this.m_GarantierteMtlAltersrente != value && value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
	
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out validResult))
						throw validResult;
				}
	
				this.m_GarantierteMtlAltersrente = value;
			}
		}
		
		#endregion //GarantierteMtlAltersrente
		
		#region GesamteMtlAltersrente
		
		/// <summary>
		/// Welche Altersrente inkl. Überschüsse wird gewünscht
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "GesamteMtlAltersrente", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]		
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public System.Nullable<decimal>
			GesamteMtlAltersrente
		{
			get
			{
				return this.m_GesamteMtlAltersrente;	
				
			}
			set
			{
				if(this.m_GesamteMtlAltersrente != value && value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
	
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out validResult))
						throw validResult;
				}
	
				this.m_GesamteMtlAltersrente = value;
			}
		}
		
		#endregion //GesamteMtlAltersrente
		
		#region GarantierteKapitalabfindung
		
		/// <summary>
		/// Welche Kapitalleistung wird garantiert?
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "GarantierteKapitalabfindung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]		
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public System.Nullable<decimal>
			GarantierteKapitalabfindung
		{
			get
			{
				return this.m_GarantierteKapitalabfindung;	
				
			}
			set
			{
				if(this.m_GarantierteKapitalabfindung != value && value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
	
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out validResult))
						throw validResult;
				}
	
				this.m_GarantierteKapitalabfindung = value;
			}
		}
		
		#endregion //GarantierteKapitalabfindung
		
		#region GesamteKapitalabfindung
		
		/// <summary>
		/// Welche Kapitalleistung inkl. Überschüsse wird gewünscht
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "GesamteKapitalabfindung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]		
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public System.Nullable<decimal>
			GesamteKapitalabfindung
		{
			get
			{
				return this.m_GesamteKapitalabfindung;	
				
			}
			set
			{
				if(this.m_GesamteKapitalabfindung != value && value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
	
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out validResult))
						throw validResult;
				}
	
				this.m_GesamteKapitalabfindung = value;
			}
		}
		
		#endregion //GesamteKapitalabfindung
		
		#region GarantierteMtlBuRente
		
		/// <summary>
		/// Welche BU Rente wird garantiert?
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "GarantierteMtlBuRente", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]		
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public System.Nullable<decimal>
			GarantierteMtlBuRente
		{
			get
			{
				return this.m_GarantierteMtlBuRente;	
				
			}
			set
			{
				if(this.m_GarantierteMtlBuRente != value && value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
	
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out validResult))
						throw validResult;
				}
	
				this.m_GarantierteMtlBuRente = value;
			}
		}
		
		#endregion //GarantierteMtlBuRente
		
		#region GesamteMtlBuRente
		
		/// <summary>
		/// Welche BU Rente inkl. Überschüsse wird gewünscht
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "GesamteMtlBuRente", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]		
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public System.Nullable<decimal>
			GesamteMtlBuRente
		{
			get
			{
				return this.m_GesamteMtlBuRente;	
				
			}
			set
			{
				if(this.m_GesamteMtlBuRente != value && value != null)
				{
					global::SYRIVO.Net.Global.Meldung.BT_Exception validResult;
	
					if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out validResult))
						throw validResult;
				}
	
				this.m_GesamteMtlBuRente = value;
			}
		}
		
		#endregion //GesamteMtlBuRente
		
	
		#endregion // Eigenschaften
	
		#region Factory		
	
		/// <summary>
		/// All six amounts go through their validating setters, in declaration order. If one threw,
		/// the amounts before it would already be set. Each default is 1.99.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

			// 199 with a scale of 2 gives 1.99, which is within 2 decimals and below
			// 9999999999.99.
			this.GarantierteMtlAltersrente = new decimal(199, 0, 0, false, 2);
		
			this.GesamteMtlAltersrente = new decimal(199, 0, 0, false, 2);
		
			this.GarantierteKapitalabfindung = new decimal(199, 0, 0, false, 2);
		
			this.GesamteKapitalabfindung = new decimal(199, 0, 0, false, 2);
		
			this.GarantierteMtlBuRente = new decimal(199, 0, 0, false, 2);
		
			this.GesamteMtlBuRente = new decimal(199, 0, 0, false, 2);
		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// PrivatHaftpflichtVertrag
	/// </summary>
	[System.Serializable, System.Runtime.Serialization.DataContractAttribute(), System.Xml.Serialization.XmlType(TypeName = "PrivatHaftpflichtVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_PrivatHaftpflichtVertrag : BT_KompositVertrag
	{
	
		#region Private Felder
	
		/// <summary>
		/// Versicherung ist in der Versicherungssumme enthalten
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool>
			m_DeliktunfaehigeKinder
			= default(System.Nullable<bool>);
	
		/// <summary>
		/// Versicherung ist in der Versicherungssumme enthalten
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool>
			m_Mietsachschaeden
			= default(System.Nullable<bool>);
	
		/// <summary>
		/// Versicherung ist in der Versicherungssumme enthalten
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<bool>
			m_Schluesselverlust
			= default(System.Nullable<bool>);
	
		#endregion // Private Felder
	
		#region Konstruktoren

		public BT_PrivatHaftpflichtVertrag()
			: base()
		{
		}

		public BT_PrivatHaftpflichtVertrag(bool _initFlag)
			: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
		
		#endregion // Konstruktoren
	
		#region Eigenschaften
		
		/// <summary>
		/// Versicherung ist in der Versicherungssumme enthalten
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "DeliktunfaehigeKinder", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<bool>
			DeliktunfaehigeKinder
		{
			get
			{
				return this.m_DeliktunfaehigeKinder;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_DeliktunfaehigeKinder = value;
					
			}
		}
		
		/// <summary>
		/// Versicherung ist in der Versicherungssumme enthalten
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "Mietsachschaeden", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<bool>
			Mietsachschaeden
		{
			get
			{
				return this.m_Mietsachschaeden;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_Mietsachschaeden = value;
					
			}
		}
		
		/// <summary>
		/// Versicherung ist in der Versicherungssumme enthalten
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElement(ElementName = "Schluesselverlust", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]	
		public System.Nullable<bool>
			Schluesselverlust
		{
			get
			{
				return this.m_Schluesselverlust;	
				
			}
			set
			{
				// Kein Limit hinterlegt
	
				this.m_Schluesselverlust = value;
					
			}
		}
	
		#endregion // Eigenschaften
	
		#region Factory		
	
		/// <summary>
		/// The three cover flags default to false, not null, so they appear as explicit false in
		/// the XML.
		/// </summary>
		public override void Initialize()
		{
		
			#region Basis
		
			#endregion // Basis
	
			#region Generiert

			this.DeliktunfaehigeKinder = false;
		
			this.Mietsachschaeden = false;
		
			this.Schluesselverlust = false;
		
			#endregion // Generiert	
	
		}
		
		#endregion // Factory
	
	}
}

#pragma warning restore 1591
