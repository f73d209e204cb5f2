/*
 * Builds the ordered list of print blocks (BT_DruckInfo) that carry the tariff notes for one
 * health-insurance tariff, as part of the BT_KrankenDruck print logic. A single else-if chain
 * compares the given tarifID with the IDs returned by KV_TarifID for the known tariffs; the first
 * match appends its blocks, and a blank or unmatched ID yields an empty list. Each block gets a
 * form code, a VariantenNrInReport, a spacing value (Abstand) and, for some tariffs, a list of
 * BT_DruckVarWert field values. Several branches also append the blocks returned by
 * ErzeugeAltersgruppenHinweis(tarif), and some choose a variant from the policy start date, the
 * person's private insurance data, IstBeihilfeversicherung() or the kundenversion flag.
 */
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using System;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Druckgeschäftslogik für Dokumente im Krankenbereich.
    /// </summary>
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        /// <summary>
        /// Erstellt die Druckinfos für die Tarifhinweise eines Krankentarifs.
        /// </summary>
        /// <returns>Listet die gefundenen Infos auf.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugeTarifhinweis(String tarifID, BT_Tarif tarif, BT_Person person, bool kundenversion = false)
        {
            // Blocks are appended in the order they should appear, so reordering Add calls within
            // a branch changes the printed sequence; the list is returned as IEnumerable and is
            // never null.
            var result = new List<BT_DruckInfo>();
            // Shared scratch variable for the field-value list: each branch that needs values
            // builds a fresh list and assigns it here before passing it to the first BT_DruckInfo
            // it creates, so no list is shared between branches.
            var druckVarWert = (List<BT_DruckVarWert>)null;
            // Reused for every block; each instance is added to result before the variable is
            // reassigned, so the reuse never overwrites a block already in the list.
            var druckInfo = (BT_DruckInfo)null;

            #region -> SYRIVO: Krankenbausteine

            // A null, empty or whitespace-only tarifID skips the whole chain and returns an empty
            // list, so callers never get an exception for a missing ID here.
            if (!String.IsNullOrWhiteSpace(tarifID))
            {
                // Both date strings default to String.Empty, so when tarif is null or has no start
                // date the fields Versicherungsbeginn and AktJahr are still added but print empty.
                var versichDatumAsString = String.Empty;
                var aktJahrAsString = String.Empty;

                // Both checks are needed: tarif may be null, and Beginn_DateTime is nullable; only
                // a present start date fills the strings.
                if (tarif != null && tarif.Beginn_DateTime.HasValue)
                {
                    // ToShortDateString formats with the current culture, so the printed start
                    // date follows the thread culture; the year is taken from the same date, e.g.
                    // a start in 2021 gives AktJahr "2021".
                    versichDatumAsString = tarif.Beginn_DateTime.Value.ToShortDateString();
                    aktJahrAsString = tarif.Beginn_DateTime.Value.Year.ToString();
                }

                #region -> SYRIVO: Baustein 23x

                // Four tariffs share blocks 230 to 237; they differ only in the deductible (300
                // for Bisex01 and Bisex02, 600 for Bonus03 and Bonus04) and in the variant of
                // block 234 at the end.
                if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Bisex01_Stamm) ||
                        tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Bonus03_Stamm) ||
                            tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Bisex02_Stamm) ||
                                tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Bonus04_Stamm))
                {
                    // The list is filled completely before it is handed to block 230, and the same
                    // list goes to whichever of the two 230 variants is chosen below.
                    druckVarWert = new List<BT_DruckVarWert>();
                    // AWV is passed with an empty value; it is added in the same way in several
                    // other branches below.
                    druckVarWert.Add(new BT_DruckVarWert("AWV", String.Empty));
                    // TOP3 carries the display form of the tariff ID as produced by
                    // TarifIdFuerAusgabe, not the raw tarifID that some later branches pass
                    // directly.
                    druckVarWert.Add(new BT_DruckVarWert("TOP3", TarifIdFuerAusgabe(KV_TarifID(tarifID))));

                    // The ternary binds after the two equality tests, so the whole OR decides:
                    // Bisex01 or Bisex02 gives 300, and only Bonus03 or Bonus04 can reach this
                    // line otherwise, giving 600.
                    var selbstBehalt = tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bisex01_Stamm) ||
                                           tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bisex02_Stamm) ? 300 : 600;

                    // "#,## EUR" prints the integer with group separators and no decimals, e.g.
                    // 600 becomes "600 EUR"; FormularfeldBleiben is set on this and the other
                    // amount fields.
                    druckVarWert.Add(new BT_DruckVarWert("SB", selbstBehalt.ToString("#,## EUR")) { FormularfeldBleiben = true });
                    // Integer division is exact here because the deductible is 300 or 600: 300 / 2
                    // gives "150 EUR", 600 / 2 gives "300 EUR".
                    druckVarWert.Add(new BT_DruckVarWert("SBunter21", (selbstBehalt / 2).ToString("#,## EUR")) { FormularfeldBleiben = true });
                    druckVarWert.Add(new BT_DruckVarWert("AktJahr", aktJahrAsString));

                    // The pro-rata variant BT230A000 is chosen only when GetSelbstbehaltAnteilig
                    // returns a value that is neither zero nor the full deductible; e.g. with a
                    // deductible of 300 a result of 250 takes this path, while 0 or 300 falls to
                    // BT230A001, which lacks the start-date and pro-rata fields.
                    if (GetSelbstbehaltAnteilig(tarif, selbstBehalt) != Decimal.Zero &&
                            GetSelbstbehaltAnteilig(tarif, selbstBehalt) != selbstBehalt)
                    {
                        // Versicherungsbeginn is added only on this path, so the BT230A001 variant
                        // never receives a start date.
                        druckVarWert.Add(new BT_DruckVarWert("Versicherungsbeginn", versichDatumAsString));

                        // The cast truncates the decimal toward zero; comparing it with the uncast
                        // value tests for a fraction. E.g. 250 equals (Int32)250, so "#,##.## EUR"
                        // prints "250 EUR"; 262.5 differs from 262, so "#,##.00 EUR" prints
                        // "262.50 EUR" (separator per culture). The check relies on
                        // GetSelbstbehaltAnteilig returning the same value on each of its repeated
                        // calls.
                        var intSB_RoundedValue = (Int32)GetSelbstbehaltAnteilig(tarif, selbstBehalt);
                        druckVarWert.Add(new BT_DruckVarWert("AnteiligerSB",
                                                                GetSelbstbehaltAnteilig(tarif, selbstBehalt)
                                                                    .ToString(intSB_RoundedValue == GetSelbstbehaltAnteilig(tarif, selbstBehalt) ?
                                                                        "#,##.## EUR" : "#,##.00 EUR")) { FormularfeldBleiben = true });

                        // Same whole-number test as above, applied to the value returned with the
                        // extra true argument; the variable is reused and its earlier value is no
                        // longer needed.
                        intSB_RoundedValue = (Int32)GetSelbstbehaltAnteilig(tarif, selbstBehalt, true);
                        druckVarWert.Add(new BT_DruckVarWert("AnteiligerSBunter21",
                                                                GetSelbstbehaltAnteilig(tarif, selbstBehalt, true)
                                                                    .ToString(intSB_RoundedValue == GetSelbstbehaltAnteilig(tarif, selbstBehalt, true) ?
                                                                        "#,##.## EUR" : "#,##.00 EUR")) { FormularfeldBleiben = true });

                        // Block 230 opens the branch with Abstand_10, as the first block of every
                        // branch here does; VariantenNrInReport follows the form code, e.g.
                        // BT230A000 gives 2300 and BT230A001 gives 2301.
                        druckInfo = new BT_DruckInfo("BT230A000", druckVarWert)
                        {
                            VariantenNrInReport = 2300,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        };
                        result.Add(druckInfo);
                    }
                    else
                    {
                        // Fallback when the pro-rata amount is zero or equals the full deductible;
                        // it receives the same list, which then holds only AWV, TOP3, SB,
                        // SBunter21 and AktJahr.
                        druckInfo = new BT_DruckInfo("BT230A001", druckVarWert)
                        {
                            VariantenNrInReport = 2301,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        };
                        result.Add(druckInfo);
                    }

                    // The following blocks carry no field values, so they use the single-argument
                    // constructor; note the print order 236, 237, 231, 235, 232, 233, 234 is not
                    // numeric and is kept as added.
                    druckInfo = new BT_DruckInfo("BT236A000")
                    {
                        VariantenNrInReport = 2360,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT237A000")
                    {
                        VariantenNrInReport = 2370,
                        Abstand = BT_BausteinAbstand.Abstand_30
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT231A000")
                    {
                        VariantenNrInReport = 2310,
                        Abstand = BT_BausteinAbstand.Abstand_30
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT235A000")
                    {
                        VariantenNrInReport = 2350,
                        Abstand = BT_BausteinAbstand.Abstand_30
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT232A000")
                    {
                        VariantenNrInReport = 2320,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };

                    result.Add(druckInfo);

                    // Blocks 233 and 234 form a group: 233 is flagged as first and 234 as last,
                    // both with AnGruppeAnhaengen, so 233 must stay directly before 234 in the
                    // list.
                    druckInfo = new BT_DruckInfo("BT233A000")
                    {
                        VariantenNrInReport = 2330,
                        Abstand = BT_BausteinAbstand.Abstand_36,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true
                    };

                    result.Add(druckInfo);

                    // Bisex01 and Bonus03 get BT234A000 (2340), Bisex02 and Bonus04 get BT234A001
                    // (2341).
                    if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bisex01_Stamm) ||
                            tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus03_Stamm))
                    {
                        druckInfo = new BT_DruckInfo("BT234A000")
                        {
                            VariantenNrInReport = 2340
                        };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("BT234A001")
                        {
                            VariantenNrInReport = 2341
                        };
                    }

                    // Spacing and group flags are set after the ternary-like if/else so both
                    // variants of block 234 end up with identical settings; only the form code and
                    // variant number differ.
                    druckInfo.Abstand = BT_BausteinAbstand.Abstand_30;
                    druckInfo.LetzterBausteinInGruppe = true;
                    druckInfo.AnGruppeAnhaengen = true;

                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 24x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Cityplus))
                {
                    // Cityplus uses a fixed deductible of 600 instead of the tariff-dependent
                    // value of the 23x branch, and has no TOP3 or SB fields.
                    druckVarWert = new List<BT_DruckVarWert>();
                    druckVarWert.Add(new BT_DruckVarWert("AWV", String.Empty));
                    druckVarWert.Add(new BT_DruckVarWert("AktJahr", aktJahrAsString));

                    // Same choice as in the 23x branch with 600 as the full amount: e.g. a
                    // pro-rata result of 450 selects BT240A000, while 0 or 600 selects BT240A001.
                    if (GetSelbstbehaltAnteilig(tarif, 600) != Decimal.Zero &&
                            GetSelbstbehaltAnteilig(tarif, 600) != 600)
                    {
                        druckVarWert.Add(new BT_DruckVarWert("Versicherungsbeginn", versichDatumAsString));

                        // The field names here differ from the 23x branch (AnteiligerSelbstbehalt
                        // instead of AnteiligerSB), so the two branches feed differently named
                        // form fields.
                        var intSB_RoundedValue = (Int32)GetSelbstbehaltAnteilig(tarif, 600);
                        druckVarWert.Add(new BT_DruckVarWert("AnteiligerSelbstbehalt",
                                                                GetSelbstbehaltAnteilig(tarif, 600)
                                                                    .ToString(intSB_RoundedValue == GetSelbstbehaltAnteilig(tarif, 600) ?
                                                                        "#,##.## EUR" : "#,##.00 EUR")) { FormularfeldBleiben = true });

                        // Second amount from the call with the extra true argument, formatted with
                        // the same whole-number test, e.g. 300 prints "300 EUR" and 312.5 prints
                        // "312.50 EUR".
                        intSB_RoundedValue = (Int32)GetSelbstbehaltAnteilig(tarif, 600, true);
                        druckVarWert.Add(new BT_DruckVarWert("AnteiligerSelbstbehaltKinderJugendliche",
                                                                GetSelbstbehaltAnteilig(tarif, 600, true)
                                                                    .ToString(intSB_RoundedValue == GetSelbstbehaltAnteilig(tarif, 600, true) ?
                                                                        "#,##.## EUR" : "#,##.00 EUR")) { FormularfeldBleiben = true });

                        druckInfo = new BT_DruckInfo("BT240A000", druckVarWert)
                        {
                            VariantenNrInReport = 2400,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        };
                        result.Add(druckInfo);
                    }
                    else
                    {
                        // Fallback variant receiving only AWV and AktJahr.
                        druckInfo = new BT_DruckInfo("BT240A001", druckVarWert)
                        {
                            VariantenNrInReport = 2401,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        };
                        result.Add(druckInfo);
                    }

                    // Remaining Cityplus blocks in the print order 241, 245, 242, 243, 244; none
                    // carries field values or group flags.
                    druckInfo = new BT_DruckInfo("BT241A000")
                    {
                        VariantenNrInReport = 2410,
                        Abstand = BT_BausteinAbstand.Abstand_30
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT245A000")
                    {
                        VariantenNrInReport = 2450,
                        Abstand = BT_BausteinAbstand.Abstand_30
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT242A000")
                    {
                        VariantenNrInReport = 2420,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT243A000")
                    {
                        VariantenNrInReport = 2430,
                        Abstand = BT_BausteinAbstand.Abstand_30
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT244A000")
                    {
                        VariantenNrInReport = 2440,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };

                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 04x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Auslandsreise))
                {
                    // Foreign-travel tariff: two fixed blocks without field values; here the
                    // variant numbers are 400 and 410 because the form codes start with 04.
                    druckInfo = new BT_DruckInfo("BT040A000")
                    {
                        VariantenNrInReport = 400,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT041A000")
                    {
                        VariantenNrInReport = 410,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 05x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TOP12_Standard) ||
                        tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TOP12_Comfort))
                {
                    // Both TOP12 tariffs share the blocks and differ only in SG, which carries the
                    // display form of the tariff ID.
                    druckVarWert = new List<BT_DruckVarWert>() { new BT_DruckVarWert("SG", TarifIdFuerAusgabe(KV_TarifID(tarifID))) };

                    druckInfo = new BT_DruckInfo("BT050A000", druckVarWert)
                    {
                        VariantenNrInReport = 500,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT051A000")
                    {
                        VariantenNrInReport = 510,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 28x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Anspruchsl_Basis2011))
                {
                    // Only one block with the empty AWV field.
                    druckVarWert = new List<BT_DruckVarWert>();
                    druckVarWert.Add(new BT_DruckVarWert("AWV", String.Empty));

                    druckInfo = new BT_DruckInfo("BT280A000", druckVarWert)
                    {
                        VariantenNrInReport = 2800,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);
                }

                #endregion

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Anspruchsl_Basis2009) && IstBeihilfeversicherung())
                {
                    // Anspruchsl_Basis2009 is split on IstBeihilfeversicherung(): true gives
                    // BT290A000 (2900) with the AWV field, false falls through to the next branch
                    // and gives BT320A000 (3200).
                    druckVarWert = new List<BT_DruckVarWert>();
                    druckVarWert.Add(new BT_DruckVarWert("AWV", String.Empty));

                    druckInfo = new BT_DruckInfo("BT290A000", druckVarWert)
                    {
                        VariantenNrInReport = 2900,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };

                    result.Add(druckInfo);
                }
                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Anspruchsl_Basis2009) && !IstBeihilfeversicherung())
                {
                    // Counterpart for the non-Beihilfe case; IstBeihilfeversicherung() is
                    // evaluated again in this condition, so the two branches depend on it
                    // returning the same answer both times.
                    druckInfo = new BT_DruckInfo("BT320A000", druckVarWert)
                    {
                        VariantenNrInReport = 3200,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };

                    result.Add(druckInfo);
                }

                #region -> SYRIVO: Baustein 22x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Hospital))
                {
                    // Hospital tariff: one block with the empty AWV field.
                    druckVarWert = new List<BT_DruckVarWert>();
                    druckVarWert.Add(new BT_DruckVarWert("AWV", String.Empty));

                    druckInfo = new BT_DruckInfo("BT220A000", druckVarWert)
                    {
                        VariantenNrInReport = 2200,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 25x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.MedConcept))
                {
                    // MedConcept and the following Gesundheitsvorsorge branch each add a single
                    // block, configured by assignment instead of an object initializer, with the
                    // same effect.
                    druckInfo = new BT_DruckInfo("BT250A000");
                    druckInfo.VariantenNrInReport = 2500;
                    druckInfo.Abstand = BT_BausteinAbstand.Abstand_10;
                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 26x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Gesundheitsvorsorge))
                {
                    druckInfo = new BT_DruckInfo("BT260A000");
                    druckInfo.VariantenNrInReport = 2600;
                    druckInfo.Abstand = BT_BausteinAbstand.Abstand_10;
                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 06x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Anspruchslohn))
                {
                    // The first block depends on IstBeihilfeversicherung(): false gives BT060A000
                    // (600), true gives BT060A001 (601); blocks 061 and 062 follow in both cases.
                    if (!IstBeihilfeversicherung())
                    {
                        druckInfo = new BT_DruckInfo("BT060A000");
                        druckInfo.VariantenNrInReport = 600;
                        druckInfo.Abstand = BT_BausteinAbstand.Abstand_10;
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("BT060A001");
                        druckInfo.VariantenNrInReport = 601;
                        druckInfo.Abstand = BT_BausteinAbstand.Abstand_10;
                    }

                    // Both variants leave druckInfo assigned, so this single Add covers either
                    // path.
                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT061A000")
                    {
                        VariantenNrInReport = 610,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT062A000")
                    {
                        VariantenNrInReport = 620,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };

                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 08x

                else if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Spar_BonusOthmarschenT))
                {
                    // Blocks 080 and 081 are followed by the blocks returned from
                    // ErzeugeAltersgruppenHinweis, which are appended after them.
                    druckInfo = new BT_DruckInfo("BT080A000")
                    {
                        VariantenNrInReport = 800,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT081A000")
                    {
                        VariantenNrInReport = 810,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);

                    // AddRange keeps the order returned by ErzeugeAltersgruppenHinweis and places
                    // those blocks last for this tariff.
                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 10x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Spar_BonusOthmarschenP))
                {
                    // Same pattern as the 08x branch, written with inline construction instead of
                    // the shared druckInfo variable.
                    result.Add(
                        new BT_DruckInfo("BT100A000")
                        {
                            VariantenNrInReport = 1000,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        });

                    result.Add(
                        new BT_DruckInfo("BT101A000")
                        {
                            VariantenNrInReport = 1010,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 12x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Othmarschen_M))
                {
                    // Single block 120, then the blocks from ErzeugeAltersgruppenHinweis.
                    druckInfo = new BT_DruckInfo("BT120A000")
                    {
                        VariantenNrInReport = 1200,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };

                    result.Add(druckInfo);

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 13x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Othmarschen_L))
                {
                    result.Add(
                        new BT_DruckInfo("BT130A000")
                        {
                            VariantenNrInReport = 1300,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        });

                    result.Add(
                        new BT_DruckInfo("BT131A000")
                        {
                            VariantenNrInReport = 1310,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 14x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Constantin))
                {
                    // Constantin: one block with the empty AWV field.
                    druckVarWert = new List<BT_DruckVarWert>();
                    druckVarWert.Add(new BT_DruckVarWert("AWV", String.Empty));

                    druckInfo = new BT_DruckInfo("BT140A000", druckVarWert)
                    {
                        VariantenNrInReport = 1400,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 16x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Anspruchslos_T))
                {
                    // Block 160 is fixed; the middle block depends on kundenversion.
                    druckInfo = new BT_DruckInfo("BT160A000")
                    {
                        VariantenNrInReport = 1600,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };

                    result.Add(druckInfo);

                    // With kundenversion true BT161A001 (1611) is used, otherwise BT161A000
                    // (1610); the default parameter value false selects A000.
                    druckInfo = (kundenversion) ? new BT_DruckInfo("BT161A001")
                    {
                        VariantenNrInReport = 1611,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    } : new BT_DruckInfo("BT161A000")
                    {
                        VariantenNrInReport = 1610,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };

                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT162A000")
                    {
                        VariantenNrInReport = 1620,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 17x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Anspruchslos_P))
                {
                    // Same structure as the 16x branch, with block numbers 170 to 172.
                    druckInfo = new BT_DruckInfo("BT170A000")
                    {
                        VariantenNrInReport = 1700,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);

                    // kundenversion true selects BT171A001 (1711), false selects BT171A000 (1710).
                    druckInfo = (kundenversion) ? new BT_DruckInfo("BT171A001")
                    {
                        VariantenNrInReport = 1711,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    } : new BT_DruckInfo("BT171A000")
                    {
                        VariantenNrInReport = 1710,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT172A000")
                    {
                        VariantenNrInReport = 1720,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 18x

                else if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.MediTOP))
                {
                    // Starts as true and is set to false only in the one case tested below, so a
                    // null person, missing PrivateKrankenversicherung or null Vollversicherung all
                    // keep it true.
                    var versicherterHatVollversicherung = true;

                    // The nested ifs guard each step against null before reading Value; only
                    // Vollversicherung == true changes the flag.
                    if (person != null && person.PrivateKrankenversicherung != null)
                        if (person.PrivateKrankenversicherung.Vollversicherung.HasValue)
                            if (person.PrivateKrankenversicherung.Vollversicherung.Value == true)
                                versicherterHatVollversicherung = false;

                    // Flag true gives BT180A000 with 1800, flag false gives BT180A001 with 1801;
                    // e.g. a person with Vollversicherung set to true ends up with BT180A001.
                    druckInfo = new BT_DruckInfo((versicherterHatVollversicherung) ? "BT180A000" : "BT180A001")
                    {
                        VariantenNrInReport = (versicherterHatVollversicherung) ? 1800 : 1801,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };

                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 37x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BiSexMRE))
                {
                    // BiSexMRE: one fixed block.
                    druckInfo = new BT_DruckInfo("BT370A000")
                    {
                        VariantenNrInReport = 3700,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };

                    result.Add(druckInfo);
                }

                #endregion

                #region -> SYRIVO: Baustein 34x

                else if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.OthmarschenPrestige_M))
                {
                    // Blocks 340 to 342, then the blocks from ErzeugeAltersgruppenHinweis.
                    druckInfo = new BT_DruckInfo("BT340A000")
                    {
                        VariantenNrInReport = 3400,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT341A000")
                    {
                        VariantenNrInReport = 3410,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT342A000")
                    {
                        VariantenNrInReport = 3420,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);

                    // The age-group blocks again come last, after all fixed blocks of this tariff.
                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 35x

                else if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.OthmarschenPrestige_L))
                {
                    // Blocks 350 and 351, followed by the age-group blocks.
                    druckInfo = new BT_DruckInfo("BT350A000")
                    {
                        VariantenNrInReport = 3500,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("BT351A000")
                    {
                        VariantenNrInReport = 3510,
                        Abstand = BT_BausteinAbstand.Abstand_36
                    };
                    result.Add(druckInfo);

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 36x

                else if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Anspruchsvoll_M))
                {
                    // Single block 360, followed by the age-group blocks.
                    druckInfo = new BT_DruckInfo("BT360A000")
                    {
                        VariantenNrInReport = 3600,
                        Abstand = BT_BausteinAbstand.Abstand_10
                    };
                    result.Add(druckInfo);

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 38x

                else if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Excellenz_Medi))
                {
                    // Blocks 380 to 384 in numeric order, then the age-group blocks.
                    result.Add(
                        new BT_DruckInfo("BT380A000")
                        {
                            VariantenNrInReport = 3800,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        });

                    result.Add(
                        new BT_DruckInfo("BT381A000")
                        {
                            VariantenNrInReport = 3810,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT382A000")
                        {
                            VariantenNrInReport = 3820,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT383A000")
                        {
                            VariantenNrInReport = 3830,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT384A000")
                        {
                            VariantenNrInReport = 3840,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 39x

                else if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Zahlenbaustein_K_G_S) ||
                             tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Zahlenbaustein_K_P_S) ||
                                 tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Zahlenbaustein_K_GP_S))
                {
                    // ZE receives the raw tarifID, unlike TOP3 and SG, which pass it through
                    // TarifIdFuerAusgabe.
                    var zeTarifIdForOutput = tarifID;
                    // Only block 390 gets the field list; 391 and 392 follow without values.
                    druckVarWert = new List<BT_DruckVarWert>() { new BT_DruckVarWert("ZE", zeTarifIdForOutput) };

                    result.Add(
                        new BT_DruckInfo("BT390A000", druckVarWert)
                        {
                            VariantenNrInReport = 3900,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        });

                    result.Add(
                        new BT_DruckInfo("BT391A000")
                        {
                            VariantenNrInReport = 3910,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT392A000")
                        {
                            VariantenNrInReport = 3920,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                else if (tarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Perfekt_Comfort))
                {
                    // Perfekt_Comfort: seven fixed blocks 400 to 406 without field values.
                    result.Add(
                        new BT_DruckInfo("BT400A000")
                        {
                            VariantenNrInReport = 4000,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        });

                    result.Add(
                        new BT_DruckInfo("BT401A000")
                        {
                            VariantenNrInReport = 4010,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT402A000")
                        {
                            VariantenNrInReport = 4020,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT403A000")
                        {
                            VariantenNrInReport = 4030,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT404A000")
                        {
                            VariantenNrInReport = 4040,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT405A000")
                        {
                            VariantenNrInReport = 4050,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT406A000")
                        {
                            VariantenNrInReport = 4060,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    // The age-group blocks follow block 406.
                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #region -> SYRIVO: Baustein 41x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Perfekt_Plus))
                {
                    // Perfekt_Plus and Perfekt_Premium share block BT410A000 and its variant
                    // number 4100; they are told apart by the Zahnersatz value, which is empty
                    // here and "mit Zahnersatz" for Premium.
                    druckVarWert = new List<BT_DruckVarWert>();
                    druckVarWert.Add(new BT_DruckVarWert("Zahnersatz", String.Empty));
                    // KOMP carries the raw tarifID, so the same form shows which of the two
                    // tariffs it belongs to.
                    druckVarWert.Add(new BT_DruckVarWert("KOMP", tarifID));

                    result.Add(
                        new BT_DruckInfo("BT410A000", druckVarWert)
                        {
                            VariantenNrInReport = 4100,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        });

                    result.Add(
                        new BT_DruckInfo("BT411A000")
                        {
                            VariantenNrInReport = 4110,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT412A000")
                        {
                            VariantenNrInReport = 4120,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT413A000")
                        {
                            VariantenNrInReport = 4130,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT414A000")
                        {
                            VariantenNrInReport = 4140,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    // Plus uses BT415A001 (4151) and stops here, while Premium uses BT415A000
                    // (4150) and adds BT416A000.
                    result.Add(
                        new BT_DruckInfo("BT415A001")
                        {
                            VariantenNrInReport = 4151,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion

                #region -> SYRIVO: Baustein 42x

                else if (tarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Perfekt_Premium))
                {
                    // Same block sequence as Perfekt_Plus up to 414, with its own field list.
                    druckVarWert = new List<BT_DruckVarWert>();
                    // The non-empty Zahnersatz text is the only field value distinguishing this
                    // tariff's BT410A000 block from the Perfekt_Plus one.
                    druckVarWert.Add(new BT_DruckVarWert("Zahnersatz", "mit Zahnersatz"));
                    druckVarWert.Add(new BT_DruckVarWert("KOMP", tarifID));

                    result.Add(
                        new BT_DruckInfo("BT410A000", druckVarWert)
                        {
                            VariantenNrInReport = 4100,
                            Abstand = BT_BausteinAbstand.Abstand_10
                        });

                    result.Add(
                        new BT_DruckInfo("BT411A000")
                        {
                            VariantenNrInReport = 4110,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT412A000")
                        {
                            VariantenNrInReport = 4120,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT413A000")
                        {
                            VariantenNrInReport = 4130,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.Add(
                        new BT_DruckInfo("BT414A000")
                        {
                            VariantenNrInReport = 4140,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    // Premium takes variant A000 of block 415, unlike Perfekt_Plus.
                    result.Add(
                        new BT_DruckInfo("BT415A000")
                        {
                            VariantenNrInReport = 4150,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    // Block 416 exists only for Premium and comes before the age-group blocks.
                    result.Add(
                        new BT_DruckInfo("BT416A000")
                        {
                            VariantenNrInReport = 4160,
                            Abstand = BT_BausteinAbstand.Abstand_36
                        });

                    result.AddRange(ErzeugeAltersgruppenHinweis(tarif));
                }

                #endregion
            }

            #endregion

            // Returns the collected blocks; the list is empty when tarifID is blank or matches
            // none of the branches.
            return result;
        }
    }
}
