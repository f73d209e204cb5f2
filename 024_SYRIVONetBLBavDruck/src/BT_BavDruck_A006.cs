/*
 * Builds the print data for the salary comparison page. A BT_BavAnalyseHelper created from Daten
 * supplies the income, the current net result, the net result with the new bAV and the GehaltPlus
 * net result. Most figures are formatted with "N2" plus " EUR" and stored as named variables of
 * BT_DruckInfo blocks, which are appended to m_variantenListe in the order they are built. The
 * VorgabeArt of the new bAV picks one of two table layouts. Optional tax-class, Azubi or mini-job
 * notes follow, and LiefereBausteinBAV_A007 appends its blocks last.
 */
using System.Collections.Generic;
using System.Text;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavDruck
{
	public partial class BT_BavDruck : BT_BavBasis
	{
		/// <summary>
		/// Produces no return value; its whole effect is the blocks it appends to m_variantenListe.
		/// When the helper has no net result for the new bAV, the method adds nothing at all, so
		/// callers must allow for this page contributing no blocks.
		/// </summary>
		private void SeiteAnalyseGehaltsvergleich()
		{
			// Months per year, used to turn the Kalendermonat entry of a net result into a monthly
			// figure. Some divisions below use this constant and others use the literal 12, so a
			// change to one must also be made to the other, or the columns of one table would be
			// divided differently.
			const int anzMonate = 12;
            // Every amount on the page comes from this helper. Three net results are compared:
            // iNetto feeds the Ist column, nNetto the NE column and aNetto the AusZ column. This
            // matches the BT_VorNach value (Ist, Bav, GehaltPlus) that each column passes to the
            // helper's Get methods further down.
            var analyse = new BT_BavAnalyseHelper(Daten);
            var ein = analyse.Einkommen;
            var iNetto = analyse.NettoIst;
            var nNetto = analyse.NettoNeueBav;
            var aNetto = analyse.NettoGehaltPlus;
            var nBav = analyse.NeueBav;

            // Only nNetto is tested. iNetto is read unconditionally a few lines down and aNetto
            // throughout the first layout, so both must be present whenever nNetto is. Returning
            // here skips every later append, including the header, the notes and the A007 call at
            // the end.
            if (nNetto == null)
                return;

            // vp1 is derived from the elementary product and answers every person-specific
            // question below: existing bAV contributions, church-tax liability, the
            // social-insurance exemption flag, statutory health insurance, tax class, and the
            // Azubi and mini-job checks.
            var el = BavElementarProdukt();
            var vp1 = VP1(el);

            // The pension entry's Bemessungsgroesse becomes SVPflichtBruttoIst in both layouts. It
            // is dereferenced there whenever the person is not exempt, so GetSozialVersicherung
            // must return an entry for Rente at that point.
            var svArtRvIst = iNetto.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
            var svArtAvIst = iNetto.GetSozialVersicherung(BT_ST_SozialversicherungArt.Arbeitslos);
            var svArtKvIst = iNetto.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);
            var svArtPvIst = iNetto.GetSozialVersicherung(BT_ST_SozialversicherungArt.Pflege);
            
            // Totals of the AN and AG contributions of existing bAV contracts, requested for the
            // Monatlich_8 payment mode and returned through the out parameters. In both layouts
            // the AN total adds a row when it is positive; the AG total is shown only in the
            // second layout.
            decimal bestehendeBavBeitragAnGes;
            decimal bestehendeBavBeitragAgGes;
            BT_DMErweiterungenAnalysePartnerDaten.GetBestehendeBavBeitragGes(vp1.GetAnalysePartnerDaten(), BT_ST_Zahlungsweise.Monatlich_8, out bestehendeBavBeitragAnGes, out bestehendeBavBeitragAgGes);

			// Header block for the page. It is added before the layout choice, so it is present
			// whenever nNetto exists, and BausteinAufNeuerSeite starts it on a new page. The info
			// variable is reused for every later block, so each block must be added to
			// m_variantenListe before info is reassigned.
			BT_DruckInfo info = new BT_DruckInfo("BAV_A006") { VariantenNrInReport = 7, BausteinAufNeuerSeite = true };
			info.VariablenListe.Add(new BT_DruckVarWert("BS0006", LiefereTextVariableBS0006()));
			m_variantenListe.Add(info);

			// A new bAV with VorgabeArt AGBeitragMitVwlUmw gets the three-column layout (Ist,
			// AusZ, NE) with an inline chart. Every other case, including a null nBav, gets the
			// two-column layout (Ist, NE) with the chart from
			// LiefereBausteinGrafikGehaltsvergleich.
			if (nBav != null && nBav.VorgabeArt == BT_ST_VorgabeAnalyse.AGBeitragMitVwlUmw)
			{
				// vwlAG is the VWL amount in the Ist situation and vwlUmg the part converted into
				// bAV. Ist and AusZ always show vwlAG, while NE drops to zero as soon as anything
				// is converted. With vwlAG 40 and vwlUmg 40 the row reads 40 / 40 / 0; with vwlUmg
				// 0 it reads 40 in all three.
				decimal vwlAG = analyse.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Ist);
				decimal vwlUmg = analyse.GetVwlUmgewandelt();

				// AN_VB0001 text first, then the gross salary without VWL for each scenario, so
				// that the VWL row below can be read as a separate addition.
				info = new BT_DruckInfo("002VT002a") { VariantenNrInReport = 60, Abstand = BT_BausteinAbstand.KleineLuecke };
				info.VariablenListe = new List<BT_DruckVarWert>
				{
					new BT_DruckVarWert("AN_VB0001",			 LiefereVariableVb0001()),
					new BT_DruckVarWert("BruttoIst",			 analyse.GetBruttoOhneVwl(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"),
					new BT_DruckVarWert("BruttoAusZ",			 analyse.GetBruttoOhneVwl(BT_BavAnalyseHelper.BT_VorNach.GehaltPlus).ToString("N2") + " EUR"),
					new BT_DruckVarWert("BruttoNE",				 analyse.GetBruttoOhneVwl(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"),
					new BT_DruckVarWert("VWLIst",				 vwlAG.ToString("N2") + " EUR"),
					new BT_DruckVarWert("VWLAusZ",				 vwlAG.ToString("N2") + " EUR"),
					new BT_DruckVarWert("VWLNE",				 (vwlUmg > 0) ? "0,00 EUR" : vwlAG.ToString("N2") + " EUR")
				};
				m_variantenListe.Add(info);

				// Row for the new bAV. Only Wert2 carries an amount, and Wert1 and Wert3 are fixed
				// at zero. The amount is the AN share without VWL, requested with
				// MitBestehendeBav.
				info = new BT_DruckInfo("002VT002b") { VariantenNrInReport = 61, Abstand = BT_BausteinAbstand.MittlereLuecke };
				info.VariablenListe = new List<BT_DruckVarWert> 
				{
					new BT_DruckVarWert("Text",					 "künftige bAV - Entgeltumwandlung"),
					new BT_DruckVarWert("Wert1",				 "0,00 EUR"),
					new BT_DruckVarWert("Wert2",				 analyse.GetBavAnOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"),
					new BT_DruckVarWert("Wert3",				 "0,00 EUR")
				};
				m_variantenListe.Add(info);

				// Existing AN contributions are paid in every scenario, so the same amount fills
				// all three value columns. The row is left out entirely when the total is zero or
				// negative.
				if (bestehendeBavBeitragAnGes > 0)
				{
					info = new BT_DruckInfo("002VT002b") { VariantenNrInReport = 61, Abstand = BT_BausteinAbstand.MittlereLuecke };
					info.VariablenListe = new List<BT_DruckVarWert>
					{
						new BT_DruckVarWert("Text",					 "bestehende bAV (AN-Anteil)"),
						(bestehendeBavBeitragAnGes > 0) ? new BT_DruckVarWert("Wert1",	 bestehendeBavBeitragAnGes.ToString("N2") + " EUR") : new BT_DruckVarWert("Wert1",	 "0,00 EUR"),
						(bestehendeBavBeitragAnGes > 0) ? new BT_DruckVarWert("Wert2",	 bestehendeBavBeitragAnGes.ToString("N2") + " EUR") : new BT_DruckVarWert("Wert2",	 "0,00 EUR"),
						(bestehendeBavBeitragAnGes > 0) ? new BT_DruckVarWert("Wert3",	 bestehendeBavBeitragAnGes.ToString("N2") + " EUR") : new BT_DruckVarWert("Wert3",	 "0,00 EUR")
					};
					m_variantenListe.Add(info);
				}

				// Main comparison table. The taxable gross per column is the Kalendermonat entry
				// divided by twelve, so 42000 becomes 3500 per month; a missing entry prints as
				// zero. Every later item that is null likewise prints "0,00 EUR" and adds nothing
				// to the totals, so each key the template expects is set on every path.
				info = new BT_DruckInfo("002VT002c") { VariantenNrInReport = 62, Abstand = BT_BausteinAbstand.MittlereLuecke };
				info.VariablenListe = new List<BT_DruckVarWert> 
				{
					(iNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat) == null) ?				 new BT_DruckVarWert("BruttoSteuerIst",		 "0,00 EUR") : new BT_DruckVarWert("BruttoSteuerIst",		 (iNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat).Value / 12).ToString("N2") + " EUR"),
					(nNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat) == null) ?					 new BT_DruckVarWert("BruttoSteuerNE",		 "0,00 EUR") : new BT_DruckVarWert("BruttoSteuerNE",		 (nNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat).Value / 12).ToString("N2") + " EUR"),
				    (aNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat) == null) ?					 new BT_DruckVarWert("BruttoSteuerAusZ",	 "0,00 EUR") : new BT_DruckVarWert("BruttoSteuerAusZ",	 (aNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat).Value / anzMonate).ToString("N2") + " EUR")
				};

				// Per-column totals of wage tax, solidarity surcharge and, where it applies,
				// church tax. In this layout each Spar value is AusZ minus NE, comparing the
				// GehaltPlus situation with the new bAV. Example: Steuer 300 (AusZ) and 250 (NE),
				// Soli 16.50 and 13.75 give LstSpar 50, SoliSpar 2.75 and lStSpar 52.75.
				decimal lStIst = 0;
				decimal lStNe = 0;
				decimal lStAusZ = 0;
				decimal lStSpar = 0;

				if (iNetto.Steuer != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstIst", iNetto.Steuer.Value.ToString("N2") + " EUR")); lStIst += iNetto.Steuer.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstIst", "0,00 EUR"));
				}

				if (nNetto.Steuer != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstNE", nNetto.Steuer.Value.ToString("N2") + " EUR")); lStNe += nNetto.Steuer.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstNE", "0,00 EUR"));
				}

				if (aNetto.Steuer != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstAusZ", aNetto.Steuer.Value.ToString("N2") + " EUR")); lStAusZ += aNetto.Steuer.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstAusZ", "0,00 EUR"));
				}

				// LstSpar needs both the AusZ and the NE amount. If either is null it prints zero
				// and lStSpar stays unchanged, even though the column totals may still differ.
				if (aNetto.Steuer != null && nNetto.Steuer != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstSpar", (aNetto.Steuer.Value - nNetto.Steuer.Value).ToString("N2") + " EUR")); lStSpar += aNetto.Steuer.Value - nNetto.Steuer.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstSpar", "0,00 EUR"));
				}

				if (iNetto.Solidaritaetszuschlag != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliIst", iNetto.Solidaritaetszuschlag.Value.ToString("N2") + " EUR")); lStIst += iNetto.Solidaritaetszuschlag.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliIst", "0,00 EUR"));
				}

				if (nNetto.Solidaritaetszuschlag != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliNE", nNetto.Solidaritaetszuschlag.Value.ToString("N2") + " EUR")); lStNe += nNetto.Solidaritaetszuschlag.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliNE", "0,00 EUR"));
				}

				if (aNetto.Solidaritaetszuschlag != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliAusZ", aNetto.Solidaritaetszuschlag.Value.ToString("N2") + " EUR")); lStAusZ += aNetto.Solidaritaetszuschlag.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliAusZ", "0,00 EUR"));
				}

				// SoliSpar follows the same rule as LstSpar: both inputs must be present, or
				// neither the printed value nor lStSpar changes.
				if (aNetto.Solidaritaetszuschlag != null && nNetto.Solidaritaetszuschlag != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliSpar", (aNetto.Solidaritaetszuschlag.Value - nNetto.Solidaritaetszuschlag.Value).ToString("N2") + " EUR")); lStSpar += aNetto.Solidaritaetszuschlag.Value - nNetto.Solidaritaetszuschlag.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliSpar", "0,00 EUR"));
				}

				// Church tax rows are filled only when IstKiSt returns true. A false or null
				// result writes zero for all four keys so the template still finds them, and
				// church tax then adds nothing to any total, lStSpar included.
				if (vp1.IstKiSt() == true)
				{
					if(iNetto.Kirchensteuer != null)
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistIst", iNetto.Kirchensteuer.Value.ToString("N2") + " EUR")); lStIst += iNetto.Kirchensteuer.Value;
					}
					else
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistIst", "0,00 EUR"));
					}

					if (nNetto.Kirchensteuer != null)
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistNE", nNetto.Kirchensteuer.Value.ToString("N2") + " EUR")); lStNe += nNetto.Kirchensteuer.Value;
					}
					else
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistNE", "0,00 EUR"));
					}

					if (aNetto.Kirchensteuer != null && nNetto.Kirchensteuer != null)
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistSpar", (aNetto.Kirchensteuer.Value - nNetto.Kirchensteuer.Value).ToString("N2") + " EUR")); lStSpar += aNetto.Kirchensteuer.Value - nNetto.Kirchensteuer.Value;
					}
					else
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistSpar", "0,00 EUR"));
					}

					// KistAusZ adds to lStAusZ whenever it is present, even when KistSpar could
					// not be computed because the NE value was missing.
					if (aNetto.Kirchensteuer != null)
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistAusZ", aNetto.Kirchensteuer.Value.ToString("N2") + " EUR")); lStAusZ += aNetto.Kirchensteuer.Value;
					}
					else
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistAusZ", "0,00 EUR"));
					}
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("KistIst", "0,00 EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("KistNE", "0,00 EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("KistAusZ", "0,00 EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("KistSpar", "0,00 EUR"));
				}

				// The four totals collect exactly the tax values printed above. lStSpar is reused
				// later for the tax bar of the chart and for Ersparnis in the summary block.
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSteuerIst", lStIst.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSteuerNE", lStNe.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSteuerSpar", lStSpar.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSteuerAusZ", lStAusZ.ToString("N2") + " EUR"));

				// SozVersBefreit is compared with != true, so a null flag counts as not exempt.
				// The pension entry's Bemessungsgroesse is shown per column as the SV-liable
				// gross, with "-" when it is null or the person is exempt. The NE and AusZ entries
				// are fetched here and dereferenced directly, so a Rente entry must exist for
				// both.
				if (vp1.Berufstaetigkeit.SozVersBefreit != true)
				{
					// A null Bemessungsgroesse prints "-" rather than "0,00 EUR", unlike the tax
					// rows above.
					info.VariablenListe.Add(svArtRvIst.Bemessungsgroesse == null			? new BT_DruckVarWert("SVPflichtBruttoIst",	 "-") : new BT_DruckVarWert("SVPflichtBruttoIst",	svArtRvIst.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
					var svArtRvNe = nNetto.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
				    info.VariablenListe.Add(svArtRvNe.Bemessungsgroesse == null         ? new BT_DruckVarWert("SVPflichtBruttoNE",	 "-") : new BT_DruckVarWert("SVPflichtBruttoNE",	svArtRvNe.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
					var svArtRvAus = aNetto.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
                    info.VariablenListe.Add(svArtRvAus.Bemessungsgroesse == null        ? new BT_DruckVarWert("SVPflichtBruttoAusZ", "-") : new BT_DruckVarWert("SVPflichtBruttoAusZ", svArtRvAus.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoAusZ", "-"));
				}

				// AN shares of pension insurance per column, with Spar computed as AusZ minus NE
				// like the tax rows. Exempt persons get "-" in all four keys.
				if (vp1.Berufstaetigkeit.SozVersBefreit != true)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVIst",	 iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVNE",		 nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVSpar",	 (aNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente) - nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente)).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVAusZ",	 aNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVSpar", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVAusZ", "-"));
				}

				// Unemployment insurance uses the same pattern and the same exemption test as the
				// pension rows.
				if (vp1.Berufstaetigkeit.SozVersBefreit != true)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVIst",	 iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVNE",		 nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVSpar",	 (aNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos) - nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos)).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVAusZ",	 aNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVSpar", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVAusZ", "-"));
				}


				// Health and care insurance rows depend on statutory health insurance rather than
				// on the exemption flag. A false or null result from
				// IstGesetzlichKrankenVersichert prints "-" in all four keys.
				if (vp1.IstGesetzlichKrankenVersichert() == true)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVIst",	 iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVNE",		 nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVSpar",	 (aNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit) - nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit)).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVAusZ",	 aNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVSpar", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVAusZ", "-"));
				}

				if (vp1.IstGesetzlichKrankenVersichert() == true)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVIst",	 iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVNE",		 nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVSpar",	 (aNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege) - nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege)).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVAusZ",	 aNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVSpar", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVAusZ", "-"));
				}

				// svSpar is the difference of the total AN social-insurance amounts, AusZ minus
				// NE. It is computed once because it feeds SummeSozSpar, the SozSpar bar and
				// Ersparnis. It comes from the SozialVersicherungAN totals, not from the per-kind
				// rows, so it has a value even where those rows print "-".
				decimal svSpar = aNetto.SozialVersicherungAN() - nNetto.SozialVersicherungAN();

				info.VariablenListe.Add(new BT_DruckVarWert("SummeSozIst",	 iNetto.SozialVersicherungAN().ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSozNE",	 nNetto.SozialVersicherungAN().ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSozSpar",	 svSpar.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSozAusZ",	 aNetto.SozialVersicherungAN().ToString("N2") + " EUR"));

				// Net pay without bAV for each scenario. NettoAltersgrenze holds the GehaltPlus
				// value and supplies the AusZ column, nettoDiff and the Diff of the summary block.
				var NettoIst =	analyse.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Ist);
				var NettoAltersgrenze =	analyse.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.GehaltPlus);
				var NettoNeu = analyse.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Bav);

				// Each column ends with net pay, VWL paid out and the resulting payout, all taken
				// from the helper for the matching BT_VorNach value.
				info.VariablenListe.Add(new BT_DruckVarWert("NettoIst", NettoIst.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("UeberwVLIst", analyse.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("AuszahlungIst", analyse.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"));

				info.VariablenListe.Add(new BT_DruckVarWert("NettoAusZ", NettoAltersgrenze.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("UeberwVLAusZ", analyse.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.GehaltPlus).ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("AuszahlungAusZ", analyse.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.GehaltPlus).ToString("N2") + " EUR"));

				info.VariablenListe.Add(new BT_DruckVarWert("NettoNE", NettoNeu.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("UeberwVLNE", analyse.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("AuszahlungNE", analyse.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"));

				// The table block is added only after all of its keys are filled.
				m_variantenListe.Add(info);

				// Block naming the Durchfuehrungsweg. The key AN_VB0001 is reused here with a
				// different text than in the 002VT002a block.
				info = new BT_DruckInfo("002VT002d") { VariantenNrInReport = 63, Abstand = BT_BausteinAbstand.KleineLuecke };
				info.VariablenListe = new List<BT_DruckVarWert>
				{
					new BT_DruckVarWert("AN_VB0001",			 analyse.GetDurchfuehrungswegTxt())
				};
				m_variantenListe.Add(info);

				// Chart block. BT_DruckInfoErweitert also carries bar heights set through
				// AddGruppenObjektHoehe. Each height is value * 800 / bavNeu truncated to int, so
				// a value equal to bavNeu gives 800. bavNeu must be non-zero whenever a height is
				// computed.
				var infoS = new BT_DruckInfoErweitert("002VT002e") { VariantenNrInReport = 64, Abstand = BT_BausteinAbstand.KleineLuecke, ZusatzInfo = BT_BausteinZusatzInfo.FarbenInvertiert };
				infoS.VariablenListe = new List<BT_DruckVarWert>();

                // Labels shown next to the bars. A label is written only when its bar has a
                // positive amount; otherwise its key gets an empty string.
                var sozText = new StringBuilder("Sozialabgabenersparnis");
				var lstText = new StringBuilder("Lohnsteuerersparnis");
				var uwlText = new StringBuilder("VWL");
				var agText = new StringBuilder("Arbeitgeberbeitrag (fest)");
				var agProzText = new StringBuilder("Arbeitgeberbeitrag (<BAVProz> %)");
				var agZuText = new StringBuilder("AG-SV-Ersparniszuschuss");

			    // nettoDiff is the net pay the new bAV costs compared with GehaltPlus; a negative
			    // value means the new bAV situation pays out more. BAVnE is printed from bavNeu
			    // before the adjustment below, so the printed amount stays the contribution
			    // itself.
			    var nettoDiff = NettoAltersgrenze - NettoNeu;
			    var bavNeu = analyse.GetBavNeu();

                infoS.VariablenListe.Add(new BT_DruckVarWert("BAVnE",		bavNeu.ToString("N2") + " EUR"));

			    // For a negative difference the scale base grows by the extra payout so that both
			    // bars fit under 800. Example: bavNeu 200 and nettoDiff -20 give a base of 220,
			    // GrafDiff2 (int)(16000/220) = 72 and GrafBtrg (int)(160000/220) = 727, while
			    // BAVnE still shows 200.
			    if (nettoDiff < 0)
			    {
                    bavNeu += nettoDiff * -1;
			    }

				// Only one of Diff/Diff2 and NettoTxt/NettoTxt2 is filled; the other gets an empty
				// string and a zero height. Diff and Diff2 append the decimal directly instead of
				// using N2, so they print with the value's own scale and no digit grouping.
				// GrafBtrg is set only in the else branch.
				if (nettoDiff >= 0)
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("Diff",			nettoDiff + " EUR"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("NettoTxt",		"Nettolohn-Aufwand"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("Diff2",			""));
					infoS.VariablenListe.Add(new BT_DruckVarWert("NettoTxt2",		""));
                    // Example: nettoDiff 110 with bavNeu 200 gives (int)(88000/200) = 440, so the
                    // bar is 55 percent of 800.
                    var hoeheNetto = (int)(800 * nettoDiff / bavNeu);
					infoS.AddGruppenObjektHoehe("GrafDiff", hoeheNetto);
					infoS.AddGruppenObjektHoehe("GrafDiff2", 0);
				}
				else
				{
					// Negated so that the amount and the bar height are positive. nettoDiff keeps
					// this sign for the rest of the method, which is why the summary block
					// recomputes the signed difference from the two net values.
					nettoDiff = nettoDiff * -1;
					infoS.VariablenListe.Add(new BT_DruckVarWert("Diff2",			nettoDiff + " EUR"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("NettoTxt2",		"Nettolohn-Mehr-Auszahlung"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("Diff",			""));
					infoS.VariablenListe.Add(new BT_DruckVarWert("NettoTxt",		""));
                    infoS.AddGruppenObjektHoehe("GrafDiff", 0);
                    var hoeheNetto2 = (int)(800 * nettoDiff / bavNeu);
                    infoS.AddGruppenObjektHoehe("GrafDiff2", hoeheNetto2);

                    // The contribution bar shows the base minus the extra payout, which is the
                    // original bavNeu measured against the enlarged base.
                    var hoeheBtrg = (int)(800 * (bavNeu - nettoDiff) / bavNeu);
                    infoS.AddGruppenObjektHoehe("GrafBtrg", hoeheBtrg);
				}

				// Saving bars are drawn only for positive amounts; for example, svSpar 40 with
				// bavNeu 200 gives height 160. A zero or negative saving clears its label and sets
				// the height to 0.
				if(svSpar>0)
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("SozSpar",		svSpar.ToString("N2") + " EUR"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("SozText",		sozText.ToString()));
                    var hoeheSoz = (int)(800 * svSpar / bavNeu);
                    infoS.AddGruppenObjektHoehe("GrafSoz", hoeheSoz);
				}
				else
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("SozSpar",		""));
					infoS.VariablenListe.Add(new BT_DruckVarWert("SozText",		""));
                    infoS.AddGruppenObjektHoehe("GrafSoz", 0);
				}

				// The tax bar uses lStSpar from the table above, so it includes church tax only
				// when IstKiSt was true.
				if (lStSpar>0)
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("LstSpar",		lStSpar.ToString("N2") + " EUR"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("LstText",		lstText.ToString()));
                    var hoeheLst = (int)(800 * lStSpar / bavNeu);
                    infoS.AddGruppenObjektHoehe("GrafLst", hoeheLst);
				}
				else
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("LstSpar",		""));
					infoS.VariablenListe.Add(new BT_DruckVarWert("LstText",		""));
                    infoS.AddGruppenObjektHoehe("GrafLst", 0);
				}

				// Fetched with the same call that supplied vwlUmg earlier. The converted VWL gets
				// its own bar, under the key AusVLIst, when it is positive.
				var vwlUmgewandelt = analyse.GetVwlUmgewandelt();

				if (vwlUmgewandelt>0)
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("AusVLIst",		vwlUmgewandelt.ToString("N2") + " EUR"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("VWLText",		uwlText.ToString()));
                    var hoeheVL = (int)(800 * vwlUmgewandelt / bavNeu);
                    infoS.AddGruppenObjektHoehe("GrafVL", hoeheVL);
				}
				else
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("AusVLIst",		""));
					infoS.VariablenListe.Add(new BT_DruckVarWert("VWLText",		""));
                    infoS.AddGruppenObjektHoehe("GrafVL", 0);
				}

				// AG contribution of the new bAV without VWL, requested with MitBestehendeBav,
				// drawn as a bar when it is positive.
				decimal agBtrg = analyse.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav);

				if (agBtrg > 0)
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGBtrg",		 agBtrg.ToString("N2") + " EUR"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGfestText",	 agText.ToString()));
					infoS.AddGruppenObjektHoehe("GrafAGBtrg", (int)(800 * agBtrg / bavNeu));
				}
				else
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGBtrg",		""));
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGfestText",	""));
					infoS.AddGruppenObjektHoehe("GrafAGBtrg", 0);
				}

				decimal bAgBtrg2 = 0;

				if (bAgBtrg2 > 0)
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGBtrg2",		bAgBtrg2.ToString("N2") + " EUR"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGProzText",	agProzText.ToString()));
					infoS.AddGruppenObjektHoehe("GrafAG2Btrg", (int)(800 * bAgBtrg2 / bavNeu));
				}
				else
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGBtrg2",		""));
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGProzText",	""));
					infoS.AddGruppenObjektHoehe("GrafAG2Btrg", 0);
				}

				decimal bAgBtrg3 = 0;

				if (bAgBtrg3 > 0)
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGBtrg3",		bAgBtrg3.ToString("N2") + " EUR"));
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGZuText",	agZuText.ToString()));
					infoS.AddGruppenObjektHoehe("GrafAG3Btrg", (int)(800 * bAgBtrg3 / bavNeu));
				}
				else
				{
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGBtrg3",		""));
					infoS.VariablenListe.Add(new BT_DruckVarWert("AGZuText",	""));
					infoS.AddGruppenObjektHoehe("GrafAG3Btrg", 0);
				}

				// The chart block goes into the list through info like every other block.
				info = infoS;
                m_variantenListe.Add(info);

				// Summary block. Betrag repeats the AN amount of the new bAV row. Diff is the
				// signed net difference, negative when the new bAV pays out more. Ersparnis is
				// lStSpar plus svSpar, e.g. 52.75 + 40 = 92.75. The percentage comes from
				// GetAnAnteil.
				var anAnteil = analyse.GetAnAnteil();

				info = new BT_DruckInfo("002VT002f") { VariantenNrInReport = 65, Abstand = BT_BausteinAbstand.KleineLuecke };
				info.VariablenListe = new List<BT_DruckVarWert>
				{
					new BT_DruckVarWert("Betrag",					 analyse.GetBavAnOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"),
					new BT_DruckVarWert("Diff",					 (NettoAltersgrenze - NettoNeu).ToString("N2") + " EUR"),
					new BT_DruckVarWert("Ersparnis",             (lStSpar + svSpar).ToString("N2") + " EUR"),
					new BT_DruckVarWert("NettolohnaufwandProz",  anAnteil.Prozent.ToString("N2") + " %")
				};
				m_variantenListe.Add(info);
			}
			else
			{
				// Second layout. The converted VWL has two parts: vwlUmg from GetVwlAgUmgewandelt
				// and vwlUmgAn from GetAvwl. The NE VWL column shows zero when their sum is
				// positive and the Ist amount vwlAG otherwise.
				decimal vwlAG = analyse.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Ist);
				decimal vwlUmg = analyse.GetVwlAgUmgewandelt();
				decimal vwlUmgAn = analyse.GetAvwl();

				// Both gross columns show the same value, ein.Bruttomonatseinkommen, and zero when
				// it is null.
				info = new BT_DruckInfo("002VT001a") { VariantenNrInReport = 50, Abstand = BT_BausteinAbstand.KleineLuecke };
				info.VariablenListe = new List<BT_DruckVarWert>
				{
					new BT_DruckVarWert("AN_VB0001",			 LiefereVariableVb0001()),
					(ein.Bruttomonatseinkommen == null)? new BT_DruckVarWert("BruttoIst", "0,00 EUR") :
																new BT_DruckVarWert("BruttoIst",			 ein.Bruttomonatseinkommen.Value.ToString("N2") + " EUR"),
					(ein.Bruttomonatseinkommen == null) ? new BT_DruckVarWert("BruttoNE", "0,00 EUR") :
																new BT_DruckVarWert("BruttoNE",				 ein.Bruttomonatseinkommen.Value.ToString("N2") + " EUR"),
					new BT_DruckVarWert("VWLIst",				 vwlAG.ToString("N2") + " EUR"),
					new BT_DruckVarWert("VWLNE",				 (vwlUmg + vwlUmgAn > 0) ? "0,00 EUR" : vwlAG.ToString("N2") + " EUR")
				};
				m_variantenListe.Add(info);

				// Rows in this layout have two value columns, and Wert1 is fixed at zero for the
				// rows of the new bAV. This first row takes the AN amount including VWL
				// (GetBavAnMitVwl).
				info = new BT_DruckInfo("002VT001b") { VariantenNrInReport = 51, Abstand = BT_BausteinAbstand.MittlereLuecke };
				info.VariablenListe = new List<BT_DruckVarWert> 
				{
					new BT_DruckVarWert("Text",					 "künftige bAV - Entgeltumwandlung (inkl. VWL-Umwandlung AN-Anteil)"),
					new BT_DruckVarWert("Wert1",				 "0,00 EUR"),
					new BT_DruckVarWert("Wert2",				 analyse.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR")
				};
				m_variantenListe.Add(info);

				// VWL conversion row, using the sum of both converted VWL parts computed above.
				info = new BT_DruckInfo("002VT001b") { VariantenNrInReport = 51, Abstand = BT_BausteinAbstand.MittlereLuecke };
				info.VariablenListe = new List<BT_DruckVarWert> 
				{
					new BT_DruckVarWert("Text",					 "künftige bAV - VWL-Umwandlung (AG)"),
					new BT_DruckVarWert("Wert1",				 "0,00 EUR"),
					new BT_DruckVarWert("Wert2",				 (vwlUmg + vwlUmgAn).ToString("N2") + " EUR")
				};
				m_variantenListe.Add(info);

				// The AG contribution row appears only when the financing form is
				// Arbeitgeberbeitrag.
				if (analyse.GetFinanzierungsform() == BT_ST_Finanzierungsform.Arbeitgeberbeitrag)
				{
					info = new BT_DruckInfo("002VT001b") { VariantenNrInReport = 51, Abstand = BT_BausteinAbstand.MittlereLuecke };
					info.VariablenListe = new List<BT_DruckVarWert> 
					{
						new BT_DruckVarWert("Text",					 "künftige bAV - AG-Beitrag"),
						new BT_DruckVarWert("Wert1",				 "0,00 EUR"),
						new BT_DruckVarWert("Wert2",				 analyse.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR")
					};
					m_variantenListe.Add(info);
				}

				// Existing contributions appear only when positive. The AN and AG parts are
				// separate rows, each with the same amount in both columns.
				if (bestehendeBavBeitragAnGes > 0)
				{
					info = new BT_DruckInfo("002VT001b") { VariantenNrInReport = 51, Abstand = BT_BausteinAbstand.MittlereLuecke };
					info.VariablenListe = new List<BT_DruckVarWert>
					{
						new BT_DruckVarWert("Text",					 "bestehende bAV - (AN-Anteil)"),
						(bestehendeBavBeitragAnGes > 0) ? new BT_DruckVarWert("Wert1",	 bestehendeBavBeitragAnGes.ToString("N2") + " EUR") : new BT_DruckVarWert("Wert1",	 "0,00 EUR"),
						(bestehendeBavBeitragAnGes > 0) ? new BT_DruckVarWert("Wert2",	 bestehendeBavBeitragAnGes.ToString("N2") + " EUR") : new BT_DruckVarWert("Wert2",	 "0,00 EUR")
					};
					m_variantenListe.Add(info);
				}

				if (bestehendeBavBeitragAgGes > 0)
				{
					info = new BT_DruckInfo("002VT001b") { VariantenNrInReport = 51, Abstand = BT_BausteinAbstand.MittlereLuecke };
					info.VariablenListe = new List<BT_DruckVarWert>
					{
						new BT_DruckVarWert("Text",					 "bestehende bAV (AG-Anteil)"),
						(bestehendeBavBeitragAgGes > 0) ? new BT_DruckVarWert("Wert1",	 bestehendeBavBeitragAgGes.ToString("N2") + " EUR") : new BT_DruckVarWert("Wert1",	 "0,00 EUR"),
						(bestehendeBavBeitragAgGes > 0) ? new BT_DruckVarWert("Wert2",	 bestehendeBavBeitragAgGes.ToString("N2") + " EUR") : new BT_DruckVarWert("Wert2",	 "0,00 EUR")
					};
					m_variantenListe.Add(info);
				}

				// Two-column table. Unlike the first layout, each Spar value here is Ist minus NE,
				// comparing today's situation with the new bAV; for example, Steuer 300 and 260
				// give LstSpar 40. Null inputs print zero and add nothing.
				info = new BT_DruckInfo("002VT001c") { VariantenNrInReport = 52, Abstand = BT_BausteinAbstand.MittlereLuecke };
				info.VariablenListe = new List<BT_DruckVarWert> 
				{
					(iNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat) == null) ?				 new BT_DruckVarWert("BruttoSteuerIst",		 "0,00 EUR") : new BT_DruckVarWert("BruttoSteuerIst",		 (iNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat).Value / 12).ToString("N2") + " EUR"),
					(nNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat) == null) ?					 new BT_DruckVarWert("BruttoSteuerNE",		 "0,00 EUR") : new BT_DruckVarWert("BruttoSteuerNE",		 (nNetto.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.Kalendermonat).Value / anzMonate).ToString("N2") + " EUR")
				};

				// This layout has no AusZ column, so only three totals are kept.
				decimal lStIst = 0;
				decimal lStNe = 0;
				decimal lStSpar = 0;

				if (iNetto.Steuer != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstIst", iNetto.Steuer.Value.ToString("N2") + " EUR")); lStIst += iNetto.Steuer.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstIst", "0,00 EUR"));
				}

				if (nNetto.Steuer != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstNE", nNetto.Steuer.Value.ToString("N2") + " EUR")); lStNe += nNetto.Steuer.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstNE", "0,00 EUR"));
				}

				// Ist minus NE, computed only when both are present; otherwise it prints zero and
				// lStSpar is unchanged.
				if (iNetto.Steuer != null && nNetto.Steuer != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstSpar", (iNetto.Steuer.Value - nNetto.Steuer.Value).ToString("N2") + " EUR")); lStSpar += iNetto.Steuer.Value - nNetto.Steuer.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("LstSpar", "0,00 EUR"));
				}

				if (iNetto.Solidaritaetszuschlag != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliIst", iNetto.Solidaritaetszuschlag.Value.ToString("N2") + " EUR")); lStIst += iNetto.Solidaritaetszuschlag.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliIst", "0,00 EUR"));
				}

				if (nNetto.Solidaritaetszuschlag != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliNE", nNetto.Solidaritaetszuschlag.Value.ToString("N2") + " EUR")); lStNe += nNetto.Solidaritaetszuschlag.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliNE", "0,00 EUR"));
				}

				if (iNetto.Solidaritaetszuschlag != null && nNetto.Solidaritaetszuschlag != null)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliSpar", (iNetto.Solidaritaetszuschlag.Value - nNetto.Solidaritaetszuschlag.Value).ToString("N2") + " EUR")); lStSpar += iNetto.Solidaritaetszuschlag.Value - nNetto.Solidaritaetszuschlag.Value;
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SoliSpar", "0,00 EUR"));
				}

				// Church tax again only when IstKiSt returns true, with zeros for all three keys
				// otherwise.
				if (vp1.IstKiSt() == true)
				{
					if (iNetto.Kirchensteuer != null)
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistIst", iNetto.Kirchensteuer.Value.ToString("N2") + " EUR")); lStIst += iNetto.Kirchensteuer.Value;
					}
					else
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistIst", "0,00 EUR"));
					}

					if (nNetto.Kirchensteuer != null)
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistNE", nNetto.Kirchensteuer.Value.ToString("N2") + " EUR")); lStNe += nNetto.Kirchensteuer.Value;
					}
					else
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistNE", "0,00 EUR"));
					}

					if (iNetto.Kirchensteuer != null && nNetto.Kirchensteuer != null)
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistSpar", (iNetto.Kirchensteuer.Value - nNetto.Kirchensteuer.Value).ToString("N2") + " EUR")); lStSpar += iNetto.Kirchensteuer.Value - nNetto.Kirchensteuer.Value;
					}
					else
					{
						info.VariablenListe.Add(new BT_DruckVarWert("KistSpar", "0,00 EUR"));
					}
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("KistIst", "0,00 EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("KistNE", "0,00 EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("KistSpar", "0,00 EUR"));
				}

				info.VariablenListe.Add(new BT_DruckVarWert("SummeSteuerIst", lStIst.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSteuerNE", lStNe.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSteuerSpar", lStSpar.ToString("N2") + " EUR"));

				// Same exemption rule as in the first layout: a null SozVersBefreit counts as not
				// exempt, and the Rente entry of nNetto is dereferenced directly.
				if (vp1.Berufstaetigkeit.SozVersBefreit != true)
				{
					info.VariablenListe.Add(svArtRvIst.Bemessungsgroesse == null ? new BT_DruckVarWert("SVPflichtBruttoIst", "-") : new BT_DruckVarWert("SVPflichtBruttoIst", svArtRvIst.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
					var svArtRvNe = nNetto.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
				    info.VariablenListe.Add(svArtRvNe.Bemessungsgroesse == null ? new BT_DruckVarWert("SVPflichtBruttoNE", "-") : new BT_DruckVarWert("SVPflichtBruttoNE", svArtRvNe.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoNE", "-"));
				}

				if (vp1.Berufstaetigkeit.SozVersBefreit != true)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVIst", iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVNE", nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVSpar", (iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente) - nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente)).ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzRVSpar", "-"));
				}

				if (vp1.Berufstaetigkeit.SozVersBefreit != true)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVIst", iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVNE", nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVSpar", (iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos) - nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos)).ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzAVSpar", "-"));
				}

				// KV and PV depend on IstGesetzlichKrankenVersichert returning true, independent
				// of the exemption flag.
				if (vp1.IstGesetzlichKrankenVersichert() == true)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVIst", iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVNE", nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVSpar", (iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit) - nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit)).ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzKVSpar", "-"));
				}

				if (vp1.IstGesetzlichKrankenVersichert() == true)
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVIst", iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVNE", nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVSpar", (iNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege) - nNetto.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege)).ToString("N2") + " EUR"));
				}
				else
				{
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVIst", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVNE", "-"));
					info.VariablenListe.Add(new BT_DruckVarWert("ProzPVSpar", "-"));
				}

				// SummeSozSpar is Ist minus NE of the total AN social insurance. The same
				// difference is recomputed for the payout block below.
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSozIst", iNetto.SozialVersicherungAN().ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSozNE", nNetto.SozialVersicherungAN().ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("SummeSozSpar", (iNetto.SozialVersicherungAN() - nNetto.SozialVersicherungAN()).ToString("N2") + " EUR"));

				var NettoIst =	analyse.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Ist);
				var NettoNeu = analyse.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Bav);

				info.VariablenListe.Add(new BT_DruckVarWert("NettoIst", NettoIst.ToString("N2") + " EUR"));
				info.VariablenListe.Add(new BT_DruckVarWert("NettoNE", NettoNeu.ToString("N2") + " EUR"));

				m_variantenListe.Add(info);

				// VWL paid out per column, placed in its own block here instead of inside the
				// table.
				info = new BT_DruckInfo("002VT001d") { VariantenNrInReport = 53, Abstand = BT_BausteinAbstand.MittlereLuecke };
				info.VariablenListe = new List<BT_DruckVarWert>
				{
					new BT_DruckVarWert("UeberwVLIst", analyse.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"),
					new BT_DruckVarWert("UeberwVLNE", analyse.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"),
				};
				m_variantenListe.Add(info);

				// Payout block. Its SummeSteuerSpar key carries tax savings plus social-insurance
				// savings, while the key of the same name in 002VT001c holds tax savings only. For
				// example, lStSpar 40 and a social-insurance difference of 35 give 75 here but 40
				// there.
				info = new BT_DruckInfo("002VT001f") { VariantenNrInReport = 55, Abstand = BT_BausteinAbstand.MittlereLuecke };
				info.VariablenListe = new List<BT_DruckVarWert>
				{
					new BT_DruckVarWert("AuszahlungIst", analyse.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"),
					new BT_DruckVarWert("AuszahlungNE", analyse.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"),
					new BT_DruckVarWert("SummeSteuerSpar", (lStSpar + (iNetto.SozialVersicherungAN() - nNetto.SozialVersicherungAN())).ToString("N2") + " EUR"),
				};
				m_variantenListe.Add(info);

				// The chart for this layout comes from LiefereBausteinGrafikGehaltsvergleich,
				// called with false, after the payout block.
				LiefereBausteinGrafikGehaltsvergleich(false);
			}

            // The tax-class note is added for classes III and V only. A missing Einkommenssteuer
            // or Lohnsteuerklasse adds nothing. The note follows whichever layout was built.
            if (vp1.Einkommenssteuer != null)
            {
                if (vp1.Einkommenssteuer.Lohnsteuerklasse != null)
                {
                    var steuerklasse = vp1.Einkommenssteuer.Lohnsteuerklasse.Value;
                    if (steuerklasse == BT_ST_Lohnsteuerklasse.III || steuerklasse == BT_ST_Lohnsteuerklasse.V)
                    {
                        info = new BT_DruckInfo("004VT0002") { VariantenNrInReport = 70, Abstand = BT_BausteinAbstand.MinimaleLuecke };
                        m_variantenListe.Add(info);
                    }
                }
            }

            // Azubi takes precedence: IstMiniJob is evaluated only when IstAzubi is not true, so
            // at most one of the two notes is added. The mini-job check receives the net history
            // with the new bAV.
            if (vp1.IstAzubi() == true)
            {
                info = new BT_DruckInfo("005VT0002") { VariantenNrInReport = 80, Abstand = BT_BausteinAbstand.MinimaleLuecke };
                m_variantenListe.Add(info);
            }
            else if (vp1.IstMiniJob(null, analyse.NettoVerlaufNeueBav, TAA))
            {
                info = new BT_DruckInfo("005VT0001") { VariantenNrInReport = 81, Abstand = BT_BausteinAbstand.MinimaleLuecke };
                m_variantenListe.Add(info);
            }

            // The A007 blocks are appended after everything on this page. They receive the result
            // of a new BavElementarProdukt() call together with vp1.
            LiefereBausteinBAV_A007(BavElementarProdukt(), vp1);
		}
	}
}
