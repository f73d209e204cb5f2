/*
 * Holds a motor vehicle contract for the BiPRO analysis namespace, built on the composite
 * contract, with premiums, deductibles, vehicle keys, registration dates and additional covers,
 * all serialized as XML and data contract members. Amount and licence plate setters validate
 * non-null new values before storing them and throw without changing the field when validation
 * fails. Each of the two registration dates lives in one nullable DateTime field and is exposed
 * three ways: the raw DateTime, a yyyy-MM-dd string used for serialization and a dd.MM.yyyy string
 * for German input and display. The Ist… predicates classify the contract by the inherited ArtID
 * category.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// KfzVertrag
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "KfzVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_KfzVertrag : BT_KompositVertrag
	{
		#region Definition KfzVertrag

		/// <summary>
		/// BeitragHaftpflicht
		/// </summary>
		[XmlIgnore]
		private System.Nullable<decimal> m_BeitragHaftpflicht;

		/// <summary>
		/// BeitragKasko
		/// </summary>
		[XmlIgnore]
		private System.Nullable<decimal> m_BeitragKasko;

		/// <summary>
		/// Kennzeichen
		/// </summary>
		[XmlIgnore]
		private string m_Kennzeichen;

		/// <summary>
		/// SelbstbeteiligungTK
		/// </summary>
		[XmlIgnore]
		private System.Nullable<decimal> m_SelbstbeteiligungTK;

		/// <summary>
		/// SelbstbeteiligungVK
		/// </summary>
		[XmlIgnore]
		private System.Nullable<decimal> m_SelbstbeteiligungVK;

		/// <summary>
		/// Jahresfahrleistung
		/// </summary>
		[XmlIgnore]
		private System.Nullable<int> m_Jahresfahrleistung;

		/// <summary>
		/// ErstzulassungDurchVN_DateTime
		/// </summary>
		[XmlIgnore]
		private System.Nullable<DateTime> m_ErstzulassungDurchVN_DateTime;

		/// <summary>
		/// Herstellerschluessel
		/// </summary>
		[XmlIgnore]
		private string m_Herstellerschluessel;

		/// <summary>
		/// Typschluessel
		/// </summary>
		[XmlIgnore]
		private string m_Typschluessel;

		/// <summary>
		/// SFKlasseKasko
		/// </summary>
		[XmlIgnore]
				private BT_EnumSFKlasseKFVBasis m_SFKlasseKasko;
		
		/// <summary>
		/// SFKlasseHaftpflicht
		/// </summary>
		[XmlIgnore]
				private BT_EnumSFKlasseKHBasis m_SFKlasseHaftpflicht;
		
		/// <summary>
		/// Erstzulassung_DateTime
		/// </summary>
		[XmlIgnore]
		private System.Nullable<DateTime> m_Erstzulassung_DateTime;

		/// <summary>
		/// ZusatzVersicherung
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_EnumKfzZusatzVersicherungBasis> m_ZusatzVersicherung;
		
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor der Klasse BT_KfzVertrag
		/// </summary>
		public BT_KfzVertrag()
		{
		}

		/// <summary>
		/// Konstruktor der Klasse BT_KfzVertrag
		/// </summary>
		/// <param name="_initFlag">Struktur wird mit Beispielhaften Anfangswerten belegt</param>
		public BT_KfzVertrag(bool _initFlag) : base(_initFlag)
		{
			// The base constructor's own Initialize call already dispatches to this override
			// because Initialize is virtual, so with the flag set this method runs a second time;
			// its assignments give the same state when repeated.
			if (_initFlag) { Initialize(); };
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Angaben zum Beitrag
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable = true, ElementName = "BeitragHaftpflicht", Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2",MaxWert="9999999999.99")]
		public System.Nullable<decimal> BeitragHaftpflicht
		{
			get{return this.m_BeitragHaftpflicht;}
			set
			{
				// Validation runs only for a value that differs from the stored one and is not
				// null: setting 1.99 twice validates once, and setting null clears the premium
				// without any check.
				if (((this.m_BeitragHaftpflicht != value) && (value != null)))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception _exception;
					// On failure the exception produced by IsValid is thrown, and since the
					// assignment comes afterwards the previous premium is kept.
					if (!BT_ST_Betrag.IsValid(value, out _exception))
					{
						throw _exception;
					}
				}
				this.m_BeitragHaftpflicht = value;
			}
		}

		/// <summary>
		/// Beitrag des Kasko-Deckungsanteils
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "BeitragKasko", Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2",MaxWert="9999999999.99")]
		public System.Nullable<decimal> BeitragKasko
		{
			get{return this.m_BeitragKasko;}
			set
			{
				// Same rule as BeitragHaftpflicht: unchanged or null values skip the check, and
				// null clears the field.
				if (((this.m_BeitragKasko != value) && (value != null)))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception _exception;
					if (!BT_ST_Betrag.IsValid(value, out _exception))
					{
						throw _exception;
					}
				}
				this.m_BeitragKasko = value;
			}
		}

		/// <summary>
		/// Angaben zum Objekt
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false, ElementName = "Kennzeichen", Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255",MinLaenge="0")]
		public string Kennzeichen
		{
			get{return this.m_Kennzeichen;}
			set
			{
				// The licence plate is checked with the 255-character text rule; null bypasses the
				// check and clears the plate.
				if (((this.m_Kennzeichen != value) && (value != null)))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception _exception;
					if (!BT_ST_Text255.IsValid(value, out _exception))
					{
						throw _exception;
					}
				}
				this.m_Kennzeichen = value;
			}
		}

		/// <summary>
		/// SelbstbeteiligungTK
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "SelbstbeteiligungTK", Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2",MaxWert="9999999999.99")]
		public System.Nullable<decimal> SelbstbeteiligungTK
		{
			get{return this.m_SelbstbeteiligungTK;}
			set
			{
				// Validated like the other amounts; a rejected value leaves the old deductible in
				// place.
				if (((this.m_SelbstbeteiligungTK != value) && (value != null)))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception _exception;
					if (!BT_ST_Betrag.IsValid(value, out _exception))
					{
						throw _exception;
					}
				}
				this.m_SelbstbeteiligungTK = value;
			}
		}

		/// <summary>
		/// SelbstbeteiligungVK
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "SelbstbeteiligungVK", Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2",MaxWert="9999999999.99")]
		public System.Nullable<decimal> SelbstbeteiligungVK
		{
			get{return this.m_SelbstbeteiligungVK;}
			set
			{
				// Same amount validation as SelbstbeteiligungTK, applied to the second deductible.
				if (((this.m_SelbstbeteiligungVK != value) && (value != null)))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception _exception;
					if (!BT_ST_Betrag.IsValid(value, out _exception))
					{
						throw _exception;
					}
				}
				this.m_SelbstbeteiligungVK = value;
			}
		}

		/// <summary>
		/// Jahresfahrleistung
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "Jahresfahrleistung", Namespace = "http://www.bipro.net/namespace/analyse")]
		public int? Jahresfahrleistung
		{
			get{return this.m_Jahresfahrleistung;}
			// Unlike the amounts, the mileage is stored without any check, so zero or negative
			// values are accepted.
			set{this.m_Jahresfahrleistung = value;}
		}

		/// <summary>
		/// Erstzulassung das erste Mal auf VN	default: yyyy-mm-dd
		/// </summary>
		[XmlIgnore]
		public DateTime? ErstzulassungDurchVN_DateTime
		{
			// Shares its backing field with ErstzulassungDurchVN and ErstzulassungDurchVN_Datum,
			// so setting the DateTime here changes both string views at once.
			get{return this.m_ErstzulassungDurchVN_DateTime;}
			set{this.m_ErstzulassungDurchVN_DateTime = value;}
		}

		/// <summary>
		/// Erstzulassung das erste Mal auf VN
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false, ElementName = "ErstzulassungDurchVN", Namespace = "http://www.bipro.net/namespace/analyse")]
		public string ErstzulassungDurchVN
		{
			// The stored date is formatted without time, for example 1 January 2000 becomes
			// "2000-01-01"; with no date the getter returns null, and because IsNullable is false
			// the XmlSerializer then omits the element.
			get{if (this.m_ErstzulassungDurchVN_DateTime != null){return this.m_ErstzulassungDurchVN_DateTime.Value.ToString("yyyy-MM-dd");  }else{return null;}}
			// A null string is ignored and leaves the stored date as it was; to clear the date,
			// assign null through ErstzulassungDurchVN_DateTime.
			set{if (value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception _exception;
					// The string must first pass the BT_ST_Datum format check, whose exception is
					// thrown as is when it fails.
					if (!BT_ST_Datum.IsValid(value, out _exception))
					{
						throw _exception;
					}
					DateTime timevalue;
					// Parsing here uses the current thread culture, unlike the _Datum setter,
					// which fixes the German culture.
					if (DateTime.TryParse(value, out timevalue))
					{
						this.m_ErstzulassungDurchVN_DateTime = timevalue;
						return;
					}
					// Reached only when the format check passed but parsing still failed; the
					// error message comes from the shared message factory as an error-type
					// message.
					throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));			
				}
			}
		}

		/// <summary>
		/// Erstzulassung das erste Mal auf VN 	Angabe des ersten Zulassungsdatums (Neuzulassung) des Fahrzeugs auf den Versicherungsnehmer.
		/// </summary>
		[XmlIgnore]
		public string ErstzulassungDurchVN_Datum
		{
			// Gives the German display form, for example 1 January 2000 becomes "01.01.2000", or
			// null when no date is stored.
			get{if (this.m_ErstzulassungDurchVN_DateTime != null){return this.m_ErstzulassungDurchVN_DateTime.Value.ToString("dd.MM.yyyy");  }else{return null;}}
			set
			{
				// The pattern is not anchored and its dots match any character, so "01-01-2000" or
				// a longer text containing such a sequence also passes; the German parse below
				// makes the final decision.
				System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				// A null or non-matching string is ignored silently and the date stays
				// unchanged.
				if (value != null && re.IsMatch(value))
				{				
				DateTime timevalue;
				// Parsing uses the German culture, so "01.03.2005" is read as 1 March regardless
				// of the current culture.
				if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out timevalue))
					{
						this.m_ErstzulassungDurchVN_DateTime = timevalue;
						return;
					}
					// Thrown when the string fits the pattern but is no valid date, for example
					// "39.19.2000", which matches digit by digit but has neither day 39 nor month
					// 19.
					throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));			
				}			
			}
		}

		/// <summary>
		/// Herstellerschluessel
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false, ElementName = "Herstellerschluessel", Namespace = "http://www.bipro.net/namespace/analyse")]
		public string Herstellerschluessel
		{
			get{return this.m_Herstellerschluessel;}
			// Stored without validation, unlike Kennzeichen.
			set{this.m_Herstellerschluessel = value;}
		}

		/// <summary>
		/// Verkehrsrechtlicher Typschlüssel zum Produkt (Nummer „Zu 2.2 oder 2.3“ der Zulassungsbescheinigung).
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false, ElementName = "Typschluessel", Namespace = "http://www.bipro.net/namespace/analyse")]
		public string Typschluessel
		{
			get{return this.m_Typschluessel;}
			// Also stored without validation.
			set{this.m_Typschluessel = value;}
		}

		/// <summary>
		/// SFKlasseKasko
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "SFKlasseKasko", Namespace = "http://www.bipro.net/namespace/analyse")]
		public BT_EnumSFKlasseKFVBasis SFKlasseKasko
		{
			get{return this.m_SFKlasseKasko;}
			set{this.m_SFKlasseKasko = value;}
		}

		/// <summary>
		/// SFKlasseHaftpflicht
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "SFKlasseHaftpflicht", Namespace = "http://www.bipro.net/namespace/analyse")]
		public BT_EnumSFKlasseKHBasis SFKlasseHaftpflicht
		{
			get{return this.m_SFKlasseHaftpflicht;}
			set{this.m_SFKlasseHaftpflicht = value;}
		}

		/// <summary>
		/// Aktuelle Erstzulassung des Fahrzeugs	default: yyyy-mm-dd
		/// </summary>
		[XmlIgnore]
		public DateTime? Erstzulassung_DateTime
		{
			// Backing store for the current registration date, shared with Erstzulassung and
			// Erstzulassung_Datum in the same three-view pattern as the VN date.
			get{return this.m_Erstzulassung_DateTime;}
			set{this.m_Erstzulassung_DateTime = value;}
		}

		/// <summary>
		/// Aktuelle Erstzulassung des Fahrzeugs
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false, ElementName = "Erstzulassung", Namespace = "http://www.bipro.net/namespace/analyse")]
		public string Erstzulassung
		{
			get{if (this.m_Erstzulassung_DateTime != null){return this.m_Erstzulassung_DateTime.Value.ToString("yyyy-MM-dd");  }else{return null;}}
			// As with ErstzulassungDurchVN, a null string is a no-op and the current date remains.
			set{if (value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception _exception;
					if (!BT_ST_Datum.IsValid(value, out _exception))
					{
						throw _exception;
					}
					DateTime timevalue;
					if (DateTime.TryParse(value, out timevalue))
					{
						this.m_Erstzulassung_DateTime = timevalue;
						return;
					}
					throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));			
				}
			}
		}

		/// <summary>
		/// Aktuelle Erstzulassung des Fahrzeugs
		/// </summary>
		[XmlIgnore]
		public string Erstzulassung_Datum
		{
			get{if (this.m_Erstzulassung_DateTime != null){return this.m_Erstzulassung_DateTime.Value.ToString("dd.MM.yyyy");  }else{return null;}}
			set
			{
				// Same loose dd.MM.yyyy pattern as ErstzulassungDurchVN_Datum: a null or
				// non-matching value leaves the date unchanged, and a match that fails the German
				// parse throws.
				System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				if (value != null && re.IsMatch(value))
				{				
				DateTime timevalue;
				if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out timevalue))
					{
						this.m_Erstzulassung_DateTime = timevalue;
						return;
					}
					throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));			
				}			
			}
		}

		/// <summary>
		/// Weitere Vereinbarungssachverhalte in einem Vertrag geregelt
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false, ElementName = "ZusatzVersicherung", Namespace = "http://www.bipro.net/namespace/analyse")]
		public BT_List<BT_EnumKfzZusatzVersicherungBasis> ZusatzVersicherung
		{
			// The list is created on first read, so the getter never returns null, even after null
			// was assigned; the XmlSerializer can therefore add items to it directly during
			// deserialization.
			get { if (this.m_ZusatzVersicherung == null) { this.m_ZusatzVersicherung = new BT_List<BT_EnumKfzZusatzVersicherungBasis>(); }; return this.m_ZusatzVersicherung;}
			set{this.m_ZusatzVersicherung = value;}
		}
		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert das Objekt mit Testwerten
		/// </summary>
		public override void Initialize()
		{
			// Test values go through the validating setters, so they must satisfy the same rules
			// as real input; 1.99 has two decimal places.
			this.Kennzeichen = "Test";
			this.SelbstbeteiligungTK = 1.99M;
			this.SelbstbeteiligungVK = 1.99M;
			this.BeitragHaftpflicht = 1.99M;
			this.BeitragKasko = 1.99M;
			this.Jahresfahrleistung = 1;
			// Dates are assigned through the DateTime properties, which skips string parsing and
			// its culture dependence.
			this.ErstzulassungDurchVN_DateTime = new DateTime(2000, 1, 1, 0, 0, 0);
			this.Herstellerschluessel = "Test";
			this.Typschluessel = "Test";
			this.Erstzulassung_DateTime = new DateTime(2000, 1, 1, 0, 0, 0);
		}


		/// <summary>
		/// Prüft, ob Haftpflicht/Teilkasko/Vollkasko
		/// </summary>
		/// <returns>True, wenn Haftpflicht/Teilkasko/Vollkasko</returns>
		public bool IstHaftpflichtTeilkaskoVollkasko()
		{
			// ArtID is nullable and null equals none of these constants, so every Ist… predicate
			// returns false while no category is set.
			if (this.ArtID == BT_ST_RisikoSparte.KFZHaftpflichtVollkasko)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.MopedHaftpflichtVollkasko)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko)
				return true;
			return false;
		}


		/// <summary>
		/// Prüft, ob Haftpflicht/Teilkasko
		/// </summary>
		/// <returns>True, wenn Haftpflicht/Teilkasko</returns>
		public bool IstHaftpflichtTeilkasko()
		{
			// Covers the same four vehicle groups as IstHaftpflichtTeilkaskoVollkasko, each in its
			// liability-plus-partial-cover variant.
			if (this.ArtID == BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko)
				return true;
			return false;
		}


		/// <summary>
		/// Prüft, ob Haftpflicht
		/// </summary>
		/// <returns>True, wenn Haftpflicht</returns>
		public bool IstHaftpflicht()
		{
			// Only the pure liability categories count here; a contract with added cover matches
			// one of the two predicates above instead.
			if (this.ArtID == BT_ST_RisikoSparte.KFZHaftpflicht)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.MopedHaftpflicht)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.MotorradHaftpflicht)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.OldtimerHaftpflicht)
				return true;
			return false;
		}


		/// <summary>
		/// Prüft, ob Moped.
		/// </summary>
		/// <returns>True, wenn Moped</returns>
		public bool IstMoped()
		{
			// Cuts across the other predicates: each Moped category also makes exactly one of
			// IstHaftpflicht, IstHaftpflichtTeilkasko or IstHaftpflichtTeilkaskoVollkasko return
			// true.
			if (this.ArtID == BT_ST_RisikoSparte.MopedHaftpflicht)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.MopedHaftpflichtVollkasko)
				return true;
			return false;
		}


		#endregion
	} // End Class BT_KfzVertrag
} // End Namespace SYRIVO.Net.DM.Bipro.Analyse
