using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Leben
{
	/// <summary>
	/// Businesslogik für das Lebenprodukt
	/// </summary>
	public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
	{
		/// <summary>
		/// Prüft ob ein NBL-Hinweis angezeigt werden soll
		/// </summary>
		/// <param name="_lebenProdukt">Produkt Leben</param>
		/// <returns></returns>
		public IBT_Meldung PruefeAufNblHinweis(BT_Produkt _lebenProdukt)
		{
			//bei Produktion immer anzeigen, nur bei Partnern nicht
			if (ConsumerId != null)
			{
				// These consumers never get the NBL note, whatever the product or occupation; a
				// null ConsumerId is treated like production and goes on to the checks.
				if (ConsumerId == ConsumerID.ElriVan.ToString() ||
					ConsumerId == ConsumerID.StarterCenter.ToString() ||
					ConsumerId == ConsumerID.WebService.ToString() ||
 					ConsumerId == ConsumerID.PelvoTor.ToString() ||
					ConsumerId == ConsumerID.WEB_WS_SydaTo.ToString() ||
					ConsumerId == ConsumerID.WEB_WS_IxleVik.ToString())
					return null;
			}
			//Nur Anzeigen wenn auch Hinweis erlaubt und für diesen AP möglich ist
			if (!HinweisNblErlaubt(_lebenProdukt))
				return null;

			return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.NBL, LebenBasis.Properties.Resources.HinweisSpezielleTarifeOeffentlicherDienst);
		}

		private static string ErstelleMeldungstextFehlerhafterUeberschuss(BT_Elementarprodukt _zvs, string _falscheUeberschussverwendung)
		{
			string bezeichnung = _zvs.Bezeichnung ?? "<ohne Bezeichnung>";
			string versicherung = "Zusatzversicherung";
			if (_zvs is BT_ArbeitskraftAbsicherung)
				versicherung = "Arbeitskraftabsicherung";
			else if (_zvs is BT_UnfallAbsicherung)
				versicherung = "Unfallabsicherung";
			else if (_zvs is BT_TodesfallAbsicherung && _zvs.Produktattribut.Contains(BT_ST_Produktattribut.RiskyOrigin))
				versicherung = "Todesfallabsicherung";
			else if (_zvs is BT_TodesfallAbsicherung && _zvs.Produktattribut.Contains(BT_ST_Produktattribut.DeathBenefit))
				versicherung = "Sterberente";

			// A null or empty usage means none was chosen, so the missing-usage text (with the
			// insurance name) is built instead of the not-allowed text.
			if (string.IsNullOrEmpty(_falscheUeberschussverwendung))
				return "Fehlende Überschussverwendung in der " + versicherung + " (" + bezeichnung + ").\n";

			var retVal = _falscheUeberschussverwendung.ToCharArray();
			// Only the first character is upper-cased, e.g. "bonus" becomes "Bonus"; the empty
			// string is handled above, so index 0 always exists here.
			retVal[0] = Char.ToUpper(retVal[0]);
			_falscheUeberschussverwendung = new string(retVal);
			return string.Format("Die Überschussverwendung {0} in der {1} ist für diese Tarifkombination nicht erlaubt.\n", _falscheUeberschussverwendung, versicherung);
		}

		
		/// <summary>
		/// Vorgabe berechnung prüfen
		/// Vorgabe muss gesetzt sein
		/// Bei Wahl der Investmentanlage ist Vorgabe Gesamte Rente nicht immer erlaubt
		/// </summary>
		/// <param name="_produkt"></param>
		/// <returns></returns>
		public IEnumerable<IBT_Meldung> PruefeVorgabe(BT_Produkt _produkt)
		{
			List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
			// Dereferenced below only when VorgabeBerechnung is not empty, so a product without
			// Hauptversicherung fails only in that branch.
			BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

			//Vorgabe muss gesetzt sein
			if (_produkt.VorgabeBerechnung.Count == 0)
			{
				meldungen.Add(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Businesslogik, "PruefeErfassung: VorgabeBerechnung: Wert fehlt!"));
			}

			//Bei Wahl der Investmentanlage ist Vorgabe Gesamte Rente nicht immer erlaubt
			else if (hv.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12 &&
				_produkt.VorgabeBerechnung.Any(_x => _x.IstHvVorgabe(_produkt) && _x.ArtID == BT_EnumVorgabeBerechnungBasis.GesamteRente))
			{
				meldungen.Add(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Businesslogik, LebenBasis.Properties.Resources.FehlerVorgabeGesRente));
			}
			return meldungen;
		}

		/// <summary>
		/// Prüft Profi-Auswahl-Depot
		/// Prozentdaten der ausgewählten Fonds müssen bis 100 Prozent aufgeteilt sein
		/// ISINs der ausgewählten Fonds benötigt
		/// </summary>
		/// <param name="_lebenProdukt"></param>
		/// <returns></returns>
		public IEnumerable<IBT_Meldung> PruefePAD(BT_Produkt _lebenProdukt)
		{
			List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
			BT_MeldungsFactory fact = BT_Singleton<BT_MeldungsFactory>.Instance;
			if (_lebenProdukt.GetHauptVersicherung().IstInvestmentAnlageErlaubt())
			{
				//Prozentdaten der ausgewählten Fonds müssen bis 100 Prozent aufgeteilt sein
				decimal? prozentDatenSumme = BT_PadInfo.SummeFondsAnteile(_lebenProdukt);
				if (prozentDatenSumme != null)
				{
					// Fund shares must total exactly 100; 99.5 or 100.01 fail. A null sum (nothing
					// to add up) skips this and goes on to the fund number check.
					if ((decimal)prozentDatenSumme != 100)
					{
						meldungen.Add(fact.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, LebenBasis.Properties.Resources.FehlerPADSumme100Prozent));
						// Returns at once, so a wrong percentage is reported alone and the fund
						// number check is not run.
						return meldungen;
					}
				}
					
				var ret = BT_PadFondsauswahlInfo.PruefeFondsnummern(_lebenProdukt, AktuellerBenutzer);

				if (ret.Count() > 0)
				{
					// Only the first returned message is looked at; if its text mentions "ISIN" it
					// is passed on, any other text is replaced by the generic "no funds chosen"
					// message.
					if (ret.ElementAt(0).Text.Contains("ISIN"))
					{
						meldungen.Add(fact.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, ret.ElementAt(0).Text));
					}
					else
					{
						meldungen.Add(fact.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, "Für die Investmentanlage Profi-Auswahl-Depot wurden noch keine Fonds ausgewählt."));
					}
					return meldungen;
				}
				return meldungen;
			}
			return meldungen;
		}

		/// <summary>
		/// Hauptversicherung; Spezielle Prüfung für "Beruf abgelehnt"
		/// </summary>
		/// <param name="_hv"></param>
		/// <returns></returns>
		public static IBT_Meldung PruefeBerufAblehner(BT_Person _person, BT_Elementarprodukt _hv)
		{
			if (_person == null)
				return null;
			if (_hv == null)
				return null;

			bool ablehnung = false;
			var beruf = _person.GetBeruf();
			BT_Berufkriterien berufKriterien = BT_LebenBerufe.GetBerufkriterien(beruf);
			if (berufKriterien != null)
			{
				// For an ArbeitskraftAbsicherung only the criterion matching its variant (Basis
				// BU, Standard, Comfort/Premium) decides; the later else-if branches are then
				// never reached.
				BT_ArbeitskraftAbsicherung ak = _hv as BT_ArbeitskraftAbsicherung;
				if (ak != null)
				{
					if (ak.IstBasisBU())
					{
						if (berufKriterien.EuzAblehnung == BT_BuzAblehnung.Ablehnen)
							ablehnung = true;
					}
					else if (ak.IstStandardvariante())
					{
						if (berufKriterien.BuzAblehnung == BT_BuzAblehnung.Ablehnen)
							ablehnung = true;
					}
					else if (ak.IstComfortBU() || ak.IstPremiumBU())
					{
						if (berufKriterien.BuzcAblehnung == BT_BuzAblehnung.Ablehnen)
							ablehnung = true;
					}
				}
				else if (_hv.IstNES() && berufKriterien.DDAblehnung == BT_BuzAblehnung.Ablehnen)
				{
					ablehnung = true;
				}
				else if (!_hv.IstNES() && (_hv.HatTodesfallleistung() || _hv.HatHinterbliebenenrente()) && berufKriterien.Ablehnung == BT_BuzAblehnung.Ablehnen)
				{
					ablehnung = true;
				}
				else if (_hv is BT_ArbeitskraftAbsicherung && _hv.IstHauptversicherung == true && berufKriterien.BuzAblehnung == BT_BuzAblehnung.Ablehnen &&
					berufKriterien.BuzcAblehnung == BT_BuzAblehnung.Ablehnen && berufKriterien.EuzAblehnung == BT_BuzAblehnung.Ablehnen)
				{
					//BUZ und BUZc und EUZ 
					ablehnung = true;
				}
				else if (_hv != null && (_hv.HatTodesfallleistung() || _hv.HatHinterbliebenenrente()) && berufKriterien.Ablehnung == BT_BuzAblehnung.Ablehnen)
				{//Todesfallleistung oder Hinterbliebenenrente TGO
					ablehnung = true; 
				}
			}

			// The message names the occupation as entered; a null occupation yields no criteria
			// and so no rejection.
			if (ablehnung)
			return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.NBL, "Der Beruf " + beruf + " ist im gewählten Tarif nicht versicherbar.");

			return null;
		}

		/// <summary>
		/// BasisRenten-Zusatz VersPerson; Spezielle Prüfung für "Beruf abgelehnt"
		/// Wegen Steuerfinanzierung darf BUZ/BUZc nicht erlaubt werden, wenn Max-Endalter kleiner 62 ist.
		/// Bei diesen Berufen muss ignoriert werden wenn vorgebliche BUZ gewählt wird
		/// </summary>
		/// <param name="_hv"></param>
		/// <returns></returns>
		public static IBT_Meldung PruefeBerufAblehnerZV(BT_Person _person, BT_Produkt _lebenProdukt)
		{
			if (_person == null)
				return null;
			if (_lebenProdukt == null)
				return null;

			var beruf = _person.GetBeruf();
			BT_Berufkriterien berufKriterien = BT_LebenBerufe.GetBerufkriterien(beruf);
			// Only BasisRente products are checked; for every other product this method returns
			// null.
			if (berufKriterien != null && _lebenProdukt.IstBasisRente())
			{
				// && binds tighter than ||, so each add-on is tested with its own limit: a BUZ
				// with BuzMaxEndalter 60 rejects, as does a BUZc with BuzcMaxEndalter 61; 62 or
				// more passes.
				if (_lebenProdukt.HatBuz() && berufKriterien.BuzMaxEndalter < 62
					|| _lebenProdukt.HatBuzC() && berufKriterien.BuzcMaxEndalter < 62)
				{
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.NBL, "Bei einer steuerfinanzierten BasisRente kann für den Beruf '" + beruf + "' keine BUZ eingeschlossen werden.");
				}
			}
			return null;
		}

		/// <summary>
		/// Prüft ob ein Versicherungsnehmer erfasst ist
		/// </summary>
		/// <returns></returns>
		public IBT_Meldung PruefeVnErfasst()
		{
			if (VersicherungsNehmerAlsPerson == null)
				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, LebenBasis.Properties.Resources.FehlerVNerfassen);
			return null;
		}

		/// <summary>
		/// Prüft ob ein Geburtsdatum beim Versicherungsnehmer erfasst ist
		/// </summary>
		/// <returns></returns>
		public IBT_Meldung PruefeVnGebDatErfasst()
		{
			var person = VersicherungsNehmerAlsPerson;

			if (person != null)
				if (!person.Geburtsdatum_DateTime.HasValue)
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, LebenBasis.Properties.Resources.FehlerGebDatVNerfassen);


			return null;
		}

		/// <summary>
		/// Prüft Volljährigkeit des Versicherungsnehmers gemäß Verwendungszweckproduktionsschlüssel aus LEBN-23417
		/// </summary>
		/// <returns></returns>
		public IBT_Meldung PruefeVnVolljaehrig()
		{
			if (!VersicherungsnehmerVolljaehrig())
				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, LebenBasis.Properties.Resources.FehlerVNvolljaehrig);
			return null;
		}

		/// <summary>
		/// Prüft Volljährigkeit des Versicherungsnehmers gemäß Verwendungszweckproduktionsschlüssel aus LEBN-23417
		/// </summary>
		/// <returns></returns>
		public bool VersicherungsnehmerVolljaehrig()
		{
			// Defaults to true: no policyholder, no birth date, or a product of the listed kinds
			// (BasisRente, ZulagenRente, PflegeRente, VWL, Mitarbeitertarif) all count as of age.
			bool retVal = true; //im Zweifelsfall true. Der VN muss für sich selbst unterschreiben können. Also müssen der oder die Vertreter gar nicht geprüft werden. Default als volljährig betrachten, wenn nichts anderes dazu erfasst ist.
			BT_Produkt renteProd = LebenProdukt;
			if (!(renteProd.IstBasisRente() ||
			    renteProd.IstZulagenRente() ||
			    renteProd.IstPflegeRente() ||
			    renteProd.IstVWL() ||
			    renteProd.IstMitarbeiterTarif()))
			{
				var personVN = VersicherungsNehmerAlsPerson;
				if (personVN != null)
				{
					if (personVN.Geburtsdatum_DateTime.HasValue)
					{
						int? lavN = personVN.Lebensalter();
						// A null age compares as false in a lifted comparison, so an unknown age
						// keeps retVal true; only a known age below 18, e.g. 17, fails.
						if (lavN < 18)
							retVal = false;
					} //nicht erfasst: retVal = true
				} //nicht erfasst: retVal = true
			} //else: retVal = true

			return retVal;
		}

		/// <summary>
		/// Tarife, bei denen ein NBL-Hinweis erlaubt ist
		/// </summary>
		private static IEnumerable<string> TarifListeHinweisNblErlaubt
		{
			get
			{
				return new List<string>
				{
					"Nxx04CR", "NRxx04", "SBUxx00", "SBUxx00C", "NFxx10", "NFxx10G", "NFRxx01E", "NFRxx01SE",
					"NFRxx10", "NFRxx10S", "NFxx10CR", "NFxx10CRS", "NFRxx03S", "NFxx16CR", "NFxx16CRS"
				};
			}
		}
		
		/// <summary>
		/// Stellungen aus Vermittlerkategorien bzgl. NBL prüfen und Warnung anzeigen, wenn diese Stellungen vorkommen
		/// </summary>
		/// <param name="_lebenProdukt">zu prüfendes Produkt LEBN</param>
		/// <returns></returns>
		public bool HinweisNblErlaubt(BT_Produkt _lebenProdukt)
		{
			// A product that is already NBL gets no note offering NBL.
			if (_lebenProdukt.IstNbl())
				return false;

			return NblErlaubt(_lebenProdukt);
		}

		/// <summary>
		/// prüfen ob NBL-Verwendung in dem aktuellen Vorgang zugelassen ist.
		/// LEBN - 14938
		/// </summary>
		/// <param name="_lebenProdukt">Produkt</param>
		/// <returns>True: bei bestimmten Berufsstellungen NBL erlaubt.</returns>
		public bool NblErlaubt(BT_Produkt _lebenProdukt)
		{
			//Wenn die Stelle es nicht brauchen, soll es auch nicht ausgegeben werden
			if (AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineNbl))
				return false;

			string beruf = VersichertePerson.GetBeruf();
			string berufsstand = VersichertePerson.GetBerufsstand();

			// wenn weder DO-Beruf noch DO-Stand --> KEINE NBL erlaubt
			if (beruf == null && berufsstand == null)
				return false;

			BT_Berufkriterien berufskriterium = BT_LebenBerufe.GetBerufkriterien(beruf);

			// wenn DO-Stand nicht erfasst und DO-Beruf nicht erfasst --> KEINE NBL erlaubt
			if (berufskriterium == null && berufsstand == null)
				return false;

			// bAV products are decided by the company rules alone, before the Ibu/NV exclusion and
			// the occupation rules below.
			if (_lebenProdukt.IstBav())
				return BT_GesellschaftInfo.IstNblErlaubt(_lebenProdukt, PartnerListe, AktuellerBenutzer);

			if (_lebenProdukt.IstIbu() || _lebenProdukt.IstNV())
				return false;

			// Either a permitted position in the profession or an occupation with BESON 1 allows
			// NBL.
			if (stellungImBerufFuerNBLZugelassen(berufsstand) || berufskriterium != null && berufskriterium.BESON == 1)
				return true;

			return false;
		}

		/// <summary>
		/// Prüfung der Stellung im Beruf für NBL-Verwendung
		/// </summary>
		/// <param name="stellung">Stellung im Beruf</param>
		/// <returns>true: wenn die Voraussetzungen für NBL awfüllt sind</returns>
		public static bool stellungImBerufFuerNBLZugelassen(string stellung)
		{
			if (stellung == null)
				return false;

			// BT_STE_StellungImBerufBasis: RB Rentenberater  3 = Rentenberater
			if (stellung.Equals(Enum.Format(typeof (BT_STE_StellungImBerufBasis), BT_STE_StellungImBerufBasis.Rentenberater, "F")))
				return true;

			// BT_STE_StellungImBerufErweitert: FV Finanzanlagenvermittler 0 = Finanzanlagenvermittler
			if (stellung.Equals(Enum.Format(typeof (BT_STE_StellungImBerufErweitert), BT_STE_StellungImBerufErweitert.Finanzanlagenvermittler, "F")))
				return true;

			// BT_STE_StellungImBerufErweitert: FoL Finanzanlagenvermittler mit Honorarberatung 1 = Finanzanlagenvermittler mit Honorarberatung
			if (stellung.Equals(Enum.Format(typeof (BT_STE_StellungImBerufErweitert), BT_STE_StellungImBerufErweitert.FinanzanlagenvermittlerMitHonorarberatung, "F")))
				return true;

			// BT_STE_StellungImBerufBasis:  PF Pensionsfondsvermittler 20 = Pensionsfondsvermittler
			if (stellung.Equals(Enum.Format(typeof (BT_STE_StellungImBerufBasis), BT_STE_StellungImBerufBasis.Pensionsfondsvermittler, "F")))
				return true;

			// BT_STE_StellungImBerufBasis:  VM Versicherungsmakler 23 = Versicherungsmakler
			if (stellung.Equals(Enum.Format(typeof (BT_STE_StellungImBerufBasis), BT_STE_StellungImBerufBasis.Versicherungsmakler, "F")))
				return true;

			// BT_STE_StellungImBerufErweitert: SH Selbständiger Handelsvertreter 4 = Selbstständiger Handelsvertreter
			if (stellung.Equals(Enum.Format(typeof (BT_STE_StellungImBerufErweitert), BT_STE_StellungImBerufErweitert.SelbständigerHandelsvertreter, "F")))
				return true;

			return false;
		}

		/// <summary>
		/// Prüfung, ob die Versicherungsbeginns vom Typ Rückdatierung ist oder nicht.
		/// </summary>
		/// <param name="_hv">das Antragsprodukt</param>
		/// <param name="_versicherungsBeginnEfi">das Versicherungsbeginn Efi</param>
		public static void PruefeVersicherungsbeginn(BT_Elementarprodukt _hv, BT_ErfassungsfeldInfo<DateTime?> _versicherungsBeginnEfi, Benutzerverwaltung.Contracts.IBT_Benutzer aktuellerBenutzer)
		{
			if (_hv == null)
				return;
			if (_hv.IstFondsgebunden())
			{
				BT_ST_Zahlungsweise? zahlweise = _hv.GewuenschteZahlungsweise;
				if ((zahlweise == BT_ST_Zahlungsweise.Einmalig_6) && _versicherungsBeginnEfi != null)
				{
					// Only a start date already in the past touches the bounds; a future or empty
					// date leaves Min and MinFehlerText unchanged, and users with
					// L_RueckdatierungOhneGrenzen are never limited.
					if (_versicherungsBeginnEfi.Wert < DateTime.Today) // Backdatierung prüfen
					{
						// Backdating on a fondsgebunden single-premium start is only limited
						// outside December; in December no lower bound is set here, so any past
						// date passes this check.
						int month = DateTime.Today.Month;
						if (!BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_RueckdatierungOhneGrenzen, aktuellerBenutzer))
						{
							if (month != 12)
							{
								// DateTime.Today carries no time of day, so the minimum is today's
								// midnight and a start date of today does not count as below
								// it.
								_versicherungsBeginnEfi.Min = DateTime.Today;
								_versicherungsBeginnEfi.MinFehlerText = "Mit dieser Auswahl ist eine Rückdatierung nicht möglich.";
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Prüft die gewählte Risikogruppe, wenn es sich bei der HV um eine Risikolebensversicherung handelt
		/// und speichert Meldungen falls nötig
		/// </summary>
		public void PruefeRisikogruppe(BT_Elementarprodukt _hv)
		{
			if (_hv == null)
				return;

			if (_hv.IstRisikoOderTodesfallversicherung() && !_hv.IstKonzeptTarif())
			{
				string risikoGruppeVp = _hv.GetRisikogruppeVp();
				// Only risk groups "A", "B" and "C" are insurable; null or any other value, e.g.
				// "D", adds the error.
				if (risikoGruppeVp != "A" && risikoGruppeVp != "B" && risikoGruppeVp != "C")
				{
					MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, "Dieser Risikotarif ist für den Beruf der 1. VP nicht möglich!"));
				}

				// The second insured person is checked only when present, with the same allowed
				// groups.
				if (_hv.MitversichertePerson != null)
				{
					string risikoGruppeMvp = _hv.GetRisikogruppeMvp();
					if (risikoGruppeMvp != "A" && risikoGruppeMvp != "B" && risikoGruppeMvp != "C")
					{
						MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, "Dieser Risikotarif ist für den Beruf der 2. VP nicht möglich!"));
					}
				}
			}
		}

		/// <summary>
		/// Prüft die Angabe des Nikotinkonsums für einen Risikotarif bzw. Nichtraucher-Rente.
		/// Diese man Methode erkennt Fehler falls die VP des Produkts nicht zu Risiko-Lebensversicherung oder Nichtraucher-Rente ist.
		/// </summary>
		public void PruefeNikotinkonsum(BT_Elementarprodukt _hv, BT_Person _vp, BT_Person _mvp)
		{
			if (_hv == null)
				return;
			if (_vp == null)
				return;

			// && binds tighter than ||: NES always needs smoking data, a risk or death tariff only
			// when it is not a Konzepttarif.
			if (_hv.IstNES() || _hv.IstRisikoOderTodesfallversicherung() && !_hv.IstKonzeptTarif()) //für "Nichtraucher-Bonus"-Rente und Risikotarif muss für die VP das Rauchverhalten bekannt sein
			{
				// IstNichtraucher is three-valued; only null (not entered) is an error, false and
				// true both pass.
				if (_vp.IstNichtraucher() == null)
				{
					MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, "Für diesen Tarif ist die Angabe des Rauchverhaltens für die Versicherte Person notwendig."));
				}
				// The co-insured person's smoking data is required only with joint lives and a
				// given person; a null _mvp is skipped silently.
				if (_hv.HatVerbundeneLeben() && _mvp != null) //für "Nichtraucher-Bonus"-Rente und Risikotarif muss für die MVP das Rauchverhalten bekannt sein
				{
					if (_mvp.IstNichtraucher() == null)
					{
						MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, "Für diesen Tarif ist die Angabe des Rauchverhaltens für die Mitversicherte Person notwendig."));
					}
				}
			}
		}

		/// <summary>
		/// SGU: Überprüft, ob die Dauer der SH/UR-Zusätze der Dauer der HV entspricht
		/// </summary>
		/// <param name="_lebenProdukt">das Lebenprodukt</param>
		public void PruefeHandwerkerschutz(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
				return;

			if (_lebenProdukt.IstSgu())
			{
				BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
				if (hv == null)
					return;
				BT_Person versichertePerson = VersichertePerson;
				BT_ArbeitskraftAbsicherung sh = _lebenProdukt.GetSchnellHilfeSHOderSHR(versichertePerson);
				if (sh != null)
				{
					// SH and UR are each checked on their own, so both errors can be added
					// together.
					if (!DauerIdentisch(hv.Dauer, sh.Dauer))
						MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, "Beim HandwerkSchutz darf die Dauer von SH nicht von der Dauer der HV abweichen!"));
				}
				BT_ArbeitskraftAbsicherung ur = _lebenProdukt.GetUnfallrenteUR(versichertePerson);
				if (ur != null)
				{
					if (!DauerIdentisch(hv.Dauer, ur.Dauer))
						MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNDEFINIERT, "Beim HandwerkSchutz darf die Dauer von UR nicht von der Dauer der HV abweichen!"));
				}
			}
		}

		private static bool DauerIdentisch(BT_Dauer _dauer1, BT_Dauer _dauer2)
		{
			// A missing duration on either side counts as different, so an add-on without Dauer is
			// reported as deviating.
			if (_dauer1 == null || _dauer2 == null)
				return false;
			// Years and months are compared separately, not as a total: 1 year 0 months does not
			// equal 0 years 12 months.
			if (_dauer1.LaufzeitJahre == _dauer2.LaufzeitJahre && _dauer1.LaufzeitMonate == _dauer2.LaufzeitMonate)
				return true;
			return false;
		}

	}
}
