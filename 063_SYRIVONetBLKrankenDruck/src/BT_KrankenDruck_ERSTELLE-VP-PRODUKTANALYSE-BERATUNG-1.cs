/*
 * Builds the list of print blocks (BT_DruckInfo) for one insured person's product analysis. Each
 * block carries a template key, a report variant number and a list of named values, mostly tick
 * boxes and amounts read from the health product. A single if/else-if chain picks one product
 * family: full, care or subsidy cover first, then supplementary cover without TG6, then TG6, then
 * travel cover. Only that branch adds blocks. Every block's values go through the member
 * werteListe, which gets a new list before each block. When at least one block exists, a header
 * block with person number and name is put in front and tied into a group with the first block;
 * otherwise the empty list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : KrankenBasis.BT_KrankenBasis
    {
        /// <summary>
        /// Gibt die entsprechenden Bausteine für eine VP Produktberatung zurück.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVPProduktanalyseBeratung(BT_KrankenProdukt krankenProdukt, BT_Person person, string nameVP, string vpNrText)
        {
            // Blocks are appended in the order the code runs, and that is their order in the
            // returned sequence. The header goes in at index 0 only at the very end.
            List<BT_DruckInfo> infoBausteine = new List<BT_DruckInfo>();

            // The five category flags are read once up front. Only the first three decide the
            // first branch; isZusatzversicherung and isAuslandsreise are used only when none of
            // those three holds.
            bool isVollversicherung = krankenProdukt.IstVollversicherung();
            bool isPflegeversicherung = krankenProdukt.IstPflegeversicherung();
            bool isBeihilfe = krankenProdukt.IstBeihilfe();
            bool isZusatzversicherung = krankenProdukt.IstZusatzversicherung();
            bool isAuslandsreise = krankenProdukt.IstAuslandsreise();

            // One instance is added to every list whose condition is met. A block is shown as
            // ticked by containing an entry named "Check" with value 1 marked as checkbox.
            // Unticked blocks simply lack this entry rather than carrying a 0.
            var varWertCheck = new BT_DruckVarWert("Check", 1) { Checkbox = true };

            // First branch of the chain. A care-only product (neither full nor subsidy cover)
            // skips every nested full/subsidy check and receives just the BT126 and BT127 blocks
            // further down.
            if (isVollversicherung || isPflegeversicherung || isBeihilfe)
            {
                if (isBeihilfe)
                {
                    // werteListe is not declared in this method. Each block assigns a new list to
                    // that member, fills it, and passes it to the BT_DruckInfo built right after.
                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Produktmerkmal", "Kompaktabsicherung der Krankheitskosten")
                    };
                    if (krankenProdukt.HatBAK() || krankenProdukt.HatBK()) werteListe.Add(varWertCheck);
                    // All generic feature rows use template BT128B000 with variant 1280. They
                    // differ only in their "Produktmerkmal" text and in whether the tick entry is
                    // present. Here either BAK or BK sets the tick.
                    infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Produktmerkmal", "2-Bett-Zimmer mit privatärztlicher Behandlung")
                    };
                    // Any of S2, BS or BAS ticks the two-bed row. S2 also drives the S2JN box in
                    // the full-cover blocks BT120 and BT121.
                    if (krankenProdukt.HatS2() || krankenProdukt.HatBS() || krankenProdukt.HatBAS()) werteListe.Add(varWertCheck);
                    infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Produktmerkmal", "Beihilfeergänzungstarife (BE/BAE)")
                    };
                    if (krankenProdukt.HatBE() || krankenProdukt.HatBAE()) werteListe.Add(varWertCheck);
                    infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                }

                // For full cover, BT120 and BT121 are always added. When the gating tariff is
                // absent, their lists stay empty and the block carries no tick and no sub-box
                // values.
                if (isVollversicherung)
                {
                    werteListe = new List<BT_DruckVarWert>();
                    if (krankenProdukt.HatHAT6())
                    {
                        werteListe.Add(varWertCheck);
                        // Inside the gated section, each sub-box is written as an explicit 1 or 0.
                        // For example, HAT6 with only S1 yields Check, SzuJN=0, S2JN=0, S1JN=1.
                        werteListe.Add(new BT_DruckVarWert("SzuJN", krankenProdukt.HatSZU() ? 1 : 0) { Checkbox = true });
                        werteListe.Add(new BT_DruckVarWert("S2JN", krankenProdukt.HatS2() ? 1 : 0) { Checkbox = true });
                        werteListe.Add(new BT_DruckVarWert("S1JN", krankenProdukt.HatS1() ? 1 : 0) { Checkbox = true });
                    }
                    // Added even when HatHAT6 is false, in which case werteListe is the empty list
                    // created above.
                    infoBausteine.Add(new BT_DruckInfo("BT120B000", werteListe) { VariantenNrInReport = 1200, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                    werteListe = new List<BT_DruckVarWert>();
                    if (krankenProdukt.HatTopTarif())
                    {
                        werteListe.Add(varWertCheck);
                        // Top3JN accepts the plain or the Plus variant, and so does Top6JN. A
                        // product with only Top6Plus gives Top3JN=0 and Top6JN=1.
                        werteListe.Add(new BT_DruckVarWert("Top3JN", krankenProdukt.HatTop3() || krankenProdukt.HatTop3Plus() ? 1 : 0) { Checkbox = true });
                        werteListe.Add(new BT_DruckVarWert("Top6JN", krankenProdukt.HatTop6() || krankenProdukt.HatTop6Plus() ? 1 : 0) { Checkbox = true });
                        werteListe.Add(new BT_DruckVarWert("Zz20JN", krankenProdukt.HatZZ20() ? 1 : 0) { Checkbox = true });
                        werteListe.Add(new BT_DruckVarWert("SzuJN", krankenProdukt.HatSZU() ? 1 : 0) { Checkbox = true });
                        werteListe.Add(new BT_DruckVarWert("S2JN", krankenProdukt.HatS2() ? 1 : 0) { Checkbox = true });
                        werteListe.Add(new BT_DruckVarWert("S1JN", krankenProdukt.HatS1() ? 1 : 0) { Checkbox = true });
                    }
                    // Same rule as BT120: the block is always present for full cover, and only its
                    // contents depend on HatTopTarif.
                    infoBausteine.Add(new BT_DruckInfo("BT121B000", werteListe) { VariantenNrInReport = 1210, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                }

                // Runs for full and for subsidy cover. When both flags are true, BT122 still
                // appears once because this is a single combined check.
                if (isVollversicherung || isBeihilfe)
                {
                    werteListe = new List<BT_DruckVarWert>();
                    if (krankenProdukt.HatBET()) werteListe.Add(varWertCheck);
                    BT_Tarif tarifBV = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BEI_KRANKENVOLL);
                    // The conditional binds weaker than ??, so this reads tarifBV == null ? 0 :
                    // (relief ?? 0), and a missing tariff or missing relief both give 0. The
                    // "#,##" custom format prints nothing for 0, so EntlastungEUR is then an empty
                    // string. 1234 prints "1,234" or "1.234" depending on the current culture's
                    // group separator.
                    werteListe.Add(new BT_DruckVarWert("EntlastungEUR", (tarifBV == null ? 0 : tarifBV.HoleMonatlicheEntlastung() ?? 0).ToString("#,##")));
                    infoBausteine.Add(new BT_DruckInfo("BT122B000", werteListe) { VariantenNrInReport = 1220, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                }

                if (isVollversicherung)
                {
                    // The three flags start false, so a null result from GetBerufkriterien
                    // suppresses all the daily-allowance blocks below.
                    bool hatAngestelltAnspruchAufEntgeltfreiheit = false;
                    bool hatSelbststaendigMitVersicherungspflicht = false;
                    bool hatSelbststaendigMitVersorgungswerk = false;

                    var berufskriterien = GetBerufkriterien(Daten, person, false);
                    if (berufskriterien != null)
                    {
                        hatAngestelltAnspruchAufEntgeltfreiheit = berufskriterien.TAVersbar();
                        // TSVersbar and TFVersbar are called with true. Their results only decide
                        // whether BT124 and BT129 are produced, not what those blocks contain.
                        hatSelbststaendigMitVersicherungspflicht = berufskriterien.TSVersbar(true);
                        hatSelbststaendigMitVersorgungswerk = berufskriterien.TFVersbar(true);
                    }

                    // The employee daily-allowance block BT123 needs both the employment status
                    // and a true TAVersbar result; either one alone produces no block.
                    if (person.IstAngestellt() && hatAngestelltAnspruchAufEntgeltfreiheit)
                    {
                        werteListe = new List<BT_DruckVarWert>();
                        // The TA tick and its four duration boxes depend on HatTA. The four
                        // amounts below are written regardless, so an unselected TA block still
                        // shows any allowance HoleTagegeld returns.
                        if (krankenProdukt.HatTA())
                        {
                            werteListe.Add(varWertCheck);
                            werteListe.Add(new BT_DruckVarWert("Ta6JN", krankenProdukt.HatTA6() ? 1 : 0) { Checkbox = true });
                            werteListe.Add(new BT_DruckVarWert("Ta13JN", krankenProdukt.HatTA13() ? 1 : 0) { Checkbox = true });
                            werteListe.Add(new BT_DruckVarWert("Ta26JN", krankenProdukt.HatTA26() ? 1 : 0) { Checkbox = true });
                            werteListe.Add(new BT_DruckVarWert("Ta52JN", krankenProdukt.HatTA52() ? 1 : 0) { Checkbox = true });
                        }
                        // Each amount is HoleTagegeld for that tariff, with null becoming 0 and 0
                        // printing empty under "#,##". For example, a TA13 allowance of 50 prints
                        // "50", while an absent TA26 prints "".
                        werteListe.Add(new BT_DruckVarWert("Ta6EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TA6) ?? 0).ToString("#,##")));
                        werteListe.Add(new BT_DruckVarWert("Ta13EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TA13) ?? 0).ToString("#,##")));
                        werteListe.Add(new BT_DruckVarWert("Ta26EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TA26) ?? 0).ToString("#,##")));
                        werteListe.Add(new BT_DruckVarWert("Ta52EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TA52) ?? 0).ToString("#,##")));
                        // Uses variant 1230. Like every content block, it gets KlaerUmbruch
                        // spacing.
                        infoBausteine.Add(new BT_DruckInfo("BT123B000", werteListe) { VariantenNrInReport = 1230, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                    }

                    // Both self-employed blocks sit under this one status check. Inside it, BT124
                    // and BT129 are decided independently, so a person can get one, both or
                    // neither.
                    if (person.IstSelbststaendigOhneGrvVersorgungswerk())
                    {
                        if (hatSelbststaendigMitVersicherungspflicht)
                        {
                            werteListe = new List<BT_DruckVarWert>();
                            if (krankenProdukt.HatTS())
                            {
                                werteListe.Add(varWertCheck);
                                // BT129 below reuses the names T3JN, T6JN, T3EUR and T6EUR for the
                                // TF tariffs. The same variable name therefore stands for a TS or
                                // a TF value depending on the template key.
                                werteListe.Add(new BT_DruckVarWert("T2JN", krankenProdukt.HatTS2() ? 1 : 0) { Checkbox = true });
                                werteListe.Add(new BT_DruckVarWert("T3JN", krankenProdukt.HatTS3() ? 1 : 0) { Checkbox = true });
                                werteListe.Add(new BT_DruckVarWert("T4JN", krankenProdukt.HatTS4() ? 1 : 0) { Checkbox = true });
                                werteListe.Add(new BT_DruckVarWert("T6JN", krankenProdukt.HatTS6() ? 1 : 0) { Checkbox = true });
                            }
                            werteListe.Add(new BT_DruckVarWert("T2EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TS2) ?? 0).ToString("#,##")));
                            werteListe.Add(new BT_DruckVarWert("T3EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TS3) ?? 0).ToString("#,##")));
                            werteListe.Add(new BT_DruckVarWert("T4EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TS4) ?? 0).ToString("#,##")));
                            werteListe.Add(new BT_DruckVarWert("T6EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TS6) ?? 0).ToString("#,##")));
                            infoBausteine.Add(new BT_DruckInfo("BT124B000", werteListe) { VariantenNrInReport = 1240, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                        }

                        if (hatSelbststaendigMitVersorgungswerk)
                        {
                            werteListe = new List<BT_DruckVarWert>();
                            if (krankenProdukt.HatTF())
                            {
                                werteListe.Add(varWertCheck);
                                werteListe.Add(new BT_DruckVarWert("T3JN", krankenProdukt.HatTF3() ? 1 : 0) { Checkbox = true });
                                werteListe.Add(new BT_DruckVarWert("T6JN", krankenProdukt.HatTF6() ? 1 : 0) { Checkbox = true });
                            }
                            werteListe.Add(new BT_DruckVarWert("T3EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TF3) ?? 0).ToString("#,##")));
                            werteListe.Add(new BT_DruckVarWert("T6EUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.TF6) ?? 0).ToString("#,##")));
                            // Only two TF durations exist here, so BT129 has two boxes and two
                            // amounts, against four of each in BT124.
                            infoBausteine.Add(new BT_DruckInfo("BT129B000", werteListe) { VariantenNrInReport = 1290, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                        }
                    }
                }

                // Runs for full and subsidy cover but not for a care-only product.
                if (isVollversicherung || isBeihilfe)
                {
                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Produktmerkmal", "Pflegepflichtversicherung")
                    };
                    // Either PVN or PVB ticks the mandatory care row.
                    if (krankenProdukt.HatPVN() || krankenProdukt.HatPVB()) werteListe.Add(varWertCheck);
                    infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                    werteListe = new List<BT_DruckVarWert>();
                    if (krankenProdukt.HatKHT()) werteListe.Add(varWertCheck);
                    // The KHT amount follows the same "#,##" rule: 0 or a missing allowance prints
                    // an empty string.
                    werteListe.Add(new BT_DruckVarWert("KhtEUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.KHT) ?? 0).ToString("#,##")));
                    infoBausteine.Add(new BT_DruckInfo("BT125B000", werteListe) { VariantenNrInReport = 1250, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                }

                // From here on, the code runs for every product in the first branch, including
                // care-only products.
                werteListe = new List<BT_DruckVarWert>();
                if (krankenProdukt.HatPTF() || krankenProdukt.HatPTS()) werteListe.Add(varWertCheck);
                // The PTF amount is the sum of three PTF tariff allowances, each null counted as
                // 0. For example, PTF3=10, PTF6=20 and a missing PTF9 give 30.
                int summe = (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PFLEGE_PTF3) ?? 0)
                          + (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PFLEGE_PTF6) ?? 0)
                          + (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PFLEGE_PTF9) ?? 0);
                // PtfJN reflects PTF alone, while the block tick above is also set by PTS.
                werteListe.Add(new BT_DruckVarWert("PtfJN", krankenProdukt.HatPTF() ? 1 : 0) { Checkbox = true });
                // Unlike most amounts here, this uses "N2". A sum of 0 prints "0.00" (with culture
                // separators) instead of an empty string, and 30 prints "30.00".
                werteListe.Add(new BT_DruckVarWert("PtfEUR", summe.ToString("N2")));

                // A null result becomes an empty array, so the length checks below need no null
                // test. Index 0 holds grade 1 up to index 4 for grade 5. With three rates,
                // Grad1EUR to Grad3EUR are filled and Grad4EUR and Grad5EUR are empty strings.
                decimal[] pflegesaetze = HolePflegesaetzeAmbulantMitPflegegrad(krankenProdukt, false) ?? new decimal[0];
                werteListe.Add(new BT_DruckVarWert("Grad5EUR", pflegesaetze.Count() > 4 ? pflegesaetze[4].ToString("N2") : ""));
                werteListe.Add(new BT_DruckVarWert("Grad4EUR", pflegesaetze.Count() > 3 ? pflegesaetze[3].ToString("N2") : ""));
                werteListe.Add(new BT_DruckVarWert("Grad3EUR", pflegesaetze.Count() > 2 ? pflegesaetze[2].ToString("N2") : ""));
                werteListe.Add(new BT_DruckVarWert("Grad2EUR", pflegesaetze.Count() > 1 ? pflegesaetze[1].ToString("N2") : ""));
                werteListe.Add(new BT_DruckVarWert("Grad1EUR", pflegesaetze.Count() > 0 ? pflegesaetze[0].ToString("N2") : ""));

                // PtsJN is based on HatTarif for PTS, while the tick on this block is set
                // by HatPTF or HatPTS.
                werteListe.Add(new BT_DruckVarWert("PtsJN", krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.PTS) ? 1 : 0) { Checkbox = true });
                // PtsEUR uses "#,##", unlike the "N2" values in this same block, so a missing PTS
                // allowance prints empty rather than a zero with decimals.
                werteListe.Add(new BT_DruckVarWert("PtsEUR", (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0).ToString("#,##")));
                // BT126 is added unconditionally in this branch; its tick and boxes vary, but the
                // block itself is always present.
                infoBausteine.Add(new BT_DruckInfo("BT126B000", werteListe) { VariantenNrInReport = 1260, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>();
                if (krankenProdukt.HatNPV()) werteListe.Add(varWertCheck);
                // This amount comes from HoleTagegeldImMonat rather than the HoleTagegeld used for
                // every other amount, and it is formatted with "#,##".
                werteListe.Add(new BT_DruckVarWert("NpvEUR", (krankenProdukt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.NPV) ?? 0).ToString("#,##")));
                // BT127 is also unconditional within the first branch, so care-only products end
                // up with exactly BT126 and BT127.
                infoBausteine.Add(new BT_DruckInfo("BT127B000", werteListe) { VariantenNrInReport = 1270, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                // The option row appears for full cover only. The same HatOPT check recurs in the
                // supplementary branch under different wording.
                if (isVollversicherung)
                {
                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Produktmerkmal", "Option auf eine Vollversicherung")
                    };
                    if (krankenProdukt.HatOPT()) werteListe.Add(varWertCheck);
                    infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                }

                // Two subsidy-only rows, placed after the care blocks and before the Anwartschaft
                // row.
                if (isBeihilfe)
                {
                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Produktmerkmal", "Premium Ergänzung bei Heilfürsorge")
                    };
                    if (krankenProdukt.HatPEG()) werteListe.Add(varWertCheck);
                    infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Produktmerkmal", "Ergänzungstarif für Zahnersatz")
                    };
                    if (krankenProdukt.HatZEP80()) werteListe.Add(varWertCheck);
                    infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                }

                if (isVollversicherung || isBeihilfe)
                {
                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Produktmerkmal", isVollversicherung ? "Anwartschaftsversicherung" : "Anwartschaftsversicherung (für Polizisten und Soldaten)")
                    };
                    if (krankenProdukt.HatTarifMitAnwartschaft()) werteListe.Add(varWertCheck);
                    infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });
                }
            }
            else if (isZusatzversicherung && !krankenProdukt.HatTG6())
            {
                // Reached only when none of the first three flags is set. A supplementary product
                // that has TG6 skips this branch and falls to the next one. All fifteen rows of
                // this branch are always emitted; only their ticks vary.
                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Versorgungslücke bei längerer Arbeitsunfähigkeit schließen")
                };
                // Any of TA, TS or TF ticks the income-gap row.
                if (krankenProdukt.HatTA() || krankenProdukt.HatTS() || krankenProdukt.HatTF()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Lücken in der ZALRORIX schließen")
                };
                // Either PEG or VORS ticks this row.
                if (krankenProdukt.HatPEG() || krankenProdukt.HatVORS()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Bessere Versorgung im Krankenhaus (Chefarzt und Unterkunft im 1- bzw. 2-Bett-Zimmer)")
                };
                if (krankenProdukt.HatSG1()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Bessere Versorgung im Krankenhaus (Chefarzt und Unterkunft im 2-Bett-Zimmer)")
                };
                if (krankenProdukt.HatSG2()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Bessere Versorgung im Krankenhaus bei einem Unfall (Chefarzt und Unterkunft im 2-Bett-Zimmer)")
                };
                // SZU or Inform ticks the accident row. Inform also ticks the last three rows of
                // this branch, so an Inform tariff alone sets four ticks here.
                if (krankenProdukt.HatSZU() || krankenProdukt.HatInform()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Bessere Leistungen beim Zahnarzt")
                };
                // Any of ZEP80, ZR or ZV ticks the dental row.
                if (krankenProdukt.HatZEP80() || krankenProdukt.HatZR() || krankenProdukt.HatZV()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Erhalt von staatlich gefördertem Pflegemonatsgeld")
                };
                // Ticked by NPV, the same check that ticks BT127 in the first branch.
                if (krankenProdukt.HatNPV()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Zusätzliche Leistungen im Pflegefall")
                };
                if (krankenProdukt.HatPTF() || krankenProdukt.HatPTS()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Versorgungslücke im Bereich Sehen und Hören schließen")
                };
                if (krankenProdukt.HatSUH()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Versorgungslücke im Bereich Alternative Medizin, Heilpraktiker, Osteopathie schließen")
                };
                if (krankenProdukt.HatAMED()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Sicherung des derzeitigen Gesundheitszustands für eine zukünftige private Vollversicherung")
                };
                if (krankenProdukt.HatOPT()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Krankenhaustagegeld für Zuzahlungen")
                };
                if (krankenProdukt.HatKHT()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Auslandsreise-Krankenversicherungsschutz für private Auslandsaufenthalte (Einzelperson), inklusive Bergungs- und Rettungskosten")
                };
                if (krankenProdukt.HatInform()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Sportmedizinische Untersuchungen inkl. Fitness-Check")
                };
                if (krankenProdukt.HatInform()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Versorgungslücke bei Osteopathie und physikalischen Therapien schließen")
                };
                if (krankenProdukt.HatInform()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });
            }
            else if (krankenProdukt.HatTG6())
            {
                // Reaching this branch already means HatTG6 is true, so the single row always
                // carries the tick. It covers any TG6 product not caught by the first branch,
                // including supplementary ones.
                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Versorgungslücke bei längerer Arbeitsunfähigkeit schließen"),
                    varWertCheck
                };
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });
            }
            else if (isAuslandsreise)
            {
                // Travel branch, used only when no earlier condition matched. AKF ticks all three
                // rows, while AKE ticks the first and third.
                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Auslandsreise-Krankenversicherungsschutz für private Auslandsaufenthalte")
                };
                if (krankenProdukt.HatAKE() || krankenProdukt.HatAKF()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Auslandsreise-Krankenversicherungsschutz für die Familie (Kinder bis 18 Jahre mitversichert)")
                };
                if (krankenProdukt.HatAKF()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produktmerkmal", "Auslandsreise-Krankenversicherungsschutz für die ersten acht Wochen")
                };
                if (krankenProdukt.HatAKE() || krankenProdukt.HatAKF()) werteListe.Add(varWertCheck);
                infoBausteine.Add(new BT_DruckInfo("BT128B000", werteListe) { VariantenNrInReport = 1280, Abstand = BT_BausteinAbstand.KlaerUmbruch });

            }

            // The list is empty only when no branch matched. The header is then skipped and an
            // empty sequence is returned.
            if (infoBausteine.Count > 0)
            {
                // These flags are set on the first content block before the header is inserted, so
                // after the insert that block sits at index 1. Together with the header's
                // ErsterBausteinInGruppe, it closes a group made of the header and this first
                // block.
                infoBausteine.First().LetzterBausteinInGruppe = true;
                infoBausteine.First().AnGruppeAnhaengen = true;
                // vpNrText and nameVP are used only for this header.
                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Nr", vpNrText),
                    new BT_DruckVarWert("Name", nameVP)
                };
                // Inserted at index 0 after all content has been built, so it precedes every other
                // block. It uses Standard spacing, while all content blocks use KlaerUmbruch.
                infoBausteine.Insert(0, new BT_DruckInfo("BT100B000", werteListe) { VariantenNrInReport = 1000, Abstand = BT_BausteinAbstand.Standard, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true });
            }

            // The concrete List is returned, and callers see it through IEnumerable.
            return infoBausteine;
        }
    }
}
