/*
 * Builds the print variants for the investment section of a life insurance document and appends
 * them, in order, to the shared m_variantenListe. Index-linked products (IstDaxRente) get a single
 * "AV_InvNIR" group filled with placeholder values, and the method returns early. Every other
 * product gets an "AV_Invest" group around a "FondsBeg" block, whose lines are switched off one by
 * one through AddDeleteZeile. Free fund models and depots 10001–10003 then get a chain of AV_Mix1,
 * one AV_Mix2 per fund share and AV_Mix3, all appended to the group. Otherwise the group is added
 * only under certain product conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenDruck;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {

        /// <summary>
        /// _kopf and _fuss are optional: when null, no TabellenKopf or FussBaustein is assigned to
        /// any block built here. Otherwise the same header and footer objects are attached to every
        /// block.
        /// </summary>
        public void btInvestmentAnlageVVG(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod,
                                        BT_FondsInfo _fondsInfo,
                                        BT_DruckInfo _kopf,
                                        BT_DruckInfo _fuss)
        {
            // The main insurance element drives almost every decision below, while a few checks
            // still use product-level data (payment mode, top-ups, BAV).
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt elementarProdukt = _prod.GetHauptVersicherung();

            if (_prod.IstDaxRente())
            {
                BT_DruckInfoGruppen druckInfo = new BT_DruckInfoGruppen("AV_InvNIR")
                { VariantenNrInReport = 215, Abstand = BT_BausteinAbstand.Hoch, ZusatzInfo = BT_BausteinZusatzInfo.BreiteProzent };

                // This gives three cases. With regular payment and no top-ups, "BlockEinmalig" is
                // added with DeleteObj set. With regular payment and top-ups, the block stays but
                // gets deletion entry (5, 1). With single payment, no "BlockEinmalig" element is
                // added at all, whether or not there are top-ups.
                if ((_prod.GetZahlweise() != SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6) && (!_prod.HatZuzahlungen()))
                {
                    var d = new BT_DruckInfoErweitert("BlockEinmalig")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.MitDrucksachen,
                        DeleteObj = true
                    };

                    druckInfo.AddGruppeelemente(d);
                }
                else if (_prod.HatZuzahlungen())
                {
                    if (_prod.GetZahlweise() != SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        var d = new BT_DruckInfoErweitert("BlockEinmalig")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.MitDrucksachen
                        };

                        d.AddDeleteZeile(5, 1);
                        druckInfo.AddGruppeelemente(d);
                    }
                }
                //Tarifbezeichnung
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Tarifname", HVTarifBez(_prod)));

                //Index  -  Prozente beziehen sich auf den Hauptteil Versicherung (nicht auf die Zuzahlung) ...laut Kalkulationsvorgabe
                BT_IndexInfo index = BT_IndexInfo.Create(elementarProdukt);
                // The index text comes from the entry currently selected in the index info built
                // from the main element.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Index", index.AuswahlEintrag().Wert));

                // A missing participation counts as 0, so ProzSicher becomes "100". For example, a
                // participation of 30 gives ProzIndex "30" and ProzSicher "70".
                decimal prozentsatzIndex = elementarProdukt.IndexPortfolio.Indexbeteiligung ?? 0m;
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("ProzIndex", prozentsatzIndex.ToString()));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("ProzSicher", (100m - prozentsatzIndex).ToString()));

                //einfache Grammatik
                if (_prod.GetZahlweise() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
                {
                    // The template placeholders a, b and c get grammatical variants: single
                    // payment refers to the insurance itself, and any other payment mode refers to
                    // the top-up.
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("a", "Ihre Versicherung"));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("b", "Ihrer Versicherung"));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("c", "Versicherungen gegen Einmalbeitrag"));
                }
                else
                {
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("a", "die Zuzahlung zu Ihrer Versicherung"));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("b", "der Zuzahlung zu Ihrer Versicherung"));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("c", "Zuzahlungen"));
                }


                //Prozentsätze
                bool istLaufendeBeitraege = true;
                // Uses the element's desired payment mode, not the product-level GetZahlweise. If
                // no value is set, the contract is treated as paying regular premiums.
                if (elementarProdukt.GewuenschteZahlungsweise.HasValue)
                {
                    SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise zahlweise = elementarProdukt.GewuenschteZahlungsweise.Value;
                    if (zahlweise == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
                        istLaufendeBeitraege = false;
                }

                // Runs before the surplus and participation lookups below, which are queried with
                // the hatZuzahlung flag read right after.
                ResetUeberschuesseZuzahlung(_prod);
                var hatZuzahlung = _prod.HatZuzahlungen();

                StringBuilder uebLaufText = new StringBuilder();
                // A null result prints the text "<nicht gegeben>". Otherwise the rate is formatted
                // with two decimals in the current culture, so 1.5 becomes "1.50" or "1,50".
                if (ZinsUeberschussAktjahr(istLaufendeBeitraege, hatZuzahlung) != null)
                {
                    if (ZinsUeberschussAktjahr(istLaufendeBeitraege, hatZuzahlung) != null)
                        uebLaufText.Append((ZinsUeberschussAktjahr(istLaufendeBeitraege, hatZuzahlung) ?? 0m).ToString("N2"));
                    else
                        uebLaufText.Append("<nicht gegeben>");
                }
                else
                    uebLaufText.Append("<nicht gegeben>");


                druckInfo.VariablenListe.Add(new BT_DruckVarWert("ProzUeb", uebLaufText.ToString()));
                // A missing participation rate is printed as zero with two decimals, not as a
                // placeholder text.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Partizipationsquote", (GetPartizipationsquote(hatZuzahlung) ?? 0m).ToString("N2")));

                m_variantenListe.Add(druckInfo);

                // Stops here so that index products never fall through into the fund-investment
                // blocks below.
                return;
            } // IstDaxRente




            //Investmentanlage
            BT_DruckInfoGruppen bloeckeInvestment = new BT_DruckInfoGruppen("AV_Invest")
            { VariantenNrInReport = 211, Abstand = BT_BausteinAbstand.Hoch };

            // Header and footer are set only when supplied. The same null checks repeat for every
            // AV_Mix block created later.
            if (_kopf != null)
            { bloeckeInvestment.TabellenKopf = _kopf; }
            if (_fuss != null)
            { bloeckeInvestment.FussBaustein = _fuss; }


            List<BT_DruckVarWert> varListe = new List<BT_DruckVarWert>();

            // Fondsname carries a trailing period, while Fondsname2 and Depot hold the same fund
            // name without it.
            varListe.Add(new BT_DruckVarWert("Fondsname", FondsBezeichnung(_prod, elementarProdukt, _fondsInfo) + "."));
            varListe.Add(new BT_DruckVarWert("Fondsname2", FondsBezeichnung(_prod, elementarProdukt, _fondsInfo)));

            varListe.Add(new BT_DruckVarWert("Depot", FondsBezeichnung(_prod, elementarProdukt, _fondsInfo)));
            // Line deletions collect on this block in the steps below, depending on the safety
            // concept, kickback claim, product type and depot number.
            var d1 = new BT_DruckInfoErweitert("FondsBeg")
            {
                ZusatzInfo = BT_BausteinZusatzInfo.MitDrucksachen
            };

            if (!elementarProdukt.HatSicherungskonzept())
                d1.AddDeleteZeile(8, 1);


            // The depot number is 0 when there is no investment portfolio or no number is set.
            // Depots 10001–10003 are handled like free fund models below.
            int fondsNr = 0;
            BT_FondsPortfolio inv = elementarProdukt.GetInvestmentanlagePortfolio();
            if (inv != null)
                fondsNr = inv.Depotnummer ?? 0;

            bool freieFondsModelle = false;
            BT_FondsPortfolio fondsPortfolio = elementarProdukt.GetInvestmentanlagePortfolio();
            // Because && binds tighter than ||, this reads as (portfolio present and more than one
            // fund share) or profi-selection depot present. A single fund share without a profi
            // depot therefore leaves freieFondsModelle false.
            if (fondsPortfolio != null && fondsPortfolio.FondsAnteil.Count > 1 || BT_PadInfo.ProfiAuswahlDepotVorhanden(_prod))
                freieFondsModelle = true;

            if (KickBackAnspruch(elementarProdukt))
            {
                if (fondsPortfolio != null && fondsPortfolio.FondsAnteil != null &&
                    fondsPortfolio.FondsAnteil.FirstOrDefault() != null)
                {
                    varListe.Add(new BT_DruckVarWert("Kat", (fondsPortfolio.FondsAnteil.FirstOrDefault().Kategorie ?? 0).ToString()));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("Kat", "<Fehler: Fondsanteil.Kategorie>"));
                }
            }
            else
                d1.AddDeleteZeile(7, 1); ;

            // Double-invest immediate annuities always lose the range (5, 2). Free models outside
            // NRP, and depots 10001–10003, lose it only when a safety concept exists.
            if (elementarProdukt.IstDoppelInvestSofortRente())
            {
                d1.AddDeleteZeile(5, 2);
            }
            else if ((freieFondsModelle && !elementarProdukt.IstNRP()) || fondsNr == 10001 ||
                      fondsNr == 10002 || fondsNr == 10003)
            {
            if (elementarProdukt.HatSicherungskonzept())
                {
                    d1.AddDeleteZeile(5, 2);
                }
            }


            // The "Zur" text has three variants. Basis pension with care option and fund link, or
            // tariff ending 70, gets the survival-guarantee text. Otherwise, BAV set or NFV, or
            // endings 77/78, gets the guaranteed survival benefit text. Everything else gets the
            // premium-preservation text. By De Morgan, the negated check equals BAV != null ||
            // IstNFV().
            if (elementarProdukt.HatSicherungskonzept())
            {
                if ((elementarProdukt.IstBasisRente() && elementarProdukt.HatPflegeoption() && elementarProdukt.IstFondsgebunden()) ||
                    TarifEndung(elementarProdukt, 2) == 70)
                    varListe.Add(new BT_DruckVarWert("Zur", "Zur Darstellung der Erlebensfallgarantie wird vor Beginn der Rentenzahlung"));
                else
                    if (!(_prod.BAV == null && !elementarProdukt.IstNFV()) || TarifEndung(elementarProdukt, 2) == 77 || TarifEndung(elementarProdukt, 2) == 78)
                        varListe.Add(new BT_DruckVarWert("Zur", "Zur Darstellung der garantierten Erlebensfallleistung wird"));
                    else
                        varListe.Add(new BT_DruckVarWert("Zur", "Zur Darstellung der Beitragserhaltungs-Garantie wird"));


                string texte = "";
                if (!BT_GarantiefondsInfo.EvradorJN(elementarProdukt))
                {
                    texte = "Garantiefonds ";
                    texte += BT_GarantiefondsInfo.GetDrucktext(elementarProdukt);
                    varListe.Add(new BT_DruckVarWert("Die", "Die freie"));
                    d1.AddDeleteZeile(3, 1);
                }
                else
                {
                    texte += "MUSTERHAFEN Garantiefonds";
                    varListe.Add(new BT_DruckVarWert("Die", "Die freie"));
                    d1.AddDeleteZeile(4, 1);
                }

                //Mindestlaufzeit
                BT_GarantiefondsInfo gfi = BT_GarantiefondsInfo.Create(elementarProdukt);
                // Only guarantee funds 211 and 199 get the one-year minimum term text. Every other
                // fund, including a missing fund info, gets the one-month text plus deletion entry
                // (3, 1).
                if (gfi != null &&
                    (gfi.Fondsnummer == 211 || gfi.Fondsnummer == 199))
                {
                    varListe.Add(new BT_DruckVarWert("MonJahrTxt", "1-jähriger"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("MonJahrTxt", "1-monatiger"));
                    d1.AddDeleteZeile(3, 1);
                }

                varListe.Add(new BT_DruckVarWert("GarFTxt", texte));

                if (elementarProdukt.IstDoppelInvestSofortRente())
                {
                    d1.AddDeleteZeile(1, 1);
                }

                else
                    d1.AddDeleteZeile(0, 1);
            }
            else
            {
                // Without a safety concept, deletion entry (0, 5) is added and "Die" is set to
                // plain "Die".
                d1.AddDeleteZeile(0, 5);
                varListe.Add(new BT_DruckVarWert("Die", "Die"));
            }


            // Pension tariffs say the investment happens before pension payments begin.
            if (elementarProdukt.IstRententarif())
                varListe.Add(new BT_DruckVarWert("erfolgt", "erfolgt vor Beginn der Rentenzahlung"));
            else
                varListe.Add(new BT_DruckVarWert("erfolgt", "erfolgt"));


            // The list is assigned here and then varListe is rebound to new lists, so later
            // additions do not reach this group.
            bloeckeInvestment.VariablenListe = varListe;



            // Same condition as the branch at the FondsBeg deletions. It decides between the
            // chained mixed-fund layout and a single group.
            if ((freieFondsModelle && !elementarProdukt.IstNRP()) || fondsNr == 10001 ||
                 fondsNr == 10002 || fondsNr == 10003)
            {
                // Without a safety concept, the FondsBeg block is flagged DeleteObj but still
                // added to the group.
                if (!elementarProdukt.HatSicherungskonzept())
                    d1.DeleteObj = true;

                bloeckeInvestment.AddGruppeelemente(d1);

                bloeckeInvestment.AnGruppeAnhaengen = true;
                bloeckeInvestment.ErsterBausteinInGruppe = true;

                m_variantenListe.Add(bloeckeInvestment);

                //Mischfonds
                d1 = new BT_DruckInfoErweitert("AV_Mix1")
                {
                    VariantenNrInReport = 212,
                    Abstand = BT_BausteinAbstand.Hoch,
                    ZusatzInfo = BT_BausteinZusatzInfo.MitDrucksachen,
                    AnGruppeAnhaengen = true
                };

                if (_kopf != null)
                    d1.TabellenKopf = _kopf;
                if (_fuss != null)
                    d1.FussBaustein = _fuss;


                // A new list, so the AV_Invest group's variables stay unchanged.
                varListe = new List<BT_DruckVarWert>();

                varListe.Add(new BT_DruckVarWert("Fondsname", FondsBezeichnung(_prod, elementarProdukt, _fondsInfo) + "."));

                if (elementarProdukt.IstRententarif())
                {
                    if (elementarProdukt.HatSicherungskonzept())
                        varListe.Add(new BT_DruckVarWert("UebTxt", "freie Investmentanlage erfolgt vor Beginn der Rentenzahlung"));
                    else
                        varListe.Add(new BT_DruckVarWert("UebTxt", "Investmentanlage erfolgt vor Beginn der Rentenzahlung"));
                }
                else
                    varListe.Add(new BT_DruckVarWert("UebTxt", "Investmentanlage erfolgt"));



                if (!freieFondsModelle && !((fondsNr >= 10000 && fondsNr <= 10010) || fondsNr == 999999))
                    d1.AddDeleteZeile(1, 1);
                else
                    if (fondsNr == 19)
                        d1.AddDeleteZeile(0, 1);
                    else
                        d1.AddDeleteZeile(1, 1);


                d1.VariablenListe = varListe;
                m_variantenListe.Add(d1);

                //Mischfonds - Ausschitung Fonds

                int einzelruecken = 0;

                // A null portfolio gives an empty list, so no AV_Mix2 rows are produced. This can
                // happen when only the profi-selection check made freieFondsModelle true.
                foreach (var fondsAnteil in fondsPortfolio != null ? fondsPortfolio.FondsAnteil : new List<BT_FondsAnteil>())
                {
                    d1 = new BT_DruckInfoErweitert("AV_Mix2")
                    {
                        VariantenNrInReport = 213,
                        AnGruppeAnhaengen = true
                    };

                    if (_kopf != null)
                        d1.TabellenKopf = _kopf;
                    if (_fuss != null)
                        d1.FussBaustein = _fuss;

                    // The first fund row gets medium spacing, and each later row gets small
                    // spacing.
                    if (einzelruecken == 0)
                        d1.Abstand = BT_BausteinAbstand.Mittel;
                    else
                        d1.Abstand = BT_BausteinAbstand.Gering;

                    d1.VariablenListe.Add(new BT_DruckVarWert("Proz", fondsAnteil.Prozentsatz.ToString()));
                    d1.VariablenListe.Add(new BT_DruckVarWert("Depot", fondsAnteil.Bezeichnung));
                    // If there is no investment category, only the region text is printed.
                    // Otherwise it is category, a space, then region. A null region is mapped as
                    // 0.
                    d1.VariablenListe.Add(new BT_DruckVarWert("Fondsart", fondsAnteil.AnlageKategorie == null ? BT_EnumToString.AnlageRegion(fondsAnteil.AnlageRegion ?? 0) : fondsAnteil.AnlageKategorie + " " + BT_EnumToString.AnlageRegion(fondsAnteil.AnlageRegion ?? 0)));

                    m_variantenListe.Add(d1);

                    einzelruecken++;
                }


                d1 = new BT_DruckInfoErweitert("AV_Mix3")
                {
                    VariantenNrInReport = 214,
                    AnGruppeAnhaengen = true,
                    LetzterBausteinInGruppe = true,
                    Abstand = BT_BausteinAbstand.Mittel,
                    ZusatzInfo = BT_BausteinZusatzInfo.MitDrucksachen
                };

                if (_kopf != null)
                    d1.TabellenKopf = _kopf;
                if (_fuss != null)
                    d1.FussBaustein = _fuss;


                varListe = new List<BT_DruckVarWert>();

                if (KickBackAnspruch(elementarProdukt))
                {
                    if (fondsPortfolio != null && fondsPortfolio.FondsAnteil != null &&
                        fondsPortfolio.FondsAnteil.FirstOrDefault() != null)
                    {
                        varListe.Add(new BT_DruckVarWert("Kat", (fondsPortfolio.FondsAnteil.FirstOrDefault().Kategorie ?? 0).ToString()));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Kat", "<Fehler: Fondsanteil.Kategorie>"));
                    }
                }
                else
                    d1.AddDeleteZeile(3, 1);


                if (elementarProdukt.IstFondsgebunden())
                    d1.AddDeleteZeile(1, 1);
                else
                    d1.AddDeleteZeile(2, 1);


                varListe.Add(new BT_DruckVarWert("den", "den beigef\xFCgten"));
                d1.VariablenListe = varListe;
                m_variantenListe.Add(d1);
            }
            else
            {
                // Outside the chained layout, the group with FondsBeg is added only for
                // fund-linked, invest-bonus, surplus-use 'J', or IBU products without interest
                // accumulation. Otherwise nothing is added for this product.
                if (elementarProdukt.IstFondsgebunden() || elementarProdukt.HatInvestBonus() ||
                    UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'J' || (elementarProdukt.IstIbu() && !elementarProdukt.HatVerzinslicheAnsammlung()))
                {
                    bloeckeInvestment.AddGruppeelemente(d1);
                    m_variantenListe.Add(bloeckeInvestment);
                }
            }
        }

        }
}
