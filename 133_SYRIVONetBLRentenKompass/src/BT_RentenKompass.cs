/*
 * Compares three retirement products (private, Basis and Zulagen pension) by running a separate
 * life calculator for each and merging their results into this object's analysis data.
 * BerechneProdukte is the main path. It resets the net histories and the post-contract provision
 * sums, runs the private, Basis and Zulagen calculators in that order, copies each one's provision
 * sums back through KopiereVersorgungssummenNachAbschluss, and rebuilds the wished-contract list.
 * Shared state lives in AnalysePartnerDatenKunde, which holds the wished contracts and the
 * provision sums keyed by product ID, plus one baseline sum with no product ID. TechnischeDaten
 * keys serve as per-kind "can calculate" flags. Target pensions and contributions are found by
 * interpolation, and every trial reruns a calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.RentenKompass {
	public class BT_RentenKompass : BT_Leben {

		/// <summary>
		/// Order matters: the Basis run needs the start date and payment mode taken from the
		/// private result, and the Zulagen run starts from the Basis contribution. Each rebuilt
		/// wished contract gets the contribution list that the private contract held on entry.
		/// </summary>
		protected void BerechneProdukte(BT_Leben _privatRechner, BT_Leben _basisRechner, BT_Leben _zulagenRechner) {
			BT_GewuenschterVertrag VORHER_Vertrag = GetPrivatVertrag();//die Beiträge werden nachher anders verteilt, für die Rechnung aber brauchen wir alle in Privat
			BT_List<BT_Beitrag> VORHER_PrivatBeitraege = VORHER_Vertrag != null ? VORHER_Vertrag.Beitrag : new BT_List<BT_Beitrag>();
			// Copied into a separate list so the document requests present before the runs can be
			// put back at the end, whatever the calculations add.
			BT_List<BT_Dokumentanforderung> VORHER_Dokumentanforderungen = new BT_List<BT_Dokumentanforderung>(); VORHER_Dokumentanforderungen.AddRange(Daten.Dokumentanforderung);

			// Clears the merged net histories and provision sums, then re-adds the current old-age
			// sum with its own product IDs kept (null ID argument). It becomes the baseline that
			// GetNettoRente and PasseVersorgungssummeAn subtract from.
			AnalyseDaten.NettoVerlauf.Clear();
			AnalysePartnerDatenKunde.VersorgungNachAbschluss.Clear();
			BT_VersorgungsSumme x = AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
			AddVersorgungNachAbschluss(x, null);
			// The wished contracts are emptied here, so Get*Produkt and Get*Vertrag find nothing
			// in this list until it is rebuilt below, unless an application supplies the product.
			AnalysePartnerDatenKunde.GewuenschterVertrag.Clear();


			if (KannPrivatRenteRechnen) {
				DoRechnungPrivatRente(_privatRechner);
			}

			// When the private main insurance has a start date and the Basis one has none, the
			// Basis product takes over the private start. End date, duration and contribution
			// duration are then rederived from its Endalter.
			if (_privatRechner != null && _privatRechner.LebenElementarProduktHV != null
				&& _basisRechner != null && _basisRechner.LebenElementarProduktHV != null) {//noch abgleichen
				if (_privatRechner.LebenElementarProduktHV.Beginn_DateTime != null && _basisRechner.LebenElementarProduktHV.Beginn_DateTime == null) {
					if (_basisRechner.VerkaufsProdukt != null) {
						_basisRechner.VerkaufsProdukt.SetBeginn(_privatRechner.LebenElementarProduktHV.Beginn_DateTime);
					}
					if (_basisRechner.LebenProdukt != null) {
						_basisRechner.LebenProdukt.SetBeginn(_privatRechner.LebenElementarProduktHV.Beginn_DateTime);
					}
					if (_basisRechner.LebenElementarProduktHV != null) {
						_basisRechner.LebenElementarProduktHV.SetBeginn(_privatRechner.LebenElementarProduktHV.Beginn_DateTime);
					}

					// The duration must be set from Endalter before the expiry is derived from it,
					// and the contribution duration then reads that duration.
					if (_basisRechner.LebenElementarProduktHV.Endalter != null) {
						BT_Produkt basisProd = _basisRechner.LebenProdukt;
						if (basisProd != null) {
							_basisRechner.DauerAusEndalterSetzen(basisProd);
							BT_LebenBasis.AblaufAusDauerSetzen(basisProd, PartnerListe);

							if (_basisRechner.LebenElementarProduktHV != null) {
								BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_basisRechner.LebenProdukt, _basisRechner.LebenElementarProduktHV.DauerInJahren());
							}
						}
					}
				}

				// A payment mode is copied only one way, from private to Basis, and only when the
				// Basis product has none of its own.
				string zPrivat = BT_ZahlweiseInfo.GetGewuenschteZahlweise(_privatRechner.LebenElementarProduktHV);
				string zBasis = BT_ZahlweiseInfo.GetGewuenschteZahlweise(_basisRechner.LebenElementarProduktHV);
				if (zPrivat != null && zBasis == null) {
					BT_Produkt basisProdukt = _basisRechner.LebenProdukt;
					BT_ZahlweiseInfo.FuelleBipro(zPrivat, ref basisProdukt, _basisRechner.VerkaufsProdukt);
				}
			}
            

			if (KannBasisRenteRechnen) {
				DoRechnungBasisRente(_basisRechner);
			}

			if (KannZulagenRenteRechnen) {
				// The Basis main insurance's gross/net contribution value becomes the start
				// contribution for the Zulagen contribution search.
				DoRechnungZulagenRente(_zulagenRechner, _basisRechner.LebenElementarProduktHV.GetBruttoNettoBeitragWert());
			}



			// Replaces the wished contracts with one entry per calculator, pointing at that
			// calculator's sales products so later lookups find the calculated products.
			AnalysePartnerDatenKunde.GewuenschterVertrag = new BT_List<BT_GewuenschterVertrag> {
				new BT_GewuenschterVertrag { Verkaufprodukt = _privatRechner.TAA.Verkaufsprodukt, Beitrag = VORHER_PrivatBeitraege},
				new BT_GewuenschterVertrag { Verkaufprodukt = _basisRechner.TAA.Verkaufsprodukt, Beitrag = VORHER_PrivatBeitraege},
				new BT_GewuenschterVertrag { Verkaufprodukt = _zulagenRechner.TAA.Verkaufsprodukt, Beitrag = VORHER_PrivatBeitraege}
			};

			// This object's own TAA sales products are emptied; the results live in the three
			// calculators and the rebuilt wished contracts.
			if (TAA != null) {
				TAA.Verkaufsprodukt.Clear();
			}
			Daten.Dokumentanforderung = VORHER_Dokumentanforderungen;

			// Marks that a full calculation has run; Vorbelegungen resets this to false.
			HatAktuellGerechnet = true;


		}

		/// <summary>
		/// Runs the private calculation with this object's inflation setting. On any error message
		/// it clears the private flag and returns before any provision sums are copied, so a failed
		/// run leaves no product-specific sum.
		/// </summary>
		private void DoRechnungPrivatRente(BT_Leben _privatRechner) {
			_privatRechner.Voreinstellungsdaten.Inflationsbetrachtung = Voreinstellungsdaten.Inflationsbetrachtung;
			_privatRechner.RechneAngebot();
			if (_privatRechner.FehlerMeldungen.Any()) {
				KannPrivatRenteRechnen = false;
				return;
			}
			KopiereVersorgungssummenNachAbschluss(_privatRechner);
			// The existing provision is taken over from the private calculator only, not from the
			// Basis or Zulagen runs.
			AnalysePartnerDatenKunde.VorhandeneVersorgung = _privatRechner.AnalysePartnerDatenKunde.VorhandeneVersorgung;
		}

		/// <summary>
		/// Like the private run, but with tax analysis switched on, and its net history is merged
		/// into this object's analysis data. A failure clears the Basis flag.
		/// </summary>
		private void DoRechnungBasisRente(BT_Leben _basisRechner) {
			_basisRechner.Voreinstellungsdaten.Inflationsbetrachtung = Voreinstellungsdaten.Inflationsbetrachtung;
			_basisRechner.AnalyseDaten.SteuerlicheAnalyse = true;
			_basisRechner.RechneAngebot();
			if (_basisRechner.FehlerMeldungen.Any()) {
				KannBasisRenteRechnen = false;
				return;
			}
			BT_DMErweiterungenAnalysePartnerDaten.AddNettoVerlauf(AnalyseDaten, _basisRechner.AnalyseDaten.NettoVerlauf);
			KopiereVersorgungssummenNachAbschluss(_basisRechner);
		}

		/// <summary>
		/// When the product is driven by a target monthly pension, the driving value switches to
		/// gross contribution and BerechneNoetigenBeitrag solves for the contribution that closes
		/// the net pension gap. If the search reports failure the final RechneAngebot is skipped,
		/// and only the error messages already present decide the flag.
		/// </summary>
		private void DoRechnungZulagenRente(BT_Leben _zulagenRechner, decimal? _startwert) {
			bool beitragGerechnet = true;
			decimal? bruttobeitrag = null;

			_zulagenRechner.Voreinstellungsdaten.Inflationsbetrachtung = Voreinstellungsdaten.Inflationsbetrachtung;
			_zulagenRechner.AnalyseDaten.SteuerlicheAnalyse = true;

			BT_Person kunde = _zulagenRechner.KundeAlsPerson;
			// Income tax is evaluated yearly for the Zulagen run, but only when an assessment type
			// is present.
			if (kunde != null && kunde.Einkommenssteuer != null) {
				if (kunde.Einkommenssteuer.Veranlagung != null) {
					kunde.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
				}
			}

			if (_zulagenRechner.VorgabeArt == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel) {

				BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _zulagenRechner.LebenProdukt);
				beitragGerechnet = BerechneNoetigenBeitrag(_zulagenRechner, out bruttobeitrag, _startwert);
			}
			// A null result, after a Hinweis message, leaves the driving value untouched. A 0,
			// after a missing or zero start pension, is written as 0.
			if (bruttobeitrag != null) {
				BT_Vorgabewert.SetVorgabeWert(bruttobeitrag, _zulagenRechner.LebenProdukt);
			}
			if (beitragGerechnet) {
				_zulagenRechner.RechneAngebot();
			}

			if (_zulagenRechner.FehlerMeldungen.Any()) {
				KannZulagenRenteRechnen = false;
				return;
			}
			BT_DMErweiterungenAnalysePartnerDaten.AddNettoVerlauf(AnalyseDaten, _zulagenRechner.AnalyseDaten.NettoVerlauf);
			KopiereVersorgungssummenNachAbschluss(_zulagenRechner);
		}

		/// <summary>
		/// Secant search for the gross contribution whose net pension equals the net pension gap.
		/// There are two trial runs: the start contribution, then that contribution scaled by gap /
		/// pension. The answer is the root of the line through both (gap minus pension) points,
		/// rounded to cents, floored at 0 and raised to the minimum. Example: gap 300, contribution
		/// 100 gives 150, so the second trial is 200. If that gives 290, the residuals are 150 and
		/// 10, and (150*200 - 10*100) / 140 = 207.14.
		/// </summary>
		private bool BerechneNoetigenBeitrag(BT_Leben _rechner, out decimal? _bruttobeitrag, decimal? _startwert = null) {

			int zielBuntobeitrag = 10;
			int i = 0;

			decimal[] renten = new decimal[2];
			decimal[] beitraege = new decimal[2];

			decimal nettoRentenLuecke = GetNettoRentenLuecke();
			// The minimum defaults to 10 and is read from the tariff limits only when start date
			// and payment mode are known.
			decimal? minBeitrag = zielBuntobeitrag;

			if (_rechner.LebenElementarProduktHV.Beginn_DateTime != null && _rechner.LebenElementarProduktHV.GewuenschteZahlungsweise != null) {
				minBeitrag = new BT_Vorgabewert(_rechner.LebenProdukt, _rechner.TarifBegrenzungen, _rechner.AktuellerBenutzer, _rechner.PartnerListe, _rechner.GetModul(TAA)).MinWert;
			}

			// Falls back to 100 when the start value is null or below the minimum. A lifted
			// comparison with a null minimum is also false, which again gives 100.
			beitraege[i] = _startwert >= minBeitrag && _startwert != null ? (decimal)_startwert : 100;

            BT_Vorgabewert.SetVorgabeWert(beitraege[0], _rechner.LebenProdukt);

			_rechner.RechneAngebot();
			// Every trial run must copy its provision sums, because GetNettoRente reads the result
			// from AnalysePartnerDatenKunde.VersorgungNachAbschluss, not from the calculator.
			KopiereVersorgungssummenNachAbschluss(_rechner);

			// Any Hinweis message aborts the search with a null contribution and false.
			if (_rechner.Meldungen.Any(x => x.ArtID == BT_ST_Meldungsart.Hinweis)) {
				_bruttobeitrag = null;
				return false;
			}

			decimal? VORHER_startrente = GetNettoRente(_rechner.LebenProdukt);
			// A missing or zero start pension makes the ratio below impossible, so the search
			// reports 0 and false.
			if (VORHER_startrente == null || VORHER_startrente == 0) {
				_bruttobeitrag = 0;
				return false;
			}
			renten[i] = nettoRentenLuecke - VORHER_startrente.Value;

			decimal zZwischensteps = nettoRentenLuecke / (decimal)VORHER_startrente;
			// A ratio of exactly 1 means the start contribution already yields the gap.
			if (zZwischensteps == 1) {
				_bruttobeitrag = beitraege[0];
				return true;
			}
			// If the start contribution is below the minimum and already overshoots the gap
			// (negative residual), the minimum is the answer.
			if (beitraege[0] < minBeitrag && renten[i] < 0) {
				_bruttobeitrag = minBeitrag;
				return true;
			}


			// Assumes the pension scales roughly linearly with the contribution, so the second
			// trial is already near the target.
			beitraege[1] = Math.Round(beitraege[0] * zZwischensteps, 2);
			i = 1;
            BT_Vorgabewert.SetVorgabeWert(beitraege[1], _rechner.LebenProdukt);

			_rechner.RechneAngebot();
			KopiereVersorgungssummenNachAbschluss(_rechner);

			decimal? VORHER_fixkostRente = GetNettoRente(_rechner.LebenProdukt);
			renten[i] = nettoRentenLuecke - VORHER_fixkostRente.Value;

			if (beitraege[1] < minBeitrag && renten[i] < 0) {
				_bruttobeitrag = minBeitrag;
				return true;
			}

			// Secant step through (beitraege[0], renten[0]) and (beitraege[1], renten[1]). If both
			// residuals are equal the divisor is zero.
			_bruttobeitrag = Math.Max(0, Math.Round((renten[0] * beitraege[1] - renten[1] * beitraege[0]) / (renten[0] - renten[1]), 2));
			if (_bruttobeitrag < minBeitrag) {
				_bruttobeitrag = minBeitrag;
			}
			return true;
		}


        /// <summary>
        /// Without a net history for the product there is no tax data, so the plain average
        /// contribution is returned instead.
        /// </summary>
        public static decimal? GetDurchschnittsbeitragNachSteuerersparnis(BT_AnalyseDaten analyseDaten, BT_Produkt _produkt) {
			decimal? ret = null;
			if(analyseDaten.GetNettoVerlauf(_produkt.ID) == null) {
				ret = BerechneDurchschnittsbeitrag(_produkt);
			} else {
				ret = BerechneDurchschnittsbeitragNachSteuerersparnis(analyseDaten, _produkt);
			}
			return ret;
		}

		/// <summary>
		/// Per-payment contribution in the start year less the per-payment tax saving. Example: if
		/// the start-year customer contributions sum to 300 over 3 payments, and the per-payment
		/// saving is 20, the result is 100 - 20 = 80. Throws when the main insurance, its start
		/// date or its payment mode is missing.
		/// </summary>
		public static decimal? BerechneBeitragNachSteuerersparnis(BT_Leben _rechner, BT_Produkt _produkt, BT_AnalyseDaten _analyseDaten) {
			BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
			if (hv == null) {
				throw new ArgumentException("BerechneBeitragNachSteuerersparnis benötigt Hauptversicherung.");
			}
			if (hv.Beginn_DateTime == null) {
				throw new ArgumentException("BerechneBeitragNachSteuerersparnis benötigt Beginndatum in der Hauptversicherung.");
			}
			if (hv.GewuenschteZahlungsweise == null) {
				throw new ArgumentException("BerechneBeitragNachSteuerersparnis benötigt Zahlungsweise.");
			}

			DateTime vInception = (DateTime)hv.Beginn_DateTime;

			BT_NettoVerlauf nv = _analyseDaten.GetNettoVerlauf(_produkt.ID);
			BT_ST_RechtlicheGestaltung gestaltung = GetRechtlicheGestaltung(_produkt);

			// The count covers only the payments from the start month to the year end, so a start
			// late in the year still divides the start-year total by the payments actually made.
			int anzPremiumsPerYear = BT_DatenAllgemein.AnzahlDerZahlungenInBeginnRumpfJahr(vInception.Month, (BT_ST_Zahlungsweise)hv.GewuenschteZahlungsweise);

			decimal benefitInPremium = nv.Verlaufseintrag.Where(x => x.Jahr == vInception.Year).Sum(x => x.VersorgungsBeitragAnnoKunde(gestaltung)) / anzPremiumsPerYear;

			decimal jahressteuerersparnis = BerechneSteuerersparnisProZahlung(_rechner, _produkt, _analyseDaten);
			return Math.Round(benefitInPremium - jahressteuerersparnis, 2);
		}

		/// <summary>
		/// Yearly tax saving is the total tax in the yearly entry of the net history without
		/// provision, minus the total tax in the product's net history. It is 0 when either history
		/// or either entry for that year is missing.
		/// </summary>
		protected static decimal BerechneSteuerersparnis(BT_AnalyseDaten analyseDaten, int _jahr, BT_Produkt _produkt) {

			BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

			BT_NettoVerlauf nvVS = analyseDaten.GetNettoVerlaufOhneVersorgung();
			BT_NettoVerlauf nv = analyseDaten.GetNettoVerlauf(_produkt.ID);
			if (nvVS != null && nv != null) {
				BT_Verlaufseintrag VeVS = nvVS.GetVerlaufseintrag(BT_ST_Zahlungsweise.Jaehrlich_1, _jahr);
				BT_Verlaufseintrag Ve = nv.GetVerlaufseintrag(BT_ST_Zahlungsweise.Jaehrlich_1, _jahr);
				if (VeVS != null && Ve != null) {

					decimal steuerOhneProdukt = VeVS.GesamteSteuer();
					decimal steuerMitProdukt = Ve.GesamteSteuer();
					return steuerOhneProdukt - steuerMitProdukt;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 0, not null, when the product, the analysis data or the main insurance is
		/// missing. Begin and expiry dates are cast directly, so both must be set.
		/// </summary>
		protected static decimal? BerechneDurchschnittsbeitragNachSteuerersparnis(BT_AnalyseDaten _analyseDaten, BT_Produkt _lebenProdukt) {
			decimal? ret = 0;

			if (_lebenProdukt == null) {
				return ret;
			}
			if (_analyseDaten == null) {
				return ret;
			}

			BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
			if (hv == null) {
				return ret;
			}

			BT_ST_RechtlicheGestaltung rechtlicheGestaltung = GetRechtlicheGestaltung(_lebenProdukt);

			BT_NettoVerlauf nvNachVorsorge = _analyseDaten.GetNettoVerlauf(_lebenProdukt.ID);

			// Both the start year and the expiry year are included.
			for (int i = ((DateTime)hv.Beginn_DateTime).Year; i <= ((DateTime)hv.Ablauf_DateTime).Year; ++i) {
				ret += BerechneSteuerersparnis(_analyseDaten, i, _lebenProdukt);
			}

			// Customer contributions summed over the whole net history, minus the tax savings
			// accumulated over the term, spread over every payment from begin to expiry.
			decimal? beitragSumme = nvNachVorsorge.Verlaufseintrag.Sum(x => x.VersorgungsBeitragAnnoKunde(rechtlicheGestaltung)) - ret;
			int anzZahlungen = BT_DatenAllgemein.AnzahlDerZahlungen(((DateTime)hv.Beginn_DateTime), ((DateTime)hv.Ablauf_DateTime), (BT_ST_Zahlungsweise)hv.GewuenschteZahlungsweise);

			return Math.Round((beitragSumme / anzZahlungen) ?? 0, 2);
		}

		/// <summary>
		/// Averages the gross contribution history, or the net one when there is no gross history.
		/// Each entry's amount counts for the payments up to the next entry's date, and the last
		/// entry only marks an end date. Example: entries of 100 and 120, each lasting 60 monthly
		/// payments, give 13200; divided by 120 payments, that is 110. Returns null without product
		/// or main insurance, and 0 without a history.
		/// </summary>
		protected static decimal? BerechneDurchschnittsbeitrag(BT_Produkt _lebenProdukt) {
			if (_lebenProdukt == null) {
				return null;
			}
			BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
			if (hv == null) {
				return null;
			}

            BT_Verlauf v = _lebenProdukt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
            if (v == null) {
                v = _lebenProdukt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2);
            }
            if (v != null && v.Verlaufseintrag != null) {
				decimal? beitragSumme = 0;

				BT_VerlaufsEintrag vePrev = null;
				foreach (BT_VerlaufsEintrag ve in v.Verlaufseintrag) {
					if (vePrev != null) {
						int anzPremiumsPerYear = BT_DatenAllgemein.AnzahlDerZahlungen(((DateTime)vePrev.Termin_DateTime), ((DateTime)ve.Termin_DateTime), (BT_ST_Zahlungsweise)hv.GetZahlweise());
						beitragSumme += anzPremiumsPerYear * vePrev.Betrag;
					}
					vePrev = ve;
				}

				int anzPremiums = BT_DatenAllgemein.AnzahlDerZahlungen(((DateTime)hv.Beginn_DateTime), ((DateTime)hv.Ablauf_DateTime), (BT_ST_Zahlungsweise)hv.GetZahlweise());

				return Math.Round((beitragSumme / anzPremiums) ?? 0, 2);
			}
			return 0;
		}

		/// <summary>
		/// A private pension gives no tax saving on contributions here, and neither does a missing
		/// product or payment mode, so these return 0. Missing main insurance or start date throws.
		/// </summary>
		protected static decimal BerechneSteuerersparnisProZahlung(BT_Leben _rechner, BT_Produkt _produkt, BT_AnalyseDaten _analyseDaten) {

			if (_produkt == null || _produkt.IstPrivateRente()) {
				return 0;
			}

			BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
			if (hv == null) {
				throw new ArgumentException("BerechneSteuerersparnisProZahlung benötigt Hauptversicherung.");
			}
			if (hv.Beginn_DateTime == null) {
				throw new ArgumentException("BerechneSteuerersparnisProZahlung benötigt Beginndatum in der Hauptversicherung.");
			}


			BT_ST_Zahlungsweise? pm = hv.GetZahlweise();
			if (pm == null) {
				return 0;
			}

			DateTime dtMatch = (DateTime)hv.Beginn_DateTime;

			decimal steuerrSumme = BerechneSteuerersparnis(_analyseDaten, dtMatch.Year, _produkt);



			// Only the start year's saving is used, spread over the payments of that partial year.
			int anzZahlungen = BT_DatenAllgemein.AnzahlDerZahlungenInBeginnRumpfJahr(dtMatch.Month, (BT_ST_Zahlungsweise)pm);
			return Math.Round(steuerrSumme / anzZahlungen, 2);
		}


		/************************************************/
		#region Konstruktoren Methodendefinitionen


		protected const decimal STANDARD_STEUERSATZ = 30M;

		//Standard Konstruktoren
		public BT_RentenKompass() {
			Vorbelegungen();
		}

		//Konstruktoren mit 1 Parameter ************************************

		public BT_RentenKompass(BT_Analyse _analyse) : base(_analyse) {
			Vorbelegungen();
		}

		#endregion Konstruktoren
		/************************************************/
		#region Funktionsdefinitionen

		protected void Vorbelegungen() {
			// Resets the calculated flag and marks the object as a pension comparison. When data
			// exist, it also stamps the module name and turns on tax analysis.
			HatAktuellGerechnet = false;
			this.IstRentenkompass = true;
			if (Daten != null) {
				Daten.Modulname = Modul.LV_KompassAltersvorsorge.ToString();
				AnalyseDaten.SteuerlicheAnalyse = true;
			}
			Log4BT.Applikation = Modul.LV_KompassAltersvorsorge.ToString();
		}



		#endregion Funktionsdefinitionen




		/// <summary>
		/// The assumed tax rate in old age is a percentage; when the customer has none set, 30 is
		/// used.
		/// </summary>
		protected decimal Steuersatz {
			get {
				decimal? ret = KundeAlsPerson.GetAngenommenerSteuersatzImAlter();
				if (ret != null) {
					return (decimal)ret;
				} else {
					return STANDARD_STEUERSATZ;
				}
			}
			set {
				KundeAlsPerson.SetAngenommenerSteuersatzImAlter(value);
			}
		}

		protected bool VersorgungNeuBerechnen { get; set; }

		/// <summary>
		/// These throw when the matching product lookup returns null.
		/// </summary>
		protected BT_Elementarprodukt HvPrivat {
			get {
				return GetPrivatProdukt().GetHauptVersicherung();
			}
		}
		protected BT_Elementarprodukt HvZulage {
			get {
				return GetZulagenProdukt().GetHauptVersicherung();
			}
		}
		protected BT_Elementarprodukt HvBasis {
			get {
				return GetBasisProdukt().GetHauptVersicherung();
			}
		}

		/// <summary>
		/// Returns the first wished contract holding any private-pension product; the Zulagen and
		/// Basis variants below work the same way for their kind.
		/// </summary>
		protected BT_GewuenschterVertrag GetPrivatVertrag() {
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstPrivateRente()) {
							return gw;
						}
					}
				}
			}
			return null;
		}

		protected BT_GewuenschterVertrag GetZulagenVertrag() {
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstZulagenRente()) {
							return gw;
						}
					}
				}
			}
			return null;
		}

		protected BT_GewuenschterVertrag GetBasisVertrag() {
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstBasisRente()) {
							return gw;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// An application whose life products are all private pensions takes precedence over the
		/// wished contracts; the same holds for the Basis and Zulagen variants.
		/// </summary>
		protected BT_List<BT_Verkaufsprodukt> GetPrivatVerkaufsprodukt() {
			if (IstAntragFuerPrivatRente()) {
				return Antrag.Verkaufsprodukt;
			}
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstPrivateRente()) {
							return gw.Verkaufprodukt;
						}
					}
				}
			}
			return null;
		}

		protected BT_List<BT_Verkaufsprodukt> GetBasisVerkaufsprodukt() {
			if (IstAntragFuerBasisRente()) {
				return Antrag.Verkaufsprodukt;
			}
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstBasisRente()) {
							return gw.Verkaufprodukt;
						}
					}
				}
			}
			return null;
		}

		protected BT_List<BT_Verkaufsprodukt> GetZulagenVerkaufsprodukt() {
			if (IstAntragFuerZulagenRente()) {
				return Antrag.Verkaufsprodukt;
			}
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstZulagenRente()) {
							return gw.Verkaufprodukt;
						}
					}
				}
			}
			return null;
		}

		protected BT_Produkt GetPrivatProdukt() {
			if (IstAntragFuerPrivatRente()) {
				// The application's first life product is returned, which the check above
				// guarantees is of the requested kind.
				return Antrag.GetLebenProdukte().FirstOrDefault();
			}
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstPrivateRente()) {
							return p;
						}
					}
				}
			}
			return null;
		}

		protected BT_Produkt GetBasisProdukt() {
			if (IstAntragFuerBasisRente()) {
				return Antrag.GetLebenProdukte().FirstOrDefault();
			}
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstBasisRente()) {
							return p;
						}
					}
				}
			}
			return null;
		}

		protected BT_Produkt GetZulagenProdukt() {
			if (IstAntragFuerZulagenRente()) {
				return Antrag.GetLebenProdukte().FirstOrDefault();
			}
			foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag) {
				foreach (BT_Verkaufsprodukt vp in gw.Verkaufprodukt) {
					foreach (BT_Produkt p in vp.Produkt) {
						if (p.IstZulagenRente()) {
							return p;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Requires at least one life product; an empty or missing list counts as not this kind.
		/// </summary>
		protected bool IstAntragFuerPrivatRente() {
			if (Antrag != null) {
				List<BT_Produkt> platzProdukt = Antrag.GetLebenProdukte();
				if (platzProdukt != null && platzProdukt.Any()) {
					if (platzProdukt.All(x => x.IstPrivateRente())) {
						return true;
					}
				}
			}
			return false;
		}

		protected bool IstAntragFuerBasisRente() {
			if (Antrag != null) {
				List<BT_Produkt> platzProdukt = Antrag.GetLebenProdukte();
				if (platzProdukt != null && platzProdukt.Any()) {
					if (platzProdukt.All(x => x.IstBasisRente())) {
						return true;
					}
				}
			}
			return false;
		}

		protected bool IstAntragFuerZulagenRente() {
			if (Antrag != null) {
				List<BT_Produkt> platzProdukt = Antrag.GetLebenProdukte();
				if (platzProdukt != null && platzProdukt.Any()) {
					if (platzProdukt.All(x => x.IstZulagenRente())) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The flag is the presence of a key in TechnischeDaten. Setting true stores the key with
		/// an empty value, and setting false deletes it, so the flag lives with the data. The Basis
		/// and Zulagen flags below follow the same pattern.
		/// </summary>
		protected bool KannPrivatRenteRechnen {
			get {
				return TechnischeDaten.HatEintragMitSchluessel("KannPrivatRenteRechnen");
			}
			set {
				if (value) {
					TechnischeDaten.SetzeWertZuSchluessel("KannPrivatRenteRechnen", "");
				} else {
					TechnischeDaten.LoescheEintrag("KannPrivatRenteRechnen");
				}
			}
		}
		protected bool KannBasisRenteRechnen {
			get {
				return TechnischeDaten.HatEintragMitSchluessel("KannBasisRenteRechnen");
			}
			set {
				if (value) {
					TechnischeDaten.SetzeWertZuSchluessel("KannBasisRenteRechnen", "");
				} else {
					TechnischeDaten.LoescheEintrag("KannBasisRenteRechnen");
				}
			}
		}
		protected bool KannZulagenRenteRechnen {
			get {
				return TechnischeDaten.HatEintragMitSchluessel("KannZulagenRenteRechnen");
			}
			set {
				if (value) {
					TechnischeDaten.SetzeWertZuSchluessel("KannZulagenRenteRechnen", "");
				} else {
					TechnischeDaten.LoescheEintrag("KannZulagenRenteRechnen");
				}
			}
		}

		protected bool HatAktuellGerechnet { get; set; }

		#region Funktionen Rechenablauf
		/// <summary>
		/// Strips a calculator result down to the total-contribution entries and two histories. The
		/// kept histories are the gross contribution and the total pension with valuation reserves
		/// for the current scenario, trimmed to the expiry-day entry. The histories are cloned and
		/// the contribution lists filtered before LoescheTAAErgebnis and put back afterwards, so
		/// they outlast the reset.
		/// </summary>
		protected void LoescheUnnoetigeErgebnisse(BT_Leben _rechner) {
			if (_rechner == null) {
				return;
			}

			BT_Produkt produkt = _rechner.LebenProdukt;
			BT_Elementarprodukt hv = produkt.GetHauptVersicherung();

			// A Zulagen pension reads its total pension from a different history kind than the
			// other products.
			BT_EnumLeistungsArtVerlaufEintragErweitert verlaufsArtId = BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134;
			if (produkt.IstZulagenRente()) {
				verlaufsArtId = BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_135;
			}

			BT_Verlauf bruttobeitrag = produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
			BT_Verlauf bruttobeitragKopie = bruttobeitrag == null ? null : bruttobeitrag.Clone() as BT_Verlauf;
			BT_Verlauf gesamteRenteMitBwK = produkt.Verlauf.FirstOrDefault(x => x.ArtID == verlaufsArtId && x.UeberschussSatzTyp == _rechner.GetSzenario());
			BT_Verlauf gesamteRenteMitBwKKopie = gesamteRenteMitBwK == null ? null : gesamteRenteMitBwK.Clone() as BT_Verlauf;

			if(gesamteRenteMitBwKKopie!= null) {
				// Only the entry falling on the expiry day is kept; without an expiry date the
				// copy is kept whole.
				if (hv.Ablauf_DateTime != null) {
					gesamteRenteMitBwKKopie.Verlaufseintrag.RemoveAll(x => !BT_AllgemeineFunktionen.GleicherTag(x.Termin_DateTime, hv.Ablauf_DateTime) );
				}
			}

			List<BT_Beitrag> beitragGesamt = produkt.Beitrag.Where(b => b.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).ToList();
			List<BT_Beitrag> beitragHv = hv.Beitrag.Where(b => b.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).ToList();

			BT_List<BT_Beitrag> neueBeitragsListeGesamt = new BT_List<BT_Beitrag>();
			BT_List<BT_Beitrag> neueBeitragsListeHv = new BT_List<BT_Beitrag>();

			foreach (BT_Beitrag b in beitragGesamt) {
				neueBeitragsListeGesamt.Add(b);
			}
			foreach (BT_Beitrag b in beitragHv) {
				neueBeitragsListeHv.Add(b);
			}

			BT_Basis.LoescheTAAErgebnis(_rechner.TAA);

			produkt.Beitrag = neueBeitragsListeGesamt;
			hv.Beitrag = neueBeitragsListeHv;			

			if(bruttobeitragKopie != null) {
				produkt.Verlauf.Add(bruttobeitragKopie);
			}
			if(gesamteRenteMitBwKKopie != null) {
				produkt.Verlauf.Add(gesamteRenteMitBwKKopie);
			}
		}

		protected void BerechneNettoUndVersorgung() {
			BT_Person kunde = KundeAlsPerson;
			if (kunde.Einkommen.Any()) {		//Wenn der Kunde Einkommen hat, soll das Netto bestimmt werden
				if (kunde.IstVerheiratet() || kunde.IstInEingetragenerLebenspartnerschaft()) {
					kunde.Einkommenssteuer.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.III;
				} else {
					kunde.Einkommenssteuer.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.I;
				}

				BT_SteuerRechner steuerRechner = new BT_SteuerRechner(Daten);
				steuerRechner.CalcNetto(BT_ST_Zahlungsweise.Monatlich_8, false);
			}

			if (kunde.Geburtsdatum_DateTime != null) {
				BT_Versorgungsanalyse versorgungsanalyse = new BT_Versorgungsanalyse(Daten);
				versorgungsanalyse.BerechneGesetzlicheVersorgung();
			}
		}

		/// <summary>
		/// Reads the total pension with valuation reserves in the duration year of the main
		/// insurance, or year 0 when no duration is known. The history kind depends on Zulagen
		/// versus other products.
		/// </summary>
		protected decimal? GetBruttoRenteGesamt(BT_Produkt _produkt) {
			BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
			BT_EnumLeistungsArtVerlaufEintragErweitert verlaufsArt = _produkt.IstZulagenRente() ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_135 : BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134;
			return SucheBetragDecimal(_produkt, hv.DauerInJahren() ?? 0, verlaufsArt);
		}

		/// <summary>
		/// Net pension contributed by the product: its provision sum minus the baseline sum, the
		/// one with no product IDs. Each side uses NettoWert and falls back to the value weighted
		/// for today. Returns null when either sum is missing.
		/// </summary>
		protected decimal? GetNettoRente(BT_Produkt _produkt) {
			decimal? ret = null;
			BT_VersorgungsSumme anfangsVersorgung = AnalysePartnerDatenKunde.VersorgungNachAbschluss.FirstOrDefault(x => x.ProduktID.Count == 0 || x.ProduktID.All(id => string.IsNullOrEmpty(id)));
			BT_VersorgungsSumme versorgungProdukt = AnalysePartnerDatenKunde.VersorgungNachAbschluss.FirstOrDefault(x => x.ProduktID.HatGleicheWerte(new BT_List<string>() { _produkt.ID }));

			if (anfangsVersorgung != null && versorgungProdukt != null) {
				// Without inflation the analysis (057) nets a sum for today only, as 005 GetNettoRente reads it.
				ret = (versorgungProdukt.NettoWert ?? versorgungProdukt.GewichteterNettoWertHeute) - (anfangsVersorgung.NettoWert ?? anfangsVersorgung.GewichteterNettoWertHeute);
			}
			return ret;
		}

		/// <summary>
		/// Passing Ohne means the gap is unweighted even with inflation on; only the inflated wish
		/// is recalculated.
		/// </summary>
		protected decimal GetNettoRentenLuecke() {
			return GetNettoRentenLueckeInflation(BT_GewichteterWert.Ohne);
		}
		protected decimal GetNettoRentenLueckeInflation(BT_GewichteterWert? gewichteterWert) {
			if (Voreinstellungsdaten.Inflationsbetrachtung == true) {
				BT_Versorgungsanalyse versAnalyse = new BT_Versorgungsanalyse(Daten);
				if (KundeAlsPerson != null) {
					versAnalyse.BerechneWunschAlterMitInflation(KundeAlsPerson);
				}
				// With inflation on and no weight given, the gap is weighted at pension start;
				// otherwise Ohne applies.
				if (gewichteterWert == null) {
					gewichteterWert = BT_GewichteterWert.Rentenbeginn /*2*/;
				}
			}
			return AnalysePartnerDatenKunde.GetVersorgungsLueckeInflation(BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Monatlich_8, gewichteterWert ?? BT_GewichteterWert.Ohne /*0*/);
		}

		/// <summary>
		/// Gross contribution in year 0, or 0 when not found.
		/// </summary>
		protected decimal GetBeitragVorSteuerersparnis(BT_Produkt _produkt) {
			decimal? ret = SucheBetragDecimal(_produkt, 0, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
			if (ret == null) {
				return 0;
			} else {
				return (decimal)ret;
			}
		}

		/// <summary>
		/// Sets target pensions for all three products from the net gap. Each starting guess
		/// grosses the gap up by its taxed share, using the assumed rate. Example for Basis with no
		/// expiry date: share 1 and rate 30 give 700 / (1 - 0.3) = 1000. Each guess is then refined
		/// with BerechneBruttoRente and written as the driving value.
		/// </summary>
		protected void BerechneBruttoRenten(BT_Leben _privatRechner, BT_Leben _basisRechner, BT_Leben _zulagenRechner) {
			decimal nettoRentenLuecke = GetNettoRentenLuecke();
			BT_Produkt privatProdukt = GetPrivatProdukt();
			BT_Produkt basisProdukt = GetBasisProdukt();
			BT_Produkt zulagenProdukt = GetZulagenProdukt();

			//Privatrente: Annahme 1
			decimal ertragsAnteilInclProzent = BT_Steuergroessen.ErtragsanteilPrv(HvPrivat.Endalter ?? 0);
			decimal bruttoRenteSchaetzung = nettoRentenLuecke / (1 - ertragsAnteilInclProzent * Steuersatz / 100);
			bruttoRenteSchaetzung = Math.Round(bruttoRenteSchaetzung, 2, MidpointRounding.AwayFromZero);
            BT_Vorgabewert.SetVorgabeWert(BerechneBruttoRente(BT_ST_RechtlicheGestaltung.PrivateVersicherung, bruttoRenteSchaetzung), privatProdukt);

			//Basisrente: Annahme 1
			decimal steuerpflichteGrv = 1M;
			if (HvBasis.Ablauf_DateTime != null) {
				int endJahr = ((DateTime)HvBasis.Ablauf_DateTime).Year;
				steuerpflichteGrv = BT_Steuergroessen.SteuerPflichtAnteilGrv(endJahr);
			}
			// With an expiry date, the taxable share of the statutory pension for the expiry year
			// replaces the default of 1.
			bruttoRenteSchaetzung = nettoRentenLuecke / (1 - steuerpflichteGrv * Steuersatz / 100);
			bruttoRenteSchaetzung = Math.Round(bruttoRenteSchaetzung, 2, MidpointRounding.AwayFromZero);
			decimal? bruttoRenteBasis = BerechneBruttoRente(BT_ST_RechtlicheGestaltung.BasisRente, bruttoRenteSchaetzung);
			BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.RenteMonatlichGesamt, basisProdukt);
			BT_Vorgabewert.SetVorgabeWert(bruttoRenteBasis, basisProdukt);

			//Zulageneinkommen
			decimal nettoRentenLueckeZulage = nettoRentenLuecke / (1 - Steuersatz / 100);
			nettoRentenLueckeZulage = Math.Round(nettoRentenLueckeZulage, 2, MidpointRounding.AwayFromZero);
			decimal? bruttoRenteZulage = BerechneBruttoRente(BT_ST_RechtlicheGestaltung.ZulagenRente, nettoRentenLueckeZulage);
            decimal mtlBruttoMitBwr, abweichung;
            // A text value that fails to parse leaves 0, which forces the target to be set.
            // Example: target 1000 and current 995 differ by 5, below 1% (10), so the product
            // keeps its current setting.
            decimal.TryParse(_zulagenRechner.GesamteRenteMtlMitBwr(zulagenProdukt, zulagenProdukt.GetHauptVersicherung().DauerInJahren() ?? 0, _zulagenRechner.GetSzenario(), 2), out mtlBruttoMitBwr);
			abweichung = Math.Abs((bruttoRenteZulage ?? 0) - mtlBruttoMitBwr);
			if (mtlBruttoMitBwr == 0 || (abweichung > (bruttoRenteZulage * 0.01M))) {
				BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.RenteMonatlichGesamt, zulagenProdukt);
				BT_Vorgabewert.SetVorgabeWert(bruttoRenteZulage, zulagenProdukt);
            }
			// Runs the provision calculation once more with a zero private pension after all the
			// trial evaluations above.
			BerechneAltersVersorgung(BT_ST_RechtlicheGestaltung.PrivateVersicherung, 0);
		}

		/// <summary>
		/// Builds one monthly old-age provision block with the given legal form and gross value,
		/// sets it as the customer's existing provision, and returns the resulting old-age sum.
		/// Every trial in BerechneBruttoRente goes through here, so each call changes the
		/// customer's analysis data.
		/// </summary>
		protected BT_VersorgungsSumme BerechneAltersVersorgung(BT_ST_RechtlicheGestaltung _rechtlicheGestaltung, decimal _bruttorente) {
			BT_Versorgungsanalyse versorgungRechner = new BT_Versorgungsanalyse(Daten);

			BT_VorhandenerVersorgungsbaustein vsb = new BT_VorhandenerVersorgungsbaustein();
			vsb.ArtID = BT_ST_Versorgungsart.Alter;
			vsb.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
			vsb.RechtlicheGestaltung = _rechtlicheGestaltung;
			vsb.Wert = _bruttorente;
			BT_VorhandenerVersorgungsbaustein vBaustein = vsb;

			if (KundeAlsPerson != null) {
                versorgungRechner.SetVorhandeneVersorgungSumme(KundeAlsPerson, new List<BT_VorhandenerVersorgungsbaustein> { vBaustein }, false);
			}
			return AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
		}

		/// <summary>
		/// Checked in the order Basis, Zulagen, private, and the first match wins. Any other
		/// product throws.
		/// </summary>
		protected static BT_ST_RechtlicheGestaltung GetRechtlicheGestaltung(BT_Produkt _produkt) {
			BT_ST_RechtlicheGestaltung ret;
			if (_produkt.IstBasisRente()) {
				ret = BT_ST_RechtlicheGestaltung.BasisRente;
			} else if (_produkt.IstZulagenRente()) {
				ret = BT_ST_RechtlicheGestaltung.ZulagenRente;
			} else if (_produkt.IstPrivateRente()) {
				ret = BT_ST_RechtlicheGestaltung.PrivateVersicherung;
			} else {
				throw new ArgumentException("GetRechtlicheGestaltung benötigt Privat-, Basis- oder Zulagenrente", "_produkt");
			}
			return ret;
		}

		/// <summary>
		/// Finds the gross monthly pension whose net value matches the wished net pension, by
		/// false-position iteration. Without a start value, it brackets between twice the wish and
		/// half the wish. Example: wish 1000 with nets of 1600 at 2000 and 400 at 500 gives
		/// residuals of -600 and 600, and the next trial is (-600*500 - 600*2000) / -1200 = 1250. A
		/// wish of 0 returns 0.
		/// </summary>
		protected decimal? BerechneBruttoRente(BT_ST_RechtlicheGestaltung _rechtlicheGestaltung, decimal? _startwert = null) {

			int debugCount = 0;

			BT_Versorgungsbaustein wunschVersorgung = AnalysePartnerDatenKunde.GewuenschteVersorgung.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Alter);

			decimal nettoRenteWunsch;
			if (Voreinstellungsdaten.Inflationsbetrachtung == true) {
				// With inflation the wish weighted at pension start is matched, since
				// BerechneAltersVersorgungWert then returns the weighted value too.
				nettoRenteWunsch = wunschVersorgung.GewichteterWertRentenBeginn ?? 0;
			} else {
				nettoRenteWunsch = wunschVersorgung.Wert ?? 0;
			}
			if (nettoRenteWunsch == 0) {
				decimal ret;
				ret = 0;
				return ret;
			}

			decimal bruttoRenteX, bruttoRenteY;
			if (_startwert != null) {
				bruttoRenteX = (decimal)_startwert;
				bruttoRenteY = Math.Round(bruttoRenteX * 0.5M, 2);
			} else {
				bruttoRenteX = nettoRenteWunsch * 2;
				bruttoRenteY = Math.Round(bruttoRenteX * 0.25M, 2);
			}

			decimal nettoRenteX = BerechneAltersVersorgungWert(_rechtlicheGestaltung, bruttoRenteX);
			decimal differenzX = nettoRenteWunsch - nettoRenteX;

			decimal genauigkeit = 1;
			// A first guess within 1 of the wish is accepted immediately.
			if (Math.Abs(differenzX) < 1) {
				return bruttoRenteX;
			}

			decimal nettoRenteY = BerechneAltersVersorgungWert(_rechtlicheGestaltung, bruttoRenteY);
			decimal differenzY = nettoRenteWunsch - nettoRenteY;

			debugCount = 2;
			decimal bruttoRenteMin;
			while (true) {
				// Equal residuals would divide by zero, so the midpoint of the two guesses is
				// returned.
				if (differenzX == differenzY) {
					return Math.Round((bruttoRenteX + bruttoRenteY) * 0.5M, 2);
				}
				bruttoRenteMin = Math.Max(0, Math.Round((differenzX * bruttoRenteY - differenzY * bruttoRenteX) / (differenzX - differenzY), 2));
                decimal nettoRenteMin = BerechneAltersVersorgungWert(_rechtlicheGestaltung, bruttoRenteMin);
				decimal differenzMin = nettoRenteWunsch - nettoRenteMin;

				// The new point replaces whichever end has the same residual sign, so the two
				// guesses keep bracketing the target.
				if ((differenzX * differenzMin) < 0) {     //Vorarbeiten, damit man immer mit einem Schritt näher kommt, sonst Oszillieren um Zielwert
					bruttoRenteY = bruttoRenteMin;
					differenzY = differenzMin;
				} else {
					bruttoRenteX = bruttoRenteMin;
					differenzX = differenzMin;
				}

				debugCount++;
				// The counter starts at 2 for the two initial evaluations, so the loop stops after
				// at most 18 interpolations, or once the residual is within 1.
				if (debugCount >= 20 || Math.Abs(differenzMin) <= genauigkeit) {
					break;
				}
			}
			return bruttoRenteMin;
		}

		/// <summary>
		/// Keeps at most one sum per product ID set: existing sums with equal IDs are removed
		/// before the new one is added. A null ID list keeps the sum's own IDs, which is how the
		/// baseline is stored.
		/// </summary>
		protected void AddVersorgungNachAbschluss(BT_VersorgungsSumme _versSumme, BT_List<string> _produktId) {
			if (_versSumme == null) {
				return;
			}
			if (AnalysePartnerDatenKunde.VersorgungNachAbschluss == null) {
				AnalysePartnerDatenKunde.VersorgungNachAbschluss = new BT_List<BT_VersorgungsSumme>();
			}
			if (_produktId != null) {
				_versSumme.ProduktID = _produktId;
			}
			AnalysePartnerDatenKunde.VersorgungNachAbschluss.RemoveAll(x => x.ProduktID.HatGleicheWerte(_versSumme.ProduktID));
			AnalysePartnerDatenKunde.VersorgungNachAbschluss.Add(_versSumme);
		}

		/// <summary>
		/// For civil servants, removes the statutory old-age provision, resets the needs
		/// calculation and clears the gross monthly and yearly income.
		/// </summary>
		protected void LoescheBeamtenGesetzlicheAltersVersorgung() {
			BT_Person person = KundeAlsPerson;
			if (person.IstBeamter()) {
				AnalysePartnerDatenKunde.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
				ResetBedarfsrechnung();
				person.SetEinkommenBruttoMonat(null);
				person.SetEinkommenBruttoJahr(null);
			}
		}

		/// <summary>
		/// Clears the monthly net income and the wished old-age provision.
		/// </summary>
		protected void ResetBedarfsrechnung() {
			KundeAlsPerson.SetEinkommenNettoMonat(null);
			AnalysePartnerDatenKunde.LoescheGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
		}

		//Bereitstellung des internen Rechners mit den zu rechnenden Daten
		protected BT_Antrag LegeAntragAn() {
			// An existing application is returned as is. Otherwise a new one is wired to the
			// analysis partner data, additional data, intermediary and extension, with the
			// customer as policyholder; assigning it is left to the caller.
			if (Antrag != null) {
				return Antrag;
			}
			BT_Antrag _Platz;
			_Platz = new BT_Antrag();
			_Platz.Partner = Analyse.Partner;
			_Platz.ZusaetzlicheGeschaeftsvorgangDaten = Analyse.ZusaetzlicheGeschaeftsvorgangDaten;
			BT_Person kunde = KundeAlsPerson;
			BT_Versicherungsnehmer versicherungsnehmer = new BT_Versicherungsnehmer();
            versicherungsnehmer.PartnerID = kunde.PartnerID;
			_Platz.Versicherungsnehmer = versicherungsnehmer;

			_Platz.Vermittler = Analyse.Vermittler;
			_Platz.Erweiterung = Analyse.Erweiterung;
			return _Platz;
		}

		protected void BereiteAntragVor() {
			if (Antrag == null) {
				Daten = LegeAntragAn();
			} else {

				// An existing application of a single product kind supplies the sales products of
				// the matching wished contract.
				if (IstAntragFuerPrivatRente()) {
					GetPrivatVertrag().Verkaufprodukt = Antrag.Verkaufsprodukt;
				} else if (IstAntragFuerBasisRente()) {
					GetBasisVertrag().Verkaufprodukt = Antrag.Verkaufsprodukt;
				} else if (IstAntragFuerZulagenRente()) {
					GetZulagenVertrag().Verkaufprodukt = Antrag.Verkaufsprodukt;
				}
			}
		}

		/// <summary>
		/// Clones the calculator's sales products so the application does not share objects with
		/// the calculator. It then merges its net history and takes over its existing provision;
		/// nothing happens without an application.
		/// </summary>
		protected void SchreibeErgebnisseInAntrag(BT_Leben _platz1) {
			if (Antrag != null) {
				BT_List<BT_Verkaufsprodukt> vp = new BT_List<BT_Verkaufsprodukt>();
				foreach(BT_Verkaufsprodukt tmp in _platz1.TAA.Verkaufsprodukt) {
					vp.Add(tmp.Clone() as BT_Verkaufsprodukt);
				}
				Antrag.Verkaufsprodukt = vp;
				BT_DMErweiterungenAnalysePartnerDaten.AddNettoVerlauf(AnalyseDaten, _platz1.AnalyseDaten.NettoVerlauf);
				AnalysePartnerDatenKunde.VorhandeneVersorgung = _platz1.AnalysePartnerDatenKunde.VorhandeneVersorgung;
			}
		}

		/// <summary>
		/// The three contracts and products are looked up before the wished-contract list is
		/// cleared, because the lookups walk that list. The target net contribution is converted to
		/// a gross driving value per product, Zulagen only when its flag is set. The list is then
		/// rebuilt in its original order, swapping each matched contract for one pointing at its
		/// calculator's sales products and keeping its contribution list.
		/// </summary>
		protected void BelegeBruttobeitrag(BT_Leben _privatRechner, BT_Leben _basisRechner, BT_Leben _zulagenRechner, decimal zielNettoBeitrag) {
			BT_GewuenschterVertrag privatVertrag = GetPrivatVertrag();
			BT_GewuenschterVertrag basisVertrag = GetBasisVertrag();
			BT_GewuenschterVertrag zulagenVertrag = GetZulagenVertrag();

			BT_Produkt privatProdukt = GetPrivatProdukt();
			BT_Produkt basisProdukt = GetBasisProdukt();
			BT_Produkt zulagenProdukt = GetZulagenProdukt();

			List<BT_GewuenschterVertrag> anpassungenListe = new List<BT_GewuenschterVertrag>();
			anpassungenListe.AddRange(AnalysePartnerDatenKunde.GewuenschterVertrag);

			AnalysePartnerDatenKunde.GewuenschterVertrag.Clear();

			BT_Vorgabewert.SetVorgabeWert(BerechneBruttobeitragAusNetto(_privatRechner, zielNettoBeitrag), privatProdukt);
			BT_Vorgabewert.SetVorgabeWert(BerechneBruttobeitragAusNetto(_basisRechner, zielNettoBeitrag), basisProdukt);
			if (KannZulagenRenteRechnen) {
				BT_Vorgabewert.SetVorgabeWert(BerechneBruttobeitragAusNetto(_zulagenRechner, zielNettoBeitrag), zulagenProdukt);
			}

			AnalysePartnerDatenKunde.GewuenschterVertrag.Clear();
			foreach (BT_GewuenschterVertrag tmp in anpassungenListe) {
				if (tmp == privatVertrag) {
					AnalysePartnerDatenKunde.GewuenschterVertrag.Add(new BT_GewuenschterVertrag { Verkaufprodukt = _privatRechner.TAA.Verkaufsprodukt, Beitrag = tmp.Beitrag });
				} else if (tmp == basisVertrag) {
					AnalysePartnerDatenKunde.GewuenschterVertrag.Add(new BT_GewuenschterVertrag { Verkaufprodukt = _basisRechner.TAA.Verkaufsprodukt, Beitrag = tmp.Beitrag });
				} else if (tmp == zulagenVertrag) {
					AnalysePartnerDatenKunde.GewuenschterVertrag.Add(new BT_GewuenschterVertrag { Verkaufprodukt = _zulagenRechner.TAA.Verkaufsprodukt, Beitrag = tmp.Beitrag });
				} else {
					AnalysePartnerDatenKunde.GewuenschterVertrag.Add(tmp);
				}
			}
		}

		/// <summary>
		/// The payment mode is first set from the wished one. A private pension has no tax effect
		/// on contributions, so the net target is the gross value; the others go through the
		/// approximator.
		/// </summary>
		private decimal? BerechneBruttobeitragAusNetto(BT_Leben _rechner, decimal _zielNettoBeitrag) {
			BT_Produkt prod = _rechner.LebenProdukt;
            prod.SetZahlweise(prod.GewuenschteZahlungsweise);
            if (prod.IstPrivateRente()) {
				return _zielNettoBeitrag;
			}
			BT_Naeherungsrechner naeherungsrechner = new BT_Naeherungsrechner(_rechner, AnalyseDaten, prod, KannZulagenRenteRechnen);
			return naeherungsrechner.BerechneBruttoAusNetto(_zielNettoBeitrag);
		}
		private decimal? BerechneBruttobeitragAusDurchschnittsNetto(BT_Leben _rechner, decimal _zielNettoBeitrag) {
			BT_Produkt prod = _rechner.LebenProdukt;
            prod.SetZahlweise(prod.GewuenschteZahlungsweise);
            BT_Naeherungsrechner naeherungsrechner = new BT_Naeherungsrechner(_rechner, AnalyseDaten, prod, KannZulagenRenteRechnen);
			return naeherungsrechner.BerechneBruttoAusDurschnittsNetto(_zielNettoBeitrag);
		}

		/// <summary>
		/// For a private pension the provision is computed here from its gross pension and stored
		/// under the product ID. For the others, each sum of the calculator that contains the
		/// product ID is taken over. Both paths pass through PasseVersorgungssummeAn first.
		/// </summary>
		private void KopiereVersorgungssummenNachAbschluss(BT_Leben _rechner) {

			BT_Produkt produkt = _rechner.LebenProdukt;

			if (produkt.IstPrivateRente()) {

				decimal bruttorente = GetBruttoRenteGesamt(produkt) ?? 0;
				BT_VersorgungsSumme rkVersorgungsSumme = BerechneAltersVersorgung(BT_ST_RechtlicheGestaltung.PrivateVersicherung, bruttorente);
				PasseVersorgungssummeAn(produkt, rkVersorgungsSumme);
				AddVersorgungNachAbschluss(rkVersorgungsSumme, new BT_List<string> { produkt.ID });

			} else {
				foreach (BT_VersorgungsSumme tmp in _rechner.AnalysePartnerDatenKunde.VersorgungNachAbschluss.Where(x => x.ProduktID.Contains(produkt.ID)).ToList()) {
					PasseVersorgungssummeAn(produkt, tmp);
					AddVersorgungNachAbschluss(tmp, null);
				}
			}
		}

		/// <summary>
		/// Caps the product's net gain over the baseline at its gross pension. Example: baseline
		/// 1200 and product sum 1500 give a gain of 300; with a gross pension of 250, NettoWert
		/// becomes 1500 - 50 = 1450. Without a baseline nothing changes.
		/// </summary>
		private void PasseVersorgungssummeAn(BT_Produkt _produkt, BT_VersorgungsSumme _versSumme) {

			BT_VersorgungsSumme anfangsVersorgung = AnalysePartnerDatenKunde.VersorgungNachAbschluss.FirstOrDefault(versSumme => versSumme.ProduktID.Count == 0 || versSumme.ProduktID.All(id => string.IsNullOrEmpty(id)));
			if (anfangsVersorgung == null) {
				return;
			}

			decimal? steuerersparnis = (_versSumme.NettoWert ?? _versSumme.GewichteterNettoWertHeute) - (anfangsVersorgung.NettoWert ?? anfangsVersorgung.GewichteterNettoWertHeute);
			decimal? bruttoRenteDasDerProdukt = GetBruttoRenteGesamt(_produkt);

			if (steuerersparnis > bruttoRenteDasDerProdukt) {
				_versSumme.NettoWert = (_versSumme.NettoWert ?? _versSumme.GewichteterNettoWertHeute) - (steuerersparnis - bruttoRenteDasDerProdukt);
			}
		}

		/// <summary>
		/// Returns the net value the search compares against: the value weighted at pension start
		/// when inflation is on, otherwise NettoWert, then the value weighted for today, then 0.
		/// </summary>
		private decimal BerechneAltersVersorgungWert(BT_ST_RechtlicheGestaltung _rechtlicheGestaltung, decimal _bruttorente) {
			BT_VersorgungsSumme vs = BerechneAltersVersorgung(_rechtlicheGestaltung, _bruttorente);
			if (vs != null) {
				if (Voreinstellungsdaten.Inflationsbetrachtung == true) {
					return vs.GewichteterNettoWertRentenBeginn ?? 0;
				}
				else {
					return vs.NettoWert ?? vs.GewichteterNettoWertHeute ?? 0;
				}
			}
			return 0;
		}

		/// <summary>
		/// Delegates to the overload with both flags set to true.
		/// </summary>
		public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgang) {
			SetzeKundeAusGeschaeftsvorgang(_geschaeftsvorgang, true, true);
		}


		#endregion Funktionen Rechenablauf
	}
}
