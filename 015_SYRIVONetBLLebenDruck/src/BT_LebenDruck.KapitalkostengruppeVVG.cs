/*
 * Appends print blocks to the shared m_variantenListe for a life-insurance product, and the order
 * of the Add calls is the order the blocks come out in the report. Every method reads the
 * product's main insurance through GetHauptVersicherung and copies the optional header and footer
 * blocks onto a block only when they are non-null. btKapitalkostengruppeVVG and btBestandsgruppe
 * each build a group: an opening block marked ErsterBausteinInGruppe, rows flagged
 * AnGruppeAnhaengen, and a closing block marked LetzterBausteinInGruppe. btWertsicherung and
 * btHinweise each build a single block from a template and remove the template rows and columns
 * that do not apply.
 */
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using System;
using System.Collections.Generic;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis
	{
		#region Kapitalkostengruppe des Sonderfonds VVG

		/// <summary>
		/// Adds nothing unless the product is a Basisrente and its main insurance either has an
		/// invest bonus or is fund-linked. When it proceeds, it adds an opening block, an optional
		/// guarantee-fund row, then either one row per fund share or a single summary row, and
		/// finally a closing block.
		/// </summary>
		public void btKapitalkostengruppeVVG(BT_Produkt _prod, BT_FondsInfo _fondsInfo, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
		{
			BT_Elementarprodukt element = _prod.GetHauptVersicherung();

			// Tabelle nur für Basisrente + mit Investmentanrechnung
			if (!_prod.IstBasisRente())
			{
				return;
			}
			if (!element.HatInvestBonus() && !element.IstFondsgebunden())
			{
				return;
			}
			BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("AV_KapKG1")
			{
				VariantenNrInReport = 260,
				Abstand = BT_BausteinAbstand.Kleinschreibung
			};
			if (_kopf != null)
				gruppe.TabellenKopf = _kopf;
			if (_fuss != null)
				gruppe.FussBaustein = _fuss;
			gruppe.AnGruppeAnhaengen = true;
			gruppe.ErsterBausteinInGruppe = true;

			m_variantenListe.Add(gruppe);

			// alle Fonds anzeigen
			int depotnr = 0;
			// Set when the main portfolio holds more than one fund share or when
			// ProfiAuswahlDepotVorhanden reports a depot; it then selects the per-share listing
			// below.
			bool mehrereFondsAnzeigen = false;

			BT_FondsPortfolio hauptfonds = element.GetInvestmentanlagePortfolio();
			BT_FondsPortfolio garantiefonds = element.GetGarantiefondsPortfolio();

			if (hauptfonds != null)
			{
				// A missing Depotnummer becomes 0, which matches none of the depot numbers tested
				// later, so such a product gets the single summary row unless several funds are
				// shown.
				depotnr = hauptfonds.Depotnummer ?? 0;
			}
			if ((hauptfonds != null && hauptfonds.FondsAnteil.Count > 1) || BT_PadInfo.ProfiAuswahlDepotVorhanden(_prod))
			{
				mehrereFondsAnzeigen = true;
			}
			BT_DruckInfoErweitert garantieFond = null;
			if (element.HatSicherungskonzept())
			{
				// The printed name is either a fixed text when EvradorJN is true, or the prefix
				// "Garantiefonds " followed by GetDrucktext.
				string strGarantieFonds = "";
				if (!BT_GarantiefondsInfo.EvradorJN(element))
				{
					strGarantieFonds = "Garantiefonds ";
					strGarantieFonds += BT_GarantiefondsInfo.GetDrucktext(element);
				}
				else
				{
					strGarantieFonds += "EVRIDEX Garantiefonds";
				}
				garantieFond = new BT_DruckInfoErweitert("AV_KapKG2")
				{
					VariantenNrInReport = 261,
					AnGruppeAnhaengen = true,
					Abstand = BT_BausteinAbstand.Standard
				};
				garantieFond.VariablenListe.Add(new BT_DruckVarWert("Fondsname", strGarantieFonds));
				// A null Fondskostenklasse prints as "0".
				garantieFond.VariablenListe.Add(new BT_DruckVarWert("Kapitalkostengruppe", (garantiefonds.Fondskostenklasse ?? 0).ToString()));

				m_variantenListe.Add(garantieFond);
			}
			// wenn mehr als ein Fonds oder eine PAD,
			// Ausnahme NRP
			// oder wenn der Fonds aus angegebenen Beständen kommt
			if ((mehrereFondsAnzeigen && !element.IstNRP()) ||
				(depotnr == 10001 || depotnr == 10002 || depotnr == 10003)
				)
			{
				// headerCount decides spacing. Without a Sicherungskonzept, the first share row
				// gets Standard spacing and later rows get LeerzeileStandardZeile. With a
				// Sicherungskonzept, every row gets LeerzeileStandardZeile because the
				// guarantee-fund row already comes first. Example: three shares and no
				// Sicherungskonzept give Standard, Leerzeile, Leerzeile.
				int headerCount = 0;
				// When mehrereFondsAnzeigen came only from ProfiAuswahlDepotVorhanden and there is
				// no main portfolio, no share rows are added and the group goes straight to the
				// closing block.
				if (hauptfonds != null)
				foreach (BT_FondsAnteil anteil in hauptfonds.FondsAnteil)
				{
					// A new object is created on every pass, so reusing the variable does not
					// change blocks already in the list.
					garantieFond = new BT_DruckInfoErweitert("AV_KapKG2")
					{
						VariantenNrInReport = 261,
						AnGruppeAnhaengen = true
					};
					if (_kopf != null)
						garantieFond.TabellenKopf = _kopf;
					if (_fuss != null)
						garantieFond.FussBaustein = _fuss;
					if (element.HatSicherungskonzept())
					{
						garantieFond.Abstand = BT_BausteinAbstand.LeerzeileStandardZeile;
					}
					else
					{
						if (headerCount == 0)
						{
							garantieFond.Abstand = BT_BausteinAbstand.Standard;
						}
						else
						{
							garantieFond.Abstand = BT_BausteinAbstand.LeerzeileStandardZeile;
						}
					}
					garantieFond.VariablenListe.Add(new BT_DruckVarWert("Fondsname", anteil.Bezeichnung));
					garantieFond.VariablenListe.Add(new BT_DruckVarWert("Kapitalkostengruppe", (anteil.Fondskostenklasse ?? 0).ToString()));

					m_variantenListe.Add(garantieFond);
					headerCount++;
				}
			}
			// einfaches TG-Profildepot und Sonderfälle (bei NRP immer Auflistung)
			else
			{
				// Single row: the fund name comes from FondsBezeichnung, and the cost class comes
				// from the main portfolio, or is an empty string when there is none.
				garantieFond = new BT_DruckInfoErweitert("AV_KapKG2")
				{
					VariantenNrInReport = 261,
					AnGruppeAnhaengen = true
				};
				if (_kopf != null)
					garantieFond.TabellenKopf = _kopf;
				if (_fuss != null)
					garantieFond.FussBaustein = _fuss;
				if (element.HatSicherungskonzept())
				{
					garantieFond.Abstand = BT_BausteinAbstand.LeerzeileStandardZeile;
				}
				else
				{
					garantieFond.Abstand = BT_BausteinAbstand.LeerzeileStandardZeile;
				}
				garantieFond.VariablenListe.Add(new BT_DruckVarWert("Fondsname", this.FondsBezeichnung(_prod, element, _fondsInfo)));
				if (hauptfonds != null)
				{
					garantieFond.VariablenListe.Add(new BT_DruckVarWert("Kapitalkostengruppe", (hauptfonds.Fondskostenklasse ?? 0).ToString()));
				}
				else
				{
					garantieFond.VariablenListe.Add(new BT_DruckVarWert("Kapitalkostengruppe", ""));
				}

				m_variantenListe.Add(garantieFond);
			}

			// This closing block ends the group opened by the "AV_KapKG1" block and is added on
			// every path that gets past the early returns.
			garantieFond = new BT_DruckInfoErweitert("AV_KapKG3")
			{
				VariantenNrInReport = 262,
				AnGruppeAnhaengen = true,
				LetzterBausteinInGruppe = true,
				Abstand = BT_BausteinAbstand.Standard
			};
			if (_kopf != null)
				garantieFond.TabellenKopf = _kopf;
			if (_fuss != null)
				garantieFond.FussBaustein = _fuss;

			m_variantenListe.Add(garantieFond);
		}

		#endregion

		#region Wertsicherung

		// Baustein Wertsicherung
		public void btWertsicherung(BT_Produkt _prod, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
		{
			// Adds nothing unless the main insurance is fund-linked, is a pension tariff and has a
			// Sicherungskonzept, and is not an immediately starting pension.
			BT_Elementarprodukt element = _prod.GetHauptVersicherung();

			// Über diesen Baustein nur bei fondsgebundenen Produkten mit Rentenoption informieren
			if (!element.IstFondsgebunden() ||
				!element.IstRententarif() ||
				!element.HatSicherungskonzept() ||
				element.IstSofortbeginnendeRente()
				) { return; }

			BT_DruckInfoErweitert gruppe = new BT_DruckInfoErweitert("AV_WertSi")
			{
				VariantenNrInReport = 220,
				Abstand = BT_BausteinAbstand.Kleinschreibung,
				ZusatzInfo = BT_BausteinZusatzInfo.Freilaufend,
			};
			if (_kopf != null)
				gruppe.TabellenKopf = _kopf;
			if (_fuss != null)
				gruppe.FussBaustein = _fuss;

			// The "Proz" variable is added only when value protection is allowed. It holds the
			// whole-number percentage, or "nicht vereinbart" when that number is 0 or less.
			if (element.IstWertsicherungErlaubt())
			{
				gruppe.VariablenListe.Add(
					(element.getWertsicherungGanzzahl() > 0) ? new BT_DruckVarWert("Proz", element.getWertsicherungGanzzahl().ToString()) : new BT_DruckVarWert("Proz", "nicht vereinbart")
					);
			}
			// Which rows are removed depends only on the percentage, not on
			// IstWertsicherungErlaubt. A positive value removes row 2; otherwise rows 3 and 1 are
			// removed.
			if (element.getWertsicherungGanzzahl() > 0)
			{
				gruppe.AddDeleteZeile(2, 1);
			}
			else
			{
				gruppe.AddDeleteZeile(3, 1);
				gruppe.AddDeleteZeile(1, 1);
			}

			// Column 1 is removed in every case.
			gruppe.AddDeleteSpalte(1, 1);

			m_variantenListe.Add(gruppe);
		}

		#endregion

		#region Bestandsgruppe

		// Baustein Gruppenvertrag
		public void btBestandsgruppe(BT_Produkt _prod, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
		{
			// Non-smoker tariffs get no block from this method.
			BT_Elementarprodukt element = _prod.GetHauptVersicherung();

			if (element.IstNichtrauchertarif())
				return;

			BT_DruckInfoErweitert gruppe = new BT_DruckInfoErweitert("AV_Besta1")
			{
				VariantenNrInReport = 230,
				Abstand = BT_BausteinAbstand.Kleinschreibung,
				ZusatzInfo = BT_BausteinZusatzInfo.Freilaufend,
				ErsterBausteinInGruppe = true,
				AnGruppeAnhaengen = true
			};
			// Kopf und Fuss für Bestandsgruppe
			if (_kopf != null)
				gruppe.TabellenKopf = _kopf;
			if (_fuss != null)
				gruppe.FussBaustein = _fuss;

			// Row 1 is removed when the product has any additional insurance, and row 2 when it
			// has none.
			if (_prod.GetZusatzVersicherungen().Count() > 0)
			{
				gruppe.AddDeleteZeile(1, 1);
			}
			else
			{
				gruppe.AddDeleteZeile(2, 1);
			}

			m_variantenListe.Add(gruppe);

			List<String> beguenstigte = null;
			List<String> bgs = null;
			// Fills two lists that are read by position: bgs drives the loop, and beguenstigte
			// supplies the label at the same index.
			erstelleBestandsgruppenTabelle(out beguenstigte, out bgs, _prod);

			int zIndex = 0;
			string strBeguenstigter = null;
			foreach (string str in bgs)
			{
				// String str auf zwei kleinere Strings aufteilen, getrennt be \n
				string s = str;
				string strZusatztext = str;
				// Splits at the first newline: the part before it goes to Txt1 and the rest to
				// Txt2. Example: "A\nB" gives posNewLine 1, s "A" and additional text "B". Without
				// a newline the additional text is empty.
				int posNewLine = s.IndexOf('\n');
				if (posNewLine != s.Length && posNewLine != -1)
				{
					s = s.Remove(posNewLine, s.Length - posNewLine);
					strZusatztext = strZusatztext.Remove(0, posNewLine + 1);
				}
				else
					strZusatztext = "";

				// If beguenstigte is shorter than bgs, the remaining rows get an empty label.
				if (beguenstigte.Count > zIndex)
				{
					strBeguenstigter = beguenstigte.ElementAt(zIndex);
				}
				else
				{
					strBeguenstigter = "";
				}


				// A colon is appended only when the label contains none anywhere. Example:
				// "Ehegatte" becomes "Ehegatte:" and an empty label becomes ":".
				if (strBeguenstigter.IndexOf(':') == -1)
					strBeguenstigter += ":";


				BT_DruckInfoErweitert gruppe1 = new BT_DruckInfoErweitert("AV_Besta2")
				{
					VariantenNrInReport = 231,
					Abstand = BT_BausteinAbstand.LeerzeileStandardZeile,
					AnGruppeAnhaengen = true
				};
				if (_kopf != null)
					gruppe1.TabellenKopf = _kopf;
				BT_DruckInfoErweitert gruppe2 = new BT_DruckInfoErweitert("AV_Besta3")
				{
					VariantenNrInReport = 232,
					Abstand = BT_BausteinAbstand.LeerzeileStandardZeile,
					AnGruppeAnhaengen = true
				};
				if (_kopf != null)
					gruppe2.TabellenKopf = _kopf;



				// Only the first row differs: for a Kapitalisierungstarif its VSArt is left empty.
				// Every other row prints the label.
				if (zIndex == 0)
				{
					if (element.IstKapitalisierungstarif())
					{
						gruppe1.VariablenListe.Add(new BT_DruckVarWert("VSArt", ""));
					}
					else
					{
						gruppe1.VariablenListe.Add(new BT_DruckVarWert("VSArt", strBeguenstigter));
					}
					gruppe1.VariablenListe.Add(new BT_DruckVarWert("Txt1", s));
					m_variantenListe.Add(gruppe1);
				}
				else
				{
					gruppe1.VariablenListe.Add(new BT_DruckVarWert("VSArt", strBeguenstigter));
					gruppe1.VariablenListe.Add(new BT_DruckVarWert("Txt1", s));
					m_variantenListe.Add(gruppe1);
				}
				// The Txt2 row is added only when the text after the newline is not blank, while
				// the Txt1 row is always added. Neither row block receives the footer.
				if (!string.IsNullOrWhiteSpace(strZusatztext))
				{
					gruppe2.VariablenListe.Add(new BT_DruckVarWert("Txt2", strZusatztext));
					m_variantenListe.Add(gruppe2);
				}
				zIndex++;

			}
			// The closing block is added even when bgs is empty, so the group then holds only the
			// opening and closing blocks.
			gruppe = new BT_DruckInfoErweitert("AV_Besta4")
			{
				VariantenNrInReport = 233,
				Abstand = BT_BausteinAbstand.LeerzeileStandardZeile,
				AnGruppeAnhaengen = true,
				LetzterBausteinInGruppe = true
			};
			if (_kopf != null)
				gruppe.TabellenKopf = _kopf;
			if (_fuss != null)
				gruppe.FussBaustein = _fuss;

			m_variantenListe.Add(gruppe);

		}

		#endregion

		#region Hinweise VVG

		// Baustein Hinweise
		public void btHinweise(BT_Produkt _prod, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
		{
			// Works from a template of rows counted by zeilenAnzahl. Each removed row lowers the
			// count, and the block is added only if more than two rows remain. Rows are checked
			// from 22 down to 2, and variables are collected in a separate list.
			BT_Elementarprodukt element = _prod.GetHauptVersicherung();
			BT_DruckInfoErweitert gruppe = new BT_DruckInfoErweitert("AV_Hinwei")
			{
				VariantenNrInReport = 240,
				Abstand = BT_BausteinAbstand.Kleinschreibung,
				ZusatzInfo = BT_BausteinZusatzInfo.Freilaufend,
			};
			if (_kopf != null)
				gruppe.TabellenKopf = _kopf;
			if (_fuss != null)
				gruppe.FussBaustein = _fuss;
			List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert>();
			int zeilenAnzahl = 23;

			// Column 2 is removed in every case.
			gruppe.AddDeleteSpalte(2, 1);

			// 22
			if (!element.IstInvestmentorientierteRente_R() || element.IstDoppelInvestSofortRente())
			{
				gruppe.AddDeleteZeile(22, 1);
				zeilenAnzahl--;
			}
			BT_ArbeitskraftAbsicherung buz = null;
			// buz is the first non-null result of the four BUZ getters for the insured person. If
			// all are null, it is the main element itself for Ibu, Sbu or Sgu products, and
			// otherwise stays null.
			BT_Person vp = _prod.GetVersichertePersonHV(base.PartnerListe);
			if (_prod.GetBuzRenteR(vp) != null)
			{
				buz = _prod.GetBuzRenteR(vp);
			}
			else if (_prod.GetBuzRenteRa(vp) != null)
			{
				buz = _prod.GetBuzRenteRa(vp);
			}
			else if (_prod.GetBuzRenteRd(vp) != null)
			{
				buz = _prod.GetBuzRenteRd(vp);
			}
			else if (_prod.GetBuzRenteRR(vp) != null)
			{
				buz = _prod.GetBuzRenteRR(vp);
			}
			else if (_prod.IstIbu() || _prod.IstSbu() || element.IstSgu())
			{
				buz = element as BT_ArbeitskraftAbsicherung;
			}

			// 21
			// wenn rr bzw. ra mit trixi angeboten wird, 1. nachfrage trixi
			if (buz == null || buz.TrixiJN != true)
			{
				// Row 21 stays only when a buz was found and its TrixiJN is true; a null TrixiJN
				// counts as not true.
				gruppe.AddDeleteZeile(21, 1);
				zeilenAnzahl--;
			}

			// 20
			// wenn sh_buz -> wechseloption wird zu 2. nachfrage verwendet

			if (_prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(_buz => _buz.Wechseloption == true) == null)
			{
				// Row 20 stays when any elementary product of type BT_ArbeitskraftAbsicherung has
				// Wechseloption set to true.
				gruppe.AddDeleteZeile(20, 1);
				zeilenAnzahl--;
			}

			// 19
			if (base.VersicherungsNehmer != null && base.VersicherungsNehmer.Anschrift != null)
			{
				// Row 19 stays only when the postcode-and-place text contains "A-". A missing
				// policyholder or address removes it as well.
				string land = base.VersicherungsNehmer.LKZ_PLZMitOrt();
				if (land == null || land.Contains("A-") == false)
				{
					gruppe.AddDeleteZeile(19, 1);
					zeilenAnzahl--;
				}
			}
			else
			{
				gruppe.AddDeleteZeile(19, 1);
				zeilenAnzahl--;
			}

			// 18
			gruppe.AddDeleteZeile(18, 1);
			// Rows 18 and 15 are removed in every case, so the count always drops for them.
			zeilenAnzahl--;

			// 17
			// bei rr, ra, rd, rk wird Schülerklausel verwendet
			if (_prod.RraRdRrJn(vp))
			{
				// Row 17 stays only when RraRdRrJn is true, the buz reports a pupil or student,
				// and the four-digit tariff ending is below 2900.
				if (buz.IstSchuelerOderStudentBU(vp))
				{
					if (TarifEndung(element, 4) >= 2900)
					{
						gruppe.AddDeleteZeile(17, 1);
						zeilenAnzahl--;
					}
				}
				else
				{
					gruppe.AddDeleteZeile(17, 1);
					zeilenAnzahl--;
				}
			}
			else
			{
				gruppe.AddDeleteZeile(17, 1);
				zeilenAnzahl--;
			}


			// 16
			// nur sbu und ibu haben schülerklausel
			BT_ArbeitskraftAbsicherung buz1 = element as BT_ArbeitskraftAbsicherung;
			// Row 16 stays only when the ending is below 2900, the main element is Ibu or Sbu, and
			// it casts to BT_ArbeitskraftAbsicherung with the pupil/student check true. Example:
			// an Sbu with ending 2899 and a student keeps the row; ending 2900 removes it.
			if (TarifEndung(element, 4) >= 2900)
			{
				gruppe.AddDeleteZeile(16, 1);
				zeilenAnzahl--;
			}
			else if (element.IstIbu() == false && element.IstSbu() == false)
			{
				gruppe.AddDeleteZeile(16, 1);
				zeilenAnzahl--;
			}
			else if (buz1 == null || buz1.IstSchuelerOderStudentBU(vp) == false)
			{
				gruppe.AddDeleteZeile(16, 1);
				zeilenAnzahl--;
			}

			// 15
			gruppe.AddDeleteZeile(15, 1);
			zeilenAnzahl--;

			// 14
			if (element.IstZulagenRente() && element.HatSicherungskonzept())
			{
				// GarFName goes into variablen, which replaces the block's variables at the end.
				variablen.Add(new BT_DruckVarWert("GarFName", BT_GarantiefondsInfo.GetDrucktext(element)));
			}
			else
			{
				gruppe.AddDeleteZeile(14, 1);
				zeilenAnzahl--;
			}

			// 13
			if (element.IstN() && TarifEndung(element, 2) == 10 && !element.HatInvestBonus())
			{

			}
			else
			{
				// Row 13 stays only for IstN with a two-digit tariff ending of 10 and no invest
				// bonus; the empty branch above is what keeps it.
				gruppe.AddDeleteZeile(13, 1);
				zeilenAnzahl--;
			}

			// 12
			if (_prod.Variante == BT_EnumVarianteErweitert.Honorartarife_H)
			{
				// "Modell" is added in every case, with the longer text only for the
				// Honorartarife_H variant.
				variablen.Add(new BT_DruckVarWert("Modell", "Modell und § 6 der Besonderen Bedingungen für Vermögensverwaltete Portfolios bei der Fondsgebundenen Rentenversicherung."));
			}
			else
			{
				variablen.Add(new BT_DruckVarWert("Modell", "Modell."));
			}
			
			// The fondsInfo built here is shared by the life-cycle check and the AAA check below.
			BT_FondsInfo fondsInfo = new BT_FondsInfo(_prod, base.AktuellerBenutzer);
			if (BT_AblaufmanagementInfo.LifeCycleErlaubt(_prod, fondsInfo, base.AktuellerBenutzer))
			{
				if (!element.IstLifeCycleModell())
				{
					// Rows 12, 11 and 10 follow the same rule: a row stays only when its option is
					// allowed and also chosen on the main element.
					gruppe.AddDeleteZeile(12, 1);
					zeilenAnzahl--;
				}
			}
			else
			{
				gruppe.AddDeleteZeile(12, 1);
				zeilenAnzahl--;
			}

			// 11
			if (BT_AblaufmanagementInfo.IstAAAManagementErlaubt(element, fondsInfo))
			{
				if (!element.IstAaaManagement())
				{
					gruppe.AddDeleteZeile(11, 1);
					zeilenAnzahl--;
				}
			}
			else
			{
				gruppe.AddDeleteZeile(11, 1);
				zeilenAnzahl--;
			}

			// 10
			if (BT_LebenBasis.RebalancingErlaubt(_prod))
			{
				if (!element.IstRebalancing())
				{
					gruppe.AddDeleteZeile(10, 1);
					zeilenAnzahl--;
				}
			}
			else
			{
				gruppe.AddDeleteZeile(10, 1);
				zeilenAnzahl--;
			}

			// 09
			if (GruppenTarif(_prod) == false)
			{
				gruppe.AddDeleteZeile(9, 1);
				zeilenAnzahl--;
			}
			else
			{
				// An empty "Txt" variable is supplied only when row 9 is kept.
				variablen.Add(new BT_DruckVarWert("Txt", ""));
			}

			// 08
			// sbu mit schülerklausel 2.1, zeiten von 2 monaten bzw von 3 monaten
			if (_prod.IstSbuP() == true && TarifEndung(element, 4) >= 2900 && TarifEndung(element, 4) <= 2999)
			{

			}
			else
			{
				// Removes seven rows starting at row 2, and the count drops by the same 7. These
				// rows stay only for IstSbuP with a tariff ending from 2900 to 2999 inclusive.
				gruppe.AddDeleteZeile(2, 7);
				zeilenAnzahl -= 7;
			}


			// Assigning the list replaces whatever VariablenListe held, so variables for this
			// block must be added to variablen.
			gruppe.VariablenListe = variablen;
			// Example: if every optional row is removed, rows 22 to 9 take 14 and the seven-row
			// removal takes 7, so 23 − 21 = 2 and the block is not added.
			if (zeilenAnzahl > 2)
			{
				m_variantenListe.Add(gruppe);
			}
		}

		#endregion
	}
}
