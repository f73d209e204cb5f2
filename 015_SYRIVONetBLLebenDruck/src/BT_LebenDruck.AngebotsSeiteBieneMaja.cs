/*
 * Builds the content of one offer page for a combined contract. The contract has a main product
 * (_hvProd with its elementary product _elProdHv), an optional death-benefit product (_todProd
 * with _elProdTod), and optional health and accident riders reached through TAA. The single method
 * appends print blocks to the shared m_variantenListe, some directly and some through the
 * AnhaengenBaustein helpers. Each block is a BT_DruckInfo holding a block key, a report variant
 * number, spacing and grouping flags, and a list of named BT_DruckVarWert text values. Blocks are
 * appended one after another, so the order of the statements is the order of the entries in the
 * list. Whether TarifEndung(_elProdHv, 1) returns 6 decides which person is shown as the provider
 * and which as the child, and the IBU/SBU test decides which main block and closing blocks are
 * produced.
 */
#region usingStatements


using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis.Druck;

using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Druck;
using BT_Beitrag = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag;
using BT_Produktbaustein = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produktbaustein;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
using BT_EnumToString = SYRIVO.Net.BL.Basis.BT_EnumToString;
using BT_UmfangAusgabe = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_UmfangAusgabe;
using BT_EnumVersicherungssummeOderLeistungErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert;

	
#endregion


namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
	{
/// <summary>
/// Biene Maja Angebotsseite-Dokumenteninhalt
/// </summary>
		private void angebotsSeiteBieneMaja()
		{
         // person1 and person2 are set only in the else-if branch below, that is, when
         // TarifEndung(_elProdHv, 1) is not 6 and _todProd exists. In every other case they stay
         // null when the death-benefit section reads them later.
         BT_Person person1 = null;
         BT_Person person2 = null;
         BT_DruckInfo druckInfo;
         List<BT_DruckVarWert> cVarWerteListe;

         // The policyholder block is appended first, before any provider or child block, so it
         // leads this page's entries in m_variantenListe.
         AnhaengenBausteinBT000_A006(VersicherungsNehmer, true, false);

         // With ending 6, insuredPerson is labelled as the provider and mitversicherterPerson
         // later as the child. Otherwise the providers come from _todProd and insuredPerson is the
         // child. If the ending is not 6 and there is no _todProd, no provider block is added at
         // all.
         if (TarifEndung(_elProdHv, 1) == 6)
         {
            // The label block comes before the ABu2 block of the same person, so each person's
            // heading precedes its details.
            AnhaengenBausteinBT000_A010(insuredPerson, "Versicherter Versorger");

            AnhaengenBaustein_ABu2(_hvProd, insuredPerson);
         }
         else if (_todProd != null)
         {
            //1.VP ermitteln
            person1 = _todProd.GetVersichertePersonHV(PartnerListe.Cast<BT_Partner>());

            //2.VP ermitteln
            person2 = _todProd.GetMitVersichertePersonHV(PartnerListe.Cast<BT_Partner>());

            // person1 always gets a label and an ABu2 block for _todProd. person2 gets them only
            // when GetMitVersichertePersonHV returned a person.
            AnhaengenBausteinBT000_A010(person1, "1. Versorger (1. VP)");

            AnhaengenBaustein_ABu2(_todProd, person1);

            if (person2 != null)
            {
               AnhaengenBausteinBT000_A010(person2, "2. Versorger (2. VP)");

               AnhaengenBaustein_ABu2(_todProd, person2);

            }
         }

         // The ending-6 test is repeated to pick the child: mitversicherterPerson with ending 6,
         // insuredPerson otherwise. A null child adds no block and causes no error here.
         if (TarifEndung(_elProdHv, 1) == 6)
         {
            if (mitversicherterPerson != null)
            {
               AnhaengenBausteinBT000_A010(mitversicherterPerson, "Versichertes Kind");
            }
         }
         else
         {
            if (insuredPerson != null)
            {
               AnhaengenBausteinBT000_A010(insuredPerson, "Versichertes Kind");
            }
         }

         // The child's ABu2 block, built on _hvProd, follows the child's label block. It uses the
         // same person choice and the same null guard as the test above.
         if (TarifEndung(_elProdHv, 1) == 6)
         {
            if (mitversicherterPerson != null)
            {
               AnhaengenBaustein_ABu2(_hvProd, mitversicherterPerson);
            }
         }
         else
         {
            if (insuredPerson != null)
            {
               AnhaengenBaustein_ABu2(_hvProd, insuredPerson);
            }
         }


         //Liefere Textvariablen Bt000_Z48**********************************************
         AnhaengenBausteinBT000_A007(BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(_hvProd, TAA), false, false, false);


         // IBU and SBU main products get the single block 7_A5.5 (variant 1744) with pension and
         // premium fields. Every other main product gets one of three 7_A5.x blocks chosen further
         // down, with a longer set of fields. Exactly one of the two branches adds a main block.
         if (_elProdHv.IstIbu() || _elProdHv.IstSbu())
         {
            druckInfo = new BT_DruckInfo("7_A5.5");

            druckInfo.VariantenNrInReport = 1744;

            druckInfo.Abstand = BT_BausteinAbstand.Gross;

            // Missing start or end dates print a placeholder instead of a date. MonatlicheRente is
            // the guaranteed pension asked for in the monthly payment mode, formatted N2 with "
            // EUR".
            cVarWerteListe = new List<BT_DruckVarWert>
            {
               new BT_DruckVarWert("Tarifbezeichnung",  _elProdHv.Bezeichnung),
               new BT_DruckVarWert("Berufsgruppe", _elProdHv.GetBerufsgruppe()),
               new BT_DruckVarWert("Eintrittsalter", BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson).ToString()),
               _elProdHv.Beginn_DateTime == null
                  ? new BT_DruckVarWert("VBeginn", "<nicht vorhanden>")
                  : new BT_DruckVarWert("VBeginn",  _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")),
               _elProdHv.Ablauf_DateTime == null
                  ? new BT_DruckVarWert("VEnde", "<nicht vorhanden>")
                  : new BT_DruckVarWert("VEnde",  _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")),
               new BT_DruckVarWert("VDauer", "bis Endalter " + _elProdHv.Endalter),
               new BT_DruckVarWert("MonatlicheRente", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
               BT_ST_Zahlungsweise.monatlichErgaenzend_05).ToString("N2") + " EUR"),
            };



            // When premium entries exist, the total premium (GesamtbeitragGemaessInkl_01) in the
            // main product's GetZahlweise() mode is looked up. beitrag can still be null if no
            // entry matches, and each field below handles that case on its own.
            if (_elProdHv.Beitrag.Count > 0)
            {
               BT_Beitrag beitrag =
                  _elProdHv.Beitrag.FirstOrDefault(
                     beitr =>
                     beitr.Zahlungsweise == _hvProd.GetZahlweise() &&
                     beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                     );

               // BDauer is the end of premium payment: Beginn_DateTime plus the premium's
               // LaufzeitJahre and then LaufzeitMonate, with null parts counting as 0. The insured
               // person's age at that date follows after a line break. Example: 20 years and 6
               // months gives the date 20.5 years after the start, followed by the age on that
               // day. No matching premium gives "Keine BZD", and a missing start date gives the
               // placeholder.
               cVarWerteListe.Add(beitrag == null ? new BT_DruckVarWert("BDauer", "Keine BZD") :
                  _elProdHv.Beginn_DateTime == null ? new BT_DruckVarWert("BDauer", "<nicht vorhanden>") : new BT_DruckVarWert("BDauer",
                  "bis " + _elProdHv.Beginn_DateTime.Value.AddYears(beitrag.Dauer.LaufzeitJahre == null ? 0 : (int) beitrag.Dauer.LaufzeitJahre)
                  .AddMonths(beitrag.Dauer.LaufzeitMonate == null ? 0 : (int) beitrag.Dauer.LaufzeitMonate)
                  .ToString("dd.MM.yyyy") + "/\nEndalter " + insuredPerson.Lebensalter(_elProdHv.Beginn_DateTime.Value.AddYears(
                     beitrag.Dauer.LaufzeitJahre == null ? 0 : (int) beitrag.Dauer.LaufzeitJahre)
                     .AddMonths(beitrag.Dauer.LaufzeitMonate == null ? 0 : (int) beitrag.Dauer.LaufzeitMonate)
                  )));

               // Only a null GewuenschteZahlungsweise produces the warning text. When it is set,
               // the printed text is built from GetZahlweise() through BT_EnumToString.Zahlweise.
               cVarWerteListe.Add((_elProdHv.GewuenschteZahlungsweise == null)
               ? new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!")
               : new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise())));

               // The amount is printed N2 with " EUR". A missing entry or a null Betrag gives
               // "<kein Beitrag>".
               cVarWerteListe.Add(beitrag == null || beitrag.Betrag == null
                              ? new BT_DruckVarWert("Beitrag", "<kein Beitrag>")
                              : new BT_DruckVarWert("Beitrag", beitrag.Betrag.Value.ToString("N2") + " EUR"));
            }
            else
            {
               // Without any premium entries, BDauer, BT000_Z8 and Beitrag still receive texts, so
               // the same three names are set in both branches.
               cVarWerteListe.Add(new BT_DruckVarWert("BDauer", "Keine BZD"));
               cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
               cVarWerteListe.Add(new BT_DruckVarWert("Beitrag", "Kein Beitrag?"));
            }
            // The variable list is attached before the block goes into m_variantenListe.
            // cVarWerteListe is reused for later blocks only by assigning it a new list.
            druckInfo.VariablenListe = cVarWerteListe;
            m_variantenListe.Add(druckInfo);
         }
         else
         {
            // The block for non-IBU/SBU products is chosen in this order: IstDaxRente first
            // (7_A5.6, 1745), then ending 6 (7_A5.1, 1740), else 7_A5.3 (1742). All three use
            // large spacing. A Dax pension with ending 6 therefore still gets 7_A5.6.
            if (_elProdHv.IstDaxRente())
            {
               druckInfo = new BT_DruckInfo("7_A5.6");

               druckInfo.VariantenNrInReport = 1745;

               druckInfo.Abstand = BT_BausteinAbstand.Gross;
            }
            else
            {
               if (TarifEndung(_elProdHv, 1) == 6)
               {
                  druckInfo = new BT_DruckInfo("7_A5.1");

                  druckInfo.VariantenNrInReport = 1740;

                  druckInfo.Abstand = BT_BausteinAbstand.Gross;
               }
               else
               {
                  druckInfo = new BT_DruckInfo("7_A5.3");

                  druckInfo.VariantenNrInReport = 1742;

                  druckInfo.Abstand = BT_BausteinAbstand.Gross;
               }
            }



            // Unlike the IBU/SBU block, Tarifbezeichnung comes from HVTarifBez(_hvProd). RBeginn
            // is filled from Ablauf_DateTime, the same date as VEnde, and has the same placeholder
            // when that date is missing.
            cVarWerteListe = new List<BT_DruckVarWert>
            {
               new BT_DruckVarWert("Tarifbezeichnung", HVTarifBez(_hvProd)), //hier ohne Baustein
               new BT_DruckVarWert("Berufsgruppe", _elProdHv.GetBerufsgruppe()),
               new BT_DruckVarWert("Eintrittsalter", BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson).ToString()),
               _elProdHv.Beginn_DateTime == null
                  ? new BT_DruckVarWert("VBeginn", "<nicht vorhanden>")
                  : new BT_DruckVarWert("VBeginn",  _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")),
               _elProdHv.Ablauf_DateTime == null
                  ? new BT_DruckVarWert("VEnde", "<nicht vorhanden>")
                  : new BT_DruckVarWert("VEnde",  _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")),
               _elProdHv.Ablauf_DateTime == null
                  ? new BT_DruckVarWert("RBeginn", "<nicht vorhanden>")
                  : new BT_DruckVarWert("RBeginn",  _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")),
               new BT_DruckVarWert("BT000_Z2", SummentextBt000Z2(_hvProd)),
            };



            // InvestGarant products print the guaranteed maturity benefit rounded to whole euros
            // (N0). For all other products ErlebSum and ErlebText are set to empty strings, so
            // both names exist in either case.
            if (_elProdHv.IstInvestGarant())
            {
               cVarWerteListe.Add(new BT_DruckVarWert("ErlebSum", _elProdHv.GetVersicherungssummeOderLeistungWert(
               BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung).ToString("N0") + " EUR"));

               cVarWerteListe.Add(new BT_DruckVarWert("ErlebText", "Garantierte Erlebensfallsumme"));
            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("ErlebSum", ""));
               cVarWerteListe.Add(new BT_DruckVarWert("ErlebText", ""));
            }

            //MvP kann null sein, wenn wir mal keinen MV-Risikotarif mitgegeben bekommen
            //das darf auf gar keinen Fall zur Nichterstellung der EOP-Schreibens führen
            int? eintrittsalter2VP = null;
            if (mitversicherterPerson != null)
               eintrittsalter2VP = BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson);

            // The singular "Jahr" is used only for exactly 1. An entry age of 0 prints "0 Jahre",
            // and a missing age prints the error text instead of a number.
            if (eintrittsalter2VP != null)
            {
               cVarWerteListe.Add((eintrittsalter2VP != 1)
                  ? new BT_DruckVarWert("Eintrittsalter2VP", eintrittsalter2VP + " Jahre")
                  : new BT_DruckVarWert("Eintrittsalter2VP", eintrittsalter2VP + " Jahr"));
            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("Eintrittsalter2VP", "<Fehler: Eintrittsalter Kind>"));
            }

            // differenzAlterUebergang is the number of years from the child's entry age to
            // UebergangsalterKind. It stays 0 when BieneMajaDaten, the transition age or the
            // child's entry age is missing. Example: a transition age of 25 and an entry age of 7
            // give 18. EndeVersorgungsphase below is Beginn_DateTime plus this many years, so 0
            // makes it equal to the start date. The difference becomes negative if the entry age
            // exceeds the transition age.
            int differenzAlterUebergang = 0;
            if (_hvProd.BieneMajaDaten != null)
            {
               if (_hvProd.BieneMajaDaten.UebergangsalterKind != null && eintrittsalter2VP != null)
               {
                  differenzAlterUebergang = (_hvProd.BieneMajaDaten.UebergangsalterKind ?? 0) - (eintrittsalter2VP ?? 0);
               }
            }

            // This line checks Beginn_DateTime for null in the same way as VBeginn above.
            cVarWerteListe.Add(_elProdHv.Beginn_DateTime == null
                              ? new BT_DruckVarWert("EndeVersorgungsphase", "<nicht vorhanden>")
                              : new BT_DruckVarWert("EndeVersorgungsphase",
                              _elProdHv.Beginn_DateTime.Value.AddYears(
                                 differenzAlterUebergang).ToString("dd.MM.yyyy")));

            // With an expiry date, VDauer shows that date, a line break and the Endalter. Without
            // one it shows only "bis Endalter" and the value, even if that value is empty.
            cVarWerteListe.Add(_elProdHv.Ablauf_DateTime == null
                    ? new BT_DruckVarWert("VDauer", "bis Endalter " + _elProdHv.Endalter)
                    : new BT_DruckVarWert("VDauer",
                    "bis " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")
                   + "/\n Endalter " + _elProdHv.Endalter));


            // Unit-linked and Dax products show the Beitragssumme, rounded to two decimals and
            // then formatted N0 with m_nfi. Zero or a negative sum prints "Keine Beitragssumme".
            // All other products fill the same name BT000A15_Z8 from GarantierteJahresrente.
            if (_elProdHv.IstFondsgebunden() || _elProdHv.IstDaxRente())
            {
               decimal beitragssumme = _elProdHv.GetVersicherungssummeOderLeistungWert(
                      BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);

               cVarWerteListe.Add(beitragssumme > 0
                      ? new BT_DruckVarWert("BT000A15_Z8", Math.Round(beitragssumme, 2).ToString("N0", m_nfi) + " EUR")
                      : new BT_DruckVarWert("BT000A15_Z8", "Keine Beitragssumme"));
            }
            else
            {
               // GarantierteJahresrente is called twice, once for the test and once for the text.
               // The text is formatted N0 without m_nfi, unlike the Beitragssumme above.
               cVarWerteListe.Add(GarantierteJahresrente(_elProdHv) > 0
                 ? new BT_DruckVarWert("BT000A15_Z8", GarantierteJahresrente(_elProdHv).ToString("N0") + " EUR")
                 : new BT_DruckVarWert("BT000A15_Z8", "Keine garantierte Rente"));
            }

            
            // RGZ shows the guarantee period in years only when the product has one and the count
            // is positive. Otherwise both paths print "keine".
            if (_elProdHv.HatRentengarantiezeit())
            {
               cVarWerteListe.Add(_elProdHv.GetRentengarantiezeitInJahren() > 0
                                    ? new BT_DruckVarWert("RGZ", _elProdHv.GetRentengarantiezeitInJahren() + " Jahre")
                                    : new BT_DruckVarWert("RGZ", "keine"));
            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("RGZ", "keine"));
            }

            

            // When Wertsicherung is allowed, the heading is set and the integer percentage is
            // printed, or "nicht vereinbart" for 0 or less. When it is not allowed, both names are
            // set to empty strings.
            if (_elProdHv.IstWertsicherungErlaubt())
            {
               cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z13", "Wertsicherung"));
               cVarWerteListe.Add(_elProdHv.getWertsicherungGanzzahl() > 0
                                       ? new BT_DruckVarWert("BT000_Z14", _elProdHv.getWertsicherungGanzzahl() + " %")
                                       : new BT_DruckVarWert("BT000_Z14", "nicht vereinbart"));
            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z13", ""));
               cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z14", ""));
            }

            // The BT000_Z10 text comes entirely from liefereTextBT000_Z10 for the main product.
            cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z10", liefereTextBT000_Z10(_hvProd)));

            

            // The L_DaxRente attribute in WeiteresProduktAttribut is checked before LiquiDax and
            // NurDax in Produktattribut. With L_DaxRente and TarifEndung(_elProdHv, 2) equal to
            // 14, the value of GarantierteTodesfallleistung(_hvProd, 4) is printed as it stands.
            // Otherwise the guaranteed death benefit is formatted N0. Products matching none of
            // the three attributes get an empty Summe.
            if (_elProdHv.WeiteresProduktAttribut.Contains(SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut.L_DaxRente))
            {
               if (TarifEndung(_elProdHv, 2) == 14)
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("Summe",
                                 GarantierteTodesfallleistung(_hvProd, 4) + " EUR"));
               }
               else
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("Summe",
                                 _elProdHv.GetVersicherungssummeOderLeistungWert(
                                    BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung).ToString("N0") + " EUR"));
               }
            }
            else if (_elProdHv.Produktattribut.Contains(BT_ST_Produktattribut.LiquiDax) || _elProdHv.Produktattribut.Contains(BT_ST_Produktattribut.NurDax))
            {
               cVarWerteListe.Add(new BT_DruckVarWert("Summe",
                                 GarantierteTodesfallleistungAusVsol(_elProdHv) + " EUR"));
            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("Summe", ""));
            }

            // This premium section takes the payment duration from the product
            // (GetBeitragszahlungsdauerInJahren and its months), not from the Dauer of the premium
            // entry as the IBU/SBU branch does. The premium entry serves only for the amount.
            if (_elProdHv.Beitrag.Count > 0)
            {
               BT_Beitrag beitrag = _elProdHv.Beitrag.FirstOrDefault(
                      beitr =>
                      beitr.Zahlungsweise == _hvProd.GetZahlweise() &&
                      beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                      );

               // beitragszahlungsEnde is Beginn_DateTime plus the duration years and then months,
               // with null parts counting as 0. It is null when the start date is missing.
               DateTime? beitragszahlungsEnde = _elProdHv.Beginn_DateTime == null
               ? null
               : _elProdHv.Beginn_DateTime.Value
               .AddYears(_elProdHv.GetBeitragszahlungsdauerInJahren() ?? 0)
               .AddMonths(_elProdHv.GetBeitragszahlungsdauerLaufzeitMonate() == null ? 0 : (int) _elProdHv.GetBeitragszahlungsdauerLaufzeitMonate());

               // A comparison with "> 0" on a nullable int is false for null, so a missing
               // duration clears both BT007_Z4 and BDauer. With ending 6, BDauer is a plain count
               // such as "20 Jahre". Otherwise it is the end date followed by the insured person's
               // age on that date.
               if (_elProdHv.GetBeitragszahlungsdauerInJahren() > 0)
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("BT007_Z4", "Beitragszahlungsdauer"));
                  if (TarifEndung(_elProdHv, 1) == 6)
                  {
                     cVarWerteListe.Add(new BT_DruckVarWert("BDauer",
                        _elProdHv.GetBeitragszahlungsdauerInJahren() + " Jahre"));
                  }
                  else
                  {
                     cVarWerteListe.Add(beitragszahlungsEnde == null
                     ? new BT_DruckVarWert("BDauer", "<nicht vorhanden>")
                     : new BT_DruckVarWert("BDauer",
                     "bis " + beitragszahlungsEnde.Value.ToString("dd.MM.yyyy") + "/\nEndalter " + insuredPerson.Lebensalter(beitragszahlungsEnde.Value)));
                  }
               }
               else
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("BT007_Z4", ""));
                  cVarWerteListe.Add(new BT_DruckVarWert("BDauer", ""));
               }

               // The payment-mode text follows the same rule as in the IBU/SBU branch: null
               // GewuenschteZahlungsweise gives the warning, otherwise GetZahlweise() is printed.
               cVarWerteListe.Add((_elProdHv.GewuenschteZahlungsweise == null)
               ? new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!")
               : new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise())));

               cVarWerteListe.Add(beitrag == null || beitrag.Betrag == null
                  ? new BT_DruckVarWert("Beitrag", "<kein Beitrag>")
                  : new BT_DruckVarWert("Beitrag", beitrag.Betrag.Value.ToString("N2") + " EUR"));
            }
            else
            {
               // Without premium entries all four premium-related names still get a text, with
               // BT007_Z4 left empty.
               cVarWerteListe.Add(new BT_DruckVarWert("BT007_Z4", ""));
               cVarWerteListe.Add(new BT_DruckVarWert("BDauer", "Keine BZD"));
               cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
               cVarWerteListe.Add(new BT_DruckVarWert("Beitrag", "Kein Beitrag?"));
            }

            // The start of the withdrawal phase is a prepared text. EndeAbrufphase is called twice
            // and prints "nicht gesetzt" when it returns null.
            cVarWerteListe.Add(new BT_DruckVarWert("BeginnAbruf", BeginnAbrufphaseText(_elProdHv)));

            cVarWerteListe.Add(EndeAbrufphase(_elProdHv) == null
               ? new BT_DruckVarWert("EndeAbruf", "nicht gesetzt")
               : new BT_DruckVarWert("EndeAbruf", EndeAbrufphase(_elProdHv).Value.ToString("dd.MM.yyyy")));

            druckInfo.VariablenListe = cVarWerteListe;
            m_variantenListe.Add(druckInfo);
         }

         // After the main block come A19, A18 (with _elProdHv and insuredPerson) and A15a, in this
         // order.
         AnhaengenBausteinBT000_A19(_hvProd);
         AnhaengenBausteinBT000_A18(_elProdHv, insuredPerson);
         AnhaengenBausteinBT000_A15a(_hvProd);

         // A16 gets the child when the ending is 6 and a co-insured person exists. In every other
         // case, including ending 6 without a co-insured person, it gets insuredPerson.
         if (TarifEndung(_elProdHv, 1) == 6 && mitversicherterPerson != null)
         {
            AnhaengenBausteinBT000_A16(_hvProd, mitversicherterPerson);
         }
         else
         {
            AnhaengenBausteinBT000_A16(_hvProd, insuredPerson);
         }

         AnhaengenBausteinBT000_A17(_hvProd);

        

         if (TAA.Dokumentenauswahl != null)
         {
            if (TAA.Dokumentenauswahl == BT_UmfangAusgabe.Beratungsprotokoll.ToString()
               && !string.IsNullOrWhiteSpace(LiefereTextBT000_Z69(_hvProd)))
            {
               BT_DruckInfo bausteinCopyrigth = new BT_DruckInfo("3_CopyR");
               bausteinCopyrigth.VariantenNrInReport = 1110;
               bausteinCopyrigth.VariablenListe.Add(new BT_DruckVarWert("BT000_Z69", LiefereTextBT000_Z69(_hvProd)));

               m_variantenListe.Add(bausteinCopyrigth);
            }
         }


         //Hier Zusatzversicherungen  ********
         var angehaengt = false;


         // angehaengt becomes true once the A.ZVS0.1 group header for the main product's riders is
         // appended. It is passed by ref to ABu3, which can read and change it, so whether the
         // header exists travels along with the later rider blocks.
         if (_hvProd.GetZusatzVersicherungen().Count > 0)
         {
            BT_DruckInfo bausteinZVS0 = new BT_DruckInfo("A.ZVS0.1")
            {
               VariantenNrInReport = 4999,
               Abstand = BT_BausteinAbstand.Klein,
               ErsterBausteinInGruppe = true,
               AnGruppeAnhaengen = true
            };
            m_variantenListe.Add(bausteinZVS0);
            angehaengt = true;

         }




         // Both calls pass insuredPerson. Only the last argument differs: false with ending 6,
         // true otherwise.
         if (TarifEndung(_elProdHv, 1) == 6)
         {
            AnhaengenBaustein_ABu3(_hvProd, insuredPerson, ref angehaengt, false);
         }
         else
         {
            AnhaengenBaustein_ABu3(_hvProd, insuredPerson, ref angehaengt, true);
         }



         // The health rider block A.KV.2.1 names the child by the same rule as A16, fixes Dauer to
         // "2", and takes Beginn from the health product's start date through .Value.
         if (TAA.GetKrankenProdukt() != null)//Krankenzusatz
         {
            BT_DruckInfo bausteinKrankZusatz = new BT_DruckInfo("A.KV.2.1")
            {
               VariantenNrInReport = 8001,
               Abstand = BT_BausteinAbstand.Standard,
            };

            cVarWerteListe = new List<BT_DruckVarWert>();
            bausteinKrankZusatz.VariablenListe = cVarWerteListe;

            cVarWerteListe.Add(TarifEndung(_elProdHv, 1) == 6 && mitversicherterPerson != null
                                   ? new BT_DruckVarWert("VP", mitversicherterPerson.NamensString(true))
                                   : new BT_DruckVarWert("VP", insuredPerson.NamensString(true)));

            cVarWerteListe.Add(new BT_DruckVarWert("Dauer", "2"));

            cVarWerteListe.Add(new BT_DruckVarWert("Beginn",
               TAA.GetKrankenProdukt().Beginn_DateTime.Value.ToString("dd.MM.yyyy")));


            // The payment mode is taken from the premium of the Kranken65 tariff in its own requested
            // payment mode.
            BT_Tarif kvProdukt = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == BT_Tarif.KV_TARIFE.Kranken65.ToString()).FirstOrDefault();
            // The premium must be of the total-premium type and in the Kranken65 tariff's own
            // GewuenschteZahlungsweise. A missing tariff leaves beitrag null, and the fallback
            // below is used.
            BT_Beitrag beitrag = kvProdukt == null ? null : kvProdukt.Beitrag.Where(
               p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
               p.Zahlungsweise == kvProdukt.GewuenschteZahlungsweise
               ).FirstOrDefault();


            if (beitrag != null)
            {
               // When a premium matches, its own payment mode is printed as text.
               cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(beitrag.Zahlungsweise)));
            }
            else
            {
               // Without a matching Kranken65 premium the payment mode falls back to "monatlich".
               cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z8", "monatlich"));
            }

            // A missing Kranken65 or KrankenLatD premium counts as 0, so the total is still printed. Example:
            // 6.20 and 3.40 give 9.60 EUR.
            decimal beitragKranken65 = (KrankenZusatzBeitrag(BT_Tarif.KV_TARIFE.Kranken65.ToString()) != null) ? (decimal) KrankenZusatzBeitrag(BT_Tarif.KV_TARIFE.Kranken65.ToString()) : 0;
            decimal beitragKrankenLatD = (KrankenZusatzBeitrag(BT_Tarif.KV_TARIFE.KrankenLatD.ToString()) != null) ? (decimal) KrankenZusatzBeitrag(BT_Tarif.KV_TARIFE.KrankenLatD.ToString()) : 0;

            // Each rider premium is printed N2 with " EUR", and Beitrag holds their sum.
            // KrankenZusatzBeitrag is called twice per tariff, once for the null test and once for
            // the value.
            cVarWerteListe.Add(new BT_DruckVarWert("BeitragKranken65", beitragKranken65.ToString("N2") + " EUR"));
            cVarWerteListe.Add(new BT_DruckVarWert("BeitragKrankenLatD", beitragKrankenLatD.ToString("N2") + " EUR"));
            cVarWerteListe.Add(
               new BT_DruckVarWert("Beitrag", (beitragKranken65 + beitragKrankenLatD).ToString("N2") + " EUR"));

            m_variantenListe.Add(bausteinKrankZusatz);
         }



         // The accident rider block A.U.2.1 names the child by the same rule.
         // KinderUnfallZusatzBeitrag is printed unformatted with " EUR", and a missing start date
         // prints a warning text.
         if (TAA.GetUnfallZusatzProdukt() != null)//Unfallzusatz
         {
            BT_DruckInfo bausteinUnfallZusatz = new BT_DruckInfo("A.U.2.1")
            {
               VariantenNrInReport = 8101,
               Abstand = BT_BausteinAbstand.Standard,
            };

            cVarWerteListe = new List<BT_DruckVarWert>();
            bausteinUnfallZusatz.VariablenListe = cVarWerteListe;

            cVarWerteListe.Add(TarifEndung(_elProdHv, 1) == 6 && mitversicherterPerson != null
                                   ? new BT_DruckVarWert("VP", mitversicherterPerson.NamensString(true))
                                   : new BT_DruckVarWert("VP", insuredPerson.NamensString(true)));

            cVarWerteListe.Add(TAA.GetUnfallZusatzProdukt().Beginn_DateTime == null
                                   ? new BT_DruckVarWert("Beginn", "kein Beginn!!!")
                                   : new BT_DruckVarWert("Beginn",
                                                         TAA.GetUnfallZusatzProdukt().Beginn_DateTime.Value
                                                            .ToString("dd.MM.yyyy")));

            cVarWerteListe.Add(new BT_DruckVarWert("Beitrag", KinderUnfallZusatzBeitrag + " EUR"));


            // Ende is the rider's expiry date if set. Otherwise it is the start date plus one
            // year. If neither date exists it is a warning text.
            if (TAA.GetUnfallZusatzProdukt().Ablauf_DateTime != null)
            {
               cVarWerteListe.Add(new BT_DruckVarWert("Ende",
                      TAA.GetUnfallZusatzProdukt().Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
               if (TAA.GetUnfallZusatzProdukt().Beginn_DateTime != null)
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("Ende",
                                                     TAA.GetUnfallZusatzProdukt().Beginn_DateTime.Value.AddYears(
                                                        1).ToString("dd.MM.yyyy")));
               }
               else
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("Ende", "kein Ablauftermin!"));
               }
            }


            m_variantenListe.Add(bausteinUnfallZusatz);
         }




         //**********************************************************************************************************************************
         //Todesfall

         //**********************************************************************************************************************************
         if (_todProd != null)
         {
            // The death-benefit section opens a group with BT000A007, marked first in the group,
            // and closes it with BT007A6.1, marked last. Both are attached to the group, so they
            // bracket the provider data.
            druckInfo = new BT_DruckInfo("BT000A007");
            druckInfo.VariantenNrInReport = 7;
            druckInfo.Abstand = BT_BausteinAbstand.Standard;
            druckInfo.AnGruppeAnhaengen = true;
            druckInfo.ErsterBausteinInGruppe = true;

            cVarWerteListe = new List<BT_DruckVarWert>()
            {
               new BT_DruckVarWert("Welcher", "Absicherung Versorger")
            };

            druckInfo.VariablenListe = cVarWerteListe;
            m_variantenListe.Add(druckInfo);


            druckInfo = new BT_DruckInfo("BT007A6.1");
            druckInfo.VariantenNrInReport = 1750;
            druckInfo.AnGruppeAnhaengen = true;
            druckInfo.LetzterBausteinInGruppe = true;

            // The net premium comes from _elProdTod but is matched against _todProd.GetZahlweise()
            // and the Nettobeitrag type. No match or a null amount prints "<kein Beitrag>".
            BT_Beitrag nettoBeitrag = _elProdTod.Beitrag.FirstOrDefault(
                   beitr =>
                   beitr.Zahlungsweise == _todProd.GetZahlweise() &&
                   beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02
                   );

            // BT000A15_Z1 and Z2 are the entry ages of the two providers, and Z3 to Z5 are the
            // start date, the expiry date and the duration. Z6 is the guaranteed death benefit
            // rounded to two decimals and formatted N0 with m_nfi, or "keine Versicherungssumme"
            // for zero or less.
            cVarWerteListe = new List<BT_DruckVarWert>()
            {
               new BT_DruckVarWert("Tarifbezeichnung", HVTarifBez(_todProd)),

               new BT_DruckVarWert("BT000A15_Z1", BT_EintrittsalterHV.Eintrittsalter(_todProd, person1).ToString()),

               new BT_DruckVarWert("BT000A15_Z2", new StringBuilder().Append(
                  BT_EintrittsalterHV.Eintrittsalter(_todProd, person2)
                  ).Append(" Jahre").ToString()),

               nettoBeitrag == null || nettoBeitrag.Betrag == null
                  ? new BT_DruckVarWert("Netto", "<kein Beitrag>")
                  : new BT_DruckVarWert("Netto", nettoBeitrag.Betrag.Value.ToString("N2") + " EUR"),

               _elProdTod.Beginn_DateTime == null
                  ? new BT_DruckVarWert("BT000A15_Z3", "<nicht vorhanden>")
                  : new BT_DruckVarWert("BT000A15_Z3",  _elProdTod.Beginn_DateTime.Value.ToString("dd.MM.yyyy")),
               _elProdTod.Ablauf_DateTime == null
                  ? new BT_DruckVarWert("BT000A15_Z4", "<nicht vorhanden>")
                  : new BT_DruckVarWert("BT000A15_Z4", _elProdTod.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")),
               new BT_DruckVarWert("BT000A15_Z5", _elProdTod.DauerInJahren().ToString()),
               new BT_DruckVarWert("BT000_Z2", SummentextBt000Z2(_todProd)),
               _elProdTod.GetVersicherungssummeOderLeistungWert(
                  BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung) <= 0
                  ? new BT_DruckVarWert("BT000A15_Z6", "keine Versicherungssumme")
                  : new BT_DruckVarWert("BT000A15_Z6", Math.Round(_elProdTod.GetVersicherungssummeOderLeistungWert(
                     BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung),2).ToString("N0", m_nfi) + " EUR")
            };

            // The duration in Z7 is read from the first premium entry of _todProd, whatever its
            // type. The payment mode and the Z8 amount come from _elProdTod, matched against its
            // GewuenschteZahlungsweise and the total-premium type.
            if (_todProd.Beitrag.Count > 0)
            {
               BT_Beitrag beitrag = _todProd.Beitrag[0];


               if (beitrag.Dauer != null && beitrag.Dauer.LaufzeitJahre != null)
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("BT000A15_Z7", beitrag.Dauer.LaufzeitJahre.ToString()));
               }
               else
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("BT000A15_Z7", ""));
               }

               cVarWerteListe.Add((_elProdTod.GewuenschteZahlungsweise == null)
                    ? new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!")
                    : new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_elProdTod.GewuenschteZahlungsweise)));

               // beitrag is overwritten here. From this point it refers to the matching total
               // premium, not to the first entry used for Z7.
               beitrag = _elProdTod.Beitrag.FirstOrDefault(
                      beitr =>
                      beitr.Zahlungsweise == _elProdTod.GewuenschteZahlungsweise &&
                      beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                      );

               cVarWerteListe.Add(beitrag == null || beitrag.Betrag == null
                              ? new BT_DruckVarWert("BT000A15_Z8", "<kein Beitrag>")
                              : new BT_DruckVarWert("BT000A15_Z8", beitrag.Betrag.Value.ToString("N2") + " EUR"));


            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("BT000A15_Z7", "Kein Beitrag?"));
               cVarWerteListe.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
               cVarWerteListe.Add(new BT_DruckVarWert("BT000A15_Z8", "Kein Beitrag?"));
            }

            // The smoker status comes from the first BT_Risiko among person1's additional partner
            // data. true prints "Nichtraucher", false prints "Raucher", and a null flag or no
            // entry prints an empty string.
            BT_Risiko risiko = person1.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
            if (risiko != null)
            {
               if (risiko.Nichtraucher != null)
               {
                  cVarWerteListe.Add(risiko.Nichtraucher == true
                  ? new BT_DruckVarWert("Raucher", "Nichtraucher")
                  : new BT_DruckVarWert("Raucher", "Raucher"));
               }
               else
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("Raucher", ""));

               }
            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("Raucher", ""));
            }



            // risiko is reset so that person1's entry is not reused for Raucher2 when person2 is
            // null.
            risiko = null;

            if (person2 != null)
            {
               risiko = person2.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
            }

            if (risiko != null)
            {
               if (risiko.Nichtraucher != null)
               {
                  cVarWerteListe.Add(risiko.Nichtraucher == true
                                        ? new BT_DruckVarWert("Raucher2", "Nichtraucher")
                                        : new BT_DruckVarWert("Raucher2", "Raucher"));
               }
               else
               {
                  cVarWerteListe.Add(new BT_DruckVarWert("Raucher2", ""));

               }
            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("Raucher2", ""));
            }

            // RisikoGrp is read from _elProdTod.VersichertePerson. RisikoGrp2 is read from
            // _elProdTod.MitversichertePerson only when person2 exists; otherwise it is empty.
            cVarWerteListe.Add(new BT_DruckVarWert("RisikoGrp", BT_EnumToString.Risikogruppe(_elProdTod.VersichertePerson.Risikogruppe)));

            if (person2 != null)
            {
               cVarWerteListe.Add(new BT_DruckVarWert("RisikoGrp2", BT_EnumToString.Risikogruppe(_elProdTod.MitversichertePerson.Risikogruppe)));
            }
            else
            {
               cVarWerteListe.Add(new BT_DruckVarWert("RisikoGrp2", ""));
            }


            druckInfo.VariablenListe = cVarWerteListe;
            m_variantenListe.Add(druckInfo);


            // A18 here gets _elProdTod with insuredPerson, while A16 gets person1. A17 follows for
            // the death product.
            AnhaengenBausteinBT000_A18(_elProdTod, insuredPerson);
            AnhaengenBausteinBT000_A16(_todProd, person1);
            AnhaengenBausteinBT000_A17(_todProd);

            //Hier Zusatzversicherungen  ********
            angehaengt = false;

            // angehaengt is reset first, so the death product's riders start their own A.ZVS0.1
            // header when riders exist. The same flag then passes through every ABu3, ASh2 and
            // AUz2 call for both persons.
            if (_todProd.GetZusatzVersicherungen().Count > 0)
            {
               BT_DruckInfo bausteinZVS0 = new BT_DruckInfo("A.ZVS0.1")
               {
                  VariantenNrInReport = 4999,
                  Abstand = BT_BausteinAbstand.Klein,
                  ErsterBausteinInGruppe = true,
                  AnGruppeAnhaengen = true
               };
               m_variantenListe.Add(bausteinZVS0);
               angehaengt = true;

            }

            // For each person the order is ABu3, ASh2, then AUz2. All of person2's blocks follow
            // all of person1's.
            AnhaengenBaustein_ABu3(_todProd, person1, ref angehaengt, false);
            AnhaengenBaustein_ASh2(_todProd, person1, ref angehaengt);
            AnhaengenBaustein_AUz2(_todProd, person1, ref angehaengt);

            //Mitversicherte Person
            if (person2 != null)
            {
               AnhaengenBaustein_ABu3(_todProd, person2, ref angehaengt, false);
               AnhaengenBaustein_ASh2(_todProd, person2, ref angehaengt);
               AnhaengenBaustein_AUz2(_todProd, person2, ref angehaengt);
            }
         }



 
         // A29 receives both products, and _todProd may be null at this point.
         AnhaengenBausteinBT000_A29(_hvProd,_todProd);

         // IBU/SBU main products get BT005A101 on a new page, carrying PlusText, followed by
         // BT005A3 and BT005A4. All other products get BT000_A3 instead.
         if (_hvProd.IstIbu() || _hvProd.IstSbu())
         {
            druckInfo = new BT_DruckInfo("BT005A101");
            druckInfo.VariantenNrInReport = 1540;
            druckInfo.Abstand = BT_BausteinAbstand.Klein;
            druckInfo.BausteinAufNeuerSeite = true;

            cVarWerteListe = new List<BT_DruckVarWert>
               {
                  new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
               };

            druckInfo.VariablenListe = cVarWerteListe;
            m_variantenListe.Add(druckInfo);

            AnhaengenBausteinBT005A3(_hvProd);
            AnhaengenBausteinBT005A4(_hvProd);
         }
         else
         {
            AnhaengenBausteinBT000_A3(_hvProd);
         }

         // AZvs1 always runs for the main product first. Only when it returns false and a death
         // product exists is it tried again for _todProd.
         if (AnhaengenBaustein_AZvs1(_hvProd) == false && _todProd != null)
         {
            AnhaengenBaustein_AZvs1(_todProd);
         }

         AnhaengenBausteinBT000_A14(_hvProd);

         #region "Hier kommt was Neues rein UnfallRente bzw später mal Pflege"

         BT_ArbeitskraftAbsicherung rentenTarif = null;
         BT_Person searchPerson;


         // searchPerson follows the child rule without a fallback. With ending 6 and no co-insured
         // person it is null.
         if (TarifEndung(_elProdHv, 1) == 6)
         {
            searchPerson = mitversicherterPerson;
         }
         else
         {
            searchPerson = insuredPerson;
         }

         // This search runs only for non-IBU/SBU products. It takes the first tariff found in the
         // order R, Ra, Rd, RR, UR, and each getter is called twice when it matches.
         if (_hvProd.IstIbu() == false && _hvProd.IstSbu() == false)
         {
            if ((_hvProd.GetBuzRenteR(searchPerson)) != null)
            {
               rentenTarif = _hvProd.GetBuzRenteR(searchPerson);
            }
            else if ((_hvProd.GetBuzRenteRa(searchPerson)) != null)
            {
               rentenTarif = _hvProd.GetBuzRenteRa(searchPerson);
            }
            else if ((_hvProd.GetBuzRenteRd(searchPerson)) != null)
            {
               rentenTarif = _hvProd.GetBuzRenteRd(searchPerson);
            }
            else if ((_hvProd.GetBuzRenteRR(searchPerson)) != null)
            {
               rentenTarif = _hvProd.GetBuzRenteRR(searchPerson);
            }
            else if ((_hvProd.GetUnfallrenteUR(searchPerson)) != null)
            {
               rentenTarif = _hvProd.GetUnfallrenteUR(searchPerson);
            }
         }


         // rentenTarif is used only to test whether one was found. If so, BT007A9.1 opens a group
         // and ABu6 adds the details for searchPerson with its last argument true.
         if (rentenTarif != null)
         {
            druckInfo = new BT_DruckInfo("BT007A9.1");
            druckInfo.VariantenNrInReport = 1790;
            druckInfo.AnGruppeAnhaengen = true;
            druckInfo.ErsterBausteinInGruppe = true;
            m_variantenListe.Add(druckInfo);

            AnhaengenBaustein_ABu6(_hvProd, searchPerson, null, true);
         }

         // ABu7 always gets insuredPerson, not searchPerson, so the child rule does not apply to
         // it.
         AnhaengenBaustein_ABu7(_hvProd, insuredPerson);

         //Krankenzusatz  ********
         if (TAA.GetKrankenProdukt() != null)
         {

            // Five health rider blocks (variants 8002 to 8006) are appended in fixed order. Only
            // the first carries a variable, KTG, set to a fixed text.
            BT_DruckInfo bausteinkv = new BT_DruckInfo("A.KV.3.1a");
            bausteinkv.VariantenNrInReport = 8002;
            cVarWerteListe = new List<BT_DruckVarWert>();
            cVarWerteListe.Add(new BT_DruckVarWert("KTG", "51,13"));
            bausteinkv.VariablenListe = cVarWerteListe;
            m_variantenListe.Add(bausteinkv);

            bausteinkv = new BT_DruckInfo("A.KV.3.1b");
            bausteinkv.VariantenNrInReport = 8003;
            bausteinkv.Abstand = BT_BausteinAbstand.Mittel;
            m_variantenListe.Add(bausteinkv);

            bausteinkv = new BT_DruckInfo("A.KV.3.1c");
            bausteinkv.VariantenNrInReport = 8004;
            bausteinkv.Abstand = BT_BausteinAbstand.Gross;
            m_variantenListe.Add(bausteinkv);

            bausteinkv = new BT_DruckInfo("A.KV.3.1d");
            bausteinkv.VariantenNrInReport = 8005;
            bausteinkv.Abstand = BT_BausteinAbstand.Gross;
            m_variantenListe.Add(bausteinkv);

            bausteinkv = new BT_DruckInfo("A.KV.3.1e");
            bausteinkv.VariantenNrInReport = 8006;
            bausteinkv.Abstand = BT_BausteinAbstand.Gross;
            m_variantenListe.Add(bausteinkv);
         }

         //Unfallzusatz  ********
         if (TAA.GetUnfallZusatzProdukt() != null)
         {
            // The accident rider's closing block A.U.3.1 (variant 8102) has no variables.
            BT_DruckInfo bausteinu = new BT_DruckInfo("A.U.3.1");
            bausteinu.VariantenNrInReport = 8102;
            m_variantenListe.Add(bausteinu);
         }

         #endregion "Hier kommt was Neues rein UnfallRente bzw später mal Pflege"
         //**********************************************************************************
         //Todesfall
         //**********************************************************************************
         if (_todProd != null)
         {

            // B007A10.2 shows PlusText and the guaranteed death benefit requested for the
            // quarterly payment mode, formatted N0.
            BT_DruckInfo bausteinTodesfall = new BT_DruckInfo("B007A10.2");
            bausteinTodesfall.VariantenNrInReport = 1800;

            cVarWerteListe = new List<BT_DruckVarWert>
               {
                  new BT_DruckVarWert("BT000_Z7", PlusText(_elProdTod)),
                  new BT_DruckVarWert("A3_GarTod", _elProdTod.GetVersicherungssummeOderLeistungWert(
                     BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung,
                     BT_ST_Zahlungsweise.Vierteljaehrlich_4).ToString("N0") + " EUR")
               };
            bausteinTodesfall.VariablenListe = cVarWerteListe;
            m_variantenListe.Add(bausteinTodesfall);


            // zusatzAngeh becomes true if any rider of the death product uses Ansammlung_00 as
            // surplus use. The loop does not stop early, but one match is enough.
            bool zusatzAngeh = false;
            foreach (BT_Elementarprodukt zusatz in _todProd.GetZusatzVersicherungen())
            {
               if (zusatz.UeberschussverwendungVorLeistung ==
                  BT_EnumUeberschussverwendungBasis.Ansammlung_00)
               {
                  zusatzAngeh = true;
               }
            }

            // InvestBonus takes precedence: 07A10a.1a (1801). Otherwise accumulation on _elProdTod
            // or on any rider gives 07A10a.2a (1803). In every other case the block is null and
            // the whole surplus section is skipped, including A3, A.ZVS1.1 and A14 for the death
            // product.
            if (_elProdTod.HatInvestBonus())
            {
               bausteinTodesfall = new BT_DruckInfo("07A10a.1a");
               bausteinTodesfall.VariantenNrInReport = 1801;
               bausteinTodesfall.Abstand = BT_BausteinAbstand.Klein;

            }
            else if (_elProdTod.UeberschussverwendungVorLeistung ==
                BT_EnumUeberschussverwendungBasis.Ansammlung_00 || zusatzAngeh == true)
            {
               bausteinTodesfall = new BT_DruckInfo("07A10a.2a");
               bausteinTodesfall.VariantenNrInReport = 1803;
               bausteinTodesfall.Abstand = BT_BausteinAbstand.Klein;
            }
            else
            {
               bausteinTodesfall = null;
            }

            if (bausteinTodesfall != null)
            {
               // A3_Z0 is the expiry date. A3_Z1 to Z3 are the interest rates for the three
               // scenarios. A3_GesKapital1 to 3 are the total surrender values for the same three
               // scenarios at the year count DauerInJahren, with 0 when it is null. A3_Z14 is the
               // surplus reference text.
               List<BT_DruckVarWert> geplanterSchlussueberschussVarListe = new List<BT_DruckVarWert>();

               geplanterSchlussueberschussVarListe.Add(_elProdTod.Ablauf_DateTime == null
                  ? new BT_DruckVarWert("A3_Z0", "<nicht vorhanden>")
                  : new BT_DruckVarWert("A3_Z0", _elProdTod.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));


               geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_Z1",
                  GesamtzinssatzVorRB(_todProd, BT_ST_Szenario.ungewoerteteBerechnung_00)));

               geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_Z2",
                  GesamtzinssatzVorRB(_todProd, BT_ST_Szenario.guenstigereBerechnung_10)));

               geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_Z3",
                  GesamtzinssatzVorRB(_todProd, BT_ST_Szenario.ungewoerteteBerechnung_20)));

               geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_GesKapital1",
                  GesamterRueckkaufswert(_todProd, BT_ST_Szenario.ungewoerteteBerechnung_00, _elProdTod.DauerInJahren() ?? 0)));

               geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_GesKapital2",
                  GesamterRueckkaufswert(_todProd, BT_ST_Szenario.guenstigereBerechnung_10, _elProdTod.DauerInJahren() ?? 0)));

               geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_GesKapital3",
                  GesamterRueckkaufswert(_todProd, BT_ST_Szenario.ungewoerteteBerechnung_20, _elProdTod.DauerInJahren() ?? 0)));

               geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_Z14", _mStandUeberschuss));

               // Only the InvestBonus variant gets the fund-share percentages, in the same
               // scenario order as above, each followed by " %".
               if (_elProdTod.HatInvestBonus())
               {
                  geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_Z11", ProzentsatzFondsanteile(_todProd,
                                          BT_ST_Szenario.ungewoerteteBerechnung_00) + " %"));
                  geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_Z12", ProzentsatzFondsanteile(_todProd,
                                          BT_ST_Szenario.guenstigereBerechnung_10) + " %"));
                  geplanterSchlussueberschussVarListe.Add(new BT_DruckVarWert("A3_Z13", ProzentsatzFondsanteile(_todProd,
                                          BT_ST_Szenario.ungewoerteteBerechnung_20) + " %"));
               }

               bausteinTodesfall.VariablenListe = geplanterSchlussueberschussVarListe;
               m_variantenListe.Add(bausteinTodesfall);

               // A3 for the death product is placed between the opening surplus block and its
               // closing block.
               AnhaengenBausteinBT000_A3(_todProd);

               // Both cases use the key 07A10a.1b with small spacing. Only the variant number
               // differs: 1802 with InvestBonus, 1804 otherwise.
               if (_elProdTod.HatInvestBonus())
               {
                  bausteinTodesfall = new BT_DruckInfo("07A10a.1b");
                  bausteinTodesfall.VariantenNrInReport = 1802;
                  bausteinTodesfall.Abstand = BT_BausteinAbstand.Klein;
               }
               else
               {
                  bausteinTodesfall = new BT_DruckInfo("07A10a.1b");
                  bausteinTodesfall.VariantenNrInReport = 1804;
                  bausteinTodesfall.Abstand = BT_BausteinAbstand.Klein;
               }
               m_variantenListe.Add(bausteinTodesfall);



               // A.ZVS1.1 is added only when the death product has riders. A14 for the death
               // product always follows inside this surplus section.
               if (_todProd.GetZusatzVersicherungen().Count > 0)
               {
                  bausteinTodesfall = new BT_DruckInfo("A.ZVS1.1");
                  bausteinTodesfall.VariantenNrInReport = 6000;
                  bausteinTodesfall.Abstand = BT_BausteinAbstand.Mittel;
                  m_variantenListe.Add(bausteinTodesfall);

               }



               AnhaengenBausteinBT000_A14(_todProd);


            }





            #region "Hier kommt was Neues rein UnfallRente bzw später mal Pflege"

            // The search for the death product uses the order R, Ra, Rd, UR for each provider,
            // without RR. person2 is passed to the getters even when it is null.
            BT_ArbeitskraftAbsicherung rentenTarifTod = null;
            BT_ArbeitskraftAbsicherung rentenTarifHvZusatz = null;

            //Rentenzahlung bestimmen
            if ((_todProd.GetBuzRenteR(person1)) != null)
            {
               rentenTarifTod = _todProd.GetBuzRenteR(person1);
            }
            else if ((_todProd.GetBuzRenteRa(person1)) != null)
            {
               rentenTarifTod = _todProd.GetBuzRenteRa(person1);
            }
            else if ((_todProd.GetBuzRenteRd(person1)) != null)
            {
               rentenTarifTod = _todProd.GetBuzRenteRd(person1);
            }
            else if ((_todProd.GetUnfallrenteUR(person1)) != null)
            {
               rentenTarifTod = _todProd.GetUnfallrenteUR(person1);
            }
                

            //Rentenzahlung bestimmen
            if ((_todProd.GetBuzRenteR(person2)) != null)
            {
               rentenTarifHvZusatz = _todProd.GetBuzRenteR(person2);
            }
            else if ((_todProd.GetBuzRenteRa(person2)) != null)
            {
               rentenTarifHvZusatz = _todProd.GetBuzRenteRa(person2);
            }
            else if ((_todProd.GetBuzRenteRd(person2)) != null)
            {
               rentenTarifHvZusatz = _todProd.GetBuzRenteRd(person2);
            }
            else if ((_todProd.GetUnfallrenteUR(person2)) != null)
            {
               rentenTarifHvZusatz = _todProd.GetUnfallrenteUR(person2);
            }

            // With a tariff for both providers, 07A10b.3a and 07A10b.3b each precede that person's
            // ABu6 block. With only person1 the block is 007A10b.1, and with only person2 it is
            // 007A10b.2. ABu6 gets false here, unlike the main product's call above.
            if (rentenTarifTod != null || rentenTarifHvZusatz != null)
            {
               if (rentenTarifTod != null && rentenTarifHvZusatz != null)
               {


                  //1. Mitversicherte Person
                  bausteinTodesfall = new BT_DruckInfo("07A10b.3a");
                  bausteinTodesfall.VariantenNrInReport = 1812;
                  m_variantenListe.Add(bausteinTodesfall);

                  AnhaengenBaustein_ABu6(_todProd, person1, null, false);

                  //2. Mitversicherte Person
                  bausteinTodesfall = new BT_DruckInfo("07A10b.3b");
                  bausteinTodesfall.VariantenNrInReport = 1813;
                  m_variantenListe.Add(bausteinTodesfall);

                  AnhaengenBaustein_ABu6(_todProd, person2, null, false);
               }
               else if (rentenTarifTod != null)
               {

                  bausteinTodesfall = new BT_DruckInfo("007A10b.1");
                  bausteinTodesfall.VariantenNrInReport = 1810;
                  m_variantenListe.Add(bausteinTodesfall);

                  AnhaengenBaustein_ABu6(_todProd, person1, null, false);
               }
               else
               {
                  bausteinTodesfall = new BT_DruckInfo("007A10b.2");
                  bausteinTodesfall.VariantenNrInReport = 1811;
                  m_variantenListe.Add(bausteinTodesfall);

                  AnhaengenBaustein_ABu6(_todProd, person2, null, false);
               }
            }

            // ABu7 is called for both providers, person2 included even when it is null.
            AnhaengenBaustein_ABu7(_todProd, person1);
            AnhaengenBaustein_ABu7(_todProd, person2);

            #endregion "Hier kommt was Neues rein UnfallRente bzw später mal Pflege"
         }





		}
	}
}
