/*
 * Fills the print blocks of a company-pension agreement printout for the current contract and
 * appends them, in order, to the shared m_variantenListe. SeiteVerguetungsvereinbarungen first
 * derives shared values: the place-and-date text, the employer and a footer block di. It then
 * builds a first and a second page block chosen by pension type, a third page block, and for
 * IstPensionszusage a further BA541-3 block. Each block gets BT_DruckVarWert entries keyed by
 * placeholder name, with blank entries when data is missing. The footer di is appended between
 * blocks under product-dependent conditions, so it can be added more than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using BT_DMErweiterungen = SYRIVO.Net.BL.BavBasis.BT_DMErweiterungen;

namespace SYRIVO.Net.BL.BavDruck
{
	public partial class BT_BavDruck : BT_BavBasis
	{
		/// <summary>
		/// Returns nothing. Its only output is the entries appended to m_variantenListe, and the
		/// order of the Add calls below sets the order of the blocks in that list.
		/// </summary>
		void SeiteVerguetungsvereinbarungen()
		{
			// Without an elementary product nothing is appended. Later steps cast its
			// Beginn_DateTime and Ablauf_DateTime and read its Dauer and
			// VersicherungssummeOderLeistung without further null checks.
			if (BavElementarProdukt() == null)
			{
				return;
			}

			// vwListe is reassigned for each block that gets a fresh list, so a block keeps the
			// list it was given and later blocks do not add to it.
			List<BT_DruckVarWert> vwListe;
			// bi holds the block being built. It is reset to null before each selection, so a
			// product type matching no branch skips that block instead of re-adding the previous
			// one.
			BT_DruckInfoGruppen bi = null;

			// The as-cast yields null when TAA is not a BT_Antrag. Every use of antrag below
			// checks for null, and in that case the place-and-date fields are printed blank.
			BT_Antrag antrag = TAA as BT_Antrag;
			// Only the first employer returned for the customer's partner ID is used. With none,
			// arbeitgeber is null, and both the employer fields and the BT_BavAntragsdaten lookup
			// fall back to blank values.
			BT_Partner arbeitgeber = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
			// ortUndDatum stays empty unless it is built below. An empty value makes every
			// OrtDatum field print blank, with a FeldBreite instead.
			string ortUndDatum = "";

			// When BavProdukt().IstUnterstuetzungskasse() is true, place and date are not taken
			// over, even when the application has them.
			if (antrag != null && !BavProdukt().IstUnterstuetzungskasse())
			{
				if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
				{
					ortUndDatum = antrag.Antragsort;
				}
				// Joins place and date with a comma only when both exist. Place plus date gives
				// "place, dd.MM.yyyy", a date alone gives just the date, and a place alone gives
				// just the place.
				if (antrag.Antragsdatum_DateTime != null)
				{
					if (!string.IsNullOrWhiteSpace(ortUndDatum))
					{
						ortUndDatum += ", ";
					}
					ortUndDatum += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
				}
			}

			// Footer block for every position below where it is appended. It is configured once
			// here, before any of those Add calls.
			BT_DruckInfoErweitert di = new BT_DruckInfoErweitert("BAFuss") { VariantenNrInReport = 99, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.Lebensversicherung_Praemienueberschuss, ZusatzInfo = BT_BausteinZusatzInfo.PageBreakAfterOnPrint };
			// For a support fund without the L_ProfiDepotFGFinanz right, column widths are set on
			// the footer. This combination is also one arm of the condition that appends the
			// footer after the first page block.
			if (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotFGFinanz))
			{
				di.SpaltenSetzen = true;
				di.SpaltenBreiteSetzen(0, 0);
			}
			// One row index is passed to AddDeleteZeile: 0 for a 40b multiplication product, 1 for
			// every other product.
			if (BavProdukt().IstVervielfaeltigung40b())
			{
				di.AddDeleteZeile(0, 1);
			}
			else
			{
				di.AddDeleteZeile(1, 1);
			}

			// The first page block is chosen in a fixed precedence: Pensionszusage, then
			// Pensionskasse, then Direktversicherung, then support fund. The first true flag wins.
			// With none of them, bi stays null and no first page is built.
			if (IstPensionszusage)
			{
				bi = new BT_DruckInfoGruppen("BA541-1") { VariantenNrInReport = 80, BausteinAufNeuerSeite = true };
			}
			else if (IstPensionskasse)
			{
				bi = new BT_DruckInfoGruppen("BA954-1") { VariantenNrInReport = 60, BausteinAufNeuerSeite = true };
			}
			else if (IstDirektversicherung)
			{
				// Within Direktversicherung the 40b test comes before the Zusageform test, so a
				// 40b product gets BA443_1.1 whatever its Zusageform.
				if (BavProdukt().IstDirektversicherungNach40B())
				{
					bi = new BT_DruckInfoGruppen("BA443_1.1") { VariantenNrInReport = 140, BausteinAufNeuerSeite = true };
				}
				else if (BavProdukt().BAV != null && BavProdukt().BAV.Zusageform != null && BavProdukt().BAV.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
				{
					bi = new BT_DruckInfoGruppen("BA435_1-1") { VariantenNrInReport = 25, BausteinAufNeuerSeite = true };
				}
				else
				{
					bi = new BT_DruckInfoGruppen("BA435-1") { VariantenNrInReport = 20, BausteinAufNeuerSeite = true };
				}
			}
			else if (IstUKasse)
			{
				// With the Bav_UKasse_AnmeldungEineSeite right the support fund uses the BA650_1
				// blocks. The same right also suppresses the third support-fund block further
				// down.
				if (IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_AnmeldungEineSeite))
				{
					bi = new BT_DruckInfoGruppen("BA650_1-1") { VariantenNrInReport = 75, BausteinAufNeuerSeite = true };
				}
				else
				{
					bi = new BT_DruckInfoGruppen("BA650-1") { VariantenNrInReport = 70, BausteinAufNeuerSeite = true };
				}
			}
			if (bi != null)
			{
				vwListe = new List<BT_DruckVarWert>();
				// Zusageform gets a bracketed label for the two listed commitment forms. A null
				// BAV, a null Zusageform or any other form gives an empty string.
				if (BavProdukt().BAV != null && BavProdukt().BAV.Zusageform != null && BavProdukt().BAV.Zusageform == BT_ST_Zusageform.Beitragsorientierteleistungszusage)
				{
					vwListe.Add(new BT_DruckVarWert("Zusageform", "(Beitragsorientierte Leistungszusage)"));
				}
				else if (BavProdukt().BAV != null && BavProdukt().BAV.Zusageform != null && BavProdukt().BAV.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
				{
					vwListe.Add(new BT_DruckVarWert("Zusageform", "(Beitragszusage mit Mindestleistung)"));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("Zusageform", ""));
				}

				// IstNbl() only switches the LV label text; nothing else in this method depends on
				// it.
				if (BavProdukt().IstNbl())
				{
					vwListe.Add(new BT_DruckVarWert("LV", "Beamten Lebensversicherung"));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("LV", "Lebensversicherung"));
				}

				// Each employer field is printed from its value when that value is not blank. A
				// blank value, or a missing employer, yields an empty entry with
				// FormularfeldBleiben and FeldBreite 1070, so each placeholder is present in every
				// case.
				if (arbeitgeber != null)
				{
					if (string.IsNullOrWhiteSpace(arbeitgeber.GetNameLang()))
					{
						vwListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1070, FormularfeldBleiben = true });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("Firmenname", arbeitgeber.GetNameLang()));
					}
					if (string.IsNullOrWhiteSpace(arbeitgeber.StrasseMitHausnummer()))
					{
						vwListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("Firmenstrasse", arbeitgeber.StrasseMitHausnummer()));
					}
					if (string.IsNullOrWhiteSpace(arbeitgeber.LKZ_PLZMitOrt()))
					{
						vwListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("Firmenort", arbeitgeber.LKZ_PLZMitOrt()));
					}
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1070, FormularfeldBleiben = true });
					vwListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					vwListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
				}

				// For the insured person, an entry is added for every placeholder on every path.
				// Only its value, FormularfeldBleiben and FeldBreite change.
				if (_vp != null)
				{
					// Emptiness is judged by NamensString(true), but the printed text is assembled
					// from Name, Titel and Vorname.
					if (string.IsNullOrWhiteSpace(_vp.NamensString(true)))
					{
						vwListe.Add(new BT_DruckVarWert("VPname", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					}
					else
					{
						// Builds "Name, Titel Vorname". Name "N", Titel "Dr." and Vorname "V" give
						// "N, Dr. V". With neither Titel nor Vorname no comma is added and only
						// the name remains. With Titel but no Vorname the text ends in "Dr. " with
						// a trailing space.
						string vpName = _vp.Name;
						if (!(string.IsNullOrWhiteSpace(_vp.Vorname) && string.IsNullOrWhiteSpace(_vp.Titel)))
						{
							vpName += ", ";
						}
						if (!string.IsNullOrWhiteSpace(_vp.Titel))
						{
							vpName += _vp.Titel;
							vpName += " ";
						}
						vpName += _vp.Vorname;
						vwListe.Add(new BT_DruckVarWert("VPname", vpName));
					}
					if (string.IsNullOrWhiteSpace(_vp.StrasseMitHausnummer()))
					{
						vwListe.Add(new BT_DruckVarWert("VPstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("VPstrasse", _vp.StrasseMitHausnummer()));
					}
					if (string.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt()))
					{
						vwListe.Add(new BT_DruckVarWert("VPort", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("VPort", _vp.LKZ_PLZMitOrt()));
					}
					// Blank date and personnel-number fields get the narrower FeldBreite 300 in
					// one case: Direktversicherung, a Pensionskasse that is not mixed-financed, or
					// a support fund without L_ProfiDepotFGFinanz. Otherwise widths 1070 or 470
					// apply. The same condition is written out again at each of its uses below, so
					// changing one copy affects only that field.
					if (_vp.Geburtsdatum_DateTime != null)
					{
						vwListe.Add(new BT_DruckVarWert("VPGebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
					}
					else if (IstDirektversicherung || (IstPensionskasse && !BavProdukt().IstMischfinanzierteBav()) || (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotFGFinanz)))
					{
						vwListe.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 300 });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					}
					// The entry date is taken only when Berufstaetigkeit and its
					// Betriebseintritt_DateTime both exist; otherwise a blank field of width 300
					// or 470 is added, by the same condition.
					if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Betriebseintritt_DateTime != null)
					{
						vwListe.Add(new BT_DruckVarWert("VPeintritt", _vp.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
					}
					else if (IstDirektversicherung || (IstPensionskasse && !BavProdukt().IstMischfinanzierteBav()) || (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotFGFinanz)))
					{
						vwListe.Add(new BT_DruckVarWert("VPeintritt", "") { FormularfeldBleiben = true, FeldBreite = 300 });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("VPeintritt", "") { FormularfeldBleiben = true, FeldBreite = 470 });
					}
					// The personnel number prints whenever Berufstaetigkeit exists and the number
					// is not blank.
					if (_vp.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_vp.Berufstaetigkeit.Personalnummer))
					{
						vwListe.Add(new BT_DruckVarWert("VPpnr", _vp.Berufstaetigkeit.Personalnummer));
					}
					else if (IstDirektversicherung || (IstPensionskasse && !BavProdukt().IstMischfinanzierteBav()) || (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotFGFinanz)))
					{
						vwListe.Add(new BT_DruckVarWert("VPpnr", "") { FormularfeldBleiben = true, FeldBreite = 300 });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("VPpnr", "") { FormularfeldBleiben = true, FeldBreite = 470 });
					}
				}
				else
				{
					// Without an insured person all six person fields are added blank, with the
					// same widths the per-field branches above would choose.
					vwListe.Add(new BT_DruckVarWert("VPname", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					vwListe.Add(new BT_DruckVarWert("VPstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					vwListe.Add(new BT_DruckVarWert("VPort", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
					if (IstDirektversicherung || (IstPensionskasse && !BavProdukt().IstMischfinanzierteBav()) || (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotFGFinanz)))
					{
						vwListe.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 300 });
						vwListe.Add(new BT_DruckVarWert("VPeintritt", "") { FormularfeldBleiben = true, FeldBreite = 300 });
						vwListe.Add(new BT_DruckVarWert("VPpnr", "") { FormularfeldBleiben = true, FeldBreite = 300 });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
						vwListe.Add(new BT_DruckVarWert("VPeintritt", "") { FormularfeldBleiben = true, FeldBreite = 470 });
						vwListe.Add(new BT_DruckVarWert("VPpnr", "") { FormularfeldBleiben = true, FeldBreite = 470 });
					}
				}
				// Only the first contribution in the list is used, and only for its presence and
				// its Zahlungsweise. The printed amount comes from GetAgAnVwlBeitrag, so when that
				// returns null the amount prints as 0 in N2 form.
				BT_Beitrag agAnVwlBeitrag = BavProdukt().Beitrag.FirstOrDefault();
				if (agAnVwlBeitrag != null)
				{
					// GetZusageBeginn is evaluated again at each use rather than stored.
					if (GetZusageBeginn() != null)
					{
						// In the narrow-width group the begin prints as month and year only
						// (MM/yyyy). A Pensionszusage outside that group gets a blank field of
						// width 200, even when a begin exists. Any other product prints the full
						// dd.MM.yyyy date.
						if (IstDirektversicherung || (IstPensionskasse && !BavProdukt().IstMischfinanzierteBav()) || (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotFGFinanz)))
						{
							vwListe.Add(new BT_DruckVarWert("Beginn", GetZusageBeginn().Value.ToString("MM/yyyy")));
						}
						else if (BavProdukt().IstPensionszusage())
						{
							vwListe.Add(new BT_DruckVarWert("Beginn", "") { FormularfeldBleiben = true, FeldBreite = 200 });
						}
						else
						{
							vwListe.Add(new BT_DruckVarWert("Beginn", GetZusageBeginn().Value.ToString("dd.MM.yyyy")));
						}
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("Beginn", ""));
					}
					// The end date follows the same format rule as the begin date, but has no
					// Pensionszusage special case.
					if (GetZusageEnde() != null)
					{
						if (IstDirektversicherung || (IstPensionskasse && !BavProdukt().IstMischfinanzierteBav()) || (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotFGFinanz)))
						{
							vwListe.Add(new BT_DruckVarWert("Ende", GetZusageEnde().Value.ToString("MM/yyyy")));
						}
						else
						{
							vwListe.Add(new BT_DruckVarWert("Ende", GetZusageEnde().Value.ToString("dd.MM.yyyy")));
						}
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("Ende", ""));
					}
					// DatumBis is always a blank field of width 200, whatever the contract data.
					vwListe.Add(new BT_DruckVarWert("DatumBis", "") { FormularfeldBleiben = true, FeldBreite = 200 });
					// N2 formats with two decimals in the current culture. For example, 1234.5
					// becomes "1,234.50" under an English culture and "1.234,50" under a German
					// one.
					vwListe.Add(new BT_DruckVarWert("Betrag", (BT_DMErweiterungen.GetAgAnVwlBeitrag(BavProdukt()) ?? 0).ToString("N2")));
					// The five payment-frequency checkboxes form a one-of-five group. Exactly one
					// is set to 1 for the five handled values; Vierteljaehrlich_4, for example,
					// sets only KZW_viertel. Any other value, or no Zahlungsweise, leaves all five
					// at 0.
					if (agAnVwlBeitrag.Zahlungsweise != null)
					{
						switch (agAnVwlBeitrag.Zahlungsweise)
						{
							case BT_ST_Zahlungsweise.Monatlich_8: //=monatlich
								vwListe.Add(new BT_DruckVarWert("KZW_monatlich", 1) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_viertel", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_jaehrlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_halb", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_einmalig", 0) { Checkbox = true });
								break;
							case BT_ST_Zahlungsweise.Halbjaehrlich_2: //=halbjaehrlich
								vwListe.Add(new BT_DruckVarWert("KZW_monatlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_viertel", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_jaehrlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_halb", 1) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_einmalig", 0) { Checkbox = true });
								break;
							case BT_ST_Zahlungsweise.Vierteljaehrlich_4: //=vierteljaehrlich
								vwListe.Add(new BT_DruckVarWert("KZW_monatlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_viertel", 1) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_jaehrlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_halb", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_einmalig", 0) { Checkbox = true });
								break;
							case BT_ST_Zahlungsweise.Jaehrlich_1: //=jaehrlich
								vwListe.Add(new BT_DruckVarWert("KZW_monatlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_viertel", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_jaehrlich", 1) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_halb", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_einmalig", 0) { Checkbox = true });
								break;
							case BT_ST_Zahlungsweise.Einmalig_6: //=einmalig
								vwListe.Add(new BT_DruckVarWert("KZW_monatlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_viertel", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_jaehrlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_halb", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_einmalig", 1) { Checkbox = true });
								break;
							default:
								vwListe.Add(new BT_DruckVarWert("KZW_monatlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_viertel", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_jaehrlich", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_halb", 0) { Checkbox = true });
								vwListe.Add(new BT_DruckVarWert("KZW_einmalig", 0) { Checkbox = true });
								break;
						}
					}
					else //Zahlungsweise ist nicht festgelegt
					{
						vwListe.Add(new BT_DruckVarWert("KZW_monatlich", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KZW_viertel", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KZW_jaehrlich", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KZW_halb", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KZW_einmalig", 0) { Checkbox = true });
					}
				}
				else
				{
					// Without any contribution, the date and amount fields are plain empty strings
					// without FormularfeldBleiben, and all five frequency boxes stay unticked.
					vwListe.Add(new BT_DruckVarWert("Beginn", ""));
					vwListe.Add(new BT_DruckVarWert("Ende", ""));
					vwListe.Add(new BT_DruckVarWert("Betrag", ""));
					vwListe.Add(new BT_DruckVarWert("KZW_monatlich", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KZW_viertel", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KZW_jaehrlich", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KZW_halb", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KZW_einmalig", 0) { Checkbox = true });
				}

				// Looks for a one-off top-up: the first contribution whose ArtID is Zuzahlung and
				// whose Zahlungsweise is Einmalig_6. A top-up with any other frequency is ignored
				// here.
				BT_Beitrag zuzahlungsBeitragLfd = BavProdukt().Beitrag.Where(p => p.ArtID == BT_EnumBeitragErweitert.Zuzahlung && p.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6).FirstOrDefault();

				// The top-up begin prints as MM/yyyy only when Erhebung and its Von_DateTime are
				// set. The amount prints only when it is above zero, so a top-up of 0 gives an
				// empty field.
				if (zuzahlungsBeitragLfd != null && zuzahlungsBeitragLfd.Erhebung != null && zuzahlungsBeitragLfd.Erhebung.Von_DateTime != null)
				{
					vwListe.Add(new BT_DruckVarWert("ZuzahlungBeginn", zuzahlungsBeitragLfd.Erhebung.Von_DateTime.Value.ToString("MM/yyyy")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("ZuzahlungBeginn", ""));
				}
				if (zuzahlungsBeitragLfd != null && zuzahlungsBeitragLfd.Betrag != null && zuzahlungsBeitragLfd.Betrag > 0)
				{
					vwListe.Add(new BT_DruckVarWert("ZuzahlungBetrag", (zuzahlungsBeitragLfd.Betrag ?? 0).ToString("N2")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("ZuzahlungBetrag", ""));
				}

				// The percentage needs both a Dynamik on the product and HatDynamikProzent on the
				// elementary product. N1 prints one decimal, so 3 becomes "3.0". Otherwise the
				// underscore placeholder is printed.
				if (BavProdukt().Dynamik != null && BavElementarProdukt().HatDynamikProzent())
				{
					vwListe.Add(new BT_DruckVarWert("DynamikProz", (BavElementarProdukt().DynamikProzentWert() ?? 0).ToString("N1")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("DynamikProz", "_____"));
				}
				// KDynamik is 1 when either BBG or percentage dynamics apply. BBG is tested first,
				// so when both are reported only KDynamikBBG is ticked and PlusProz stays empty.
				// With Dynamik set but neither kind, KDynamikNein is ticked. With no Dynamik at
				// all, every box stays 0.
				if (BavProdukt().Dynamik != null)
				{
					if (BavElementarProdukt().HatDynamikBbg())
					{
						vwListe.Add(new BT_DruckVarWert("KDynamikPlus", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KDynamikBBG", 1) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KDynamikNein", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("PlusProz", ""));
						vwListe.Add(new BT_DruckVarWert("KDynamik", 1) { Checkbox = true });
					}
					else if (BavElementarProdukt().HatDynamikProzent())
					{
						vwListe.Add(new BT_DruckVarWert("KDynamikPlus", 1) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KDynamikBBG", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KDynamikNein", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("PlusProz", (BavElementarProdukt().DynamikProzentWert() ?? 0).ToString("N1")));
						vwListe.Add(new BT_DruckVarWert("KDynamik", 1) { Checkbox = true });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("KDynamikPlus", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KDynamikBBG", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KDynamikNein", 1) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("PlusProz", ""));
						vwListe.Add(new BT_DruckVarWert("KDynamik", 0) { Checkbox = true });
					}
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KDynamikPlus", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KDynamikBBG", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KDynamikNein", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("PlusProz", ""));
					vwListe.Add(new BT_DruckVarWert("KDynamik", 0) { Checkbox = true });
				}

				// The employer VWL share ticks KVWL and prints its amount only when above zero.
				// Otherwise the box is added with FormularfeldBleiben and the amount left empty.
				if (BavProdukt().GetBavVwlAg() > 0)
				{
					vwListe.Add(new BT_DruckVarWert("KVWL", 1) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("VWLBeitrag", BavProdukt().GetBavVwlAg().ToString("N2")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KVWL", 0) { Checkbox = true, FormularfeldBleiben = true });
					vwListe.Add(new BT_DruckVarWert("VWLBeitrag", ""));
				}

				if (BavProdukt().GetAvwlBeitrag() > 0)
				{
					vwListe.Add(new BT_DruckVarWert("AVWL", BavProdukt().GetAvwlBeitrag().ToString("N2")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("AVWL", ""));
				}

				// The employee amount is the employee contribution (null counts as 0) plus the
				// employee VWL share. For example, 100 + 26.59 = 126.59. A sum of 0 or less prints
				// empty.
				decimal anRente = (BT_DMErweiterungen.GetANBeitrag(BavProdukt()) ?? 0) + BavProdukt().GetBavVwlAn();
				if (anRente > 0)
				{
					vwListe.Add(new BT_DruckVarWert("BtrgAN", anRente.ToString("N2")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("BtrgAN", ""));
				}
				// GetAgBeitrag returns a nullable value, and a null is not greater than 0 here, so
				// both null and 0 give an empty BtrgAG.
				if (BavProdukt().GetAgBeitrag() > 0)
				{
					vwListe.Add(new BT_DruckVarWert("BtrgAG", (BavProdukt().GetAgBeitrag() ?? 0).ToString("N2")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("BtrgAG", ""));
				}
				// Financing choices come from the first BT_BavAntragsdaten among the employer's
				// ZusaetzlichePartnerdaten. Without an employer or such data, both checkbox pairs
				// below are added unticked with FormularfeldBleiben.
				BT_BavAntragsdaten antragsdatenZusatz = null;
				if (arbeitgeber != null)
				{
					antragsdatenZusatz = arbeitgeber.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
				}
				// AG ticks KBeitragAG and AN ticks KBeitragAN. Any other Finanzierungsform leaves
				// both unticked, without FormularfeldBleiben.
				if (antragsdatenZusatz != null && antragsdatenZusatz.MitgliedsbeitraegeZurUK != null)
				{
					if (antragsdatenZusatz.MitgliedsbeitraegeZurUK == BT_ST_Finanzierungsform.AG) //ausschließlich AG
					{
						vwListe.Add(new BT_DruckVarWert("KBeitragAN", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KBeitragAG", 1) { Checkbox = true });
					}
					else if (antragsdatenZusatz.MitgliedsbeitraegeZurUK == BT_ST_Finanzierungsform.AN) //ausschießlich AN
					{
						vwListe.Add(new BT_DruckVarWert("KBeitragAN", 1) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KBeitragAG", 0) { Checkbox = true });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("KBeitragAN", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KBeitragAG", 0) { Checkbox = true });
					}
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KBeitragAN", 0) { Checkbox = true, FormularfeldBleiben = true });
					vwListe.Add(new BT_DruckVarWert("KBeitragAG", 0) { Checkbox = true, FormularfeldBleiben = true });
				}
				// Same scheme for the contributions to insolvency insurance, using the PSV
				// checkbox pair.
				if (antragsdatenZusatz != null && antragsdatenZusatz.BeitraegeZurInsolvenzversicherung != null)
				{
					if (antragsdatenZusatz.BeitraegeZurInsolvenzversicherung == BT_ST_Finanzierungsform.AG) //ausschließlich AG
					{
						vwListe.Add(new BT_DruckVarWert("KBeitragPSVAN", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KBeitragPSVAG", 1) { Checkbox = true });
					}
					else if (antragsdatenZusatz.BeitraegeZurInsolvenzversicherung == BT_ST_Finanzierungsform.AN) //ausschießlich AN
					{
						vwListe.Add(new BT_DruckVarWert("KBeitragPSVAN", 2) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KBeitragPSVAG", 0) { Checkbox = true });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("KBeitragPSVAN", 0) { Checkbox = true });
						vwListe.Add(new BT_DruckVarWert("KBeitragPSVAG", 0) { Checkbox = true });
					}
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KBeitragPSVAN", 0) { Checkbox = true, FormularfeldBleiben = true });
					vwListe.Add(new BT_DruckVarWert("KBeitragPSVAG", 0) { Checkbox = true, FormularfeldBleiben = true });
				}

				// Revocability is decided in order. An explicit irrevocable or revocable flag on
				// the first sales product wins; a null flag result falls through. Next, an
				// employer contribution equal to 0 or an Entgeltumwandlung product leaves both
				// boxes unticked. The remaining cases, including a null employer contribution on a
				// product that is not Entgeltumwandlung, keep both boxes with FormularfeldBleiben.
				// First() requires TAA.Verkaufsprodukt to have an element.
				if (BT_WiderruflichInfo.IstAgAnteilUnwiderruflich(TAA.Verkaufsprodukt.First()) == true)
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 1) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 0) { Checkbox = true });
				}
				else if (BT_WiderruflichInfo.IstAgAnteilWiderruflich(TAA.Verkaufsprodukt.First()) == true)
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 1) { Checkbox = true });
				}
				else if (BavProdukt().GetAgBeitrag() == 0)
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 0) { Checkbox = true });
				}
				else if (BavProdukt().IstEntgeltumwandlungBav())
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 0) { Checkbox = true });
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 0) { Checkbox = true, FormularfeldBleiben = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 0) { Checkbox = true, FormularfeldBleiben = true });
				}

				// For a one-off payment, a_anteil takes the result of
				// BeitragBruttoGemaessZahlweise as it is. Otherwise it is the sum of gross
				// contributions formatted with N2.
				if (BavProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
				{
					vwListe.Add(new BT_DruckVarWert("a_anteil", BeitragBruttoGemaessZahlweise(BavProdukt(), 0)));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("a_anteil", BavProdukt().GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege).ToString("N2")));
				}
				// The tariff text comes from TarifStringBB on m_lebenDruck, called with null as
				// its second argument.
				vwListe.Add(new BT_DruckVarWert("a_tarif", m_lebenDruck.TarifStringBB(BavProdukt(), null)));
				// The casts require Beginn_DateTime and Ablauf_DateTime to be set; a null value
				// throws InvalidOperationException here.
				vwListe.Add(new BT_DruckVarWert("begin", ((DateTime)BavElementarProdukt().Beginn_DateTime).ToString("dd.MM.yyyy")));
				// Years come from DauerInJahren. Months print LaufzeitMonate, or 0 when that is
				// null, and an empty string when Dauer itself is missing.
				vwListe.Add(new BT_DruckVarWert("jahre", BavElementarProdukt().DauerInJahren().ToString()));
				if (BavElementarProdukt().Dauer != null)
				{
					vwListe.Add(new BT_DruckVarWert("monate", (BavElementarProdukt().Dauer.LaufzeitMonate ?? 0).ToString()));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("monate", ""));
				}
				vwListe.Add(new BT_DruckVarWert("ende", ((DateTime)BavElementarProdukt().Ablauf_DateTime).ToString("dd.MM.yyyy")));

				// Only the chosen checkbox of this pair is added; the other is absent from the
				// list rather than set to 0.
				if (BavProdukt().HatBolz())
				{
					//"Orientierungswert" anzeigen
					vwListe.Add(new BT_DruckVarWert("KOrient", 1) { Checkbox = true });
				}
				else
				{
					//"Beitragszusage mit Mindestleistung" anzeigen
					vwListe.Add(new BT_DruckVarWert("KZusage", 1) { Checkbox = true });
				}

				// Kabfindung is added only for 40b multiplication products and is otherwise not in
				// the list.
				if (BavProdukt().IstVervielfaeltigung40b())
				{
					vwListe.Add(new BT_DruckVarWert("Kabfindung", 1) { Checkbox = true });
				}

				vwListe.Add(new BT_DruckVarWert("Ksonder", 0) { Checkbox = true }); //keine Sonderzahlungen
				vwListe.Add(new BT_DruckVarWert("Klfd", 0) { Checkbox = true }); //„Nur laufender Beitrag“ abwählen
				// KAG and KAN are always added unticked, independent of the contract data.
				vwListe.Add(new BT_DruckVarWert("KAG", 0) { Checkbox = true });
				vwListe.Add(new BT_DruckVarWert("KAN", 0) { Checkbox = true });

				// The finished list is attached and the block appended before any footer, so the
				// first page block precedes the footer in m_variantenListe.
				bi.VariablenListe = vwListe;
				m_variantenListe.Add(bi);
			}

			// After the first page, the footer is appended for the narrow-width group of products.
			// For a 40b multiplication product it is appended again after the second and third
			// blocks, so a 40b product in this group can receive it three times.
			if (IstDirektversicherung || (IstPensionskasse && !BavProdukt().IstMischfinanzierteBav()) || (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotFGFinanz)))
			{
				m_variantenListe.Add(di);
			}
			// Reset so that the second-page selection starts from null.
			bi = null;

			// The second page uses the same type precedence, right test and Zusageform test as the
			// first. Block names end in -2, and each report variant number is one higher than on
			// the first page.
			if (IstPensionszusage)
			{
				bi = new BT_DruckInfoGruppen("BA541-2") { VariantenNrInReport = 81, BausteinAufNeuerSeite = true };
			}
			else if (IstPensionskasse)
			{
				bi = new BT_DruckInfoGruppen("BA954-2") { VariantenNrInReport = 61, BausteinAufNeuerSeite = true };
			}
			else if (IstDirektversicherung)
			{
				if (BavProdukt().IstDirektversicherungNach40B())
				{
					bi = new BT_DruckInfoGruppen("BA443_1.2") { VariantenNrInReport = 141, BausteinAufNeuerSeite = true };
				}
				else if (BavProdukt().BAV != null && BavProdukt().BAV.Zusageform != null && BavProdukt().BAV.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
				{
					bi = new BT_DruckInfoGruppen("BA435_1-2") { VariantenNrInReport = 26, BausteinAufNeuerSeite = true };
				}
				else
				{
					bi = new BT_DruckInfoGruppen("BA435-2") { VariantenNrInReport = 21, BausteinAufNeuerSeite = true };
				}
			}
			else if (IstUKasse)
			{
				if (IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_AnmeldungEineSeite))
				{
					bi = new BT_DruckInfoGruppen("BA650_1-2") { VariantenNrInReport = 76, BausteinAufNeuerSeite = true };
				}
				else
				{
					bi = new BT_DruckInfoGruppen("BA650-2") { VariantenNrInReport = 71, BausteinAufNeuerSeite = true };
				}
			}
			if (bi != null)
			{
				// The second page gets a fresh list. Values shared with the first page, such as
				// KVWL and the revocability boxes, are computed again rather than copied.
				vwListe = new List<BT_DruckVarWert>();
				if (BavProdukt().GetBavVwlAg() > 0)
				{
					vwListe.Add(new BT_DruckVarWert("KVWL", 1) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("VWLBeitrag", BavProdukt().GetBavVwlAg().ToString("N2")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KVWL", 0) { Checkbox = true, FormularfeldBleiben = true });
					vwListe.Add(new BT_DruckVarWert("VWLBeitrag", ""));
				}

				// Unlike the first page, BtrgAG prints here whenever GetAgBeitrag is not null, so
				// an amount of 0 is printed in N2 form instead of left empty.
				decimal? agRente = BavProdukt().GetAgBeitrag();
				if (agRente != null)
				{
					vwListe.Add(new BT_DruckVarWert("BtrgAG", (agRente ?? 0).ToString("N2")));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("BtrgAG", ""));
				}

				// Revocability again checks the two flags first, then the first contribution of
				// type Arbeitgeberbeitrag. If that contribution is absent, or its Betrag is 0 or
				// null, both boxes stay unticked. Any other amount adds them with
				// FormularfeldBleiben. There is no Entgeltumwandlung case on this page.
				BT_Beitrag arbeitgeberbeitrag = BavProdukt().Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag).FirstOrDefault();

				if (BT_WiderruflichInfo.IstAgAnteilUnwiderruflich(TAA.Verkaufsprodukt.First()) == true)
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 1) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 0) { Checkbox = true });
				}
				else if (BT_WiderruflichInfo.IstAgAnteilWiderruflich(TAA.Verkaufsprodukt.First()) == true)
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 1) { Checkbox = true });
				}
				else if (arbeitgeberbeitrag == null || (arbeitgeberbeitrag.Betrag ?? 0) == 0)
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 0) { Checkbox = true });
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KBezugunwiderruflich", 0) { Checkbox = true, FormularfeldBleiben = true });
					vwListe.Add(new BT_DruckVarWert("KBezugwiderruflich", 0) { Checkbox = true, FormularfeldBleiben = true });
				}

				// The "Tabelle" element is added to the group. The Zusageform decides the row
				// index passed to AddDeleteZeile: 3 for Beitragsorientierteleistungszusage, 2 for
				// every other form. KBOLZ and KBML mirror that choice.
				BT_DruckInfoErweitert diTab = new BT_DruckInfoErweitert("Tabelle") { ZusatzInfo = BT_BausteinZusatzInfo.PageBreakAfterOnPrint };
				if (BavProdukt().BAV != null && BavProdukt().BAV.Zusageform != null && BavProdukt().BAV.Zusageform == BT_ST_Zusageform.Beitragsorientierteleistungszusage)
				{
					vwListe.Add(new BT_DruckVarWert("KBOLZ", 1) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBML", 0) { Checkbox = true });
					diTab.AddDeleteZeile(3, 1);
				}
				else if (BavProdukt().BAV != null && BavProdukt().BAV.Zusageform != null && BavProdukt().BAV.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
				{
					vwListe.Add(new BT_DruckVarWert("KBOLZ", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBML", 1) { Checkbox = true });
					diTab.AddDeleteZeile(2, 1);
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KBOLZ", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("KBML", 0) { Checkbox = true });
					diTab.AddDeleteZeile(2, 1);
				}
				bi.AddGruppeelemente(diTab);

				// Tab1213 is added whenever the Bav_UKasse_AnmeldungEineSeite right exists,
				// independent of the product type.
				if (IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_AnmeldungEineSeite))
				{
					diTab = new BT_DruckInfoErweitert("Tab1213") { ZusatzInfo = BT_BausteinZusatzInfo.PageBreakAfterOnPrint };
					diTab.AddDeleteZeile(1, 2);
					bi.AddGruppeelemente(diTab);
				}

				BT_VersicherungssummeOderLeistung summeOderLeistung = null;
				// Pension versus capital starts from IstRententarif. For a Pensionszusage it is
				// replaced: capital when the ArtDerLeistung text of the Altersversorgung contains
				// "Kapital", otherwise pension, which includes the case of no Altersversorgung.
				bool rente = BavProdukt().IstRententarif();
				if (BavProdukt().IstPensionszusage())
				{
					BT_PzuDruckHelper pzuHlpr = new BT_PzuDruckHelper(TAA);
					BT_AltersVersorgung altVs = pzuHlpr.Altersversorgung;
					if (altVs != null && pzuHlpr.ArtDerLeistung(altVs).Contains("Kapital"))
					{
						rente = false;
					}
					else
					{
						rente = true;
					}
				}
				// For a pension, the guaranteed pension at expiry is looked up first, then the
				// basic guaranteed pension. The value prints with N2, or as an underscore line
				// when neither entry nor its Wert exists.
				if (rente) //Rente
				{
					summeOderLeistung = BavElementarProdukt().VersicherungssummeOderLeistung.Where(p => p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblauf).FirstOrDefault();
					if (summeOderLeistung == null)
					{
						summeOderLeistung = BavElementarProdukt().VersicherungssummeOderLeistung.Where(p => p.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente).FirstOrDefault();
					}

					vwListe.Add(new BT_DruckVarWert("rentCheck", 1) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("kapCheck", 0) { Checkbox = true });
					if (summeOderLeistung != null && summeOderLeistung.Wert != null)
					{
						vwListe.Add(new BT_DruckVarWert("ablauf", ((decimal)summeOderLeistung.Wert).ToString("N2")));
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("ablauf", "____________________"));
					}
				}
				else //Kapital
				{
					// For capital, the guaranteed maturity benefit is tried first, then the sum
					// insured. N0 rounds to whole units, so 25000.6 becomes "25,001" under an
					// English culture. A risk life insurance product with a found value prints
					// "0", and with no value the underscore line is used.
					summeOderLeistung = BavElementarProdukt().VersicherungssummeOderLeistung.Where(p => p.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung).FirstOrDefault();
					if (summeOderLeistung == null)
					{
						summeOderLeistung = BavElementarProdukt().VersicherungssummeOderLeistung.Where(p => p.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).FirstOrDefault();
					}
					vwListe.Add(new BT_DruckVarWert("rentCheck", 0) { Checkbox = true });
					vwListe.Add(new BT_DruckVarWert("kapCheck", 1) { Checkbox = true });
					if (summeOderLeistung != null && summeOderLeistung.Wert != null && BavProdukt().IstRisikoLebensversicherung() == false)
					{
						vwListe.Add(new BT_DruckVarWert("ablauf", ((decimal)summeOderLeistung.Wert).ToString("N0")));
					}
					else if (summeOderLeistung != null && summeOderLeistung.Wert != null && BavProdukt().IstRisikoLebensversicherung())
					{
						vwListe.Add(new BT_DruckVarWert("ablauf", "0"));
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("ablauf", "____________________"));
					}
				}

				// abDatum repeats the expiry date from the first page and has the same non-null
				// requirement.
				vwListe.Add(new BT_DruckVarWert("abDatum", ((DateTime)BavElementarProdukt().Ablauf_DateTime).ToString("dd.MM.yyyy")));

				// The place-and-date field is blank with width 750 when ortUndDatum is empty.
				if (!string.IsNullOrWhiteSpace(ortUndDatum))
				{
					vwListe.Add(new BT_DruckVarWert("OrtDatum", ortUndDatum));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 750 });
				}

				// Signature placeholders carry no value, only the FeldQuickInfo text.
				vwListe.Add(new BT_DruckVarWert("BA430_UnterAN") { FeldQuickInfo = "Arbeitnehmer" });
				vwListe.Add(new BT_DruckVarWert("BA430_UnterAG") { FeldQuickInfo = "Arbeitgeber" });
				bi.VariablenListe = vwListe;
				m_variantenListe.Add(bi);
			}

			// Footer between the second and third blocks, for 40b multiplication products only.
			if (BavProdukt().IstVervielfaeltigung40b())
			{
				m_variantenListe.Add(di);
			}
			bi = null;

			// In this third-block chain, the Direktversicherung 40b branch is selected by
			// IstVervielfaeltigung40b. BA443_1.3 and BA650-3 set an Abstand instead of
			// BausteinAufNeuerSeite. A Pensionszusage gets no block here, and a support fund gets
			// one only without the Bav_UKasse_AnmeldungEineSeite right.
			if (IstDirektversicherung)
			{
				if (BavProdukt().IstVervielfaeltigung40b())
				{
					bi = new BT_DruckInfoGruppen("BA443_1.3") { VariantenNrInReport = 142, Abstand = BT_BausteinAbstand.Lebensversicherung_Bindung };
				}
				else if (BavProdukt().BAV != null && BavProdukt().BAV.Zusageform != null && BavProdukt().BAV.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
				{
					bi = new BT_DruckInfoGruppen("BA435_1-3") { VariantenNrInReport = 27, BausteinAufNeuerSeite = true };
				}
				else
				{
					bi = new BT_DruckInfoGruppen("BA435-3") { VariantenNrInReport = 22, BausteinAufNeuerSeite = true };
				}
			}
			else if (IstPensionskasse)
			{
				bi = new BT_DruckInfoGruppen("BA954-3") { VariantenNrInReport = 62, BausteinAufNeuerSeite = true };
			}
			else if (IstUKasse && !IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_AnmeldungEineSeite))
			{
				bi = new BT_DruckInfoGruppen("BA650-3") { VariantenNrInReport = 72, Abstand = BT_BausteinAbstand.Bav_Unterstuetzungskasse };
			}
			if (bi != null)
			{
				// This block is not given a new list; entries are added to the VariablenListe it
				// already carries.
				if (!string.IsNullOrWhiteSpace(ortUndDatum))
				{
					bi.VariablenListe.Add(new BT_DruckVarWert("OrtDatum", ortUndDatum));
				}
				else
				{
					bi.VariablenListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 750 });
				}
				// The signature placeholders of all the form families are added to whichever block
				// was chosen, so the list holds names for BA443, BA430, BA650 and BA954 at once.
				bi.VariablenListe.Add(new BT_DruckVarWert("BA443_100_Arbeitnehmer") { FeldQuickInfo = "Arbeitnehmer" });
				bi.VariablenListe.Add(new BT_DruckVarWert("BA443_100_Arbeitgeber") { FeldQuickInfo = "Arbeitgeber" });

				bi.VariablenListe.Add(new BT_DruckVarWert("BA430_UnterAN") { FeldQuickInfo = "Arbeitnehmer" });
				bi.VariablenListe.Add(new BT_DruckVarWert("BA430_UnterAG") { FeldQuickInfo = "Arbeitgeber" });
				bi.VariablenListe.Add(new BT_DruckVarWert("BA650_UnterAN") { FeldQuickInfo = "Arbeitnehmer" });
				bi.VariablenListe.Add(new BT_DruckVarWert("BA650_UnterAG") { FeldQuickInfo = "Arbeitgeber" });
				bi.VariablenListe.Add(new BT_DruckVarWert("BA954_UnterAN") { FeldQuickInfo = "Arbeitnehmer" });
				bi.VariablenListe.Add(new BT_DruckVarWert("BA954_UnterAG") { FeldQuickInfo = "Arbeitgeber" });
				m_variantenListe.Add(bi);
			}

			// Footer after the third block, again only for 40b multiplication products.
			if (BavProdukt().IstVervielfaeltigung40b())
			{
				m_variantenListe.Add(di);
			}
			bi = null;

			// For a Pensionszusage a further block, BA541-3, follows. It uses VariantenNrInReport
			// 81, the same value set on the BA541-2 block above.
			if (IstPensionszusage)
			{
				bi = new BT_DruckInfoGruppen("BA541-3") { VariantenNrInReport = 81, BausteinAufNeuerSeite = true };
				vwListe = new List<BT_DruckVarWert>();

				// Width for the blank fields in this block: 710 by default, 660 for a
				// mixed-financed product. The OrtDatum field further down uses a fixed 710
				// instead.
				int breiteFormularfeld = 710;
				if (BavProdukt().IstMischfinanzierteBav())
				{
					breiteFormularfeld = 660;
				}

				// Spouse or partner data is printed only when such a person exists and the
				// elementary product has a death benefit. Otherwise all five LG fields are blank
				// with breiteFormularfeld.
				if (EhegatteBzwLebenspartner != null && BavElementarProdukt().HatTodesfallleistung())
				{
					if (string.IsNullOrWhiteSpace(EhegatteBzwLebenspartner.NamensString(true)))
					{
						vwListe.Add(new BT_DruckVarWert("LGname", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("LGname", EhegatteBzwLebenspartner.NamensString(true)));
					}
					if (string.IsNullOrWhiteSpace(EhegatteBzwLebenspartner.StrasseMitHausnummer()))
					{
						vwListe.Add(new BT_DruckVarWert("LGstrasse", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("LGstrasse", EhegatteBzwLebenspartner.StrasseMitHausnummer()));
					}
					if (string.IsNullOrWhiteSpace(EhegatteBzwLebenspartner.LKZ_PLZMitOrt()))
					{
						vwListe.Add(new BT_DruckVarWert("LGort", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("LGort", EhegatteBzwLebenspartner.LKZ_PLZMitOrt()));
					}
					if (EhegatteBzwLebenspartner.Geburtsdatum_DateTime != null)
					{
						vwListe.Add(new BT_DruckVarWert("LGGebdat", EhegatteBzwLebenspartner.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("LGGebdat", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					}
					// LGOrtDatum is built from the application directly. It does not depend on the
					// IstUnterstuetzungskasse check that guards ortUndDatum.
					if (antrag != null)
					{
						if (antrag.Antragsdatum_DateTime != null)
						{
							// Like ortUndDatum, the separator is added only when a place is present.
							vwListe.Add(new BT_DruckVarWert("LGOrtDatum", (string.IsNullOrWhiteSpace(antrag.Antragsort) ? "" : antrag.Antragsort + ", ") + antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
						}
						else
						{
							vwListe.Add(new BT_DruckVarWert("LGOrtDatum", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
						}
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("LGOrtDatum", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					}
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("LGname", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					vwListe.Add(new BT_DruckVarWert("LGstrasse", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					vwListe.Add(new BT_DruckVarWert("LGort", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					vwListe.Add(new BT_DruckVarWert("LGGebdat", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
					vwListe.Add(new BT_DruckVarWert("LGOrtDatum", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
				}

				// The TOD fields are always blank fields of breiteFormularfeld; no data is read
				// for them.
				vwListe.Add(new BT_DruckVarWert("TODname", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
				vwListe.Add(new BT_DruckVarWert("TODstrasse", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
				vwListe.Add(new BT_DruckVarWert("TODort", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });
				vwListe.Add(new BT_DruckVarWert("TODGebdat", "") { FormularfeldBleiben = true, FeldBreite = breiteFormularfeld });

				// KVVGInfoUebergeben is ticked when the application has any
				// BedingungUebergabeform. KVVGInfoPerso is always unticked.
				if (antrag != null)
				{
					if (antrag.BedingungUebergabeform != null)
					{
						vwListe.Add(new BT_DruckVarWert("KVVGInfoUebergeben", 1) { Checkbox = true });
					}
					else
					{
						vwListe.Add(new BT_DruckVarWert("KVVGInfoUebergeben", 0) { Checkbox = true, FormularfeldBleiben = true });
					}
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("KVVGInfoUebergeben", 0) { Checkbox = true, FormularfeldBleiben = true });
				}
				vwListe.Add(new BT_DruckVarWert("KVVGInfoPerso", 0) { Checkbox = true, FormularfeldBleiben = true });

				// Same OrtDatum rule as in the blocks above, but with width 710.
				if (!string.IsNullOrWhiteSpace(ortUndDatum))
				{
					vwListe.Add(new BT_DruckVarWert("OrtDatum", ortUndDatum));
				}
				else
				{
					vwListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 710 });
				}

				// Appended last, so BA541-3 follows every block and footer already added to
				// m_variantenListe by this method.
				vwListe.Add(new BT_DruckVarWert("BA541_UnterAN") { FeldQuickInfo = "Arbeitnehmer" });
				vwListe.Add(new BT_DruckVarWert("BA541_UnterAG") { FeldQuickInfo = "Arbeitgeber" });
				bi.VariablenListe = vwListe;
				m_variantenListe.Add(bi);
			}
		}
	}
}
