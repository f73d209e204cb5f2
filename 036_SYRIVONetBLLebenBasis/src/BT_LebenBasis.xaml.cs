using System;
using System.Data;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// Beinhaltet Funktionen für Module mit dem Produktbaustein Leben.
	/// </summary>
	public partial class BT_LebenBasis : BT_Basis
	{
		#region Eigenschaften

		/// <summary>
		/// gibt true zurück, wenn die Eigenbeitragsart 'Besonders gefördert' ist, ansonsten false
		/// </summary>
		public bool IstSteuerOptimiert
		{
			get
			{
				if (GetOptimierungEigenbeitrag == BT_ST_Eigenbeitragsart.BesondersGefoerdert)
				{
					return true;
				}
				return false;
			}			
		}

		/// <summary>
		/// gibt die Anzahl der Kinder der Zulagenrente zurück
		/// </summary>
		public int AnzahlKinderInZulagenDaten
		{
			get
			{ // für RM
				var _zRente = LebenElementarProduktHV as BT_ZulagenRente;
				if (_zRente != null)
				{
					if (_zRente.ZulagenDaten != null)
					{
						return _zRente.ZulagenDaten.Kinder.Count;
					}
				}
				return 0;

			}
		}

		/// <summary>
		/// gibt die Anzahl der Kinder der Zulagenrente zurück, die ab 2008 geboren sind
		/// </summary>
		public int AnzahlKinderInZulagenDatenAb2008
		{
			get
			{
				var _zRente = LebenElementarProduktHV as BT_ZulagenRente;
				if (_zRente != null)
				{
					if (_zRente.ZulagenDaten != null)
					{
						// Children whose flag is still unset (null) are counted by neither this
						// property nor the "before 2008" property. The two counts can therefore
						// add up to less than the total.
						return _zRente.ZulagenDaten.Kinder.Count(_kind =>_kind.GeborenAb2008 == true);
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// gibt die Anzahl der Kinder der Zulagenrente zurück, die vor 2008 geboren sind.
		/// </summary>
		public int AnzahlKinderInZulagenDatenVor2008
		{
			get
			{
				var _zRente = LebenElementarProduktHV as BT_ZulagenRente;
				if (_zRente != null)
				{
					if (_zRente.ZulagenDaten != null)
					{
						return _zRente.ZulagenDaten.Kinder.Count(_kind => _kind.GeborenAb2008 == false);
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// wenn von allen Kinder der Zulagenrente gesagt wurde, ob sie ab 2008 oder vor 2008 geboren sind, gibt true zuürck
		/// </summary>
		public bool AlleKinderInZulagenDatenbelegt
		{
			get
			{
				var _zRente = LebenElementarProduktHV as BT_ZulagenRente;
				if (_zRente != null)
				{
					if (_zRente.ZulagenDaten != null)
					{
						// An empty child list returns true, because All is true when there are no
						// elements.
						return _zRente.ZulagenDaten.Kinder.All(_kind => _kind.GeborenAb2008 != null);
					}
				}
				return false;
			}
		}

		/// <summary>
		/// wenn von jedem Kind das Geburtsdatum bekannt ist, wird true zurückgegeben
		/// </summary>
		public bool AlleGeburtsdatenDerKinderErfasst
		{
			get
			{
				if (Kunde != null && Kunde.PartnerID != null)
				{
					var _kinder = Daten.GetKinderZuPerson(Kunde.PartnerID);
					// A customer with no children returns true. Returns false when there is no
					// customer or partner ID.
					return _kinder.All(_kind => _kind.Geburtsdatum_DateTime != null);
				}
				return false;
			}
		}

		/// <summary>
		/// gibt die Anzahl der Kinder zurück, die vor 2008 geboren zugeordnet sind
		/// </summary>
		public int AnzahlKinderVor2008Geboren
		{
			get
			{
				if (Kunde != null && Kunde.PartnerID != null)
				{
					var _kinder = Daten.GetKinderZuPerson(Kunde.PartnerID);
					// Children with no birth date are left out of both year counts.
					return _kinder.Count(_kind => _kind.Geburtsdatum_DateTime != null && _kind.Geburtsdatum_DateTime.Value.Year < 2008);
				}
				return 0;
			}
		}
		
		/// <summary>
		/// gibt die Anzahl der Kinder zurück, die ab 2008 geboren zugeordnet sind
		/// </summary>
		public int AnzahlKinderAb2008Geboren
		{
			get
			{
				if (Kunde != null && Kunde.PartnerID != null)
				{
					var _kinder = Daten.GetKinderZuPerson(Kunde.PartnerID);
					return _kinder.Count(_kind => _kind.Geburtsdatum_DateTime != null && _kind.Geburtsdatum_DateTime.Value.Year >= 2008);
				}
				return 0;
			}
		}

		/// <summary>
		/// gibt zu einem Partner die zugeordnete Kinderanzahl aus den Zulagendaten der Zulagenrente zurück.
		/// </summary>
		/// <param name="_person">Elternpartner</param>
		/// <returns>Anzahl der Kindereinträge</returns>
		public int getZugeordneteAnzahlKinderRiester(BT_Person _person)
		{
			var _zulage = LebenElementarProduktHV as BT_ZulagenRente;
			if(_zulage != null)
			{
				if (_zulage.ZulagenDaten != null && _zulage.ZulagenDaten.Kinder.Count > 0)
				{
					// Only children assigned to this partner ID are counted. A null person gives
					// 0.
					return _zulage.ZulagenDaten.Kinder.Count(_kind => _kind.Zuordnung != null && _person != null && _kind.Zuordnung.PartnerID == _person.PartnerID);
				}
			}
			return 0;
		}

		/// <summary>
		/// gibt die fiktive Grundzulage des Kunden anhand des aktuellen Beginns und der monatlichen Zahlungsweise zurück
		/// </summary>
		public decimal FiktiveGrundzulageKunde
		{
			get
			{
				// The first net projection whose product IDs contain this product is used. If
				// there is none, the result is 0.
				var _verlaufKunde = AnalyseDaten.NettoVerlauf.Where(_verlauf => _verlauf.ProduktID.Contains(LebenProdukt.ID)).FirstOrDefault();
				if(_verlaufKunde != null)
				{	
					if(LebenProdukt.Beginn_DateTime.HasValue)
					{
						// The monthly projection entry for the start year is read. Without a start
						// date the result is 0.
						var _kunde = _verlaufKunde.GetVerlaufseintrag(BT_ST_Zahlungsweise.Monatlich_8, LebenProdukt.Beginn_DateTime.Value.Year);
						if (_kunde != null && _kunde.ZulageJanuar != null)
						{
							if (_kunde.ZulageJanuar.Grundzulage != null)
							{
								return _kunde.ZulageJanuar.Grundzulage.Value;
							}
						}
					}					
				}
				return 0;
			}
		}

		/// <summary>
		/// gibt die fiktiven Kinderzulagen zurück
		/// </summary>
		public decimal FiktiveKinderzulagen
		{
			get
			{
				return KinderzulagenKundeJahr;
			}
		} 
		
		/// <summary>
		/// gibt den fiktiven Berufseinsteigerbonus zurück
		/// </summary>
		public decimal FiktiverBerufseinsteigerBonus
		{
			get
			{
				var _verlaufKunde = AnalyseDaten.NettoVerlauf.Where(_verlauf => _verlauf.ProduktID.Contains(LebenProdukt.ID)).FirstOrDefault();
				if (_verlaufKunde != null)
				{
					// Unlike the other subsidy values, this one takes the first projection entry
					// regardless of the start year.
					var _verlauf = _verlaufKunde.Verlaufseintrag.FirstOrDefault();
					if (_verlauf != null && _verlauf.ZulageJanuar != null)
					{
						if (_verlauf.ZulageJanuar.BerufseinsteigerBonus != null)
						{
							return _verlauf.ZulageJanuar.BerufseinsteigerBonus.Value;
						}
					}					
				}
				return 0;
			}
		}

		/// <summary>
		/// gibt den Gesamtbeitrag des Kunden (hochgerechneter Eigenbeitrag zuzüglich aller Zulagen) zurück.
		/// </summary>
		public decimal GesamtbeitragJahr
		{
			get
			{
				var _eigenbeitragKunde = EigenbeitragKundeJahrHochgerechnet;
				// Adds the extrapolated own contribution and all yearly subsidies. An own
				// contribution of 600 with subsidies of 175 gives 775.
				return _eigenbeitragKunde + GesamtZulagenJahr; 
			}
		}

		/// <summary>
		/// gibt die Summe aus fiktiver Grundzulage, fiktiven Kinderzulagen und fiktivem Berufseinsteigerbonus zurück.
		/// </summary>
		public decimal GesamtZulagenJahr
		{
			get
			{
				return FiktiveGrundzulageKunde + FiktiveKinderzulagen + FiktiverBerufseinsteigerBonus;
			}
		}		

		/// <summary>
		/// gibt die fiktive Grundzulage des Kunden zurück.
		/// </summary>
		public decimal FiktiveGrundzulagenJahr
		{
			get
			{
				return FiktiveGrundzulageKunde;				
			}
		}

		/// <summary>
		/// gibt die Grundzulage des Partners im Beginnjahr zurück.
		/// </summary>
		public decimal GrundzulagePartnerJahr
		{
			get
			{
				var _verlaufPartner = AnalyseDaten.NettoVerlauf.Where(_verlauf => _verlauf.ProduktID.Contains(LebenProdukt.ID)).FirstOrDefault();
				if (_verlaufPartner != null)
				{
					if (LebenProdukt.Beginn_DateTime.HasValue)
					{
						var _partner = _verlaufPartner.GetVerlaufseintrag(BT_ST_Zahlungsweise.Monatlich_8, LebenProdukt.Beginn_DateTime.Value.Year);
						if (_partner != null && _partner.PartnerZulageJanuar != null)
						{
							if (_partner.PartnerZulageJanuar.Grundzulage != null)
							{
									return _partner.PartnerZulageJanuar.Grundzulage.Value;
							}
						}
					}					
				}
				return 0;
			}
		}
		

		/// <summary>
		/// gibt die Kinderzulagen des Kunden im Beginnjahr zurück.
		/// </summary>
		public decimal KinderzulagenKundeJahr
		{
			get
			{
				var _verlaufKunde = AnalyseDaten.NettoVerlauf.Where(_verlauf => _verlauf.ProduktID.Contains(LebenProdukt.ID)).FirstOrDefault();
				if (_verlaufKunde != null)
				{
					if (LebenProdukt.Beginn_DateTime.HasValue)
					{
						var _kunde = _verlaufKunde.GetVerlaufseintrag(BT_ST_Zahlungsweise.Monatlich_8, LebenProdukt.Beginn_DateTime.Value.Year);
						if (_kunde != null && _kunde.ZulageJanuar != null)
						{
							if (_kunde.ZulageJanuar.Kinderzulage != null)
							{
								return _kunde.ZulageJanuar.Kinderzulage.Value;
							}
						}
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// gibt die Kinderzulagen des Partners im Beginnjahr zurück.
		/// </summary>
		public decimal KinderzulagenPartnerJahr
		{
			get
			{
				var _verlaufPartner = AnalyseDaten.NettoVerlauf.Where(_verlauf => _verlauf.ProduktID.Contains(LebenProdukt.ID)).FirstOrDefault();
				if (_verlaufPartner != null)
				{
					if (LebenProdukt.Beginn_DateTime.HasValue)
					{
						var _partner = _verlaufPartner.GetVerlaufseintrag(BT_ST_Zahlungsweise.Monatlich_8, LebenProdukt.Beginn_DateTime.Value.Year);
						if (_partner != null && _partner.PartnerZulageJanuar != null)
						{
							if (_partner.PartnerZulageJanuar.Kinderzulage != null)
							{
								return _partner.PartnerZulageJanuar.Kinderzulage.Value;
							}
						}
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// gibt den Gesamtbeitrag für die maximale Steuerersparnis im Beginnjahr zurück
		/// </summary>
		public decimal GesamtBeitragFuerMaxSteuerKundeJahr
		{
			get
			{
				// Without a start date the value stays 0.
				var _gesamt = new decimal();
				if (LebenProdukt.Beginn_DateTime.HasValue)
				{
					_gesamt = BT_ZulagenGroessen.GesBeitragFuerMaxSteuer(LebenProdukt.Beginn_DateTime.Value.Year, BT_ST_Zahlungsweise.Monatlich_8);
				}
				return _gesamt;
			}			
		}

		/// <summary>
		/// gibt den Gesamtbeitrag für die maximale Steuerersparnis im Beginnjahr zurück
		/// </summary>
		public decimal GesamtBeitragFuerMaxSteuerPartnerJahr
		{
			get
			{
				// The partner uses the same maximum as the customer, because the value depends
				// only on the start year.
				return GesamtBeitragFuerMaxSteuerKundeJahr;
			}
		}

		/// <summary>
		/// gibt die Differenz zwischen dem Gesamtbeitrag für die maximale Steuerersparnis und dem Gesamtbeitrag des Kunden zurück.
		/// </summary>
		public decimal NochNichtAusgeschoepfterEigenbeitragJahr
		{
			get
			{
				// The result is negative when the customer already pays more than the maximum for
				// the start year.
				return GesamtBeitragFuerMaxSteuerKundeJahr - GesamtbeitragJahr;
			}
		}
		
		/// <summary>
		/// gibt den Nettobeitrag des Kunden zum Zahlungsweisen-fachen zurück
		/// gibt 0 zurück, wenn der Eigenbeitrag negativ ist.
		/// </summary>
		public decimal EigenbeitragKundeJahrHochgerechnet
		{
			get
			{
				int _zahlweise = BT_DatenAllgemein.IntZahlweise(LebenProdukt.GetZahlweise());
				// Example: a monthly net contribution of 50 with a frequency of 12 gives 600 per
				// year.
				decimal _berechneterEigenbeitrag = LebenProdukt.NettoBeitrag(Daten) * _zahlweise;
				// If the net contribution multiplied by the payment frequency is zero or negative,
				// the value is reported as 0. This keeps the yearly total from going below the
				// subsidies.
				if (_berechneterEigenbeitrag > 0)
				{
					return _berechneterEigenbeitrag;
				}
				return 0;

			}
		}

		/// <summary>
		/// gibt den BerufseinsteigerBonus zurück
		/// </summary>
		public decimal BerufseinsteigerBonus
		{
			get
			{
				var _verlaufKunde = AnalyseDaten.NettoVerlauf.Where(_verlauf => _verlauf.ProduktID.Contains(LebenProdukt.ID)).FirstOrDefault();
				if (_verlaufKunde != null)
				{
						// This reads Zulage, not ZulageJanuar as FiktiverBerufseinsteigerBonus
						// does, so the two bonus values can differ.
						var _verlauf = _verlaufKunde.Verlaufseintrag.FirstOrDefault();
						if(_verlauf != null && _verlauf.Zulage != null)
						{
							if (_verlauf.Zulage.BerufseinsteigerBonus != null)
							{
								return _verlauf.Zulage.BerufseinsteigerBonus.Value;
							}							
						}
				}
				return 0;
			}
		}		

		/// <summary>
		/// gibt true zurück, wenn die fiktive Grundzulage des Kunden positiv, aber kleiner als die maximale Grundzulage ist
		/// </summary>
		public bool GrundKinderZulageGekuerztKunde
		{
			get
			{
				if (LebenProdukt.Beginn_DateTime.HasValue)
				{
					var _grundzulageSteuerOptimierterKunde = FiktiveGrundzulageKunde;
					if(_grundzulageSteuerOptimierterKunde <= 0)
					{
						return false;
					}
					// A basic subsidy of 0 or less counts as not reduced. Only a positive amount
					// below the maximum for the start year counts as reduced.
					var _maxGrundzulage = BT_ZulagenGroessen.MaxGrundZulage(LebenProdukt.Beginn_DateTime.Value.Year, BT_ST_Zahlungsweise.Monatlich_8);
					if (_grundzulageSteuerOptimierterKunde < _maxGrundzulage)
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// gibt true zurück, wenn die Grundzulage des Partners positiv, aber kleiner als die maximale Grundzulage ist
		/// </summary>
		public bool GrundKinderZulageGekuerztPartner
				{
					get
					{
						if (LebenProdukt.Beginn_DateTime.HasValue)
						{
							var _grundzulage = GrundzulagePartnerJahr;
							if (_grundzulage <= 0)
							{
								return false;
							}
							var _maxGrundzulage = BT_ZulagenGroessen.MaxGrundZulage(LebenProdukt.Beginn_DateTime.Value.Year, BT_ST_Zahlungsweise.Monatlich_8);
							if (_grundzulage < _maxGrundzulage)
							{
								return true;
							}
						}
						return false;
					}
				}

		/// <summary>
		/// gibt zurück, ob der BerufseinsteigerBonus gekuerzt ist
		/// </summary>
		public bool BerufseinsteigerBonusGekuerztKunde
		{
			get
			{
				if (LebenProdukt.Beginn_DateTime.HasValue)
				{
					var _grundzulageSteuerOptimierterKunde = FiktiveGrundzulageKunde;
					if (_grundzulageSteuerOptimierterKunde <= 0)
					{
						return false;
					}
					// This uses the same test as GrundKinderZulageGekuerztKunde and compares the
					// basic subsidy with its maximum; it does not look at the bonus itself.
					var _maxGrundzulage = BT_ZulagenGroessen.MaxGrundZulage(LebenProdukt.Beginn_DateTime.Value.Year, BT_ST_Zahlungsweise.Monatlich_8);
					if (_grundzulageSteuerOptimierterKunde < _maxGrundzulage)
					{
						return true;
					}
				}
				return false;
			}
		}
		
		/// <summary>
		/// gibt den frühesten möglichen Versicherungsbeginn zurück
		/// </summary>
		public DateTime GetMinVersicherungsbeginnAnhandGeneration(BT_Elementarprodukt _lebenElementarprodukt)
		{
			// The fixed minimum start is set to noon, not midnight. Callers subtract 12 hours from
			// derived dates to get midnight, so the time of day has to match here.
			var _minCrmStartdatum = new DateTime(2017, 1, 1).AddHours(12);
			return _minCrmStartdatum;
		}
		
		/// <summary>
		/// gibt die Rückdatierung auf den Jahresbeginn zurück, mindestens jedoch den frühesten möglichen Versicherungsbeginn.
		/// </summary>
		public DateTime GetRueckdatierungAufJahresbeginn(BT_Elementarprodukt _lebenElementarprodukt)
		{
			var _versicherungsbeginn = BT_AllgemeineFunktionen.RückdatierungAufJahresbeginn();
			var _minVsBeginn = GetMinVersicherungsbeginnAnhandGeneration(_lebenElementarprodukt);
			// The result is never earlier than the generation minimum. Any backdate that would
			// fall before it is raised to that minimum.
			if (_versicherungsbeginn < _minVsBeginn) return _minVsBeginn;
			return _versicherungsbeginn;
		}

		/// <summary>
		/// Errechnet das Datum 6 Monate vor dem nächsten Monatsersten, frühestens die Rückdatierung auf den Jahresbeginn
		/// </summary>
		public DateTime GetRueckdatierung6Monate(BT_Elementarprodukt _lebenElementarprodukt)
		{
			// The next first of the month carries a noon time of day. Removing 12 hours moves it
			// to midnight of the last day of the previous month before the six months are
			// subtracted.
			var _versicherungsbeginn = GetNaechsterMonatserster(_lebenElementarprodukt).AddHours(-12);
			// 6 Monate zurück!
			_versicherungsbeginn = _versicherungsbeginn.AddMonths(-6);
			// The lower bound is shifted by the same 12 hours as the candidate, so both values sit
			// at the same time of day when compared. Without the shift the bound would be 12 hours
			// later than a candidate on the same date.
			var _minVsBeginn = GetRueckdatierungAufJahresbeginn(_lebenElementarprodukt).AddHours(-12);
			if (_versicherungsbeginn < _minVsBeginn) return _minVsBeginn;
			return _versicherungsbeginn;
		}
		/// <summary>
		/// Ermittelt den nächsten Monatsersten, mindestens jedoch den frühesten möglichen Versicherungsbeginn
		/// </summary>
		public DateTime GetNaechsterMonatserster(BT_Elementarprodukt _lebenElementarprodukt)
		{
			var _naechsterMonatserster = BT_AllgemeineFunktionen.NaechsterMonatsErster();
			var _minVsBeginn = GetMinVersicherungsbeginnAnhandGeneration(_lebenElementarprodukt);
			if (_naechsterMonatserster < _minVsBeginn)
				return _minVsBeginn;
			return _naechsterMonatserster;
		}

		/// <summary>
		/// Ermittelt den übernächsten Monatsersten, mindestens jedoch den frühesten möglichen Versicherungsbeginn
		/// </summary>
		public DateTime GetUebernaechsterMonatserster(BT_Elementarprodukt _lebenElementarprodukt)
		{
			var _naechsterMonatserster = BT_AllgemeineFunktionen.NaechsterMonatsErster(BT_AllgemeineFunktionen.NaechsterMonatsErster());
			var _minVsBeginn = GetMinVersicherungsbeginnAnhandGeneration(_lebenElementarprodukt);
			if (_naechsterMonatserster < _minVsBeginn)
				return _minVsBeginn;
			return _naechsterMonatserster;
		}

		/// <summary>
		/// Ermittelt die Vorbelegung des Versicherungsbeginns: nach dem 15. des Monats den übernächsten, sonst den nächsten Monatsersten
		/// </summary>
		public DateTime GetVorbelegungVersicherungsbeginn(BT_Elementarprodukt _lebenElementarprodukt)
		{
			// After the 15th the default start moves one month further out. For example, on the
			// 20th of March the default is the 1st of May instead of the 1st of April.
			if (DateTime.Now.Day > 15)
				return GetUebernaechsterMonatserster(_lebenElementarprodukt);
			return GetNaechsterMonatserster(_lebenElementarprodukt);		
		}
		
		/// <summary>
		/// gibt den ersten Tag des aktuellen Monats zurück
		/// </summary>
		public DateTime MonatsErster
		{
			get
			{
				return BT_AllgemeineFunktionen.MonatsErster();
			}			
		}
		
		/// <summary>
		/// gibt das früheste zulässige Beginndatum (maximale Rückdatierung) für das Produkt zurück.
		/// </summary>
		public DateTime MaxRueckdatierung(BT_Produkt _lebenProdukt)
		{
			// Checks run in a fixed order and the first match wins, so a product that fits several
			// groups (for example fund-linked and BAV) gets the rule of the earliest branch.
			// Moving a branch changes the result for such products.
			BT_Elementarprodukt _lebenElementarprodukt = _lebenProdukt.GetHauptVersicherung();
			
			if (RueckdatierungOhneGrenzenErlaubt)
			{
				// No backdating limit is applied; the year 1900 is used as a floor that no real
				// start date will go below.
				return new DateTime(1900, 1, 1);
			}
			if (RueckdatierungAufBeginnTarifjahrErlaubt)
			{
				return GetMinVersicherungsbeginnAnhandGeneration(_lebenElementarprodukt);
			}
			if (_lebenElementarprodukt.IstNES())
			{
				var _minVsBeginn = MinBeginnNES();
				var naechsterMonatserster = GetNaechsterMonatserster(_lebenElementarprodukt);
				// Both NES bounds are shifted back by 12 hours, to midnight of the day before. A
				// start date exactly on the boundary therefore still compares as later than the
				// returned minimum.
				if (naechsterMonatserster < _minVsBeginn) return _minVsBeginn.AddHours(-12);
				return naechsterMonatserster.AddHours(-12);
			}
			if (_lebenElementarprodukt.IstKapitalisierungstarif())
			{
				if (_lebenElementarprodukt.IstFondsgebunden() == true)	// Fondsgebunden KLV oder Einmalbeitrags-KLV
				{
					//jeden Monat
					return GetNaechsterMonatserster(_lebenElementarprodukt).AddHours(-12);
				}
				// Non-fund-linked capitalisation tariffs cannot be backdated. The earliest start
				// is today at midnight.
				return DateTime.Today;
			}
			DateTime _rueckdatierung;
			if ((_lebenElementarprodukt.IstIbu() || _lebenElementarprodukt.IstSbu() || _lebenProdukt.IstBUMitRisikoLV()) == true)
			{
				return GetRueckdatierung6Monate(_lebenElementarprodukt);
			}
			if (_lebenElementarprodukt.IstDaxRente())
			{
				// Dax annuities started in June are only backdated to the next first of the month.
				// In every other month they may start on the current first of the month.
				if(DateTime.Now.Month == 6)
				{
					DateTime naechsterMonatserster = GetNaechsterMonatserster(_lebenElementarprodukt);
					return naechsterMonatserster.AddHours(-12);
				}
				return MonatsErster.AddHours(-12);
			}
			// Subsidised and base pensions, and non-fund-linked products that are either not BAV
			// or BAV with a first-time transfer, all go back to the start of the year. No product
			// reaches the BAV branch below with a first-time transfer unless it is fund-linked.
			if(_lebenElementarprodukt.IstZulagenRente() || _lebenElementarprodukt.IstBasisRente()
				|| (_lebenElementarprodukt.IstFondsgebunden() == false && (_lebenProdukt.IstBav() == false || _lebenProdukt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.ErstmaligeUebertragung)))
			{
				if (_lebenElementarprodukt.IstBasisRente() == true)
				{
					// For base pensions this year check only applies when the current year is
					// 2012. In any other year they fall through to the start-of-year backdating.
					if (DateTime.Today.Year == 2012)
					{
						return MonatsErster.AddHours(-12);
					}
				}
				_rueckdatierung = GetRueckdatierungAufJahresbeginn(_lebenElementarprodukt).AddHours(-12);
				return _rueckdatierung;
			}
			if(_lebenProdukt.IstBav() == true)
			{
				if(_lebenElementarprodukt.IstFondsgebunden() == true)
				{
					return GetNaechsterMonatserster(_lebenElementarprodukt).AddHours(-12);
				}
				return MonatsErster.AddHours(-12);
			}
			if ((_lebenElementarprodukt.IstPrivateRente() == true))
			{

				if (_lebenElementarprodukt.IstFLV() == true || _lebenElementarprodukt.IstNFR() == true || _lebenElementarprodukt.IstNFRP() == true || _lebenElementarprodukt.IstNFCR() == true)
				{
					return GetNaechsterMonatserster(_lebenElementarprodukt).AddHours(-12);
				}
				// The generation minimum is returned without the 12-hour shift used in the other
				// branches, so here the bound keeps its noon time.
				return GetMinVersicherungsbeginnAnhandGeneration(_lebenElementarprodukt);
			}
			if((_lebenElementarprodukt.IstFondsgebunden() == true))
			{
				return GetNaechsterMonatserster(_lebenElementarprodukt).AddHours(-12);
			}
			return MonatsErster.AddHours(-12);
		}
		/// <summary>
		/// gibt den frühesten möglichen Versicherungsbeginn für NES zurück.
		/// </summary>
		public DateTime MinBeginnNES()
		{
			var _minCrmStartdatum = new DateTime(2016, 2, 1).AddHours(12);
			return _minCrmStartdatum;
		}

		/// <summary>
		/// gibt false zurück, wenn der Partner <18J. jahre alt ist und der Produkttyp z.B. Zulagenrente,  Basisrente, VWL. Ansonsten immer true
		/// </summary>
		public static bool DarfVPKundeWerden(BT_Produkt _lebenProdukt, BT_Person _vp)
		{
			// The minor check only applies to products outside these four types. For base
			// pensions, subsidised pensions, VWL and employee tariffs, a minor may still become
			// the insured person.
			if (_lebenProdukt.IstBasisRente() == false && _lebenProdukt.IstZulagenRente() == false && _lebenProdukt.IstVWL() == false && _lebenProdukt.IstMitarbeiterTarif() == false)
			{
				// A null insured person is not refused; the method then returns true.
				if (_vp != null && _vp.IstMinderjaehrig())
				{
					return false;
				}
				
			}
			return true;
		}
		/// <summary>
		/// gibt true zurück wenn das Produkttyp = VWL ist
		/// </summary>
		public static bool MussVPGleichVNsein(BT_Elementarprodukt _ep)
		{
			if (_ep.IstVWL())
				return true;
			return false;
		}

		/// <summary>
		/// gibt true zurück wenn das Produkttyp = PrivateRente, Bestattung, Biene Maja, ZulagenRente, BasisRente, Kapitallebens, VWL oder NES ist
		/// </summary>
		public static bool IstAngebotMitBerufseingabeVpErlaubt(BT_Elementarprodukt _ep)
		{
			if (_ep == null)
				return false;
			return _ep.IstPrivateRente() || _ep.IstBestattungsversorgung() || _ep.IstBieneMaja() || _ep.IstZulagenRente() || _ep.IstBasisRente() || _ep.IstKapitallebensTarif() || _ep.IstVWL() || _ep.IstNES();
		}

		/// <summary>
		/// gibt true zurück, wenn die folgenden Bedingungen erfüllt sind:
		/// 1. Hauptversicherung ist vorhanden, fondsgebunden und ohne Vermögensverwaltung
		/// 2. Produkt ist keine IBU, keine DoppelInvest-Sofortrente, kein NPKFR und kein NPFFRG
		/// 3. Die Laufzeit ist größer als 5 Jahre oder der Tarif ist lebenslang kapitalbildend
		/// 4. Es wird mehr als 1 Fonds im Depot verwaltet.
		/// </summary>
		public static bool RebalancingErlaubt(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
				return false;

			BT_Elementarprodukt _ep = _lebenProdukt.GetHauptVersicherung();
			if (_ep == null)
				return false;

			if (_ep.HatVermoegensverwaltung())
				return false;

			// The product-level IBU check comes before the fund checks, so IBU products are always
			// refused, whatever funds they hold.
			if (_lebenProdukt.IstIbu())
				return false;

			bool _fondsgebunden = _ep.IstFondsgebunden();
			bool _doppelInvestSofortRente = _ep.IstDoppelInvestSofortRente();
			bool _kann_npkfr = _lebenProdukt.IstNPKFR();
			bool _kann_npffrg = _lebenProdukt.IstNPFFRG();

			if (_fondsgebunden && !_doppelInvestSofortRente && !_kann_npkfr && !_kann_npffrg)
			{

				// A missing duration counts as 0 years, so the rule is then met only by a lifelong
				// capital-building tariff. Exactly 5 years is not enough, and a depot must hold at
				// least two funds.
				if (((_ep.DauerInJahren() ?? 0) > 5 || _ep.IstLebenslangerKapitalbildenderTarif()) && AnzahlFondsImDepot(_ep, false) > 1)
				{
					return true;
				}

			}
			return false;
		}
		#endregion Properties
	}
}
