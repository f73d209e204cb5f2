/*
 * Builds the ordered list of print blocks for the offer page of these tariffs by appending each
 * block to the shared m_variantenListe. The list order is the print order, so the order of the
 * calls below matters. The method first adds addressee, insured-person and letter blocks, then the
 * contract-data block B008A2.2a, whose variables are filled from _elProdHv, _hvProd, insuredPerson
 * and mitversicherterPerson. After that come follow-on blocks and a plus overview on a new page.
 * Fund-linked products then get three scenario blocks, and all other products get BT004A4; block
 * A14 always comes last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{

	public partial class BT_LebenDruck : BT_LebenBasis
	{

		/// <summary>
		/// Reads only instance state and returns nothing; the result is the set of blocks appended
		/// to m_variantenListe through direct Add calls and the AnhaengenBaustein helpers.
		/// </summary>
		public void angebotsSeiteVwlTarife()
		{
			TarifEndung(_elProdHv, 2);
			var verrechnungssatz = new StringBuilder();
			if (RechnungsZins2() != null)
			{
				verrechnungssatz.Append(RechnungsZins2().Value.ToString("N2"));
			}
			else
			{
				verrechnungssatz.Append("<nicht gegeben>");
			}
			// A non-null BAV marks an occupational pension tariff, and for those the addressee of
			// the salutation block depends on whether the product is a support fund.
			if (_hvProd.BAV != null)//BAV Tarif
			{
				if (_hvProd.IstUnterstuetzungskasse())
				{
					AnhaengenBausteinBT000_A006(VersicherungsNehmer, false, false);
				}
				else //--wenn es sich nicht um eine Unterstützungskasse handel
				{
					// Takes the first employer found for the insured person's partner ID; if none
					// is found, FirstOrDefault yields null and that null is passed on as the
					// addressee.
					var arb = TAA.GetArbeitgeber(insuredPerson.PartnerID).FirstOrDefault();
					AnhaengenBausteinBT000_A006(arb, false, true); //--Arbeitgeber als empfängeradresse für die 
					//--Ansprache
				}
			}
			else
			{
				// For products that are not BAV, the policyholder is the addressee and the first
				// flag is true, unlike both BAV branches.
				AnhaengenBausteinBT000_A006(VersicherungsNehmer, true, false);
			}
			//--Versicherten Person
			if (insuredPerson != null && mitversicherterPerson != null)//--Wenn eine mitversicherte Person eingegeben wurde dann ist die "versicherte Person" die 1. versicherte Person
			{
				// The numbered label "1. Versicherte Person" is used only when a co-insured person
				// exists and the tariff ending is not 7; with ending 7, or without a co-insured
				// person, the plain label is printed.
				if (TarifEndung(_elProdHv, 2) != 7)
				{
					AnhaengenBausteinBT000_A010(insuredPerson, "1. Versicherte Person");
				}
				else
				{
					AnhaengenBausteinBT000_A010(insuredPerson, ("Versicherte Person"));
				}
			}
			else
			{
				AnhaengenBausteinBT000_A010(insuredPerson, ("Versicherte Person"));
			}
			// A second person block is added only if the contract also covers the partner and a
			// co-insured person is set; tariff ending 7 labels that person as a co-insured child.
			if (_elProdHv.GetVertragFuerPartner())//--Wenn der Vertrag zeitweise für die mitversicherte Person gelten soll
			{
				var vpText = new StringBuilder();
				if (TarifEndung(_elProdHv, 2) == 7)
				{
					vpText.Append("Mitversichertes Kind");
				}
				else
				{
					vpText.Append("2. Versicherte Person");
				}
				if (mitversicherterPerson != null) 
				{
					AnhaengenBausteinBT000_A010(mitversicherterPerson, vpText.ToString());
				}
			}
			//--üblicher Angebotsanschreiben-Schwamm
			AnhaengenBausteinBT000_A007("", false, false, false);
			//--B008A2 (Vertragsangaben)
			BT_DruckInfo baustein_B008A2 = new BT_DruckInfo("B008A2.2a");
			// Variant number 2011 picks the layout of this block inside the report; the other
			// blocks in this method use 2012, 2020 and 2021 to 2023.
			baustein_B008A2.VariantenNrInReport = 2011;
			baustein_B008A2.Abstand = BT_BausteinAbstand.ZweiZweizigstelZoll;
			var varlisteB008A2 = new List<BT_DruckVarWert>();
			varlisteB008A2.Add(new BT_DruckVarWert("BT008_Z1", HVTarifBez(_hvProd)));
			varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z1",
				BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson).ToString()));
			// With connected lives the co-insured person's entry age is printed with " Jahre"
			// appended; otherwise both keys are still added as empty strings, so the block carries
			// the same variable names in every case.
			if (_elProdHv.HatVerbundeneLeben())
			{
				var eintrAlterMv = new StringBuilder();
				eintrAlterMv.Append(BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson));
				eintrAlterMv.Append(" Jahre");
				varlisteB008A2.Add(new BT_DruckVarWert("BT000_Z3", "Eintrittsalter mitversicherte Person"));
				varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z2", eintrAlterMv.ToString()));
			}
			else
			{
				varlisteB008A2.Add(new BT_DruckVarWert("BT000_Z3", ""));
				varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z2", ""));
			}

			// Dates are formatted dd.MM.yyyy, and a missing start or expiry date is printed as the
			// text "<nicht vorhanden>".
			varlisteB008A2.Add(_elProdHv.Beginn_DateTime == null
				? new BT_DruckVarWert("BT000A15_Z3", "<nicht vorhanden>")
				: new BT_DruckVarWert("BT000A15_Z3", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

			varlisteB008A2.Add(_elProdHv.Ablauf_DateTime == null
				? new BT_DruckVarWert("BT000A15_Z4", "<nicht vorhanden>")
				: new BT_DruckVarWert("BT000A15_Z4", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
			// For a deferred product the end date is printed, or a placeholder when it is missing;
			// only an immediate annuity skips it.
			varlisteB008A2.Add(_elProdHv.IstSofortbeginnendeRente() ? new BT_DruckVarWert("BT000A15_Z5", "") :
				new BT_DruckVarWert("BT000A15_Z5", "bis " + (_elProdHv.Ablauf_DateTime?.ToString("dd.MM.yyyy") ?? "<nicht vorhanden>") + "/\nEndalter " + _elProdHv.Endalter));

			varlisteB008A2.Add(new BT_DruckVarWert("BT000_Z2", SummentextBt000Z2(_hvProd)));
			decimal versumme;
			// Fund-linked products show the total premium sum and all others show the insured sum,
			// both under the same key BT000A15_Z6.
			if (_elProdHv.IstFondsgebunden())
			{//--Beitragssumme muss ausgegeben werden, wenn es ein fondsgebundenes Produkt ist
				versumme = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
			}
			else
			{
				versumme = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
			}
			// A sum of zero or less prints a text instead of an amount; otherwise the value is
			// rounded to two places and then formatted N0 without decimals, so 12345.68 prints as
			// 12346 with the current culture's group separator, followed by " EUR".
			varlisteB008A2.Add(versumme <= 0 ? new BT_DruckVarWert("BT000A15_Z6", "keine Versicherungs-/Beitragssumme") :
				new BT_DruckVarWert("BT000A15_Z6", Math.Round(versumme, 2).ToString("N0") + " EUR"));

			// --Die erste Beitragsposition berechnen wenn sie da ist
			if (_hvProd.Beitrag.Count > 0)//--Wenn es Beitraege gibt
			{
				// Only the first premium entry of _hvProd is used for the payment term.
				var beitrag = _hvProd.Beitrag[0];
				if (_elProdHv.Beginn_DateTime != null && beitrag.Dauer != null)
				{
					// The premium end is the contract start plus the entry's years and then its
					// months, with a missing part counted as 0; for example 30 years and 6 months
					// moves the date forward by thirty and a half years, and the end age is the
					// insured person's age on that date.
					DateTime beitragsende = _elProdHv.Beginn_DateTime.Value.AddYears(beitrag.Dauer.LaufzeitJahre ?? 0)
						.AddMonths(beitrag.Dauer.LaufzeitMonate ?? 0);

					varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z7", "bis " + beitragsende.ToString("dd.MM.yyyy") + "/\nEndalter " + insuredPerson.Lebensalter(beitragsende)));
				}
				else
				{
					varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z7", "<Fehler Beginndatum>"));
				}

				varlisteB008A2.Add(_elProdHv.GewuenschteZahlungsweise != null
					? new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_elProdHv.GewuenschteZahlungsweise))
					: new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!"));//--Zahlweise

				// The printed premium is the first entry in _elProdHv.Beitrag whose payment mode
				// matches the product's mode and whose type is the total premium; if there is no
				// match or its amount is null, "<kein Beitrag>" is printed.
				var gesamtbeitrag = _elProdHv.Beitrag.FirstOrDefault(beitr =>
					beitr.Zahlungsweise == _hvProd.GetZahlweise() &&
					beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
				if (gesamtbeitrag != null && gesamtbeitrag.Betrag != null)
				{
					varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z8", (gesamtbeitrag.Betrag.Value.ToString("N2") + " EUR")));//--Beitragsangabe
				}
				else
				{
					varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z8", "<kein Beitrag>"));
				}

				var bildungsText = new StringBuilder();
			}
			else
			{
				// Without any premium entry the three premium keys still get placeholder texts, so
				// the template never lacks them.
				varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z7", "Kein Beitrag?"));
				varlisteB008A2.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
				varlisteB008A2.Add(new BT_DruckVarWert("BT000A15_Z8", "Kein Beitrag?"));
			}
			// The guaranteed death benefit key MinTodSum is added only for fund-linked products.
			if (_elProdHv.IstFondsgebunden())
			{
				varlisteB008A2.Add(new BT_DruckVarWert("MinTodSum",
					_elProdHv.GetVersicherungssummeOderLeistungWert(
						BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung).ToString("N0") + " EUR"));
			}

			// Ablauf_DateTime is only read when it is set; without an expiry date there is no
			// date five years before it.
			DateTime? beginnAbruf = null;
			if (_elProdHv.Ablauf_DateTime != null)
			{
				int ablM = _elProdHv.Ablauf_DateTime.Value.Month;
				int ablJ = _elProdHv.Ablauf_DateTime.Value.Year;
				int ablT = _elProdHv.Ablauf_DateTime.Value.Day;
				ablJ -= 5;
				// The day is clamped to the length of the target month, so an expiry on 29
				// February moves to 28 February of a year that is not a leap year, where a plain
				// new DateTime call would throw.
				beginnAbruf = new DateTime(ablJ, ablM, Math.Min(ablT, DateTime.DaysInMonth(ablJ, ablM)));
			}

			// For tariffs with a call-off phase, the phase runs from the date five years before
			// expiry up to expiry, and the guaranteed capital is printed for both ends.
			if (TarifeMitAblaufphase(_hvProd) == true)
			{
				varlisteB008A2.Add(new BT_DruckVarWert("BeginnAbruf", beginnAbruf?.ToString("dd.MM.yyyy") ?? "<nicht vorhanden>"));
				varlisteB008A2.Add(new BT_DruckVarWert("EndeAbruf", _elProdHv.Ablauf_DateTime?.ToString("dd.MM.yyyy") ?? "<nicht vorhanden>"));

				// A missing duration falls back to 1, so the call-off start below is computed for
				// 1 - 5 = -4 years, and that value is passed on unchanged.
				int laufzeit = _elProdHv.DauerInJahren() ?? 1;

				string kapitalEndeAbruf = GarantierteKapitalabfindung(_hvProd, laufzeit);
				varlisteB008A2.Add(new BT_DruckVarWert("RenteEndeAbruf", kapitalEndeAbruf));

				laufzeit = _elProdHv.DauerInJahren() ?? 1;
				laufzeit = laufzeit - 5;
				string kapitalBeginnAbruf = GarantierteKapitalabfindung(_hvProd, laufzeit);
				varlisteB008A2.Add(new BT_DruckVarWert("RenteBeginnAbruf", kapitalBeginnAbruf));
			}

			var wertsic = new StringBuilder();
			// Three outcomes are possible: an allowed value guarantee above zero prints as "n %",
			// an allowed guarantee of zero prints "nicht vereinbart", and a product that does not
			// allow one gets an empty string.
			if (_elProdHv.IstWertsicherungErlaubt())
			{
				if (_elProdHv.getWertsicherungGanzzahl() > 0)
				{
					wertsic.Append(_elProdHv.getWertsicherungGanzzahl());
					wertsic.Append(" %");
					varlisteB008A2.Add(new BT_DruckVarWert("WertSic", wertsic.ToString()));
				}
				else
				{
					varlisteB008A2.Add(new BT_DruckVarWert("WertSic", "nicht vereinbart"));
				}
			}
			else
			{
				varlisteB008A2.Add(new BT_DruckVarWert("WertSic", ""));
			}
			baustein_B008A2.VariablenListe = varlisteB008A2;
			// The variable list must be attached before the block is added; the A18 and later
			// blocks then print after this contract-data block.
			m_variantenListe.Add(baustein_B008A2);
			//--Zusätzlich A18 bei Vertragsangabe Z.102 - Z.104
			AnhaengenBausteinBT000_A18(_elProdHv, insuredPerson, false, false);

			if (_elProdHv.IstFondsgebunden())//--Wenn es sich um ein Fonds- oder Indexgebundenes Kapitalbildende Produkt handelt kommt noch ein Zusatzbaustein im 2.1 dazu
			{
				// The supplementary block B008A2.2b has no variables of its own and is added only
				// for fund-linked products, directly after A18.
				baustein_B008A2 = new BT_DruckInfo("B008A2.2b");
				baustein_B008A2.VariantenNrInReport = 2012;
				m_variantenListe.Add(baustein_B008A2);
			}
			//--Anhängen von A17 hinter dem B008A2.2b
			AnhaengenBausteinBT000_A17(_hvProd);
			//--AZfond und AfondQuerformat sind unterschiedlich - je nachdem ob es sich um ein fondsgebundenes Produkt handelt oder nicht
			AnhaengenBaustein_AZvs2(_hvProd);

			//--Anhängen der Plusübersicht B008A100
			BT_DruckInfo B008A100 = new BT_DruckInfo("BT008A100");
			B008A100.VariantenNrInReport = 2020;
			B008A100.Abstand = BT_BausteinAbstand.ZweiSechstelZoll;
			// The plus overview always starts a new page, and its single variable holds the
			// tariff-specific plus text.
			B008A100.BausteinAufNeuerSeite = true;
			var varliste2 = new List<BT_DruckVarWert>();
			varliste2.Add(new BT_DruckVarWert("BT000_Z7",
				PlusText(_elProdHv))); //--Tarifbedingte Ausgabe der Plusübersicht
			B008A100.VariablenListe = varliste2;
			m_variantenListe.Add(B008A100);

			if (_elProdHv.IstFondsgebunden())
			{
				// A missing duration counts as 0 here, and a missing expiry date leaves the
				// heading date empty; the block below lists the fund share percentage and the
				// total capital at expiry for each of the four scenarios.
				var value = _elProdHv.DauerInJahren() ?? 0;
				string ablauftext = "";
				if (_elProdHv.Ablauf_DateTime != null)
				{
					ablauftext = _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
				}

				var B008A3_2_a = new BT_DruckInfo("B008A3.2a")
				{
					VariantenNrInReport = 2021, Abstand = BT_BausteinAbstand.ZweiSechstelZoll
				};

				var varliste3_a =
					new List<BT_DruckVarWert>
					{
						new BT_DruckVarWert("A3_Z0", ablauftext),
						new BT_DruckVarWert("A3_Z1",
							ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Basis)),
						new BT_DruckVarWert("A3_Z2",
							ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GutePerformance)),
						new BT_DruckVarWert("A3_Z3",
							ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Ungünstiges_Ereignis)),
						new BT_DruckVarWert("A3_Z4",
							ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Extremszenario)),
						new BT_DruckVarWert("A3_Z5",
							GarantierteKapitalabfindung(_hvProd,
								value)),
						new BT_DruckVarWert("A3_GesKapital1",
							GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.Basis, value)),
						new BT_DruckVarWert("A3_GesKapital2",
							GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.GutePerformance,
								value)),
						new BT_DruckVarWert("A3_GesKapital3",
							GesamteKapitalabfindungOhneBwr(_hvProd,
								BT_ST_Szenario.Ungünstiges_Ereignis, value)),
						new BT_DruckVarWert("A3_GesKapital4",
							GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.Extremszenario,
								value))
					};

				B008A3_2_a.VariablenListe = varliste3_a;

				m_variantenListe.Add(B008A3_2_a);
				// Kapitalzahlung aus B008A123
				AnhaengenBausteinBT000_A5(_hvProd, false,
					BT_EnumLeistungsArtVerlaufEintragErweitert
						.KapitalzahlungAusBewertungsreserven_120, false, 0);
				// The term is first raised to at least 0 and then reduced by 5, so a 25-year term
				// gives 20 and a 3-year term gives -2; this matches the call-off start date that
				// replaces the heading date.
				int hvLaufzeit = (_elProdHv.DauerInJahren() ?? 0);
				hvLaufzeit = Math.Max(hvLaufzeit, 0);
				hvLaufzeit -= 5;
				ablauftext = beginnAbruf?.ToString("dd.MM.yyyy") ?? "";


				// Reassigning B008A100 does not change the overview block already stored in the
				// list, because the list keeps its own reference; the variable now refers to a new
				// block.
				B008A100 = new BT_DruckInfo("B008A3.2b")
				{
					VariantenNrInReport = 2022, Abstand = BT_BausteinAbstand.ZweiSechstelZoll
				};

				// This list uses the same keys as B008A3.2a, with values computed five years
				// before expiry instead of at expiry.
				var varliste3_b =
					new List<BT_DruckVarWert>
					{
						new BT_DruckVarWert("A3_Z0", ablauftext),
						new BT_DruckVarWert("A3_Z1",
							ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Basis)),
						new BT_DruckVarWert("A3_Z2",
							ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GutePerformance)),
						new BT_DruckVarWert("A3_Z3",
							ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Ungünstiges_Ereignis)),
						new BT_DruckVarWert("A3_Z4",
							ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Extremszenario)),
						new BT_DruckVarWert("A3_Z5",
							GarantierteKapitalabfindung(_hvProd,
								hvLaufzeit)),
						new BT_DruckVarWert("A3_GesKapital1",
							GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.Basis,
								hvLaufzeit)),
						new BT_DruckVarWert("A3_GesKapital2",
							GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.GutePerformance,
								hvLaufzeit)),
						new BT_DruckVarWert("A3_GesKapital3",
							GesamteKapitalabfindungOhneBwr(_hvProd,
								BT_ST_Szenario.Ungünstiges_Ereignis, hvLaufzeit)),
						new BT_DruckVarWert("A3_GesKapital4",
							GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.Extremszenario,
								hvLaufzeit))
					};

				B008A100.VariablenListe = varliste3_b;

				m_variantenListe.Add(B008A100);
				// Kapitalzahlung aus B008A123
				AnhaengenBausteinBT000_A5(_hvProd, false,
					BT_EnumLeistungsArtVerlaufEintragErweitert
						.KapitalzahlungAusBewertungsreserven_120, false, hvLaufzeit);

				B008A100 = new BT_DruckInfo("B008A3.2c")
				{
					VariantenNrInReport = 2023, Abstand = BT_BausteinAbstand.ZweiSechstelZoll
				};


				// In this block the keys are mapped to the scenarios in a different order from 2a
				// and 2b: A3_Z3 is the base case, A3_Z4 good performance, A3_Z1 the unfavourable
				// event and A3_Z2 the extreme case. A3_Z15 carries _mStandUeberschuss.
				var varliste3_b_1 = new List<BT_DruckVarWert>
				{
					new BT_DruckVarWert("A3_Z3",
						ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Basis)),
					new BT_DruckVarWert("A3_Z4",
						ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GutePerformance)),
					new BT_DruckVarWert("A3_Z1",
						ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Ungünstiges_Ereignis)),
					new BT_DruckVarWert("A3_Z2",
						ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Extremszenario)),
					new BT_DruckVarWert("A3_Z15", _mStandUeberschuss)
				};
				B008A100.VariablenListe = varliste3_b_1;
				m_variantenListe.Add(B008A100);
			}
			else
			{

				// Products that are not fund-linked get BT004A4 in place of the three scenario
				// blocks.
				AnhaengenBausteinBT004A4(_hvProd);
			}

			// A14 is appended last for every product, after the fund or non-fund blocks.
			AnhaengenBausteinBT000_A14(_hvProd, false);

		}


	}
}
