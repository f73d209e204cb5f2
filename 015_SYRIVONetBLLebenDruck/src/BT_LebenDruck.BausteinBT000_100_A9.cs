/*
 * Chooses which variant of the 0_A9 print block a life-insurance product gets and fills that
 * variant's placeholders. AnhaengenBausteinBT000_100_A9 first picks one BT_DruckInfoErweitert from
 * an ordered chain of product tests, and each branch fixes a variant key and a
 * VariantenNrInReport. When the first Verkaufsprodukt is present, it then adds AddDeleteZeile
 * calls and builds BT_DruckVarWert values for the BAV texts, the Ablauf and Todesfall beneficiary
 * rights and the BUZ right. The finished entry is added to m_variantenListe, and balance-sheet
 * Taldaza products add nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Bausteine 9

        /// <summary>
        /// Builds at most one A9 entry per call and hands it on through m_variantenListe.Add.
        /// _technischesDB only affects the first selection test, and _fuss, when not null, becomes
        /// the entry's FussBaustein.
        /// </summary>
        public void AnhaengenBausteinBT000_100_A9(BT_TAA _taa, BT_Produkt _prod, BT_DruckInfo _fuss, BT_Produkt _todProd, Boolean _technischesDB = false)
        {
            // Every path through the chain below assigns a variant, ending in the 0_A9.1 default,
            // so this stays null only for balance-sheet Taldaza products.
            BT_DruckInfoErweitert druckInfo = null;
            // The main insurance element drives the later selection branches, from
            // Bestattungsvorsorge on, and the BUZ check near the end, while the earlier branches
            // test the whole product.
            BT_Elementarprodukt epHV = _prod.GetHauptVersicherung();

            // Balance-sheet Taldaza products get no A9 section at all. druckInfo stays null, and the
            // whole fill-and-queue block below is skipped.
            if (_prod.IstTaldazaBilanzfoermig())
            {
                druckInfo = null; // handelt sich hier um einen Bilanzanspruch. Nur Information in der Angebotsbestätigung
            }
            else
            {
                #region DirektVersicherung, Pension od Unterst

                // The Pensionszusage test and the technical-DB Taldaza test come before the plain
                // IstTaldazaVersicherungsfoermig check. A versicherungsfoermig product with
                // _technischesDB set therefore gets 0_A9.13 rather than 0_A9.12.
                if ((_technischesDB && _prod.IstTaldazaVersicherungsfoermig()) || _prod.IstPensionszusage())
                {
                    // Example: a Pensionszusage product lands here even with _technischesDB false,
                    // because the Pensionszusage test alone is enough.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.13") { VariantenNrInReport = 192 };
                }
                else if (_prod.IstVervielfaeltigung())
                {
                    // Vervielfaeltigung is tested before the Taldaza, Unterstuetzungskasse and
                    // Direktversicherung branches, so it wins over them. The BAV block below also
                    // relies on this for its own row deletions.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.14")
                        {
                            VariantenNrInReport = 193,
                            ZusatzInfo = BT_BausteinZusatzInfo.Eigenbonität | BT_BausteinZusatzInfo.Einwendungen
                        };
                }
                else if (_prod.IstTaldazaVersicherungsfoermig())
                {
                    // Reached only when _technischesDB is false, since a versicherungsfoermig
                    // product with the flag set was already caught by the first test, and the
                    // product is neither a Pensionszusage nor a Vervielfaeltigung.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.12") { VariantenNrInReport = 191 };
                }
                else if (_prod.IstUnterstuetzungskasse())
                {
                    // An Unterstuetzungskasse product that is not a Vervielfaeltigung gets no
                    // AddDeleteZeile calls in the BAV block later, because that block excludes
                    // this type.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.11") { VariantenNrInReport = 190 };

                }
                else if (_prod.IstDirektversicherung() || _prod.IstPensionskasse())
                {
                    // Direktversicherung and Pensionskasse share variant 0_A9.8 and, like 0_A9.14
                    // and 0_A9.15, carry both the Eigenbonität and Einwendungen flags.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.8")
                    {
                        VariantenNrInReport = 187,
                        ZusatzInfo = BT_BausteinZusatzInfo.Eigenbonität | BT_BausteinZusatzInfo.Einwendungen
                    };
                }
                else if (epHV.IstBestattungsvorsorge())
                {
                    // From here on the tests look at epHV instead of the product, so an element
                    // that is Bestattungsvorsorge gets 0_A9.17 whatever later tests it would also
                    // meet.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.17") { VariantenNrInReport = 205 };
                }
                else if (TarifEndung(epHV, 2) == 11 && epHV.IstFondsgebunden() && !epHV.IstRententarif())
                {
                    // All three conditions must hold: TarifEndung(epHV, 2) must return 11, the
                    // element must be fondsgebunden, and it must not be a Rententarif. A
                    // fondsgebunden Rententarif with the same ending continues to the later tests.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.18") { VariantenNrInReport = 206 };
                }
                else if (epHV.IstBasisRente())
                {
                    druckInfo = new BT_DruckInfoErweitert("0_A9.7") { VariantenNrInReport = 186 };
                }
                else if (epHV.IstNES())
                {
                    // NES is the only variant in this chain whose AddDeleteZeile arguments depend
                    // on the insured person's age.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.15")
                    {
                        VariantenNrInReport = 194,
                        ZusatzInfo = BT_BausteinZusatzInfo.Eigenbonität | BT_BausteinZusatzInfo.Einwendungen
                    };
                    // The insured person of the main insurance is looked up in PartnerListe. The
                    // cut is strictly below 7, so age 6 takes AddDeleteZeile(3, 3) and age 7 takes
                    // AddDeleteZeile(6, 3).
                    if (_prod.GetVersichertePersonHV(PartnerListe).Lebensalter() < 7)
                    {
                        // These calls come before the BAV block, which can add further
                        // AddDeleteZeile calls to the same druckInfo when the product has BAV
                        // data.
                        druckInfo.AddDeleteZeile(3, 3);
                    }
                    else
                    {
                        druckInfo.AddDeleteZeile(6, 3);
                    }
                }
                else if (epHV.IstSchuelerSchutzBrief())
                {
                    druckInfo = new BT_DruckInfoErweitert("0_A9.16") { VariantenNrInReport = 196 };
                }
                else if (epHV.IstJuniorSchutzBriefEinVersorger() && TarifEndung(epHV, 1) == 6)
                {
                    // Both tests must hold. A JuniorSchutzBrief with one Versorger whose
                    // TarifEndung(epHV, 1) is not 6 skips this variant and continues down the
                    // chain.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.3") { VariantenNrInReport = 182 };
                }
                else if (epHV.IstBieneMaja())
                {
                    druckInfo = new BT_DruckInfoErweitert("0_A9.2") { VariantenNrInReport = 181 };
                }
                else if (epHV.IstZulagenRente())
                {
                    druckInfo = new BT_DruckInfoErweitert("0_A9.4") { VariantenNrInReport = 183 };
                }
                else if (epHV.IstN() && TarifEndung(epHV, 2) == 7)
                {
                    // Needs IstN together with TarifEndung(epHV, 2) equal to 7. An IstN element
                    // with another ending goes on to the HatVerbundeneLeben test.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.6") { VariantenNrInReport = 185 };
                }
                else if (epHV.HatVerbundeneLeben())
                {
                    druckInfo = new BT_DruckInfoErweitert("0_A9.5") { VariantenNrInReport = 184 };
                }
                else
                {
                    // Fallback for any element that matched none of the tests above, so druckInfo
                    // is never null outside the balance-sheet case.
                    druckInfo = new BT_DruckInfoErweitert("0_A9.1") { VariantenNrInReport = 180 };
                }

                #endregion
            }

            // Everything below fills and queues the chosen variant. With druckInfo null the method
            // returns without touching m_variantenListe.
            if (druckInfo != null)
            {
                // Baustein Variante A9
                druckInfo.Abstand = BT_BausteinAbstand.Standard;
                // With _fuss null, FussBaustein keeps whatever value the newly built
                // BT_DruckInfoErweitert gives it.
                if (_fuss != null)
                {
                    druckInfo.FussBaustein = _fuss;
                }

                // Platzhalter im Dokument, mit Wert belegen:
                List<BT_DruckVarWert> varWerte = new List<BT_DruckVarWert>();
                // All placeholder and AddDeleteZeile logic below reads the first entry of
                // _taa.Verkaufsprodukt. When that entry is null, varWerte ends up holding only the
                // BezugLeistungKLV value added after this block.
                if (_taa.Verkaufsprodukt.First() != null)
                {
                    #region BAV
                    // Only products with BAV data get the BAV AddDeleteZeile calls and a
                    // BT000_100_Z46 value. These calls add to any made during selection, such as
                    // the NES age case.
                    if (_prod.BAV != null)
                    {
                        // Vervielfaeltigung products get only the 40B-dependent call here and skip
                        // the Finanzierungsform rules in the next branch.
                        if (_prod.IstVervielfaeltigung())
                        {
                            if (_prod.IstDirektversicherungNach40B())
                            {
                                druckInfo.AddDeleteZeile(3, 1);
                            }
                            else
                            {
                                druckInfo.AddDeleteZeile(4, 2);
                            }
                        }
                        else if (!_prod.IstPensionsfonds() && !_prod.IstUnterstuetzungskasse())
                        {
                            // Reached for BAV products that are neither Vervielfaeltigung,
                            // Pensionsfonds nor Unterstuetzungskasse. They get one 40B-dependent
                            // call plus one set chosen by the Finanzierungsform rules below.
                            if (_prod.IstDirektversicherungNach40B())
                            {
                                druckInfo.AddDeleteZeile(6, 1);
                            }
                            else
                            {
                                druckInfo.AddDeleteZeile(7, 2);
                            }

                            // The results are compared with true, so any other result counts as
                            // not met. Example: Eigene_Beitraege, or any Liquidationsversicherung,
                            // takes this first branch whatever the employer share says, while
                            // Barlohn and Finanzielle_Vortelle need IstAgAnteilUnwiderruflich to
                            // be true.
                            if (((_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Barlohn ||
                                        _prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Finanzielle_Vortelle) &&
                                    (BT_WiderruflichInfo.IstAgAnteilUnwiderruflich(_taa.Verkaufsprodukt.First()) == true)) ||
                                        _prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Eigene_Beitraege ||
                                        _prod.IstLiquidationsversicherung()
                                    ) // Unwiderruflich Auswählen
                            {
                                druckInfo.AddDeleteZeile(4, 2);
                                druckInfo.AddDeleteZeile(2, 1);
                            }
                            else if (BT_WiderruflichInfo.IstAgAnteilWiderruflich(_taa.Verkaufsprodukt.First()) == true &&
                                     _prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Barlohn)
                            {
                                // Example: Barlohn with a revocable employer share, where the
                                // irrevocable test above was not true, gets AddDeleteZeile(5, 1)
                                // and (2, 2).
                                druckInfo.AddDeleteZeile(5, 1);
                                druckInfo.AddDeleteZeile(2, 2);
                            }
                            else if (BT_WiderruflichInfo.IstAgAnteilWiderruflich(_taa.Verkaufsprodukt.First()) == true &&
                                     _prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Finanzielle_Vortelle)
                            {
                                // Finanzielle_Vortelle with a revocable employer share gets a
                                // single AddDeleteZeile(3, 3) call.
                                druckInfo.AddDeleteZeile(3, 3);
                            }
                            else
                            {
                                // Fallback when no financing-form rule matched, for example
                                // Barlohn where neither employer-share test returns true. It is
                                // the only path that sets BT000_100_Z45.
                                druckInfo.AddDeleteZeile(2, 3); // keine Änderungsberechtigung
                                varWerte.Add(new BT_DruckVarWert("BT000_100_Z45", "Siehe Inhalt des Versorgungsvertrags"));
                            }
                        }
                        // The first matching test adds one BT000_100_Z46 value, so every BAV
                        // product gets exactly one. A Vervielfaeltigung product without the
                        // hinterbliebenenrente_ehegattenstamm attribute falls through to the
                        // product-type tests. The null checks come before Contains so that missing
                        // FirmenProdukt data only skips this branch.
                        if (_prod.IstVervielfaeltigung() &&
                            _prod.FirmenProdukt != null &&
                            _prod.FirmenProdukt.FirmenProduktAttribut != null &&
                            _prod.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.hinterbliebenenrente_ehegattenstamm))
                        {
                            varWerte.Add(new BT_DruckVarWert("BT000_100_Z46", "Ehegatte, mit dem er bei seinem Ableben verheiratet war"));
                        }
                        else if (_prod.IstDirektversicherung() || _prod.IstPensionskasse())
                        {
                            varWerte.Add(new BT_DruckVarWert("BT000_100_Z46", "Steuerlich zulässige Hinterbliebene gemäß den Versicherungsbedingungen"));
                        }
                        else if (_prod.IstUnterstuetzungskasse())
                        {
                            varWerte.Add(new BT_DruckVarWert("BT000_100_Z46", "Steuerlich zulässige Hinterbliebene gemäß Leistungsplan"));
                        }
                        else if (_prod.IstPensionszusage())
                        {
                            varWerte.Add(new BT_DruckVarWert("BT000_100_Z46", "Versicherungsnehmer"));
                        }
                        else if (_prod.IstPensionsfonds())
                        {
                            varWerte.Add(new BT_DruckVarWert("BT000_100_Z46", "Siehe Inhalt des Versorgungsvertrags"));
                        }
                        else
                        {
                            // Products matching none of the types still get a Z46 entry, with an
                            // empty text.
                            varWerte.Add(new BT_DruckVarWert("BT000_100_Z46", ""));
                        }
                    }
                    #endregion

                    #region Bezugsrecht auf Ablaufleistung
                    BT_Bezugsrecht bez_ablauf = null;
                    // The Ablauf right is looked up on the first Verkaufsprodukt. bez_ablauf stays
                    // null when that right is missing, and the else branch below handles that
                    // case.
                    if (_taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Ablauf) != null)
                    {
                        bez_ablauf = _taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Ablauf);
                    }
                    if (bez_ablauf != null)
                    {
                        // Each named case adds three checkboxes, exactly one of them set to 1,
                        // plus the BezugLeben text, and these fields follow _antragCloud for
                        // FormularfeldBleiben. Example: gemeinschaftlich_Ehegatten ticks KLebenVP
                        // and leaves BezugLeben empty.
                        switch (bez_ablauf.IndexBerechtigter)
                        {
                            case BT_ST_Bezugsrecht.VersichertePerson_2:
                                varWerte.Add(new BT_DruckVarWert("KLebenVN", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                varWerte.Add(new BT_DruckVarWert("KLebenVP", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                varWerte.Add(new BT_DruckVarWert("KLebenSonst", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                varWerte.Add(new BT_DruckVarWert("BezugLeben", "") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                break;
                            case BT_ST_Bezugsrecht.gemeinschaftlich_Ehegatten:
                                // Ehegatten können. Nur Anzeige.
                                varWerte.Add(new BT_DruckVarWert("KLebenVN", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                varWerte.Add(new BT_DruckVarWert("KLebenVP", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                varWerte.Add(new BT_DruckVarWert("KLebenSonst", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                varWerte.Add(new BT_DruckVarWert("BezugLeben", "") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                break;
                            case BT_ST_Bezugsrecht.individuelles_Begünstigungsrecht:
                                varWerte.Add(new BT_DruckVarWert("KLebenVN", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                varWerte.Add(new BT_DruckVarWert("KLebenVP", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                varWerte.Add(new BT_DruckVarWert("KLebenSonst", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                // For an individual right, the text is the Individualabzug of the
                                // same Ablauf right, read again from the first Verkaufsprodukt.
                                varWerte.Add(new BT_DruckVarWert("BezugLeben", _taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Ablauf).Individualabzug) { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                break;

                            default:
                                // Any other right adds no checkboxes, only BezugLeben with a null
                                // value and FormularfeldBleiben forced to true regardless of
                                // _antragCloud.
                                varWerte.Add(new BT_DruckVarWert("BezugLeben", null) { FormularfeldBleiben = true, FeldBreite = 760 });
                                break;
                        }
                    }
                    else
                    {
                        // Same null entry as the default case, used when there is no Ablauf right
                        // at all.
                        varWerte.Add(new BT_DruckVarWert("BezugLeben", null) { FormularfeldBleiben = true, FeldBreite = 760 });
                    }
                    #endregion

                    #region Bezugsrecht Todesfall
                    BT_Bezugsrecht bez_todes = null;
                    // Same lookup pattern as for Ablauf, here for the Todesfall right.
                    if (_taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Todesfall) != null)
                    {
                        bez_todes = _taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Todesfall);
                    }

                    // Tested on the product, not on epHV as in the variant choice. For
                    // Bestattungsvorsorge only an individual Todesfall right adds anything, namely
                    // the two checkboxes, and this branch never adds a BezugTod entry.
                    if (_prod.IstBestattungsvorsorge())
                    {
                        if (bez_todes != null)
                        {
                            var begTod = bez_todes.IndexBerechtigter;
                            if (begTod == BT_ST_Bezugsrecht.individuelles_Begünstigungsrecht)
                            {
                                // Example: an Individualabzug containing "Kuratorium" ticks
                                // KTodKuratorium, since string.Contains compares ordinally and
                                // case-sensitively. Any other text, or a null Individualabzug,
                                // ticks KTodLetzterBestatter.
                                if (bez_todes.Individualabzug != null && bez_todes.Individualabzug.Contains("Kuratorium"))
                                {
                                    varWerte.Add(new BT_DruckVarWert("KTodKuratorium", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodLetzterBestatter", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                }
                                else
                                {
                                    varWerte.Add(new BT_DruckVarWert("KTodKuratorium", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodLetzterBestatter", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                }
                            }
                        }
                    }
                    else
                    {
                        if (bez_todes != null)
                        {
                            // Each named case sets the four KTod checkboxes, exactly one of them
                            // at 1, and then the BezugTod text. For VersichertePerson_2,
                            // ein_Ehegatte and Kinder_der_versicherten_Person the text is filled
                            // only for Unterstuetzungskasse products, and other products get an
                            // empty string.
                            switch (bez_todes.IndexBerechtigter)
                            {
                                case BT_ST_Bezugsrecht.VersichertePerson_2:
                                    varWerte.Add(new BT_DruckVarWert("KTodVN", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodEhegatte", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodKind", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodSonst", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    if (_prod.IstUnterstuetzungskasse())
                                    {
                                        // UKV Bezugsrecht-Tod: der VN ist immer begünstigt.
                                        varWerte.Add(new BT_DruckVarWert("BezugTod", "Versicherungsnehmer") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                    }
                                    else
                                    {
                                        varWerte.Add(new BT_DruckVarWert("BezugTod", "") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                    }
                                    break;
                                case BT_ST_Bezugsrecht.ein_Ehegatte:
                                    varWerte.Add(new BT_DruckVarWert("KTodVN", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodEhegatte", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodKind", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodSonst", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    if (_prod.IstUnterstuetzungskasse())
                                    {
                                        varWerte.Add(new BT_DruckVarWert("BezugTod", "Ehegatte") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                    }
                                    else
                                    {
                                        varWerte.Add(new BT_DruckVarWert("BezugTod", "") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                    }
                                    break;
                                case BT_ST_Bezugsrecht.ehemaliger_Ehegatte:
                                    varWerte.Add(new BT_DruckVarWert("KTodVN", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodEhegatte", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodKind", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodSonst", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    // ehemaliger_Ehegatte ticks KTodSonst and prints the
                                    // legal-succession text whatever the product type.
                                    varWerte.Add(new BT_DruckVarWert("BezugTod", "nach gesetzlicher Erbfolge") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                    break;
                                case BT_ST_Bezugsrecht.Kinder_der_versicherten_Person:
                                    varWerte.Add(new BT_DruckVarWert("KTodVN", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodEhegatte", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodKind", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    varWerte.Add(new BT_DruckVarWert("KTodSonst", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                    if (_prod.IstUnterstuetzungskasse())
                                    {
                                        varWerte.Add(new BT_DruckVarWert("BezugTod", "Kinder der versicherten Person") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                    }
                                    else
                                    {
                                        varWerte.Add(new BT_DruckVarWert("BezugTod", "") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                    }
                                    break;
                                default:
                                    // Other non-null rights tick KTodSonst and take their text
                                    // from the nested switch. A null IndexBerechtigter adds no
                                    // checkboxes, only the null BezugTod entry.
                                    if (bez_todes.IndexBerechtigter != null)
                                    {
                                        varWerte.Add(new BT_DruckVarWert("KTodVN", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                        varWerte.Add(new BT_DruckVarWert("KTodEhegatte", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                        varWerte.Add(new BT_DruckVarWert("KTodKind", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                        varWerte.Add(new BT_DruckVarWert("KTodSonst", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                                        switch (bez_todes.IndexBerechtigter)
                                        {
                                            case BT_ST_Bezugsrecht.gemeinschaftlich_Ehegatten:
                                                varWerte.Add(new BT_DruckVarWert("BezugTod", "Versicherte Person") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                                break;

                                            case BT_ST_Bezugsrecht.ehemaliger_Ehegatte:
                                                varWerte.Add(new BT_DruckVarWert("BezugTod", "nach gesetzlicher Erbfolge") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                                break;

                                            case BT_ST_Bezugsrecht.ein_Ehegatte_oder_Erben:
                                                varWerte.Add(new BT_DruckVarWert("BezugTod", "Reihenfolge Ehegatte, Erben") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                                break;

                                            case BT_ST_Bezugsrecht.Leistungsberechtigter_gem_EStG:
                                                varWerte.Add(new BT_DruckVarWert("BezugTod", "Leistungsberechtigte im Sinne des § 10 Abs.1, Nr. 2b EStG") { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                                break;

                                            case BT_ST_Bezugsrecht.individuelles_Begünstigungsrecht:
                                                // The text is the Individualabzug of the Todesfall
                                                // right, read again from the first Verkaufsprodukt.
                                                varWerte.Add(new BT_DruckVarWert("BezugTod", _taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Todesfall).Individualabzug) { FormularfeldBleiben = this._antragCloud, FeldBreite = 760 });
                                                break;

                                            default:
                                                // Values not listed leave KTodSonst ticked but
                                                // BezugTod null, with FormularfeldBleiben true.
                                                varWerte.Add(new BT_DruckVarWert("BezugTod", null) { FormularfeldBleiben = true, FeldBreite = 760 });
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        varWerte.Add(new BT_DruckVarWert("BezugTod", null) { FormularfeldBleiben = true, FeldBreite = 760 });
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Without a Todesfall right there are no checkboxes, only the null
                            // BezugTod entry.
                            varWerte.Add(new BT_DruckVarWert("BezugTod", null) { FormularfeldBleiben = true, FeldBreite = 760 });
                        }
                    }
                    #endregion

                    #region BezugsrechtKLV
                    BT_Bezugsrecht bez_klv = null;
                    // The right stored under BT_ST_Leistungsfall.BUZ supplies the BezugLeistung
                    // values.
                    if (_taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.BUZ) != null)
                    {
                        bez_klv = _taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.BUZ);
                    }
                    // Only a BieneMaja main element with a BUZ right can print its own text. Every
                    // other case adds BezugLeistung as an empty string with FormularfeldBleiben
                    // true, and KBezugLeistung is added only when it is ticked.
                    if (bez_klv != null && epHV.IstBieneMaja())
                    {
                        if (bez_klv.IndexBerechtigter == BT_ST_Bezugsrecht.individuelles_Begünstigungsrecht)
                        {
                            varWerte.Add(new BT_DruckVarWert("KBezugLeistung", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
                            varWerte.Add(new BT_DruckVarWert("BezugLeistung", bez_klv.Individualabzug) { FormularfeldBleiben = this._antragCloud, FeldBreite = 1420 });
                        }
                        else
                        {
                            varWerte.Add(new BT_DruckVarWert("BezugLeistung", "") { FormularfeldBleiben = true, FeldBreite = 1420 });
                        }
                    }
                    else
                    {
                        varWerte.Add(new BT_DruckVarWert("BezugLeistung", "") { FormularfeldBleiben = true, FeldBreite = 1420 });
                    }
                    #endregion
                }

                // Added outside the Verkaufsprodukt check, so every queued A9 entry carries
                // BezugLeistungKLV with a null value and FormularfeldBleiben true.
                varWerte.Add(new BT_DruckVarWert("BezugLeistungKLV", null) { FormularfeldBleiben = true, FeldBreite = 1420 });


                // The list is complete at this point, so the entry carries every placeholder value
                // built above.
                druckInfo.VariablenListe = varWerte;

                // The method returns nothing, and the finished entry is handed on only by adding
                // it to m_variantenListe.
                m_variantenListe.Add(druckInfo);
            }
        }
        #endregion
    }
}
