using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// Überschussbeteiligung eines Versicherungsvertrags
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName="TopUeberschuss", Namespace="http://services.versicherer.example/bipro/leben")]
	public class BT_TopUeberschuss : BT_Objekt
	{


		/// <summary>
		/// Parameterless constructor for serializers; it leaves all fields unset.
		/// </summary>
		public BT_TopUeberschuss() : base()
		{
		}

		/// <summary>
		/// Passing true fills the object with default test values after the base constructor has
		/// run; false leaves every field at null or default.
		/// </summary>
		public BT_TopUeberschuss(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}

		[XmlIgnore()]
		private bool? m_Ablaufmanagement = null;
		/// <summary>
		/// Flag, ob Ablaufmanagement vereinbart ist.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "Ablaufmanagement", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public bool? Ablaufmanagement
		{
			get { return m_Ablaufmanagement; }
			set
			{
				m_Ablaufmanagement = value;
			}
		}

		[XmlIgnore()]
		private decimal? m_FondsHochrechnungszins = null;
		/// <summary>
		/// Für ab im Jahr 2013 zugesagte vollfondsgebundene Tarife gilt, dass der Überschuss des prognostischen Teils in den Vertrag investiert wird. Als Überschussverwendungsart ist in diesen Fällen Fondsaktivkapitalerhöhung vorgesehen (wenn zum Tarif zulässig). Daher ist hier der Höchstrechnungszins einzutragen.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "FondsHochrechnungszins", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public decimal? FondsHochrechnungszins
		{
			get { return m_FondsHochrechnungszins; }
			set
			{
				m_FondsHochrechnungszins = value;
			}
		}

		[XmlIgnore()]
		private bool? m_InvestBonusErlaubt = null;
		/// <summary>
		/// Flag, ob Invest-Bonus erlaubt ist.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "InvestBonusErlaubt", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public bool? InvestBonusErlaubt
		{
			get { return m_InvestBonusErlaubt; }
			set
			{
				m_InvestBonusErlaubt = value;
			}
		}

		[XmlIgnore()]
		private decimal? m_InvestBonusHochrechnungszins = null;
		/// <summary>
		/// Höchstrechnungszins des investbezogenen Teils der Forwardzusage
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "InvestBonusHochrechnungszins", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public decimal? InvestBonusHochrechnungszins
		{
			get { return m_InvestBonusHochrechnungszins; }
			set
			{
				m_InvestBonusHochrechnungszins = value;
			}
		}

		[XmlIgnore()]
		private decimal? m_KonzeptHochrechnungszins = null;
		/// <summary>
		/// Für ab 2014 zugesagte Tarife gilt, dass der Überschuss des prognostischen Teils in den Vertrag investiert wird. Als Überschussverwendungsart ist in diesen FällenAktivkapitalerhöhung vorgesehen (wenn der Tarif überschussberechtigt ist). Daher ist hier der Höchsrechnuingszins einzutragen.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "KonzeptHochrechnungszins", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public decimal? KonzeptHochrechnungszins
		{
			get { return m_KonzeptHochrechnungszins; }
			set
			{
				m_KonzeptHochrechnungszins = value;
			}
		}

		[XmlIgnore()]
		private bool? m_UeberschussErlaubt = null;
		/// <summary>
		/// Flag, ob Überschuss erlaubt ist.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "UeberschussErlaubt", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public bool? UeberschussErlaubt
		{
			get { return m_UeberschussErlaubt; }
			set
			{
				m_UeberschussErlaubt = value;
			}
		}

		[XmlIgnore()]
		private BT_EnumUeberschussverwendungBasis m_UeberschussverwendungNachLeistung;
		/// <summary>
		/// Überschussverwendung bei Ableben, Pflege, Kapital am Ende
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "UeberschussverwendungNachLeistung", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public BT_EnumUeberschussverwendungBasis UeberschussverwendungNachLeistung
		{
			get { return m_UeberschussverwendungNachLeistung; }
			set
			{
				m_UeberschussverwendungNachLeistung = value;
			}
		}

		[XmlIgnore()]
		private BT_FondsPortfolio m_Investmentanlage;
		/// <summary>
		/// Portfolio der Investmentanlage
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "Investmentanlage", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public BT_FondsPortfolio Investmentanlage
		{
			get { return m_Investmentanlage; }
			set
			{
				m_Investmentanlage = value;
			}
		}

		[XmlIgnore()]
		private BT_FondsPortfolio m_ProfiAuswahlDepot;
		/// <summary>
		/// Portfolio im Profi-Auswahl Depot
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "ProfiAuswahlDepot", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public BT_FondsPortfolio ProfiAuswahlDepot
		{
			get { return m_ProfiAuswahlDepot; }
			set
			{
				m_ProfiAuswahlDepot = value;
			}
		}

		[XmlIgnore()]
		private BT_FondsPortfolio m_Garantiefond;
		/// <summary>
		/// Portfolio des Garantiefonds
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "Garantiefond", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public BT_FondsPortfolio Garantiefond
		{
			get { return m_Garantiefond; }
			set
			{
				m_Garantiefond = value;
			}
		}

		[XmlIgnore()]
		private decimal? m_HoechstandsicherungOptimumGarant = null;
		/// <summary>
		/// Höchstandsicherung bei Optimum Garant in % des Ist-Fondswertes zum Ermittlungszeitpunkt
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "HoechstandsicherungOptimumGarant", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public decimal? HoechstandsicherungOptimumGarant
		{
			get { return m_HoechstandsicherungOptimumGarant; }
			set
			{
				m_HoechstandsicherungOptimumGarant = value;
			}
		}

		[XmlIgnore()]
		private decimal? m_HoechstandsicherungDoppelInvest = null;
		/// <summary>
		/// Höchstandsicherung bei Doppel-Invest in % des Ist-Fondswertes zum Ermittlungszeitpunkt.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "HoechstandsicherungDoppelInvest", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public decimal? HoechstandsicherungDoppelInvest
		{
			get { return m_HoechstandsicherungDoppelInvest; }
			set
			{
				m_HoechstandsicherungDoppelInvest = value;
			}
		}

		[XmlIgnore()]
		private decimal? m_DaxHochrechnungszins = null;
		/// <summary>
		/// Falls Optimum Garant mit dem Index DAX gewählt wurde, muss ebenfalls der Höchstrechnungszins angegeben werden.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "DaxHochrechnungszins", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public decimal? DaxHochrechnungszins
		{
			get { return m_DaxHochrechnungszins; }
			set
			{
				m_DaxHochrechnungszins = value;
			}
		}

		[XmlIgnore()]
		private BT_IndexPortfolio m_IndexPortfolio;
		/// <summary>
		/// Indexportfolio
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "IndexPortfolio", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public BT_IndexPortfolio IndexPortfolio
		{
			get { return m_IndexPortfolio; }
			set
			{
				m_IndexPortfolio = value;
			}
		}

		[XmlIgnore()]
		private int? m_Beitragsgarantiestufe = null;
		/// <summary>
		/// Durch Customizing werden für den UeberschussTarif analog der einem entsprechenden Ableitungstarif hinterlegten Rentenfaktoren Beitragsgarantiestufen (1-9) definiert, mit denen die Garantierente des Ableitungstarifs gruppiert wird. Durch Auswahl der Gruppe (Garantiestufe) wird, in Abhängigkeit des Tarifs , der Garantiefaktor des entsprechenden Ableitungstarifs für den Überschusstarif bestimmt. Der Garantiefaktor bestimmt die Höhe der Garantierente in Monaten.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "Beitragsgarantiestufe", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public int? Beitragsgarantiestufe
		{
			get { return m_Beitragsgarantiestufe; }
			set
			{
				m_Beitragsgarantiestufe = value;
			}
		}

		/// <summary>
		/// 	Initialisiert dieses Objekt
		/// </summary>
		public override void Initialize()
		{
			// Attribute
			Ablaufmanagement = new bool?(Convert.ToBoolean ("false"));
			// Every rate field receives the same test value 1.99, so defaults say nothing about
			// real tariff rates.
			FondsHochrechnungszins = new decimal?(1.99m);
			InvestBonusErlaubt = new bool?(Convert.ToBoolean ("false"));
			InvestBonusHochrechnungszins = new decimal?(1.99m);
			KonzeptHochrechnungszins = new decimal?(1.99m);
			UeberschussErlaubt = new bool?(Convert.ToBoolean ("false"));
			HoechstandsicherungOptimumGarant = new decimal?(1.99m);
			HoechstandsicherungDoppelInvest = new decimal?(1.99m);
			DaxHochrechnungszins = new decimal?(1.99m);
			// 1 sits at the lower end of the stated 1-9 range of guarantee levels; the setter
			// itself accepts any int or null.
			Beitragsgarantiestufe = new int?(Convert.ToInt32 ("1"));
			// Each portfolio is built with the init flag, so it fills its own nested defaults in
			// turn.
			IndexPortfolio = new BT_IndexPortfolio(true);
			Garantiefond = new BT_FondsPortfolio(true);
			Investmentanlage = new BT_FondsPortfolio(true);
			ProfiAuswahlDepot = new BT_FondsPortfolio(true);
		}
	} // end class
} // end namespace
namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="WaisenVersorgung", Namespace="http://services.versicherer.example/bipro/leben")]
	public class BT_WaisenVersorgung : BT_Versorgung
	{


		public BT_WaisenVersorgung() : base()
		{
		}

		/// <summary>
		/// With true, the base runs first and then Initialize adds one default orphan.
		/// </summary>
		public BT_WaisenVersorgung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}

		[XmlIgnore()]
		private BT_List<SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener> m_Waise;
		/// <summary>
		/// Waise
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "Waise", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public BT_List<SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener> Waise
		{
			// Lazy creation means reading Waise never yields null, even after a deserializer or
			// caller has set it to null.
			get {
				if(m_Waise == null)
				{
					m_Waise = new BT_List<SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener>();
				}
				return m_Waise;}
			set
			{
				m_Waise = value;
			}
		}

		/// <summary>
		/// 	Initialisiert dieses Objekt
		/// </summary>
		public override void Initialize()
		{
			// Kardinalitäten
			Waise = new BT_List<SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener>();
			Waise.Add(new SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener(true));
		}
	} // end class
} // end namespace
namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="WitwenVersorgung", Namespace="http://services.versicherer.example/bipro/leben")]
	public class BT_WitwenVersorgung : BT_Versorgung
	{


		public BT_WitwenVersorgung() : base()
		{
		}

		/// <summary>
		/// With true, Initialize sets a default calculation flag and a default widow.
		/// </summary>
		public BT_WitwenVersorgung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}

		[XmlIgnore()]
		private bool? m_BerechnungsmethodeIndividuell = null;
		/// <summary>
		/// Für die Versorgungsart AbleitungHinterbliebenenversorgung ist allgemein die Auswahl der Berechnungsmethode ohne Wartezeitanpassung möglich. Alternativ kann für die Versorgungsart aber auch in einem separaten Tarif nur eine minimale Leistung versichert sein, die dann gemäß einer bAV-konformen Berechnungsart angepasst werden muss. Bei der angepassten Leistung bleibt der Invaliditätswarte an den Lebensdaten des ursprünglichen Hinterbliebenen, welche für die Berechnung verwendet werden, eingetragen.
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "BerechnungsmethodeIndividuell", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public bool? BerechnungsmethodeIndividuell
		{
			get { return m_BerechnungsmethodeIndividuell; }
			set
			{
				m_BerechnungsmethodeIndividuell = value;
			}
		}

		[XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener m_Witwe;
		/// <summary>
		/// Witwe
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "Witwe", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener Witwe
		{
			get { return m_Witwe; }
			set
			{
				m_Witwe = value;
			}
		}

		/// <summary>
		/// 	Initialisiert dieses Objekt
		/// </summary>
		public override void Initialize()
		{
			// Attribute
			BerechnungsmethodeIndividuell = new bool?(Convert.ToBoolean ("false"));
			// Replaces any existing widow with a freshly initialized one.
			Witwe = new SYRIVO.Net.DM.Zendelio.Partner.BT_Hinterbliebener(true);
		}
	} // end class
} // end namespace
namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// Leistungsverlauf bei der Zusage
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName="ZusageVerlauf", Namespace="http://services.versicherer.example/bipro/leben")]
	public class BT_ZusageVerlauf : BT_Objekt
	{


		public BT_ZusageVerlauf() : base()
		{
		}

		/// <summary>
		/// With true, Initialize sets one default schedule entry and a default benefit increase.
		/// </summary>
		public BT_ZusageVerlauf(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}

		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart? m_ArtID = null;
		/// <summary>
		/// ArtID
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart? ArtID
		{
			get { return m_ArtID; }
			set
			{
				m_ArtID = value;
			}
		}

		[XmlIgnore()]
		private BT_ST_Zahlungsweise? m_Auszahlungsweise = null;
		/// <summary>
		/// Auszahlungsweise
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "Auszahlungsweise", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public BT_ST_Zahlungsweise? Auszahlungsweise
		{
			get { return m_Auszahlungsweise; }
			set
			{
				m_Auszahlungsweise = value;
			}
		}

		[XmlIgnore()]
		private BT_Dynamik m_LeistungsErhoehung;
		/// <summary>
		/// Leistungserhöhung
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "LeistungsErhoehung", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public BT_Dynamik LeistungsErhoehung
		{
			get { return m_LeistungsErhoehung; }
			set
			{
				m_LeistungsErhoehung = value;
			}
		}

		[XmlIgnore()]
		private BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag> m_Verlaufseintrag;
		/// <summary>
		/// Verlaufseintrag
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "Verlaufseintrag", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag> Verlaufseintrag
		{
			// Lazy creation keeps Verlaufseintrag from ever reading as null.
			get {
				if(m_Verlaufseintrag == null)
				{
					m_Verlaufseintrag = new BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag>();
				}
				return m_Verlaufseintrag;}
			set
			{
				m_Verlaufseintrag = value;
			}
		}

		/// <summary>
		/// 	Initialisiert dieses Objekt
		/// </summary>
		public override void Initialize()
		{
			// Kardinalitäten
			Verlaufseintrag = new BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag>();
			Verlaufseintrag.Add(new SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag(true));
			LeistungsErhoehung = new BT_Dynamik(true);
		}
	} // end class
} // end namespace
namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="Arbeitsunfaehigkeit", Namespace="http://services.versicherer.example/bipro/leben")]
	public class BT_Arbeitsunfaehigkeit : BT_Objekt
	{


		public BT_Arbeitsunfaehigkeit() : base()
		{
		}

		/// <summary>
		/// With true, Initialize sets fixed test dates, a false flag and the reason "Test".
		/// </summary>
		public BT_Arbeitsunfaehigkeit(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}

		[XmlIgnore()]
		private bool? m_Arbeitsunfaehig = null;
		/// <summary>
		/// Arbeitsunfaehig
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "Arbeitsunfaehig", IsNullable = true, Namespace="http://services.versicherer.example/bipro/leben")]
		public bool? Arbeitsunfaehig
		{
			get { return m_Arbeitsunfaehig; }
			set
			{
				m_Arbeitsunfaehig = value;
			}
		}

		/// <summary>
		/// DateTime Repräsentation von Von
		/// </summary>
		[XmlIgnore()]
		private DateTime? m_Von_DateTime = null;

		/// <summary>
		/// DateTime Repräsentation von Von
		/// </summary>
		[XmlIgnore()]
		public DateTime? Von_DateTime
		{
			get { return m_Von_DateTime; }
			set
			{
				m_Von_DateTime = value;
			}
		}

		/// <summary>
		/// Von vom Typ BT_ST_Datum
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Von", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		public string Von
		{
			get
			{
				// The null check and HasValue test the same condition on a nullable; either alone
				// would return null for an unset date.
				if(this.m_Von_DateTime != null)
				{
					if(this.m_Von_DateTime.HasValue)
					{
						// The serialized form is always yyyy-MM-dd with the time dropped, so a
						// value set through Von_DateTime with a time of day does not round-trip;
						// reading back gives midnight.
						return (this.m_Von_DateTime.Value).ToString("yyyy-MM-dd");
					}
				}

				return null;
			}
			
			set
			{
				// A null value leaves the stored date untouched, so assigning null never clears a
				// date already set; clearing is done through Von_DateTime.
				if(value != null)
				{
					// Input is checked by BT_ST_Datum.IsValid first and its exception is rethrown
					// as is; only text that passes that check reaches TryParse, whose failure
					// raises a separate warning-type BT_Exception.
					SYRIVO.Net.Global.Meldung.BT_Exception ex = null;
					if(!BT_ST_Datum.IsValid(value, out ex))
					{
						throw ex;
					}
					else
					{
						DateTime dateValue = new DateTime();
						// TryParse is culture-dependent, so the time component and the day/month
						// order come from the current culture, not from the yyyy-MM-dd format the
						// getter writes.
						if(DateTime.TryParse(value, out dateValue))
						{
							this.m_Von_DateTime = dateValue;
						}
						else
						{
							throw new SYRIVO.Net.Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Warnung, null, DM.Properties.Resources.FalschesDatumsFormat));
						}
					}
				}
			}
		}

		/// <summary>
		/// Von vom Typ BT_ST_Datum_Formatiert
		/// </summary>
		[XmlIgnore()]
		public string Von_Datum
		{
			get
			{
				if(this.m_Von_DateTime != null)
				{
					if(this.m_Von_DateTime.HasValue)
					{
						// Display form dd.MM.yyyy, e.g. 1 January 2000 becomes "01.01.2000", while
						// Von gives "2000-01-01" for the same value.
						return (this.m_Von_DateTime.Value).ToString("dd.MM.yyyy");
					}
				}

				return null;
			}
			
			set
			{
				// The pattern's dots are unescaped, so any character may separate the parts, and
				// IsMatch is unanchored, so a match anywhere in a longer string passes. Text that
				// does not match is ignored without an exception and the stored date stays
				// unchanged. A null value is skipped as well, as in the Von setter.
				System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if((value != null) && reg.IsMatch(value))
				{	
					DateTime dateValue = new DateTime();
					// DateTime.TryParse reads the text with the de-DE culture, so a string that
					// matched the dd.MM.yyyy pattern is read day-first whatever the current
					// culture is.
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dateValue))
					{
						this.m_Von_DateTime = dateValue;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Warnung, null, DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary>
		/// DateTime Repräsentation von Bis
		/// </summary>
		[XmlIgnore()]
		private DateTime? m_Bis_DateTime = null;

		/// <summary>
		/// DateTime Repräsentation von Bis
		/// </summary>
		[XmlIgnore()]
		public DateTime? Bis_DateTime
		{
			get { return m_Bis_DateTime; }
			set
			{
				m_Bis_DateTime = value;
			}
		}

		/// <summary>
		/// Bis vom Typ BT_ST_Datum
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Bis", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		public string Bis
		{
			get
			{
				if(this.m_Bis_DateTime != null)
				{
					if(this.m_Bis_DateTime.HasValue)
					{
						// Written as yyyy-MM-dd without time, so any time of day set through
						// Bis_DateTime is lost in XML and data contract output.
						return (this.m_Bis_DateTime.Value).ToString("yyyy-MM-dd");
					}
				}

				return null;
			}
			
			set
			{
				// As with Von, null input does nothing and leaves the earlier date in place.
				if(value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception ex = null;
					if(!BT_ST_Datum.IsValid(value, out ex))
					{
						throw ex;
					}
					else
					{
						DateTime dateValue = new DateTime();
						if(DateTime.TryParse(value, out dateValue))
						{
							this.m_Bis_DateTime = dateValue;
						}
						else
						{
							throw new SYRIVO.Net.Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Warnung, null, DM.Properties.Resources.FalschesDatumsFormat));
						}
					}
				}
			}
		}

		/// <summary>
		/// Bis vom Typ BT_ST_Datum_Formatiert
		/// </summary>
		[XmlIgnore()]
		public string Bis_Datum
		{
			get
			{
				if(this.m_Bis_DateTime != null)
				{
					if(this.m_Bis_DateTime.HasValue)
					{
						return (this.m_Bis_DateTime.Value).ToString("dd.MM.yyyy");
					}
				}

				return null;
			}
			
			set
			{
				// Same rules as Von_Datum: unescaped dots, unanchored match, silent ignore on
				// mismatch and on null input.
				System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if((value != null) && reg.IsMatch(value))
				{	
					DateTime dateValue = new DateTime();
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dateValue))
					{
						this.m_Bis_DateTime = dateValue;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Warnung, null, DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		[XmlIgnore()]
		private string m_Grund = null;
		/// <summary>
		/// Grund
		/// </summary>
         [DataMember()]
         [XmlElement(ElementName = "Grund", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		public string Grund
		{
			get { return m_Grund; }
			set
			{
				m_Grund = value;
			}
		}

		/// <summary>
		/// 	Initialisiert dieses Objekt
		/// </summary>
		public override void Initialize()
		{
			// Attribute
			Arbeitsunfaehig = new bool?(Convert.ToBoolean ("false"));
			// Convert.ToDateTime parses with the current culture; the ISO-style string
			// "2000-01-01" is read the same way under common cultures.
			Von_DateTime = new DateTime?(Convert.ToDateTime ("2000-01-01"));
			Bis_DateTime = new DateTime?(Convert.ToDateTime ("2000-01-01"));
			// These are fixed test defaults, so an initialized object reports a period of zero
			// length starting and ending on 1 January 2000.
			Grund = "Test";
		}
	} // end class
} // end namespace
namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="RisikoErweiterung", Namespace="http://services.versicherer.example/bipro/leben")]
	public class BT_RisikoErweiterung : DM.Bipro.Allgemein.BT_Erweiterung
	{


		public BT_RisikoErweiterung() : base()
		{
		}

		/// <summary>
		/// With true, Initialize attaches a default incapacity-to-work period.
		/// </summary>
		public BT_RisikoErweiterung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}

		[XmlIgnore()]
		private BT_Arbeitsunfaehigkeit m_Arbeitsunfaehigkeit;
		/// <summary>
		/// Arbeitsunfaehigkeit
		/// </summary>
         [DataMember()]
		 [XmlElement (ElementName = "Arbeitsunfaehigkeit", IsNullable = false, Namespace="http://services.versicherer.example/bipro/leben")]
		 [BT_NichtOeffentlich]
		public BT_Arbeitsunfaehigkeit Arbeitsunfaehigkeit
		{
			get { return m_Arbeitsunfaehigkeit; }
			set
			{
				m_Arbeitsunfaehigkeit = value;
			}
		}

		/// <summary>
		/// 	Initialisiert dieses Objekt
		/// </summary>
		public override void Initialize()
		{
			// Attribute
			Arbeitsunfaehigkeit = new BT_Arbeitsunfaehigkeit(true);
		}
	} // end class
} // end namespace
