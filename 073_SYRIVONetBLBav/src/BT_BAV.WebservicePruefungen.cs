/*
 * Validation checks for a company pension (bAV) product behind the Leben web service interface.
 * Each check reads the product, persons and partner data held by the class and its base. It
 * returns one message, either an error or a hint, or null when nothing is found; PruefeBuzen
 * instead collects its findings in a list. Several checks also write corrected values back through
 * ref or out parameters, or directly into the contribution durations of the product.
 * PruefeBeitragsgrenzen runs the minimum check before the maximum check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_AnalysePartnerDaten = SYRIVO.Net.DM.Bipro.Analyse.BT_AnalysePartnerDaten;

namespace SYRIVO.Net.BL.BAV
{
	public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice
	{
		#region IBT_BiproLebenWebservice Members
		/// <summary>
		/// For salary-conversion and mixed-financed products, the pledge date must fall between one
		/// month before the insurance start and the start itself. Products with any other financing
		/// return null without a check. Example: a start on the 15th of a month gives min on the
		/// 15th of the previous month, and a pledge on the 10th of that previous month yields the
		/// min error.
		/// </summary>
		public IBT_Meldung PruefeBeginnEntgeltumwandlung(out DateTime? min, out DateTime? max)
		{
			// Both out values are assigned here so every return path, including the early errors,
			// leaves them defined.
			min = null;
			max = null;
			BT_Produkt ptp = BavProdukt();
			if (ptp == null)
				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT, "Kein bAV-Produkt vorhanden");
			if (ptp.IstEntgeltumwandlungBav() || ptp.IstMischfinanzierteBav())
			{
				if (ptp.Beginn_DateTime == null)
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT, "Kein Versicherungsbeginn vorhanden");
				// Date strips the time so the window compares whole days only.
				DateTime beginn = ptp.Beginn_DateTime.Value.Date;
				// AddMonths clamps to the last valid day, so a start on the 31st after a 30-day
				// month gives min on the 30th.
				min = beginn.AddMonths(-1);
				max = beginn;
				// Min and max are already set at this point, so the caller receives the allowed
				// window together with this error.
				if (ptp.BAV.Zusagedatum_DateTime == null)
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT, "Kein Beginn der Entgeltumwandlung vorhanden");
				DateTime akt = ptp.BAV.Zusagedatum_DateTime.Value.Date;
				if (akt < min.Value)
				{
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT, Resource.FehlerBeginnUmwandlungMin);
				}
				if (akt > max.Value)
				{
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT, Resource.FehlerBeginnUmwandlungMax);
				}
			}
			return null;
		}

		/// <summary>
		/// Checks the entry age of the insured person, and returns null when there is no person or
		/// no birth date.
		/// </summary>
		public IBT_Meldung PruefeEintrittsalterVp1()
		{
			BT_Person p = VersichertePerson;
			if (p != null)
			{
				if (p.Geburtsdatum_DateTime != null)
					return PruefeEintrittsalter(p.Geburtsdatum_DateTime.Value);
			}
			return null;
		}

		/// <summary>
		/// Applies the same entry-age rule to the co-insured person, with the same null behaviour.
		/// </summary>
		public IBT_Meldung PruefeEintrittsalterVp2()
		{
			BT_Elementarprodukt hv = LebenElementarProduktHV;
			if (MitVersichertePerson != null)
			{
				if (MitVersichertePerson.Geburtsdatum_DateTime != null)
					return PruefeEintrittsalter(MitVersichertePerson.Geburtsdatum_DateTime.Value);
			}
			return null;
		}

		/// <summary>
		/// Errors when the person is younger than 14 at the start of the main insurance. A birth
		/// date exactly 14 years before the start passes, because the comparison is strict. A
		/// missing main insurance or start date yields null.
		/// </summary>
		private IBT_Meldung PruefeEintrittsalter(DateTime gebDatum)
		{
			BT_Elementarprodukt hv = LebenElementarProduktHV;
			if (hv != null)
			{
				if (hv.Beginn_DateTime != null && hv.Beginn_DateTime.Value.AddYears(-14) < gebDatum)
				{
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT, Resource.FehlerGebDatMax);
				}
			}
			return null;
		}

		/// <summary>
		/// Runs every disability-related check and keeps all non-null findings in fixed order
		/// rather than stopping at the first. It returns an empty list when nothing is found. The
		/// order is: the end-age checks of the helper object, then the occupation-based scope
		/// check, then the pension amount.
		/// </summary>
		protected List<IBT_Meldung> PruefeBuzen(BT_Produkt produkt)
		{
			List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
			BT_Person vp = VersichertePerson;
			BT_VersichertBisAlterBuz Bu = new BT_VersichertBisAlterBuz(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

			IBT_Meldung meldung = Bu.PruefeEndalterBu();
			if (meldung != null)
				meldungen.Add(meldung);

			meldung = Bu.PruefeEndalterBeitragsbefreiung();
			if (meldung != null)
				meldungen.Add(meldung);

			meldung = Bu.PruefeEndalterBuzRente();
			if (meldung != null)
				meldungen.Add(meldung);

			meldung = Bu.PruefeRaLeistungsendalter();
			if (meldung != null)
				meldungen.Add(meldung);

			meldung = PruefeBuzLeistungsumfang(produkt, vp);
			if (meldung != null)
				meldungen.Add(meldung);

			meldung = BT_BuzRenteEurVorgabe.PruefeBuzRentenhoehe(produkt, vp, AktuellerBenutzer);
			if (meldung != null)
				meldungen.Add(meldung);

			return meldungen;
		}

		/// <summary>
		/// Derives the occupation criteria from the person. When the occupation yields no criteria,
		/// the check returns null. Only the first rule that matches is reported.
		/// </summary>
		public IBT_Meldung PruefeBuzLeistungsumfang(BT_Produkt produkt, BT_Person vp)
		{
			BT_Elementarprodukt hv = produkt.GetHauptVersicherung();
			BT_Berufkriterien berufskriterium = BT_LebenBerufe.GetBerufkriterien(vp);
			if (berufskriterium != null)
			{
				bool Bca = berufskriterium.BuzcAblehnung == BT_BuzAblehnung.Ablehnen;
				bool Bu = berufskriterium.BuzAblehnung == BT_BuzAblehnung.Ablehnen;
				bool Eu = berufskriterium.EuzAblehnung == BT_BuzAblehnung.Ablehnen;
				bool xKom = produkt.HatKomfortBuz();
				bool Sta = produkt.HatStandardBuz();
				// When both rejection flags are set but the third is not, only the basic cover is
				// allowed. Any Komfort or Standard cover is then an error. This more specific rule
				// is tested before the two single-flag rules below so that its message takes
				// precedence.
				if (Bca && Bu && !Eu && (xKom || Sta))
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
						BT_ST_Meldungsart.Fehler, null,
						"Für diesen Beruf ist nur der Abschluss einer Basis-Erwerbsausfallabsicherung erlaubt.");
				if (xKom && Bca)
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
						BT_ST_Meldungsart.Fehler, null,
						"Für diesen Beruf ist der Abschluss einer Komfort-Arbeitskraftabsicherung nicht erlaubt.");
				if (Sta && Bu)
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
						BT_ST_Meldungsart.Fehler, null,
						"Für diesen Beruf ist der Abschluss einer Standard-Arbeitskraftabsicherung nicht erlaubt.");
				// The Baz cover is refused for occupation groups _1 and _2 regardless of the three
				// rejection flags.
				if (produkt.HatBaz() && (berufskriterium.Berufsgruppe == BT_EnumBerufsgruppeErweitert._1 ||
				                         berufskriterium.Berufsgruppe == BT_EnumBerufsgruppeErweitert._2))
				{
					return
						BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
						                                                        "Für diesen Beruf ist der Abschluss einer Basis-Erwerbsausfallabsicherung nicht erlaubt.");
				}
			}
			return null;
		}

		public IBT_Meldung PruefeBeitragsgrenzen(ref decimal? beitrag)
		{
			//zuerst ist die Mindestgrenze zu prüfen, weil bei Brutto- oder Gesamtbeiträgen der Helferdurchlauf die Beiträge
			//kennt und so diese Beitragsgrenzen inkonsistent geprüft werden können. Daher ist die Mindestgrenze VOR der
			//Gesamtbeitragsprüfung zu legen.
			IBT_Meldung meldung = PruefeAufMindestbeitrag(ref beitrag);
			// After a minimum adjustment the method returns at once, so the maximum is not checked
			// in that call.
			if (meldung != null)
				return meldung;
			return PruefeAufMaximalbeitrag(ref beitrag);
		}

		/// <summary>
		/// The minimum is 10, or 25 when the elementary product carries the XBU attribute. A null
		/// contribution is coalesced to the minimum, passes, and stays null. Example: 20 with XBU
		/// is raised to 25 and a hint is returned.
		/// </summary>
		private IBT_Meldung PruefeAufMindestbeitrag(ref decimal? beitrag)
		{
			decimal minimum = 10m;
			if (BavElementarProdukt().Produktattribut.Contains(BT_ST_Produktattribut.XBU))
				minimum = 25m;
			if ((beitrag ?? minimum) < minimum)
			{
				beitrag = minimum;
				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BT_BEITRAG_HAT_MAXIMUM_ANGEPASST,
					string.Format("Beitrag wurde auf den Mindestbeitrag von {0} EUR angehoben.", minimum));
			}
			return null;
		}

		/// <summary>
		/// The maximum is 4 % of the pension contribution ceiling plus the special contribution,
		/// both for the payment frequency. A missing frequency counts as monthly. A null
		/// contribution counts as 0 and so never exceeds the maximum.
		/// </summary>
		private IBT_Meldung PruefeAufMaximalbeitrag(ref decimal? beitrag)
		{
			BT_ST_Zahlungsweise zw = BavElementarProdukt().GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8;
			decimal max = BerechneVierProzentBBG(zw) +
			              BT_Steuergroessen.GetSonderbeitrag(zw);
			if ((beitrag ?? 0M) > max)
			{
				beitrag = max;
				return
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
					                                                        BT_ST_Meldung.BT_BEITRAG_HAT_MAXIMUM_ANGEPASST,
					                                                        string.Format("Beitrag wurde auf den Maximalbeitrag von {0} EUR abgesenkt.", max));
			}
			return null;
		}

		/// <summary>
		/// The reference date is the pledge date, else the product start, else the current time.
		/// The method throws when there is no Leben product.
		/// </summary>
		public decimal BerechneVierProzentBBG(BT_ST_Zahlungsweise zahlweise)
		{
			BT_Produkt produkt = LebenProdukt;
			if (produkt == null)
				throw new NullReferenceException("interner Fehler: BerechneVierProzentBBG benötigt gültiges BiPRO-Leben-Produkt");
			DateTime gueltigkeitsTag = produkt.BAV != null && produkt.BAV.Zusagedatum_DateTime != null
			                           	?
			                           		produkt.BAV
			                           		.Zusagedatum_DateTime.Value
			                           	: produkt.Beginn_DateTime ?? DateTime.Now;
			return BT_SozVers.BbgRenteWest(gueltigkeitsTag, zahlweise) * 0.04M;
		}

		/// <summary>
		/// prüft, ob der VWL-Anteil den Beitrag nicht übersteigt.
		/// </summary>
		public IBT_Meldung PruefeVwlAnteil(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt)
		{
			// The employer contribution is preferred and the total contribution is the fallback.
			// Null is returned when neither exists, when no VWL share exists, or when either
			// amount has no value.
			if (produkt == null)
				return null;
			// AG - bzw Gesamtbeitrag laden
			BT_Beitrag beitrag =
				produkt.Beitrag.FirstOrDefault(
					btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
			if (beitrag == null) //dann Gesamtbeitrag holen
			{
				beitrag = produkt.Beitrag.FirstOrDefault(
					btrg => btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
				if (beitrag == null)
					return null;
			}
			BT_Beitrag beitragVwl =
				produkt.Beitrag.FirstOrDefault(
					btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
			if (beitragVwl == null)
				return null;
			if (beitrag.Betrag.HasValue && beitragVwl.Betrag.HasValue && beitragVwl.Betrag > beitrag.Betrag)
				return
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
					                                                        BT_ST_Meldung.BT_NICHT_DEFINIERT,
					                                                        Resource.FehlerVwlGroesserBruttobeitrag);
			return null;
		}

		/// <summary>
		/// The maximum payment duration is the product duration. Every contribution on the product
		/// or its main insurance that runs longer is shortened in place, and one hint describes the
		/// new duration.
		/// </summary>
		public IBT_Meldung PruefeMaxBeitragzahlungsdauer()
		{
			BT_Produkt produkt = BavProdukt();
			if (produkt == null)
				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT, "Kein bAV-Produkt vorhanden");
			BT_Elementarprodukt vp = produkt.GetHauptVersicherung();
			if (vp == null)
				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT, "Keine Hauptversicherung vorhanden");
			BT_Dauer maxBzDauer = new BT_Dauer(produkt.Dauer);
			IEnumerable<BT_Beitrag> beitraege = produkt.Beitrag.Concat(vp.Beitrag).Where(x => x.Dauer > maxBzDauer);
			if (beitraege.Count() > 0)
			{
				foreach (BT_Beitrag xbetrg in beitraege)
				{
					// Contributions without a duration object are left unchanged.
					if (xbetrg.Dauer != null)
					{
						xbetrg.Dauer.LaufzeitJahre = maxBzDauer.LaufzeitJahre;
						xbetrg.Dauer.LaufzeitMonate = maxBzDauer.LaufzeitMonate;
					}
				}
				// A non-zero month part selects the text for a broken insurance year, which
				// reports years and months; otherwise only years are reported.
				string meldung = maxBzDauer.LaufzeitMonate != null && maxBzDauer.LaufzeitMonate != 0
				                 	? string.Format(Resource.HinweisBzdGekuerztGebrochenesVersicherungsjahr,
				                 	                maxBzDauer.LaufzeitJahre, maxBzDauer.LaufzeitMonate)
				                 	: string.Format(Resource.HinweisBzdGekuerzt, maxBzDauer.LaufzeitJahre);
				return
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
					                                                        BT_ST_Meldung.BT_BEITRAG_HAT_MAXIMUM_ANGEPASST, meldung);
			}
			return null;
		}

		/// <summary>
		/// prüft die bAV-Einzahlung auf korrekte Höhe. Die Zahlungsweise des Produkt wird allerdings nicht verändert.
		/// </summary>
		public IBT_Meldung PruefeMaxWertZuzahlung(out decimal? maxZuzahlung, IBT_Benutzer benutzer)
		{
			maxZuzahlung = null;
			BT_Produkt produkt = BavProdukt();
			if (produkt == null)
				return
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT,
					                                                        "Kein bAV-Produkt vorhanden");
			if (produkt.BAV == null || produkt.BAV.Durchfuehrungsweg == null)
				return
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT,
					                                                        "Kein Durchführungsweg vorhanden");
			DateTime? zusageDat = produkt.BAV.Zusagedatum_DateTime;
			if (zusageDat == null)
			{
				zusageDat = produkt.Beginn_DateTime;
			}
			if (zusageDat == null)
				return
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT,
					                                                        "Kein Beginn-Datum vorhanden");
			decimal? maxBavBeitrag = null;

			// The yearly maximum is only computed from the collection start year of the first
			// single payment. Without one, the method returns null and nothing further is checked.
			BT_Beitrag ptBtrgZaZzHo = produkt.GetZuzahlungen().FirstOrDefault();
			DateTime? zaZzHo = null;
			if (ptBtrgZaZzHo != null && ptBtrgZaZzHo.Erhebung != null)
				zaZzHo = ptBtrgZaZzHo.Erhebung.Von_DateTime;
			if (zaZzHo != null)
			{
				maxBavBeitrag = MaxBavBeitrag(produkt, zaZzHo.Value.Year, BT_ST_Zahlungsweise.Jaehrlich_1, benutzer, true);
			}
			if (maxBavBeitrag == null)
				return null;

			//für die gleichen Einzahlungsarten aus der Analyse die Unschädlichkeit sicherstellen
			BT_AnalysePartnerDaten nAnPaKu = AnalysePartnerDatenKunde;
			if (nAnPaKu != null)
			{
				decimal ntotalDvEk = BT_DMErweiterungenAnalysePartnerDaten.GetBestehendenDvPkPfBeitragAN(nAnPaKu,
					BT_ST_Zahlungsweise.Jaehrlich_1);
				ntotalDvEk += BT_DMErweiterungenAnalysePartnerDaten.GetBestehendenDvPkPfBeitragAG(nAnPaKu,
				                                                                                  BT_ST_Zahlungsweise.
				                                                                                  	Jaehrlich_1);
				decimal totalDvPkPfMaries = BT_DMErweiterungenAnalysePartnerDaten.GetBestehendenDv40bBeitragAN(nAnPaKu,
					BT_ST_Zahlungsweise.Jaehrlich_1, null);
				totalDvPkPfMaries += BT_DMErweiterungenAnalysePartnerDaten.GetBestehendenDv40bBeitragAG(nAnPaKu,
				                                                                                        BT_ST_Zahlungsweise.
				                                                                                        	Jaehrlich_1);
				// The new-contribution test only runs when the customer analysis shows existing
				// contributions of either kind.
				if (ntotalDvEk > 0 || totalDvPkPfMaries > 0)
				{
					// The limit is tested against the new contract's own yearly contribution in
					// both the pledge year and the following year; MaxBavBeitrag has already taken
					// the existing contributions off the maximum. The error text reports the larger
					// of the two new contributions.
					decimal neBeitragOhneZuz = BerechneBeitragImJahr(zusageDat.Value.Year);
					decimal neBeitragOhneZuzFolgejahr = BerechneBeitragImJahr(zusageDat.Value.Year + 1);
					if (!(neBeitragOhneZuz > maxBavBeitrag) && !(neBeitragOhneZuzFolgejahr > maxBavBeitrag))
					{

					}
					else
					{
						string gesBeitragString = string.Format(Resource.FehlerBavBeitragAnno,
						                                        Math.Max(neBeitragOhneZuz, neBeitragOhneZuzFolgejahr), maxBavBeitrag);
						return
							BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
							                                                        BT_ST_Meldung.BT_NICHT_DEFINIERT,
							                                                        gesBeitragString);
					}
				}
			}

			//keine weitere Zuzahlung zulässig
			BT_Beitrag btrg = produkt.Beitrag.Where(
				_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Zuzahlung).FirstOrDefault();
			if (btrg != null && btrg.Erhebung != null)
			{
				if (btrg.Erhebung.Von_DateTime != null && btrg.Betrag != null)
				{
					// Only direct insurance, pension fund (Pensionskasse) and pension fund
					// (Pensionsfonds) contracts get a remaining-allowance check; every other
					// funding route passes here.
					if (!produkt.IstDirektversicherung() && !produkt.IstPensionskasse() && !produkt.IstPensionsfonds())
						return null;
					decimal? istBtrg = BerechneBeitragImJahr(btrg.Erhebung.Von_DateTime.Value.Year);
					// The allowance is the yearly maximum minus what is already paid in that year,
					// and it is written to the out value even when no error follows. Example: a
					// maximum of 3000 with 2400 paid leaves 600, so a payment of 800 yields the
					// error.
					maxZuzahlung = maxBavBeitrag - istBtrg;
					if ((decimal) btrg.Betrag > maxZuzahlung)
						return
							BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
								BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_NICHT_DEFINIERT,
								String.Format(Resource.FehlerMaxZuzahlung, btrg.Erhebung.Von_DateTime.Value.Year, maxZuzahlung));
				}
			}
			return null;
		}

		#endregion
	}
}
