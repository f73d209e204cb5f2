/*
 * Builds print blocks for a life insurance product's projection pages and appends them to the
 * shared lists m_variantenListe and m_inhaltsverzeichnis. Each public method reads the main
 * elementary product and picks guaranteed-scenario series from _prod.Verlauf. It turns single
 * amounts into formatted print variables, fills a line chart point by point and attaches a table.
 * Because B9 returns for IstVorteilsRente and B10 returns otherwise, a product receives at most
 * one of these two blocks. A private helper appends a fixed sequence of C blocks built from the
 * fields _hvProd and _elProdHv.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.LebenDruck {
	public partial class BT_LebenDruck : BT_LebenBasis {
		public void AnhaengenBausteinBT000_B9(BT_Produkt _prod) {
            BT_Elementarprodukt hvEprod = _prod.GetHauptVersicherung();

			//in bav schon alles vorhanden
			if (_prod.IstBav())
				return;

            // b9 und b10 NUR für TBR/BM und DÜR
            if (!hvEprod.IstFondsgebunden())
                return;

			if (hvEprod.IstVorteilsRente())
                return;

            // Execution continues only when TarifEndung(hvEprod, 2) is 10, 14 or 70, or when
            // TarifEndung(hvEprod, 1) is 6 and the product is IstBieneMaja. With any other value,
            // the method returns before anything is added to the lists.
            if (!(((TarifEndung(hvEprod, 2) == 10) || (TarifEndung(hvEprod, 2) == 14) || ((TarifEndung(hvEprod, 1) == 6) && hvEprod.IstBieneMaja())) ||
                (TarifEndung(hvEprod, 2) == 70)))
                return;

            // The group is identified in the report by variant number 3510. Its table-of-contents
            // entry is registered with EintragAnzeigen false, so the entry exists but is not
            // displayed.
            var varInfo = new BT_DruckInfoGruppen("0_B9.1") { VariantenNrInReport = 3510, Abstand = BT_BausteinAbstand.Gross };
            m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });

            // The guaranteed series 249 supplies both the GarRente value, through its first entry,
            // and the middle chart line. First on the next line requires the series to hold at
            // least one entry.
            var ve_betr = _prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheMonatlicheRente_249 && (x.UeberschussSatzTyp == BT_ST_Szenario.Garantie));

            var wegfall_ueber = new BT_Verlauf();
            var ueber = new BT_Verlauf();

            var bw = ve_betr.Verlaufseintrag.First();

            // The two tariff types use series 110 and 202 in opposite roles. For I, wegfall_ueber
            // is 110 and ueber is 202. For H, ueber is 110 and wegfall_ueber is 202.
            if (hvEprod.IstTeildynamischeBonusrente_I())
            {
                wegfall_ueber = (_prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110 && (p.UeberschussSatzTyp == BT_ST_Szenario.Garantie))) ?? new BT_Verlauf();
                ueber = (_prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_202 && (p.UeberschussSatzTyp == BT_ST_Szenario.Garantie))) ?? new BT_Verlauf();
            }
            else if (hvEprod.IstDynamischeUeberschussrente_H())
            {
                ueber = (_prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110 && (p.UeberschussSatzTyp == BT_ST_Szenario.Garantie))) ?? new BT_Verlauf();
                wegfall_ueber = (_prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_202 && (p.UeberschussSatzTyp == BT_ST_Szenario.Garantie))) ?? new BT_Verlauf();
            }

            // A new BT_Verlauf from the fallback has to carry an empty list; an empty series
            // yields null here, and the null checks that follow print 0,00 for it.
            var bwu_betr = wegfall_ueber.Verlaufseintrag.FirstOrDefault();
            var bwn_betr = ueber.Verlaufseintrag.FirstOrDefault();

            // A missing entry or a null Betrag prints as zero. Otherwise the amount is formatted
            // with two decimals by N2.
            if (bwu_betr != null)
				varInfo.VariablenListe.Add(new BT_DruckVarWert("TeilDynRente", (bwu_betr.Betrag ?? 0).ToString("N2")));
			else
				varInfo.VariablenListe.Add(new BT_DruckVarWert("TeilDynRente", "0,00"));

            if (bwn_betr != null)
				varInfo.VariablenListe.Add(new BT_DruckVarWert("DynRente", (bwn_betr.Betrag ?? 0).ToString("N2")));
			else
				varInfo.VariablenListe.Add(new BT_DruckVarWert("DynRente", "0,00"));

			// Missing durations count as 0. For example, DauerInJahren 30 and Abrufphase 5 give
			// 25, which is passed to GesamteKapitalabfindungOhneBwr.
			var abrufphase = hvEprod.GetAbrufphaseJahre() ?? 0;
			var dauerFinanzielleFlexiJahre = hvEprod.DauerInJahren() ?? 0;
			var dauerGeradeMonate = dauerFinanzielleFlexiJahre - abrufphase;

            varInfo.VariablenListe.Add(new BT_DruckVarWert("KapRenBeg", GesamteKapitalabfindungOhneBwr(_prod, GetSzenario(), dauerGeradeMonate)));
            // GarZinsNRB is always computed under the Garantie scenario, while KapRenBeg above
            // uses whatever GetSzenario returns.
            varInfo.VariablenListe.Add(new BT_DruckVarWert("GarZinsNRB", GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Garantie)));
			
            if (bw != null)
				varInfo.VariablenListe.Add(new BT_DruckVarWert("GarRente", (bw.Betrag ?? 0).ToString("N2")));
			else
				varInfo.VariablenListe.Add(new BT_DruckVarWert("GarRente", "0,00"));

			var grafik = new BT_DruckInfoGrafik("LinienEntwicklung") { ZusatzInfo = BT_BausteinZusatzInfo.BildAendernStart1, GrafikName = "LinienEntwicklung" };

			// This person determines the chart length through VerlaufswerteNachRB. The tariff with
			// ending 6 that is IstBieneMaja uses the co-insured person instead.
			var vpMa = _prod.GetVersichertePersonHV(PartnerListe);
			if ((TarifEndung(hvEprod, 1) == 6) && hvEprod.IstBieneMaja())
                vpMa = _prod.GetMitVersichertePersonHV(PartnerListe);

			// The chart length is the smallest of three values: the count of wegfall_ueber, the
			// count of ve_betr, and the value from VerlaufswerteNachRB. For example, 40, 35 and 30
			// give 30 points.
			int laenge = Math.Min(wegfall_ueber.Verlaufseintrag.Count(), ve_betr.Verlaufseintrag.Count());
			laenge = Math.Min(laenge, VerlaufswerteNachRB(_prod, vpMa));
			
			// Points are drawn only when all three series hold at least one entry.
			if (((ve_betr.Verlaufseintrag.Count > 0) && (wegfall_ueber.Verlaufseintrag.Count > 0)) && (ueber.Verlaufseintrag.Count > 0)) {
                for (int i = 0; i < laenge; i++)
                {
                    // At the first point, the third line takes the guaranteed value from ve_betr,
                    // so it starts level with the guaranteed line. From index 1 onward it follows
                    // ueber.
                    if (i == 0)
                    {
                        grafik.AddListeLinieWerte(i, new List<decimal>{
                                                                              wegfall_ueber == null ? 0 : wegfall_ueber.Verlaufseintrag[i].Betrag ?? 0,
                                                                              ve_betr == null ? 0 : ve_betr.Verlaufseintrag[i].Betrag ?? 0,
                                                                              ve_betr == null ? 0 : ve_betr.Verlaufseintrag[i].Betrag ?? 0
                                                                          });
                    }
                    else
                    {
                        grafik.AddListeLinieWerte(i, new List<decimal>{
                                                                              wegfall_ueber == null ? 0 : wegfall_ueber.Verlaufseintrag[i].Betrag ?? 0,
                                                                              ve_betr == null ? 0 : ve_betr.Verlaufseintrag[i].Betrag ?? 0,
                                                                              ueber == null ? 0 : ueber.Verlaufseintrag[i].Betrag ?? 0
                                                                          });
                    }
                }
			}

			varInfo.AddGruppeelemente(grafik);

            // The table shown under the chart collects rows to remove through AddDeleteZeile. Rows
            // are removed depending on bAV status and on whether a guarantee period exists.
            var tabelle = new BT_DruckInfoErweitert("TabelleUnterGrafik") { ZusatzInfo = BT_BausteinZusatzInfo.TabelleLoeschenUnterGrafik };

            if (_prod.IstBav())
				tabelle.AddDeleteZeile(3, 1);
			
			//falls eine Rentengarantiezeit vorhanden ist
			if ((hvEprod.GetRentengarantiezeitInJahren() ?? 0) > 0)
				varInfo.VariablenListe.Add(new BT_DruckVarWert("EndeRGZ", (hvEprod.GetRentengarantiezeitInJahren() ?? 0).ToString("N0")));
			else
				tabelle.AddDeleteZeile(2, 1);
				
			// Endalter is printed through ToString, so a null value prints as an empty string.
			// Proz multiplies ErtragsanteilPrv by 100 and drops decimals; a result of 0.18 would
			// print as 18.
			varInfo.VariablenListe.Add(new BT_DruckVarWert("RenBeg", hvEprod.Endalter.ToString()));
			varInfo.VariablenListe.Add(new BT_DruckVarWert("Proz", (BT_Steuergroessen.ErtragsanteilPrv(hvEprod.Endalter ?? 0)*100).ToString("N0")));

			// The label for the pension start depends on AbrufphaseJn and, when that holds, on
			// whether the tariff has an Abrufzeitraum.
			if (AbrufphaseJn(hvEprod))
			{
				if (_prod.IstTarifMitAbrufzeitraum())
					varInfo.VariablenListe.Add(new BT_DruckVarWert("RenBegText", "Rentenbeginn (zum Ende des flexiblen Abrufzeitraums):"));
				else
					varInfo.VariablenListe.Add(new BT_DruckVarWert("RenBegText", "Rentenbeginn (zum Ende der flexiblen Abrufphase):"));
			}
			else
				varInfo.VariablenListe.Add(new BT_DruckVarWert("RenBegText", "Rentenbeginn:"));

			varInfo.AddGruppeelemente(tabelle);

			// The group is appended only after all of its variables, the chart and the table have
			// been attached.
			m_variantenListe.Add(varInfo);
		}

		/// <summary>
		/// This block is the counterpart of B9 and is added only for IstVorteilsRente products.
		/// </summary>
		public void AnhaengenBausteinBT000_B10(BT_Produkt _prod) {
            BT_Elementarprodukt hvEprod = _prod.GetHauptVersicherung();

            // Ansonsten muss B9 eingefuegt werden
			if (!hvEprod.IstVorteilsRente())
                return;

            var varInfo = new BT_DruckInfoGruppen("0_B10.1") { VariantenNrInReport = 3520, Abstand = BT_BausteinAbstand.Gross };
            m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });

            // Both series come from the guaranteed scenario. Series 129 feeds the second chart
            // line. Series 110 feeds the first line, and its first entry supplies the amount in
            // RentenText.
            var ve_betr = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_129 && (p.UeberschussSatzTyp == BT_ST_Szenario.Garantie));
            var ueber = _prod.Verlauf.FirstOrDefault(p =>
                                                                        p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110 &&
                                                                        p.UeberschussSatzTyp == BT_ST_Szenario.Garantie); 

            var bw = ueber.Verlaufseintrag.First();

            var rentenText = "";

            if (hvEprod.IstTeildynamischeBonusrente_I())
                rentenText = "teildynamische Bonusrente - mögliche gesamte Rente monatlich: ";
            else if (hvEprod.IstDynamischeUeberschussrente_H())
				rentenText = "dynamische Überschussrente - mögliche gesamte Rente monatlich zu Beginn: ";

            if (bw != null)
                rentenText += (bw.Betrag ?? 0).ToString("N2");

            rentenText += " EUR";

            varInfo.VariablenListe.Add(new BT_DruckVarWert("RentenText", rentenText));

            var abrufphase = hvEprod.GetAbrufphaseJahre() ?? 0;
            var dauerFinanzielleFlexiJahre = hvEprod.DauerInJahren() ?? 0;
            var dauerGeradeMonate = dauerFinanzielleFlexiJahre - abrufphase;

            varInfo.VariablenListe.Add(new BT_DruckVarWert("KapRenBeg", GesamteKapitalabfindungOhneBwr(_prod, GetSzenario(), dauerGeradeMonate)));
            varInfo.VariablenListe.Add(new BT_DruckVarWert("GarZinsNRB", GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Garantie)));

            varInfo.VariablenListe.Add(new BT_DruckVarWert("RenBeg", hvEprod.Endalter.ToString()));
            varInfo.VariablenListe.Add(new BT_DruckVarWert("Proz", (BT_Steuergroessen.ErtragsanteilPrv(hvEprod.Endalter ?? 0) * 100).ToString("N0")));

			// The same variable Pflegeoption carries a different label for bAV products than for
			// other products.
			if (_prod.IstBav())
				varInfo.VariablenListe.Add(new BT_DruckVarWert("Pflegeoption", "Rentenerhöhungsoption"));
			else
				varInfo.VariablenListe.Add(new BT_DruckVarWert("Pflegeoption", "Pflegeoption"));
            
            if (AbrufphaseJn(hvEprod))
            {
                if (_prod.IstTarifMitAbrufzeitraum())
                    varInfo.VariablenListe.Add(new BT_DruckVarWert("RenBegText", "Rentenbeginn (zum Ende des flexiblen Abrufzeitraums):"));
                else
                    varInfo.VariablenListe.Add(new BT_DruckVarWert("RenBegText", "Rentenbeginn (zum Ende der flexiblen Abrufphase):"));
            }
            else
                varInfo.VariablenListe.Add(new BT_DruckVarWert("RenBegText", "Rentenbeginn:"));

			var grafik = new BT_DruckInfoGrafik("LinienEntwicklung") { ZusatzInfo = BT_BausteinZusatzInfo.BildAendernStart1, GrafikName = "LinienEntwicklung" };

			// The loop starts at 1, so index 0 of either series is never drawn. For example,
			// counts of 30 and 28 produce points 1 through 27.
			int laenge = Math.Min(ve_betr.Verlaufseintrag.Count, ueber.Verlaufseintrag.Count);
            for (int i = 1; i < laenge; i++)
                grafik.AddListeLinieWerte(i, new List<decimal>
                                                                              {
                                                                                  ueber == null ? 0 : ueber.Verlaufseintrag[i].Betrag ?? 0,
                                                                                  ve_betr == null ? 0 : ve_betr.Verlaufseintrag[i].Betrag ?? 0
                                                                              });

			varInfo.AddGruppeelemente(grafik);

            // A table under the chart, with row 2 marked for deletion, is attached only for bAV
            // products.
            if (_prod.IstBav()) {
                var tabelle = new BT_DruckInfoErweitert("TabelleUnterGrafik") { ZusatzInfo = BT_BausteinZusatzInfo.TabelleLoeschenUnterGrafik };
                tabelle.AddDeleteZeile(2, 1);

                varInfo.AddGruppeelemente(tabelle);
            }

            m_variantenListe.Add(varInfo);
		}

		#region private Methoden

		/// <summary>
		/// Bieneseite ist abhängig von Vermögensaufbau
		/// </summary>
		private void erlaeuterungSeiteBieneMajaVermoegensaufbau() {

			// Each call appends to m_variantenListe and m_inhaltsverzeichnis, so the call order
			// fixes the page order. The order is: the surplus projection values, C3, C3a and C3b
			// for _hvProd, then C4 and C5 for _elProdHv, then the optional IBU block, then C6.
			AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);

			AnhaengenBausteineC3(_hvProd, ref m_inhaltsverzeichnis);
			AnhaengenBausteineC3a(_hvProd, ref m_inhaltsverzeichnis);
			AnhaengenBausteineC3b(_hvProd, ref m_inhaltsverzeichnis);
			
			AnhaengenBausteinC4(_elProdHv, ref m_inhaltsverzeichnis);
			AnhaengenBausteinC5(_elProdHv, ref m_inhaltsverzeichnis);
			if (_elProdHv.IstIbu())
			{
				// Unlike the B9 and B10 entries, this block's table-of-contents entry is visible
				// and carries the title "Finanzielle Flexibilität". Its variant number in the
				// report is 1300.
				var varInfo1 = new BT_DruckInfo("BT005C1.1") { VariantenNrInReport = 1300, Abstand = BT_BausteinAbstand.Mittel };
				varInfo1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Finanzielle Flexibilität", EintragAnzeigen = true };
				m_inhaltsverzeichnis.Add(varInfo1.Inhaltsverzeichnis);
				m_variantenListe.Add(varInfo1);
			}
			AnhaengenBausteinC6(_hvProd, ref m_inhaltsverzeichnis);
		}
		#endregion
	}
}
