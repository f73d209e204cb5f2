/*
 * Assembles the print layout of an offer document by appending text blocks to the shared ordered
 * list m_variantenListe. Each block is a BT_DruckInfo made of a block key, a report variant
 * number, spacing and optional variables. Some blocks also register table-of-contents entries in
 * m_inhaltsverzeichnis. The three public methods cover offer pages 1–5, the value-development page
 * 6 and the explanation page 7. They read the shared fields _hvProd, _elProdHv, insuredPerson and
 * TAA and hand many blocks to helper methods, so blocks enter the list in the order of the calls.
 * The private helpers each decide whether, and in which variant, a 0_B block is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis
	{
		#region IBU / SBU / IBA

		/// <summary>
		/// Appends 0_B0.1 (variant 49) or nothing, and adds at most one block.
		/// </summary>
		void AnhaengenBaustein_BT000_B0(BT_Produkt _prod)
		{
			_prod.GetHauptVersicherung();
			{
				// The test reads the shared field _hvProd, not the _prod parameter.
				if (_hvProd.HatZuzahlungen() == false)
				{
					return;
				}

				BT_DruckInfo Baustein = new BT_DruckInfo("0_B0.1") { VariantenNrInReport = 49, Abstand = BT_BausteinAbstand.Um1Gekuerzt };
				m_variantenListe.Add(Baustein);
			}
		}

		/// <summary>
		/// Appends 0_B3.1 (variant 70) only when AnspruchAufBewertungsreservenJn(_prod) returns
		/// true; otherwise the list stays unchanged.
		/// </summary>
		void AnhaengenBaustein_BT000_B3(BT_Produkt _prod)
		{
			_prod.GetHauptVersicherung();
			if (AnspruchAufBewertungsreservenJn(_prod) == false )
			{
				return;
			}


			BT_DruckInfo Baustein = new BT_DruckInfo("0_B3.1") { VariantenNrInReport = 70, Abstand = BT_BausteinAbstand.Um1Gekuerzt };
			m_variantenListe.Add(Baustein);
		}	
		
		/// <summary>
		/// Chooses at most one of three 0_B0c variants, and only for a main insurance that is both
		/// a Vorteilsrente and fund-linked. The chosen variant gets fund-share percentages for four
		/// scenarios; any other product adds nothing.
		/// </summary>
		void AnhaengenBaustein_BT000_B0c(BT_Produkt _prod)
		{
			BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

			Boolean AuslegungAnsammlung = false;

			// Becomes true if any rider uses Ansammlung_00 as surplus use before benefit; with no
			// riders it stays false.
			foreach (BT_Elementarprodukt el in _prod.GetZusatzVersicherungen())
			{
				if (el.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
				{
					AuslegungAnsammlung = true;
				}
			}

			BT_DruckInfo baustein = null;
			bool IstZulagenRente = hv.IstZulagenRente();
			bool HatSicherungskonzept = hv.HatSicherungskonzept();
			bool IstTeildynamischeBonusrente_I = hv.IstTeildynamischeBonusrente_I();
			int ZusatzVersicherungenCount = _prod.GetZusatzVersicherungen().Count;
			// The branches are tested in order and the first match wins. Example: not
			// Zulagenrente, not TeildynamischeBonusrente_I, no Sicherungskonzept, one rider with
			// Ansammlung, monthly payment. The first branch fails because the product is neither
			// teildynamisch nor annual, and the second holds, giving 0_B0c.2.
			if (hv.IstVorteilsRente() && hv.IstFondsgebunden())
			{
				// Variant .4 (63) needs no Zulagenrente, a rider with accumulation, and either
				// TeildynamischeBonusrente_I or annual payment.
				if (((!hv.IstZulagenRente() && hv.IstTeildynamischeBonusrente_I()) && AuslegungAnsammlung) ||
					((!hv.IstZulagenRente() && AuslegungAnsammlung) && hv.GetZahlweise() == BT_ST_Zahlungsweise.Jaehrlich_1))
				{
					baustein = new BT_DruckInfo("0_B0c.4")
					{
						VariantenNrInReport = 63,
						Abstand = BT_BausteinAbstand.Um1Gekuerzt
					};
				}
				else if (((!hv.IstTeildynamischeBonusrente_I() && !hv.HatSicherungskonzept()) && AuslegungAnsammlung) &&
						 hv.GetZahlweise() != BT_ST_Zahlungsweise.Jaehrlich_1)
				{
					// Reached only when variant .4 did not match; also requires a non-annual
					// payment mode, so an annual product with accumulation never lands here.
					baustein = new BT_DruckInfo("0_B0c.2")
					{
						VariantenNrInReport = 61,
						Abstand = BT_BausteinAbstand.Um1Gekuerzt
					};
				}
				else if (!IstZulagenRente &&
						 (HatSicherungskonzept || (!HatSicherungskonzept && IstTeildynamischeBonusrente_I)))
				{
					// The enclosing branch needs no Zulagenrente and either a Sicherungskonzept or
					// TeildynamischeBonusrente_I. By precedence this test is (count > 0 &&
					// !AuslegungAnsammlung) || count == 0. Since AuslegungAnsammlung can only be
					// true with riders, it holds exactly when no rider uses accumulation;
					// otherwise baustein stays null.
					if (ZusatzVersicherungenCount > 0 && !AuslegungAnsammlung || ZusatzVersicherungenCount == 0)
					{
						baustein = new BT_DruckInfo("0_B0c.3")
						{
							VariantenNrInReport = 62,
							Abstand = BT_BausteinAbstand.Um1Gekuerzt
						};
					}
				}
			}

			// Only a chosen variant gets variables: Proz1 to Proz4 are ProzentsatzFondsanteile for
			// the scenarios Keine, Niedrig, Plus and Minus, and Stand takes _mStandUeberschuss.
			if (baustein != null)
			{
				baustein.VariablenListe.Add(new BT_DruckVarWert("Proz3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Plus)));
				baustein.VariablenListe.Add(new BT_DruckVarWert("Proz4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Minus)));
				baustein.VariablenListe.Add(new BT_DruckVarWert("Stand", _mStandUeberschuss));
				baustein.VariablenListe.Add(new BT_DruckVarWert("Proz1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Keine)));
				baustein.VariablenListe.Add(new BT_DruckVarWert("Proz2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Niedrig)));
				m_variantenListe.Add(baustein);
			}
		}

		/// <summary>
		/// Always appends exactly one block: 0_B0d.1 (variant 80) for a fund-linked main insurance
		/// or one with InvestBonus, and 0_B0d.2 (variant 81) for all others.
		/// </summary>
		void AnhaengenBaustein_BT000_B0d(BT_Produkt _prod)
		{
			BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

			BT_DruckInfo baustein = null;

			if (hv.IstFondsgebunden() || hv.HatInvestBonus())
			{
				baustein = new BT_DruckInfo("0_B0d.1")
				{
					VariantenNrInReport = 80,
					Abstand = BT_BausteinAbstand.Um1Gekuerzt
				};
			}
			else
			{
				baustein = new BT_DruckInfo("0_B0d.2")
				{
					VariantenNrInReport = 81,
					Abstand = BT_BausteinAbstand.Um1Gekuerzt
				};
			}

			m_variantenListe.Add(baustein);
		}

		void AnhaengenBaustein_BT000_B0e(BT_Produkt _prod)
		{
			BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

			BT_DruckInfo baustein = null;

			// && binds tighter than ||, so a fund-linked product qualifies only with
			// Sicherungskonzept, while DaxRente and conventional products qualify on their own. In
			// every case the block 0_B0e.1 (85) also needs DynamikHochrechung to be false.
			if ((hv.IstFondsgebunden() && hv.HatSicherungskonzept() || (hv.IstDaxRente() || hv.IstKonventionell())))
			{
				if (!hv.DynamikHochrechung())
				{
					baustein = new BT_DruckInfo("0_B0e.1")
					{
						VariantenNrInReport = 85,
						Abstand = BT_BausteinAbstand.Um1Gekuerzt
					};

					m_variantenListe.Add(baustein);
				}
			}
		}

		/// <summary>
		/// Builds offer pages 1 to 5. It adds the address and person blocks, then the main tariff
		/// block with its variables, then the product-specific and rider blocks, and finally the
		/// closing blocks.
		/// </summary>
		public void angebotsSeiteIBU_SBU_IBA()
		{
			// Null when the main elementary product is not a BT_ArbeitskraftAbsicherung; the
			// A.BU.4.1 and A.BU.5.1 blocks below are then skipped.
			var _elProdHvArbeitskraftAbsicherung = _elProdHv as BT_ArbeitskraftAbsicherung;

			#region Seite 1
			// Name, Anrede,
			if (_hvProd.BAV != null)
			{
				// Within a contract that carries BAV data, an Unterstuetzungskasse addresses the
				// policyholder. Any other case addresses the first employer TAA returns for the
				// insured person, which is null if there is none.
				if (_hvProd.IstUnterstuetzungskasse())
				{
					AnhaengenBausteinBT000_A006(VersicherungsNehmer, false, false);
				}
				else
				{
					BT_Partner PartnerSBV;
					PartnerSBV = TAA.GetArbeitgeber(insuredPerson.PartnerID).FirstOrDefault();

					AnhaengenBausteinBT000_A006(PartnerSBV, false, true);
				}
			}
			else
			{
				// Without BAV data the policyholder is addressed with the first flag set.
				AnhaengenBausteinBT000_A006(VersicherungsNehmer, true, false);
			}

			if (insuredPerson != null)
			{
				AnhaengenBausteinBT000_A010(insuredPerson, "Versicherte Person");
			}

			if (insuredPerson != null)
			{
				AnhaengenBaustein_ABu2(_hvProd, insuredPerson);
			}
			AnhaengenBausteinBT000_A007("", false, false, false);

			// SGU gets BT005A5.1 (1530). An SBU that is Premium or Comfort and for which
			// IstSchuelerOderStudentBU(insuredPerson) is false gets BT005A5.3 (1534). Every other
			// product gets BT005A5.2 (1533).
			var baustein = _elProdHv.IstSgu()
				? new BT_DruckInfo("BT005A5.1") { VariantenNrInReport = 1530, Abstand = BT_BausteinAbstand.Um1Gekuerzt }
				: _elProdHv.IstSbu() && (_elProdHv.IstPremiumBU() || _elProdHv.IstComfortBU())
				  && _elProdHv.IstSchuelerOderStudentBU(insuredPerson) == false
					? new BT_DruckInfo("BT005A5.3") { VariantenNrInReport = 1534, Abstand = BT_BausteinAbstand.Um1Gekuerzt }
					: new BT_DruckInfo("BT005A5.2") { VariantenNrInReport = 1533, Abstand = BT_BausteinAbstand.Um1Gekuerzt };

			// Missing begin or end dates print as <nicht vorhanden>. The guaranteed pension is
			// requested for monthly payment mode and printed with N2 and EUR.
			var variablenListe = new List<BT_DruckVarWert> {
				new BT_DruckVarWert("BT005_Z1", HVTarifBez(_hvProd)),
				new BT_DruckVarWert("Eintrittsalter", BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + "  Jahre"),
				new BT_DruckVarWert("VBeginn", _elProdHv.Beginn_DateTime == null ? "<nicht vorhanden>" : _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")),
				new BT_DruckVarWert("VEnde", _elProdHv.Ablauf_DateTime == null ? "<nicht vorhanden>" : _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")),
				new BT_DruckVarWert("BT000_Z2", SummentextBt000Z2(_hvProd)),
				new BT_DruckVarWert(
					"MonatlicheRente", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR")
			 };

			String berufsgruppe = _elProdHv.GetBerufsgruppe();
			String erg = LiefereVariableBT000_BU_Z17_ScoringSchlüssel(insuredPerson);

			// The scoring key is added only if it is non-blank and ScoringFragenAndrucken allows
			// it, and it goes on its own line after an existing group text. Example: group "X"
			// with key "K" gives "X\nK", while an empty group gives just "K".
			if (!String.IsNullOrWhiteSpace(erg) && ScoringFragenAndrucken(_hvProd))
			{
				if (!String.IsNullOrWhiteSpace(berufsgruppe))
					berufsgruppe += "\n";

				berufsgruppe += erg;
			}

			variablenListe.Add(new BT_DruckVarWert("Berufsgruppe", berufsgruppe));
			variablenListe.Add(new BT_DruckVarWert("VDauer", "bis Endalter " + _elProdHv.Endalter));

			variablenListe.Add(new BT_DruckVarWert("BT000_BU.Z3", LiefereTextVariableBT000_BU_Z3(_elProdHv as BT_ArbeitskraftAbsicherung)));
			if (UeberschussVerwendungVorLeistung(_elProdHv) == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
			{
				variablenListe.Add(new BT_DruckVarWert("BT005_Z3", LiefereTextVariableBt005_Z3(_elProdHv)));

				// Picks the net payable premium (Nettobeitrag_ZuZahlender_02) whose payment mode
				// matches the product's. If none exists or its amount is null, <kein Beitrag> is
				// printed.
				BT_Beitrag by = _elProdHv.Beitrag.FirstOrDefault(beitr => beitr.Zahlungsweise == _hvProd.GetZahlweise() && beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
				if (by != null && by.Betrag != null)
				{
					variablenListe.Add(new BT_DruckVarWert("Beitrag3", by.Betrag.Value.ToString("N2") + " EUR"));
				}
				else
				{
					variablenListe.Add(new BT_DruckVarWert("Beitrag3", "<kein Beitrag>"));
				}
			}
			else
			{
				// Both keys are still added, as empty strings, when the surplus is not offset
				// against premiums.
				variablenListe.Add(new BT_DruckVarWert("BT005_Z3", ""));
				variablenListe.Add(new BT_DruckVarWert("Beitrag3", ""));
			}

			List<BT_VersicherungssummeOderLeistung> v = _elProdHv.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
			// Uses only the first guaranteed-pension entry and its first guaranteed increase,
			// printed with one decimal. A missing entry or a null value prints "keine".
			if (v != null && v.Count > 0 && v[0].GarantierteErhoehung.Count > 0)
			{
				if (v[0].GarantierteErhoehung[0].Wert != null)
				{
					variablenListe.Add(new BT_DruckVarWert("GarRentenSteigerung", v[0].GarantierteErhoehung[0].Wert.Value.ToString("N1") + " %"));
				}
				else
				{
					variablenListe.Add(new BT_DruckVarWert("GarRentenSteigerung", "keine"));
				}
			}
			else
			{
				variablenListe.Add(new BT_DruckVarWert("GarRentenSteigerung", "keine"));
			}

			if (_hvProd.Beitrag.Count > 0)
			{
				BT_Beitrag beit = _hvProd.Beitrag[0];
				// The payment end is the insurance start plus the first premium's duration, with
				// null parts counted as 0. Example: 30 years and 6 months give the start date
				// shifted by that much, followed by the insured person's age at that date.
				DateTime bDate = _elProdHv.Beginn_DateTime.Value.AddYears(beit.Dauer.LaufzeitJahre ?? 0).AddMonths(beit.Dauer.LaufzeitMonate ?? 0);

				variablenListe.Add(new BT_DruckVarWert("BDauer", "bis " + bDate.ToString("dd.MM.yyyy") + "/\nEndalter " + insuredPerson.Lebensalter(bDate)));
				variablenListe.Add(_elProdHv.GewuenschteZahlungsweise != null
					? new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_elProdHv.GewuenschteZahlungsweise))
					: new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!"));

				// The total premium uses GesamtbeitragGemaessInkl_01 for the product's payment
				// mode, read from _elProdHv even though the branch is chosen by _hvProd.Beitrag.
				BT_Beitrag beitrag = _elProdHv.Beitrag.FirstOrDefault(beitr => (beitr.Zahlungsweise == _hvProd.GetZahlweise() && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01));
				if (beitrag != null && beitrag.Betrag != null)
				{
					variablenListe.Add(new BT_DruckVarWert("Beitrag", beitrag.Betrag.Value.ToString("N2") + " EUR"));
				}
				else
				{
					variablenListe.Add(new BT_DruckVarWert("Beitrag", "<kein Beitrag>"));
				}
			}
			else
			{
				variablenListe.Add(new BT_DruckVarWert("BDauer", "Keine BZD"));
				variablenListe.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
				variablenListe.Add(new BT_DruckVarWert("Beitrag", "Kein Beitrag?"));
			}

			// Replaces the block's variable list with the one built above before the block is
			// appended.
			baustein.VariablenListe = variablenListe;
			m_variantenListe.Add(baustein);
			#endregion

			#region Seite 2-4
			AnhaengenBausteinBT000_A18(_elProdHv, insuredPerson, false, false);

			if (_elProdHvArbeitskraftAbsicherung != null && _hvProd.HatSchuelerBU(PersonenListe)) 
			{
				baustein = new BT_DruckInfo("A.BU.4.1") { VariantenNrInReport = 5080, Abstand = BT_BausteinAbstand.Um1Gekuerzt };
				m_variantenListe.Add(baustein);
			}

			if (_elProdHvArbeitskraftAbsicherung != null && _elProdHvArbeitskraftAbsicherung.Hat2575ProzentKlausel()) 
			{
				baustein = new BT_DruckInfo("A.BU.5.1") { VariantenNrInReport = 5085, Abstand = BT_BausteinAbstand.Um1Gekuerzt };
				m_variantenListe.Add(baustein);
			}

			AnhaengenBausteinBT000_A16(_hvProd, insuredPerson);
			AnhaengenBausteinBT000_A17(_hvProd);

			// Records whether the rider heading A.ZVS0.1 is already in the list. It is passed by
			// reference, so each following rider method sees the current state and can change it.
			Boolean zvaaangehaengt = false;
			if (_hvProd.GetZusatzVersicherungen().Count > 0)
			{

				// The heading opens a group (ErsterBausteinInGruppe) and is attached to it
				// (AnGruppeAnhaengen).
				baustein = new BT_DruckInfo("A.ZVS0.1") { VariantenNrInReport = 4999, Abstand = BT_BausteinAbstand.Um2Gekuerzt, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
				m_variantenListe.Add(baustein);
				zvaaangehaengt = true;
			}

			AnhaengenBaustein_ABu3(_hvProd, insuredPerson, ref zvaaangehaengt);
			AnhaengenBaustein_ASh2(_hvProd, insuredPerson, ref zvaaangehaengt);
			AnhaengenBaustein_AShr2(_hvProd, insuredPerson, ref zvaaangehaengt);
			AnhaengenBaustein_ANESZ2(_hvProd, ref zvaaangehaengt);
			AnhaengenBausteinBT000AKV2(ref zvaaangehaengt, _hvProd, insuredPerson);

			// The accident rider block is added only when TAA returns an accident rider product.
			if (TAA.GetUnfallZusatzProdukt() != null)
			{
				AnhaengenBausteinBT000AU2(TAA.GetUnfallZusatzProdukt(), ref zvaaangehaengt, insuredPerson);
			}
			AnhaengenBausteinBT000_A29(_hvProd, _todProd);

			BT_DruckInfoErweitert baustein2 = new BT_DruckInfoErweitert("BT005A101")
			{
				VariantenNrInReport = 1540,
				Abstand = BT_BausteinAbstand.Um2Gekuerzt,
				ZusatzInfo = BT_BausteinZusatzInfo.Ausblenden_1_AbMonat_5
			};

			variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)) };

			// When PlusText is blank, AddDeleteZeile(1, 1) is registered on BT005A101 for that
			// empty text.
			if (String.IsNullOrWhiteSpace(PlusText(_elProdHv)))
			{
				baustein2.AddDeleteZeile(1, 1);
			}

			baustein2.ErsterBausteinInGruppe = true;
			baustein2.AnGruppeAnhaengen = true;

			baustein2.VariablenListe = variablenListe;
			m_variantenListe.Add(baustein2);


			#endregion Seite 2-4


			#region Seite 5

			AnhaengenBausteinBT005A3(_hvProd, true);

			//Formatierungsbaustein, nur sichtbar wenn bav
			if (_hvProd.IstBav())
			{
				// The ref list is local, so whatever AnhaengenBausteinC2F adds to it is dropped
				// after the call.
				List<BT_Inhaltsverzeichnis> inhV = new List<BT_Inhaltsverzeichnis>();
				AnhaengenBausteinC2F(_hvProd, ref inhV, true);
			}

			AnhaengenBausteinBT005A4(_hvProd, true);

			AnhaengenBaustein_AZvs1(_hvProd);

			AnhaengenBausteinBT000_A14(_hvProd);

			AnhaengenBausteinBT000AKV3();

			#endregion Seite 5
		}

		/// <summary>
		/// Builds page 6 from the value blocks, the death-benefit block with its table-of-contents
		/// entry, and the B-block helpers.
		/// </summary>
		public void verlaufsWerteSeiteIBU_SBU_IBA()
		{
			#region Seite 6
			#region 6   B1

			var sbAnsammlungszins = new StringBuilder();
			if (Ansammlungszins(false) != null)
			{
				sbAnsammlungszins.Append(Ansammlungszins(false).Value.ToString("N2"));
			}
			else
			{
				sbAnsammlungszins.Append("<nicht gegeben>");
			}

			var sbTeilAnsammlungszins = new StringBuilder();
			if (AnsammlungszinsTeildyn(false) != null)
			{
				sbTeilAnsammlungszins.Append(AnsammlungszinsTeildyn(false).Value.ToString("N2"));
			}
			else
			{
				sbTeilAnsammlungszins.Append("<nicht gegeben>");
			}
			AnhaengenBaustein_BT005_B1(_hvProd);

			#endregion 6 B1


			BT_DruckInfo baustein = null;

			// An SGU with interest-bearing accumulation gets 5_B2.2 (1051). An SGU with
			// InvestBonus gets 5_B2.1 (1050), as does a product that is neither SBU nor SGU. An
			// SBU main product without SGU gets no block.
			if (_elProdHv.IstSgu() && _elProdHv.HatVerzinslicheAnsammlung())
			{
				baustein = new BT_DruckInfo("5_B2.2") { VariantenNrInReport = 1051, BausteinAufNeuerSeite = true };
			}
			else if (_elProdHv.IstSgu() && _elProdHv.HatInvestBonus())
			{
				baustein = new BT_DruckInfo("5_B2.1") { VariantenNrInReport = 1050, BausteinAufNeuerSeite = true };
			}
			else if (!_hvProd.IstSbu() && !_elProdHv.IstSgu())
			{
				baustein = new BT_DruckInfo("5_B2.1") { VariantenNrInReport = 1050, BausteinAufNeuerSeite = true };
			}

			if (baustein != null)
			{
				List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)) };

				// The same entry object is stored on the block and in m_inhaltsverzeichnis.
				baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
				m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis);

				baustein.VariablenListe = variablenListe;
				m_variantenListe.Add(baustein);

				// AnhaengenBausteinBT000_B4 runs only when a death-benefit block was added.
				AnhaengenBausteinBT000_B4(_hvProd, ref m_inhaltsverzeichnis);
			}


			AnhaengenBaustein_BT005_B4(_hvProd);

			AnhaengenBaustein_BT005_B5(_hvProd);

			AnhaengenBausteinB1(_hvProd, insuredPerson, "");
			AnhaengenBausteinB2(_hvProd, ref m_inhaltsverzeichnis);
			AnhaengenBausteinB7(_hvProd, ref m_inhaltsverzeichnis);
			#endregion Seite 6
		}

		/// <summary>
		/// Builds page 7 from the surplus value blocks and blocks C3, C5 and C6. Each helper
		/// receives m_inhaltsverzeichnis by reference.
		/// </summary>
		public void erlaeuterungSeiteIBU_SBU_IBA()
		{
			#region Seite 7
			#region 7   C1,C2,C3,C4,C6
			//C2     Verlaufswerte zur Überschussbeteiligung
			AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);
			AnhaengenBausteineC3(_hvProd, ref m_inhaltsverzeichnis);

			AnhaengenBausteinC5(_elProdHv, ref m_inhaltsverzeichnis);

			// The flexibility block BT005C1.1 (1300) and its table-of-contents entry are added
			// only for an IBU outside bAV.
			if (_elProdHv.IstIbu() && !_hvProd.IstBav())
			{
				BT_DruckInfo baustein = new BT_DruckInfo("BT005C1.1") { VariantenNrInReport = 1300, Abstand = BT_BausteinAbstand.Um2Gekuerzt, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Finanzielle Flexibilität", EintragAnzeigen = true } };
				m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis);
				m_variantenListe.Add(baustein);
			}

			AnhaengenBausteinC6(_hvProd, ref m_inhaltsverzeichnis);

			#endregion 7 C1,C2,C3,C4,C6	
			#endregion 7
		}
		#endregion
	}
}
