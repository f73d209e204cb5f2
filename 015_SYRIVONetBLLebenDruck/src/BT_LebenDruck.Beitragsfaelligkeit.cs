/*
 * Builds the print blocks that state how much premium is due and when for a product's main
 * insurance, and appends them in order to m_variantenListe. First it derives a due-date phrase
 * from the start month and the chosen payment mode, and several blocks reuse it. The blocks that
 * follow depend on whether surplus participation is shown and on the care tariff endings 11 or 12.
 * They also depend on an offsetting Zulagenrente, a burial provision tariff ending in 23, and the
 * NES premium product. The local flag erst marks the block that opens the group, and the final
 * step flags the last appended block as closing it.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis 
	{
		/// <summary>  
		/// Variabler Baustein (Variante), Produktinfo Beitragsfälligkeit
		/// </summary>
		/// <param name="_prod">Basisdaten</param>
		/// <param name="_kopf">Info, Kopfzeile oder Kopfspalte für Tabellen</param>
		/// <param name="_fuss">Info, Fußzeile (horizontal bei fett) für Tabellen</param>
		/// <param name="_ohneFett">En Fett odrer Kursiv</param>
		/// <param name="_ohneUeb">Überschuss enthalten?</param>
		public void btBeitragsfaelligkeit(BT_Produkt _prod, bool _ohneFett, bool _ohneUeb, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
		{
			// Basis-Tarif holen
			var elProd = _prod.GetHauptVersicherung();
			// The tariff ending selects the care tariff variants below. Ending 11 prints an
			// initial premium and then a follow-up premium; ending 12 prints a running premium
			// plus an additional single premium.
			var tarifendung = this.TarifEndung(elProd);
			BT_DruckInfoErweitert druckInfo;
			List<BT_DruckVarWert> varWerteListe;
			// The net premium text is printed later as its own Nettobeitrag block, but only if it
			// survives these checks. It is blanked when it is missing, zero, the literal NULL, or
			// identical to the formatted gross figure.
			var txtBeitrag = this.BeitragNettoGemaessZahlweise(_prod);
			if (txtBeitrag == null || txtBeitrag == "0,00" || txtBeitrag == "NULL")
			{
				txtBeitrag = "";
			}
			// This is a string comparison, so it only finds equality when both sides are formatted
			// alike. N2 renders two decimals with the current culture's separators; for example,
			// 1234.5 becomes 1.234,50 under a German culture. A null gross value is formatted as
			// 0.
			var sBeitrag = _prod.GetBruttoNettoBeitragWert().GetValueOrDefault(0).ToString("N2");
			if (sBeitrag == txtBeitrag)
			{
				txtBeitrag = "";
			}

			// generieren der 4 Texte "(fällig am 01.01. jedes Jahres)", "(fällig am 01.01. und 01.07. jedes Jahres)" etc.
			var beg = "";
			var BegMonat = "";
			var jul = "";
			var okt = "";
			var apr = "";
			// Beginn_DateTime must be set, because .Value throws InvalidOperationException when it
			// is null. BegMonat, apr, jul and okt receive the start month and the months three,
			// six and nine later, each wrapped into 1 to 12 and zero-padded to two digits.
			var Monat = elProd.Beginn_DateTime.Value.Month;

			if (Monat > 12) Monat -= 12;
			if (Monat < 10) BegMonat = "0";
			BegMonat += Monat;

			// Example for a start in November: 11 + 3 = 14 wraps to 2, so apr = 02; 11 + 6 = 17
			// gives jul = 05; 11 + 9 = 20 gives okt = 08. The names apr, jul and okt only match
			// those calendar months for a January start.
			Monat = elProd.Beginn_DateTime.Value.Month + 3;
			if (Monat > 12) Monat -= 12;
			if (Monat < 10) apr = "0";
			apr += Monat;

			Monat = elProd.Beginn_DateTime.Value.Month + 6;
			if (Monat > 12) Monat -= 12;
			if (Monat < 10) jul = "0";
			jul += Monat;

			Monat = elProd.Beginn_DateTime.Value.Month + 9;
			if (Monat > 12) Monat -= 12;
			if (Monat < 10) okt = "0";
			okt += Monat;

			var Text = "";

			// Text is printed through the txtTB variable. Payment modes not listed here leave it
			// empty. Single payment (Ohne_05) prints the full start date, and monthly payment
			// prints a fixed phrase.
			switch (elProd.GewuenschteZahlungsweise)
			{
				case BT_ST_Zahlungsweise.Ohne_05:
					Text = "(fällig am " + elProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy") + ")";
					break;

				case BT_ST_Zahlungsweise.Jaehrlich_1:
					Text = "(fällig am 01." + BegMonat + ". jedes Jahres)";
					break;

				case BT_ST_Zahlungsweise.Halbjaehrlich_2:
					// jul is compared as a number so that the two half-yearly dates appear in
					// calendar order. Start in March: jul = 09 > 3, so the text reads 01.03. und
					// 01.09. Start in October: jul = 04 is not greater than 10, so it reads 01.04.
					// und 01.10.
					if (int.Parse(jul) > elProd.Beginn_DateTime.Value.Month)
					{
						Text = "(fällig am 01." + BegMonat + ". und 01." + jul + ". jedes Jahres)";
					}
					else
					{
						Text = "(fällig am 01." + jul + ". und 01." + BegMonat + ". jedes Jahres)";
					}
					break;

				case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
					// The four quarterly dates are rotated so the earliest month of the year comes
					// first. Start in November (month > 9) gives 01.02., 01.05., 01.08. und 01.11.
					// A start in July (> 6) gives jul 01, okt 04, BegMonat 07, apr 10. A start in
					// February falls to the last branch with 02, 05, 08, 11.
					if (elProd.Beginn_DateTime.Value.Month > 9)
					{
						Text = "(fällig am 01." + apr + "., 01." + jul + "., 01." + okt + ". und 01." + BegMonat + ". jedes Jahres)";
					}
					else
					{
						if (elProd.Beginn_DateTime.Value.Month > 6)
						{
							Text = "(fällig am 01." + jul + "., 01." + okt + "., 01." + BegMonat + ". und 01." + apr + ". jedes Jahres)";
						}
						else
						{
							if (elProd.Beginn_DateTime.Value.Month > 3)
							{
								Text = "(fällig am 01." + okt + "., 01." + BegMonat + "., 01." + apr + ". und 01." + jul + ". jedes Jahres)";
							}
							else
							{
								Text = "(fällig am 01." + BegMonat + "., 01." + apr + "., 01." + jul + ". und 01." + okt + ". jedes Jahres)";
							}
						}
					}
					break;

				case BT_ST_Zahlungsweise.Monatlich_8:
					Text = "(fällig am 01. jedes Monats)";
					break;
			}

			// erst stays true until the first block that records it. Only the surplus block, the
			// first care block and the gross tariff block set ErsterBausteinInGruppe, so whichever
			// of them is added first opens the group.
			var erst = true;

			// When surplus participation is shown, a fixed block with no variables opens the group
			// before any amounts.
			if (!_ohneUeb)
			{
				druckInfo = new BT_DruckInfoErweitert("AV_Btrga")
				{
					VariantenNrInReport = 170,							//Tarifbeitrag StmmBausteine_VersPflichtUeb
					Abstand = BT_BausteinAbstand.Klein,					// 0.3 cm Abstand vor dem Baustein
					AnGruppeAnhaengen = true
				};

				// Clearing erst right after it is used keeps later blocks from also claiming the
				// group start.
				druckInfo.ErsterBausteinInGruppe = erst;
				erst = false;

				m_variantenListe.Add(druckInfo);
			}

			// BefreiungMonat is the payment interval in months, negated, and is added to an expiry
			// date to get the last due date. The values are -12 for yearly, -6 for half-yearly, -3
			// for quarterly and -1 for every other mode. Example: expiry 01.01.2045 with
			// half-yearly payment gives 01.07.2044.
			var BefreiungMonat = -1;
			switch (elProd.GewuenschteZahlungsweise)
			{
				case BT_ST_Zahlungsweise.Jaehrlich_1:
					BefreiungMonat = -12;
					break;

				case BT_ST_Zahlungsweise.Halbjaehrlich_2:
					BefreiungMonat = -6;
					break;

				case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
					BefreiungMonat = -3;
					break;
			}

			// This is the first follow-up premium, or null. It supplies the follow-up amount, the
			// date in nonPflegeEnde, and the end date of the second care period block.
			var beitr = elProd.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Folgebeitrag).FirstOrDefault();

			// nonPflegeEnde keeps default(DateTime) unless the follow-up premium has a collection
			// start date and an amount. In that default case it prints as 01.01.0001.
			DateTime nonPflegeEnde = new DateTime();

			// Care tariffs ending in 11 or 12 get three blocks in this order: the initial or
			// running premium, the period that premium is paid, and the follow-up or single
			// premium.
			if (elProd.IstPflegeTarif() && (tarifendung == 11 || tarifendung == 12))
			{
				druckInfo = new BT_DruckInfoErweitert("AV_Btrge")
				{
					VariantenNrInReport = 174,							//Tarifbeitrag StmmBausteine_PflegeUeb
					Abstand = BT_BausteinAbstand.Gross,					// 0.6 cm Abstand vor dem Baustein
					AnGruppeAnhaengen = true
				};
				varWerteListe = new List<BT_DruckVarWert>();

				druckInfo.ErsterBausteinInGruppe = erst;
				erst = false;

				if (tarifendung == 11)
				{
					varWerteListe.Add(new BT_DruckVarWert("TarifbbeitragText", "Anfangsbeitrag"));
				}
				else
				{
					varWerteListe.Add(new BT_DruckVarWert("TarifbbeitragText", "laufender Beitrag"));
				}

				// A missing initial premium, or one without an amount, is printed as the marker
				// <Fehler> instead of failing.
				var anfBeitr = elProd.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag).FirstOrDefault();
				if (anfBeitr != null)
				{
					if (anfBeitr.Betrag != null)
					{
						varWerteListe.Add(new BT_DruckVarWert("Brutto", anfBeitr.Betrag.Value.ToString("N2")));
					}
					else
					{
						varWerteListe.Add(new BT_DruckVarWert("Brutto", "<Fehler>"));
					}
				}
				else
				{
					varWerteListe.Add(new BT_DruckVarWert("Brutto", "<Fehler>"));
				}
				varWerteListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(elProd.GewuenschteZahlungsweise)));
				varWerteListe.Add(new BT_DruckVarWert("EUR", "EUR"));
				varWerteListe.Add(new BT_DruckVarWert("SBeitrag", beg));
				varWerteListe.Add(new BT_DruckVarWert("txtTB", Text));
				if (_kopf != null)
				{
					druckInfo.TabellenKopf = _kopf;
				}
				if (_fuss != null)
				{
					druckInfo.FussBaustein = _fuss;
				}
				// _ohneFett switches on explicit bold setting with Fett 0. The same pair is
				// applied to every amount block in this method, but not to the period blocks
				// (PIB_Pkt3b) or the burial block.
				if (_ohneFett)
				{
					druckInfo.FettsetzenJa = true;
					druckInfo.Fett = 0;
				}
				druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
				m_variantenListe.Add(druckInfo);

				// This is the period block for the initial premium. It runs from the start date to
				// the initial premium's expiry moved back by one payment interval. The
				// AddDeleteSpalte and AddDeleteZeile calls trim its list template, and the second
				// period block uses the same pair.
				druckInfo = new BT_DruckInfoErweitert("PIB_Pkt3b")				//Tarifbeitrag für befr. Pflegevollvers. bis + BefreiungMonat
				{
					VariantenNrInReport = 1021,									//Hinweis Tarifbeitrag befr Pflegevoll 3b.
					Abstand = BT_BausteinAbstand.Gross,							// 0.6 cm Abstand vor dem Baustein
					AnGruppeAnhaengen = true,
					ZusatzInfo = BT_BausteinZusatzInfo.HatListe
				};
				varWerteListe = new List<BT_DruckVarWert>();

				druckInfo.AddDeleteSpalte(2, 1);
				druckInfo.AddDeleteZeile(2, 4);
				varWerteListe.Add(new BT_DruckVarWert("BegDat", elProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
				varWerteListe.Add(new BT_DruckVarWert("BegTxt", "erstmals zum Versicherungsbeginn"));
				varWerteListe.Add(new BT_DruckVarWert("EndeTxt", "letztmalig zum"));
				if (anfBeitr != null)
				{
					if (anfBeitr.Ablauf_DateTime != null)
					{
						// AddMonths keeps the day but clamps it to the target month's length.
						// Example: with quarterly payment, an expiry of 31.05.2030 gives
						// 28.02.2030 as the last due date.
						varWerteListe.Add(new BT_DruckVarWert("EndeDat", anfBeitr.Ablauf_DateTime.Value.AddMonths(BefreiungMonat).ToString("dd.MM.yyyy")));
					}
					else
					{
						varWerteListe.Add(new BT_DruckVarWert("EndeDat", "<Fehler>"));
					}
				}
				else
				{
					varWerteListe.Add(new BT_DruckVarWert("EndeDat", "<Fehler>"));
				}
				if (_kopf != null)
				{
					druckInfo.TabellenKopf = _kopf;
				}
				if (_fuss != null)
				{
					druckInfo.FussBaustein = _fuss;
				}
				druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
				m_variantenListe.Add(druckInfo);

				// The third care block reuses the first block's variant name. Its Brutto variable
				// is only added when the follow-up premium, its collection, the start date and the
				// amount all exist; otherwise the variable is absent from the list.
				druckInfo = new BT_DruckInfoErweitert("AV_Btrge")				//Tarifbeitrag für ersten Folgebeitrag
				{
					VariantenNrInReport = 174,									//Tarifbeitrag StmmBausteine_PflegeUeb
					Abstand = BT_BausteinAbstand.Gross,							// 0.6 cm Abstand vor dem Baustein
					AnGruppeAnhaengen = true
				};
				varWerteListe = new List<BT_DruckVarWert>();

				if (beitr != null)
				{
					if (beitr.Erhebung != null)
					{
						if (beitr.Erhebung.Von_DateTime != null)
						{
							if (beitr.Betrag != null)
							{
								// nonPflegeEnde is set only here. It later serves as the due date
								// of the single premium and as the first date of the follow-up
								// period block.
								nonPflegeEnde = beitr.Erhebung.Von_DateTime ?? new DateTime();
								varWerteListe.Add(new BT_DruckVarWert("Brutto", beitr.Betrag.Value.ToString("N2")));
							}
						}
					}
				}

				// For ending 11, the follow-up premium is paid in the chosen mode and reuses Text.
				// For ending 12, it is a one-off amount due on nonPflegeEnde, so the payment mode
				// is printed empty.
				if (tarifendung == 11)
				{
					varWerteListe.Add(new BT_DruckVarWert("TarifbbeitragText", "Folgebeitrag"));
					varWerteListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(elProd.GewuenschteZahlungsweise)));
					varWerteListe.Add(new BT_DruckVarWert("txtTB", Text));
				}
				else
				{
					varWerteListe.Add(new BT_DruckVarWert("txtTB", "(fällig am " + nonPflegeEnde.ToString("dd.MM.yyyy") + ")"));
					varWerteListe.Add(new BT_DruckVarWert("TarifbbeitragText", "zusätzlicher Einmalbeitrag"));
					varWerteListe.Add(new BT_DruckVarWert("zw", ""));
				}
				varWerteListe.Add(new BT_DruckVarWert("EUR", "EUR"));
				varWerteListe.Add(new BT_DruckVarWert("SBeitrag", beg));
				if (_kopf != null)
				{
					druckInfo.TabellenKopf = _kopf;
				}
				if (_fuss != null)
				{
					druckInfo.FussBaustein = _fuss;
				}
				if (_ohneFett)
				{
					druckInfo.FettsetzenJa = true;
					druckInfo.Fett = 0;
				}
				druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
				m_variantenListe.Add(druckInfo);
			}
			else
			{
				// Without the care tariffs, the gross tariff premium is printed; a null gross
				// value is formatted as zero with two decimals.
				druckInfo = new BT_DruckInfoErweitert("AV_Btrgb")						//Tarifbeitrag
				{
					VariantenNrInReport = 171,											//Tarifbeitrag ohne FLV
					Abstand = BT_BausteinAbstand.Gross,									// 0.6 cm Abstand vor dem Baustein
				};
				varWerteListe = new List<BT_DruckVarWert>();

				druckInfo.AnGruppeAnhaengen = true;

				druckInfo.ErsterBausteinInGruppe = erst;
				erst = false;

				varWerteListe.Add(new BT_DruckVarWert("TarifbbeitragText", "Tarifbeitrag"));
				varWerteListe.Add(new BT_DruckVarWert("Brutto", _prod.GetBruttoNettoBeitragWert().GetValueOrDefault(0).ToString("N2")));
				varWerteListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(elProd.GewuenschteZahlungsweise)));
				varWerteListe.Add(new BT_DruckVarWert("EUR", "EUR"));
				varWerteListe.Add(new BT_DruckVarWert("SBeitrag", beg));
				varWerteListe.Add(new BT_DruckVarWert("txtTB", Text));

				if (_kopf != null)
				{
					druckInfo.TabellenKopf = _kopf;
				}
				if (_fuss != null)
				{
					druckInfo.FussBaustein = _fuss;
				}
				if (_ohneFett)
				{
					druckInfo.FettsetzenJa = true;
					druckInfo.Fett = 0;
				}
				druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
				m_variantenListe.Add(druckInfo);

				// A second block with the same variant shows the net premium after the current
				// surplus share. It is added only when txtBeitrag survived the checks at the top.
				if (!string.IsNullOrWhiteSpace(txtBeitrag))
				{
					druckInfo = new BT_DruckInfoErweitert("AV_Btrgb")						//Nettobeitrag
					{
						VariantenNrInReport = 171,											//Tarifbeitrag ohne FLV
						Abstand = BT_BausteinAbstand.Gross,									// 0.6 cm Abstand vor dem Baustein
						AnGruppeAnhaengen = true
					};
					varWerteListe = new List<BT_DruckVarWert>();

					varWerteListe.Add(new BT_DruckVarWert("txtTB", "(nach Abzug der derzeitigen Überschussbeteiligung; ohne Garantie für die Zukunft)"));
					varWerteListe.Add(new BT_DruckVarWert("Brutto", txtBeitrag));
					varWerteListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(elProd.GewuenschteZahlungsweise)));
					varWerteListe.Add(new BT_DruckVarWert("TarifbbeitragText", "Nettobeitrag"));
					varWerteListe.Add(new BT_DruckVarWert("EUR", "EUR"));
					varWerteListe.Add(new BT_DruckVarWert("SBeitrag", beg));

					if (_kopf != null)
					{
						druckInfo.TabellenKopf = _kopf;
					}
					if (_fuss != null)
					{
						druckInfo.FussBaustein = _fuss;
					}
					if (_ohneFett)
					{
						druckInfo.FettsetzenJa = true;
						druckInfo.Fett = 0;
					}
					druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
					m_variantenListe.Add(druckInfo);
				}
			}

			// Care tariffs ending in 11 add a second period block for the follow-up premium. It
			// starts on nonPflegeEnde and ends at the follow-up expiry moved back one payment
			// interval, and missing data prints <Fehler>. Example: yearly payment with expiry
			// 01.06.2050 gives 01.06.2049.
			if (elProd.IstPflegeTarif() && tarifendung == 11)
			{
				druckInfo = new BT_DruckInfoErweitert("PIB_Pkt3b")				//Tarifbeitrag für ersten Folgebeitrag bis + BefreiungMonat
				{
					VariantenNrInReport = 1021,									//Hinweis Tarifbeitrag befr Pflegevoll 3b.
					Abstand = BT_BausteinAbstand.Gross,							// 0.6 cm Abstand vor dem Baustein
					AnGruppeAnhaengen = true,
					ZusatzInfo = BT_BausteinZusatzInfo.HatListe
				};
				varWerteListe = new List<BT_DruckVarWert>();

				druckInfo.AddDeleteSpalte(2, 1);
				druckInfo.AddDeleteZeile(2, 4);
				varWerteListe.Add(new BT_DruckVarWert("BegDat", nonPflegeEnde.ToString("dd.MM.yyyy")));
				varWerteListe.Add(new BT_DruckVarWert("BegTxt", "erstmals zum"));
				varWerteListe.Add(new BT_DruckVarWert("EndeTxt", "letztmalig zum"));
				if (beitr != null && beitr.Ablauf_DateTime != null)
				{
					varWerteListe.Add(new BT_DruckVarWert("EndeDat", beitr.Ablauf_DateTime.Value.AddMonths(BefreiungMonat).ToString("dd.MM.yyyy")));
				}
				else
				{
					varWerteListe.Add(new BT_DruckVarWert("EndeDat", "<Fehler>"));
				}
				if (_kopf != null)
				{
					druckInfo.TabellenKopf = _kopf;
				}
				if (_fuss != null)
				{
					druckInfo.FussBaustein = _fuss;
				}
				druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
				m_variantenListe.Add(druckInfo);
			}
			else if (elProd.IstZulagenRente() && (elProd as BT_ZulagenRente).IstVerrechnungsmodell())
			{
				druckInfo = new BT_DruckInfoErweitert("AV_Btrgd")						//Jahresbetrag
				{
					VariantenNrInReport = 173,											//Tarifbeitrag Jahresbetrag
					Abstand = BT_BausteinAbstand.Gross,									// 0.6 cm Abstand vor dem Baustein
					AnGruppeAnhaengen = true
				};
				varWerteListe = new List<BT_DruckVarWert>();

				//Fehlerbehebung Versorgungsbausteine für Zulagenrente
				var paymentMode = _prod.GetZahlweise();
				// beitr is reused here for the total premium matching the product's current
				// payment mode. The follow-up premium it held before is not read again after this
				// point.
				beitr = _prod.Beitrag.FirstOrDefault(_beitr => _beitr.Zahlungsweise == paymentMode && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

				var JahresBeitrag = new decimal();
				if (beitr != null)
				{
					if (beitr.Betrag != null)
					{
						// Monthly amounts are multiplied by 12, quarterly by 4 and half-yearly by
						// 2. Yearly and other modes, or a missing premium or amount, leave
						// JahresBeitrag at 0, so it prints as zero. Example: 25.00 monthly gives
						// 300.00.
						switch (_prod.GetZahlweise())
						{
							case BT_ST_Zahlungsweise.Monatlich_8:
								JahresBeitrag = beitr.Betrag.GetValueOrDefault(0) * 12;
								break;

							case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
								JahresBeitrag = beitr.Betrag.GetValueOrDefault(0) * 4;
								break;

							case BT_ST_Zahlungsweise.Halbjaehrlich_2:
								JahresBeitrag = beitr.Betrag.GetValueOrDefault(0) * 2;
								break;
						}
					}
				}

				// zw still receives the chosen payment mode, although the amount printed beside it
				// is the yearly sum.
				varWerteListe.Add(new BT_DruckVarWert("JBtrg", JahresBeitrag.ToString("N2")));
				varWerteListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(elProd.GewuenschteZahlungsweise)));
				varWerteListe.Add(new BT_DruckVarWert("EUR", "EUR"));
				varWerteListe.Add(new BT_DruckVarWert("SBeitrag", beg));
				if (_kopf != null)
				{
					druckInfo.TabellenKopf = _kopf;
				}
				if (_fuss != null)
				{
					druckInfo.FussBaustein = _fuss;
				}
				if (_ohneFett)
				{
					druckInfo.FettsetzenJa = true;
					druckInfo.Fett = 0;
				}
				druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
				m_variantenListe.Add(druckInfo);
			}

			if (elProd.IstBestattungsversorgung())
			{
				// Burial provision tariffs ending in 23 with surplus shown get a list block whose
				// rows are trimmed by payment mode. This block carries no variables, header or
				// footer.
				var _tarifEnde = this.TarifEndung(elProd);
				if (_tarifEnde == 23 && !_ohneUeb)
				{
					druckInfo = new BT_DruckInfoErweitert("AV_Btrgg")
					{
						VariantenNrInReport = 176,											//Tarifbeitrag BV BestVers Ü
						Abstand = BT_BausteinAbstand.Gross,									// 0.6 cm Abstand vor dem Baustein
						ZusatzInfo = BT_BausteinZusatzInfo.HatListe,
						AnGruppeAnhaengen = true,
					};
					// Each payment mode deletes a different set of rows from the same template.
					// Any mode not listed falls to the default trim.
					switch (elProd.GetZahlweise())
					{
						case BT_ST_Zahlungsweise.Monatlich_8:
							druckInfo.AddDeleteZeile(0, 4);
							break;
						case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
							druckInfo.AddDeleteZeile(4, 1);
							druckInfo.AddDeleteZeile(0, 3);
							break;
						case BT_ST_Zahlungsweise.Halbjaehrlich_2:
							druckInfo.AddDeleteZeile(3, 2);
							druckInfo.AddDeleteZeile(0, 2);
							break;
						case BT_ST_Zahlungsweise.Jaehrlich_1:
							druckInfo.AddDeleteZeile(2, 3);
							druckInfo.AddDeleteZeile(0, 1);
							break;
						default:
							druckInfo.AddDeleteZeile(1, 4);
							break;
					}
					m_variantenListe.Add(druckInfo);
				}
			}

			// NES premium products with surplus shown get a gross block and, when a net premium
			// text exists, a matching net block. Both blocks share ZahldatumBis and the premium
			// waiver cover lookup.
			if (!_ohneUeb && elProd.IstNESPremium())
			{
				druckInfo = new BT_DruckInfoErweitert("AV_Btrgf")						//Beiträge nach Abzug BP  Finanzflex ÜP
				{
					VariantenNrInReport = 175,											//Tarifbeitrag FIN Finanzflex
					Abstand = BT_BausteinAbstand.Gross,                                 // 0.6 cm Abstand vor dem Baustein
					ZusatzInfo = BT_BausteinZusatzInfo.HatListe,
					AnGruppeAnhaengen = true,
				};
				varWerteListe = new List<BT_DruckVarWert>();
				varWerteListe.Add(new BT_DruckVarWert("Tarif", this.HvTarifBezeichnungNeu(elProd)));

				// The payment end is the start date plus the payment duration in years, then plus
				// the remaining months, with missing parts counting as 0. Example: start
				// 01.03.2020 with 20 years and 6 months gives 01.09.2040.
				var ZahldatumBis = elProd.Beginn_DateTime.Value.AddYears(elProd.GetBeitragszahlungsdauerInJahren().GetValueOrDefault(0));
				ZahldatumBis = ZahldatumBis.AddMonths(elProd.GetBeitragszahlungsdauerLaufzeitMonate().GetValueOrDefault(0));
				varWerteListe.Add(new BT_DruckVarWert("ZahldatumBisTarif", ZahldatumBis.ToString("dd.MM.yyyy")));
				varWerteListe.Add(new BT_DruckVarWert("ZahldatumBisAL", ZahldatumBis.ToString("dd.MM.yyyy")));

				// Only the first entry of the first matching history supplies the amount. A
				// missing history, an empty entry list or a null first entry prints an error
				// marker in place of the amount.
				var verlauf = elProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BruttobeitragOhneAssistance_247);
				if (verlauf != null && verlauf.Verlaufseintrag.Any() && verlauf.Verlaufseintrag[0] != null)
				{
					varWerteListe.Add(new BT_DruckVarWert("BruttoTarif", verlauf.Verlaufseintrag[0].Betrag.GetValueOrDefault(0).ToString("N2")));
				}
				else
				{
					varWerteListe.Add(new BT_DruckVarWert("BruttoTarif", "<Fehler: TarifBeitrag>"));
				}
				verlauf = elProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BruttobeitragAssistance_245);
				if (verlauf != null && verlauf.Verlaufseintrag.Any() && verlauf.Verlaufseintrag[0] != null)
				{
					varWerteListe.Add(new BT_DruckVarWert("BruttoAL", verlauf.Verlaufseintrag[0].Betrag.GetValueOrDefault(0).ToString("N2")));
				}
				else
				{
					varWerteListe.Add(new BT_DruckVarWert("BruttoAL", "<Fehler: Beitrag Assistance>"));
				}
				var BUZtext = "";
				BT_ArbeitskraftAbsicherung elBUZProd = null;
				// A premium waiver cover of kind Bp for the main insured person is preferred. Kind
				// B is looked up only when no Bp cover exists, and BUZtext records which one was
				// found.
				if (_prod.hatBeitragsbefreiung())
				{
					elBUZProd = _prod.GetBeitragsbefreiungBp(_prod.GetVersichertePersonHV(this.PartnerListe));
					if (elBUZProd != null)
					{
						BUZtext = "Bp";
					}
					else
					{
						elBUZProd = _prod.GetBeitragsbefreiungB(_prod.GetVersichertePersonHV(this.PartnerListe));
						if (elBUZProd != null)
						{
							BUZtext = "B";
						}
					}
				}
				if (elBUZProd != null)
				{
					var BUZBeitr = new decimal();
					varWerteListe.Add(new BT_DruckVarWert("BUZ", BUZtext));
					// If the cover has no total premium for its own payment mode, BruttoBUZ prints
					// as zero and ZahldatumBisBUZ is not added. If the premium has no duration in
					// years, the end date is printed empty.
					if (elBUZProd.Beitrag.Count > 0)
					{
						var bbeitrag = elBUZProd.Beitrag.FirstOrDefault(_beitr => _beitr.Zahlungsweise == elBUZProd.GetZahlweise() && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
						if (bbeitrag != null)
						{
							BUZBeitr = bbeitrag.Betrag.GetValueOrDefault(0);
							if (bbeitrag.Dauer != null && bbeitrag.Dauer.LaufzeitJahre != null)
							{
								// The end date counts from the cover's own start date, not the
								// main insurance's, and adds the premium duration in years and
								// then months.
								var BUZZahldatumBis = elBUZProd.Beginn_DateTime.Value.AddYears(bbeitrag.Dauer.LaufzeitJahre.GetValueOrDefault(0));
								BUZZahldatumBis = BUZZahldatumBis.AddMonths(bbeitrag.Dauer.LaufzeitMonate.GetValueOrDefault(0));
								varWerteListe.Add(new BT_DruckVarWert("ZahldatumBisBUZ", BUZZahldatumBis.ToString("dd.MM.yyyy")));
							}
							else
							{
								varWerteListe.Add(new BT_DruckVarWert("ZahldatumBisBUZ", ""));
							}
						}
					}
					varWerteListe.Add(new BT_DruckVarWert("BruttoBUZ", BUZBeitr.ToString("N2")));
				}
				else
				{
					// Without a waiver cover, AddDeleteZeile(4, 1) removes the cover row. The
					// gross block also calls AddDeleteZeile(1, 1) while the net block calls
					// AddDeleteZeile(0, 1), so the two blocks drop different rows of the same
					// template.
					druckInfo.AddDeleteZeile(4, 1);
				}
				druckInfo.AddDeleteZeile(1, 1);
				if (_kopf != null)
				{
					druckInfo.TabellenKopf = _kopf;
				}
				if (_fuss != null)
				{
					druckInfo.FussBaustein = _fuss;
				}
				if (_ohneFett)
				{
					druckInfo.FettsetzenJa = true;
					druckInfo.Fett = 0;
				}
				druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
				m_variantenListe.Add(druckInfo);

				if (!string.IsNullOrWhiteSpace(txtBeitrag))
				{
					druckInfo = new BT_DruckInfoErweitert("AV_Btrgf")						//Beiträge nach Abzug BP & Beitrag Arbeitskraftabsicherung ÜP - netto
					{
						VariantenNrInReport = 175,											//Tarifbeitrag FIN Finanzflex
						Abstand = BT_BausteinAbstand.Gross,                                 // 0.6 cm Abstand vor dem Baustein
						ZusatzInfo = BT_BausteinZusatzInfo.HatListe,
						AnGruppeAnhaengen = true,
					};
					varWerteListe = new List<BT_DruckVarWert>();
					varWerteListe.Add(new BT_DruckVarWert("Tarif", this.HvTarifBezeichnungNeu(elProd)));

					varWerteListe.Add(new BT_DruckVarWert("ZahldatumBisTarif", ZahldatumBis.ToString("dd.MM.yyyy")));
					varWerteListe.Add(new BT_DruckVarWert("ZahldatumBisAL", ZahldatumBis.ToString("dd.MM.yyyy")));

					// The net block reads the net history entries. Unlike the gross block, it also
					// requires the surplus rate type to match the current scenario from
					// GetSzenario.
					verlauf = elProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.NettobeitragOhneAssistance_248 && p.UeberschussSatzTyp == this.GetSzenario());
					if (verlauf != null && verlauf.Verlaufseintrag.Any() && verlauf.Verlaufseintrag[0] != null)
					{
						varWerteListe.Add(new BT_DruckVarWert("BruttoTarif", verlauf.Verlaufseintrag[0].Betrag.GetValueOrDefault(0).ToString("N2")));
					}
					else
					{
						varWerteListe.Add(new BT_DruckVarWert("BruttoTarif", "<Fehler: TarifBeitrag>"));
					}
					verlauf = elProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.NettobeitragAssistance_246 && p.UeberschussSatzTyp == this.GetSzenario());
					if (verlauf != null && verlauf.Verlaufseintrag.Any() && verlauf.Verlaufseintrag[0] != null)
					{
						varWerteListe.Add(new BT_DruckVarWert("BruttoAL", verlauf.Verlaufseintrag[0].Betrag.GetValueOrDefault(0).ToString("N2")));
					}
					else
					{
						varWerteListe.Add(new BT_DruckVarWert("BruttoAL", "<Fehler: Beitrag Assistance>"));
					}
					if (elBUZProd != null)
					{
						var BUZBeitr = new decimal();
						varWerteListe.Add(new BT_DruckVarWert("BUZ", BUZtext));
						if (elBUZProd.Beitrag.Count > 0)
						{
							// For the cover, the net amount to be paid is used here, where the
							// gross block used the total premium.
							var bbeitrag = elBUZProd.Beitrag.FirstOrDefault(_beitr => _beitr.Zahlungsweise == elBUZProd.GetZahlweise() && _beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
							if (bbeitrag != null)
							{
								BUZBeitr = bbeitrag.Betrag.GetValueOrDefault(0);
								if (bbeitrag.Dauer != null && bbeitrag.Dauer.LaufzeitJahre != null)
								{
									var BUZZahldatumBis = elBUZProd.Beginn_DateTime.Value.AddYears(bbeitrag.Dauer.LaufzeitJahre.GetValueOrDefault(0));
									BUZZahldatumBis = BUZZahldatumBis.AddMonths(bbeitrag.Dauer.LaufzeitMonate.GetValueOrDefault(0));
									varWerteListe.Add(new BT_DruckVarWert("ZahldatumBisBUZ", BUZZahldatumBis.ToString("dd.MM.yyyy")));
								}
								else
								{
									varWerteListe.Add(new BT_DruckVarWert("ZahldatumBisBUZ", ""));
								}
							}
						}
						varWerteListe.Add(new BT_DruckVarWert("BruttoBUZ", BUZBeitr.ToString("N2")));
					}
					else
					{
						druckInfo.AddDeleteZeile(4, 1);
					}
					druckInfo.AddDeleteZeile(0, 1);
					if (_kopf != null)
					{
						druckInfo.TabellenKopf = _kopf;
					}
					if (_fuss != null)
					{
						druckInfo.FussBaustein = _fuss;
					}
					if (_ohneFett)
					{
						druckInfo.FettsetzenJa = true;
						druckInfo.Fett = 0;
					}
					druckInfo.VariablenListe = varWerteListe;    // Variablenliste hintergeben
					m_variantenListe.Add(druckInfo);
				}
			}

			// Last() throws on an empty list, but every path above appends at least one block:
			// either the care blocks or the gross tariff block. The final block is flagged as
			// closing the group only if it is attached to the group.
			var lastBaustein = m_variantenListe.Last();
			if (lastBaustein.AnGruppeAnhaengen == true)
			{
				lastBaustein.LetzterBausteinInGruppe = true;
			}
		}
	}
}
