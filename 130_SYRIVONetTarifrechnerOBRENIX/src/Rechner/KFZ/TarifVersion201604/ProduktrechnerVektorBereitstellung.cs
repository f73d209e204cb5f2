/*
 * Builds a bit vector that tells the tariff calculation which calculation functions apply to one
 * motor product record. ErstelleRechnenVektor reads four attributes from the
 * BiPROZugriffProduktKFZ: the code as an integer, the group company, the line and the tariff
 * variant. It evaluates one boolean rule per EFachlicheRechenFunktionen member it names and stores
 * each result in the bit whose index is that member's integer value. Four private helpers each
 * test one attribute against a fixed set of allowed values, and most rules reuse them, so editing
 * a helper changes every rule that calls it. No state is kept between calls, and each call returns
 * a new BitArray.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using System;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using System.Collections;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201604
{
    /// <summary>
    /// Has no fields, so calls share nothing except the product record they are given. The rules
    /// run in a fixed order, but no rule reads another rule's bit, so reordering the assignments
    /// does not change the result.
    /// </summary>
    internal static class ProduktrechnerVektorBereitstellung
    {
        /// <summary> 
        ///  Erstellen des Produktvektors 
        /// Regeln zum Erstellen des Produktvektors 
        /// siehe XspecTarifrechner.docx
        /// </summary> 
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        public static BitArray ErstelleRechnenVektor(BiPROZugriffProduktKFZ produktDaten)
        {
            // Sizes the vector by the number of enum names and starts every bit as false, so any
            // function that no rule below assigns stays off. Every value cast to int below must be
            // smaller than the name count, or the BitArray indexer throws
            // ArgumentOutOfRangeException. A new enum member therefore widens the vector on its
            // own, but its bit stays false until a rule for it is added here.
            BitArray retVal = new BitArray(Enum.GetNames(typeof(EFachlicheRechenFunktionen)).Length, false);
            // Read once and reused by every written-out code list below.
            // AlleVerkaufsoffenenWagnisse does not use this local: it calls the getter again on
            // each of its comparisons.
            int wagnisKennziffer = produktDaten.GetWagniskennzifferAlsInteger();

            #region Unterschiedsprodukt

            // Applies only to the Leasingsparte line. The code must be one of these fourteen,
            // which are the verkaufsoffene codes without 541, 551, 581 and 591. The company must
            // be one of the three group companies, and the variant one of the four known ones.
            // Example: code 112, Solbeto, Leasingsparte and Grundtarif_0 give true. The same
            // product on Kfz gives false, and code 541 on Leasingsparte also gives false.
            retVal[(int)EFachlicheRechenFunktionen.WW_REVO_PAUSCHAL] = (
                                        (
                                          wagnisKennziffer == 112 ||
                                          wagnisKennziffer == 3 ||
                                          wagnisKennziffer == 30 ||
                                          wagnisKennziffer == 31 ||
                                          wagnisKennziffer == 14 ||
                                          wagnisKennziffer == 24 ||
                                          wagnisKennziffer == 127 ||
                                          wagnisKennziffer == 251 ||
                                          wagnisKennziffer == 261 ||
                                          wagnisKennziffer == 351 ||
                                          wagnisKennziffer == 361 ||
                                          wagnisKennziffer == 401 ||
                                          wagnisKennziffer == 411 ||
                                          wagnisKennziffer == 451
                                        )
                                        &&
                                        (
                                            AlleKonzerngesellschaften(produktDaten) &&
                                            produktDaten.GetSparte() == BT_ST_Sparte.Leasingsparte
                                        )
                                        &&
                                        AlleTarifvarianten(produktDaten)
                                       );

            // Same expression as WW_REVO_PAUSCHAL, written out as a separate copy, so for any
            // product the two bits are equal. Editing the code list in one copy does not change
            // the other.
            retVal[(int)EFachlicheRechenFunktionen.HD_PAUSCHAL] = (
                                        (
                                          wagnisKennziffer == 112 ||
                                          wagnisKennziffer == 3 ||
                                          wagnisKennziffer == 30 ||
                                          wagnisKennziffer == 31 ||
                                          wagnisKennziffer == 14 ||
                                          wagnisKennziffer == 24 ||
                                          wagnisKennziffer == 127 ||
                                          wagnisKennziffer == 251 ||
                                          wagnisKennziffer == 261 ||
                                          wagnisKennziffer == 351 ||
                                          wagnisKennziffer == 361 ||
                                          wagnisKennziffer == 401 ||
                                          wagnisKennziffer == 411 ||
                                          wagnisKennziffer == 451
                                        )
                                        &&
                                        (
                                            AlleKonzerngesellschaften(produktDaten) &&
                                            produktDaten.GetSparte() == BT_ST_Sparte.Leasingsparte
                                        )
                                        &&
                                        AlleTarifvarianten(produktDaten)
                                       );

            // A narrower Leasingsparte rule that accepts only codes 112 and 127, with the same
            // company and variant checks as the two rules above. Example: a Leasingsparte product
            // with code 3 gets WW_REVO_PAUSCHAL and HD_PAUSCHAL but not this flag.
            retVal[(int)EFachlicheRechenFunktionen.TK_SB_0_PAUSCHAL] = (
                                        (
                                            wagnisKennziffer == 112 || wagnisKennziffer == 127
                                        )
                                        &&
                                        (
                                            AlleKonzerngesellschaften(produktDaten) &&
                                            produktDaten.GetSparte() == BT_ST_Sparte.Leasingsparte
                                        )
                                        &&
                                        AlleTarifvarianten(produktDaten)
                                       );

            // First of four identical rules for TK, OTK, HoF and KAVO. It accepts any of the
            // eighteen verkaufsoffene codes, any group company, the lines Kfz, Luftfahrzeug or
            // Wasserfahrzeug, and a known variant. Leasingsparte is missing from the written-out
            // line list, so no product can get both one of these flags and one of the three
            // Leasingsparte-only flags above.
            retVal[(int)EFachlicheRechenFunktionen.TK_PAUSCHAL] = (
                                        AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                        AlleKonzerngesellschaften(produktDaten) &&
                                        (
                                            produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                        )
                                        &&
                                        AlleTarifvarianten(produktDaten)
                                        );

            // Same condition as TK_PAUSCHAL, so the two bits always agree. Example: code 591,
            // UeberRegional, Wasserfahrzeug and Haustarif_2 set both.
            retVal[(int)EFachlicheRechenFunktionen.OTK_PAUSCHAL] = (
                                        AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                        AlleKonzerngesellschaften(produktDaten) &&
                                        (
                                            produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                        )
                                        &&
                                        AlleTarifvarianten(produktDaten)
                                        );


            // Another copy of the TK_PAUSCHAL condition. Because && short-circuits from left to
            // right, a code outside the eighteen ends the check before the company and line
            // getters are called.
            retVal[(int)EFachlicheRechenFunktionen.HoF_PAUSCHAL] = (
                                         AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                         AlleKonzerngesellschaften(produktDaten) &&
                                         (
                                            produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                         )
                                         &&
                                         AlleTarifvarianten(produktDaten)
                                      );

            // The last copy of the TK_PAUSCHAL condition. KAVO_BETRAG_PROZENT further down is much
            // stricter: it drops Solbeto and accepts only five codes.
            retVal[(int)EFachlicheRechenFunktionen.KAVO_PAUSCHAL] = (
                                         AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                         AlleKonzerngesellschaften(produktDaten) &&
                                         (
                                            produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                         )
                                         &&
                                         AlleTarifvarianten(produktDaten)
                                      );


            // Only six codes qualify: 251, 261, 351 and 361, which are also in the fourteen-code
            // lists, and 581 and 591, which appear elsewhere only in the verkaufsoffene helper and
            // the KAVO PHV rule. The line must be Kfz, Wasserfahrzeug or Luftfahrzeug. Example:
            // code 581, Aldavel, Wasserfahrzeug and Grundtarif_0 give true, while code 112 with
            // the same attributes gives false.
            retVal[(int)EFachlicheRechenFunktionen.MIETWAGEN_PAUSCHAL] = (
                                        (
                                            wagnisKennziffer == 251 ||
                                            wagnisKennziffer == 261 ||
                                            wagnisKennziffer == 351 ||
                                            wagnisKennziffer == 361 ||
                                            wagnisKennziffer == 581 ||
                                            wagnisKennziffer == 591
                                        )
                                        &&
                                        AlleKonzerngesellschaften(produktDaten) &&
                                        (
                                            produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug ||
                                            produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug
                                        )
                                        &&
                                        AlleTarifvarianten(produktDaten)
                                        );
            #endregion

            #region Versicherungsmerkmale

            // Solbeto qualifies only with code 112, UeberRegional with any verkaufsoffene code,
            // and Aldavel never. Because AlleSparten is used, Leasingsparte is included here,
            // unlike most other percentage rules.
            retVal[(int)EFachlicheRechenFunktionen.WW_REVO_BETRAG_PROZENT] =    (
                                                                                    AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                    (
                                                                                        (
                                                                                            produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.Solbeto &&
                                                                                            wagnisKennziffer == 112
                                                                                        ) ||
                                                                                        produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.UeberRegional
                                                                                    )
                                                                                    &&
                                                                                    AlleSparten(produktDaten) &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                );

            // Same condition as TK_PAUSCHAL: any verkaufsoffene code, any group company, one of
            // the three non-leasing lines and a known variant. Unlike WW_REVO_BETRAG_PROZENT
            // above, Aldavel qualifies here, and so does Solbeto with codes other than 112, but
            // Leasingsparte does not.
            retVal[(int)EFachlicheRechenFunktionen.HD_BETRAG_PROZENT] = (
                                                                                AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                AlleKonzerngesellschaften(produktDaten) &&
                                                                                (
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                )
                                                                                &&
                                                                                AlleTarifvarianten(produktDaten)
                                                                           );

            // Assigned false with no condition, so no product enables this function. The
            // constructor already cleared the bit, so this line changes nothing at runtime.
            // Enabling the function means replacing false with a rule.
            retVal[(int)EFachlicheRechenFunktionen.TK_SB_0_BETRAG_PROZENT] = false;


            // Accepts code 112 only, with any group company, a non-leasing line and a known
            // variant. Example: code 127 fails here but passes HoF_BETRAG_PROZENT below.
            retVal[(int)EFachlicheRechenFunktionen.TK_BETRAG_PROZENT] = (
                                                                                wagnisKennziffer == 112 &&
                                                                                AlleKonzerngesellschaften(produktDaten) &&
                                                                                (
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                )
                                                                                &&
                                                                                AlleTarifvarianten(produktDaten)
                                                                           );

            // Same condition as TK_BETRAG_PROZENT, so the two bits always agree for a given
            // product.
            retVal[(int)EFachlicheRechenFunktionen.OTK_BETRAG_PROZENT] =
                                                                                (
                                                                                    wagnisKennziffer == 112 &&
                                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                                    (
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                    )
                                                                                    &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                 );

            // Accepts codes 112 and 127 only, the same pair TK_SB_0_PAUSCHAL uses, but on the
            // three non-leasing lines instead of Leasingsparte. A product can therefore get at
            // most one of these two flags.
            retVal[(int)EFachlicheRechenFunktionen.HoF_BETRAG_PROZENT] = (
                                                                                (
                                                                                    wagnisKennziffer == 112 ||
                                                                                    wagnisKennziffer == 127
                                                                                )
                                                                                &&
                                                                                AlleKonzerngesellschaften(produktDaten) &&
                                                                                (
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                )
                                                                                &&
                                                                                AlleTarifvarianten(produktDaten)
                                                                           );
            // Solbeto is excluded here although it is one of the three group companies; only
            // Aldavel and UeberRegional qualify, with codes 112, 3, 30, 31 and 127.
            retVal[(int)EFachlicheRechenFunktionen.KAVO_BETRAG_PROZENT] = (
                                                                                (
                                                                                    wagnisKennziffer == 112 ||
                                                                                    wagnisKennziffer == 3 ||
                                                                                    wagnisKennziffer == 30 ||
                                                                                    wagnisKennziffer == 31 ||
                                                                                    wagnisKennziffer == 127
                                                                                )
                                                                                &&
                                                                                (
                                                                                        produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.Aldavel ||
                                                                                        produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.UeberRegional
                                                                                ) 
                                                                                     &&
                                                                                (
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                )
                                                                                &&
                                                                                AlleTarifvarianten(produktDaten)
                                                                           );
            
            // Accepts six codes: 112, 3, 30, 31, 14 and 24. None of them is among the six codes of
            // MIETWAGEN_PAUSCHAL, so no product gets both MIETWAGEN flags of the first two
            // sections. Example: code 14, Solbeto, Luftfahrzeug and Grundtarif_0 give true here
            // and false for MIETWAGEN_PAUSCHAL.
            retVal[(int)EFachlicheRechenFunktionen.MIETWAGEN_BETRAG_PROZENT] = (
                                                                                    (
                                                                                        wagnisKennziffer == 112 ||
                                                                                        wagnisKennziffer == 3 ||
                                                                                        wagnisKennziffer == 30 ||
                                                                                        wagnisKennziffer == 31 ||
                                                                                        wagnisKennziffer == 14 ||
                                                                                        wagnisKennziffer == 24
                                                                                    )
                                                                                    &&
                                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                                    (
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                    )
                                                                                    &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                              );


            // The broadest rule, built only from the four helpers: any of the eighteen codes, any
            // group company, any of the four lines including Leasingsparte, and any known variant.
            // Every other rule in this method limits the same four attributes to subsets of these
            // sets. So when this bit is false, every other bit in the vector is false too.
            retVal[(int)EFachlicheRechenFunktionen.HAUSTARIF] = (
                                                                    AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                    AlleSparten(produktDaten) &&
                                                                    AlleTarifvarianten(produktDaten)
                                                                );


            // Unlike HAUSTARIF, the variant check is not AlleTarifvarianten but a single
            // comparison, so only Haustarif_2 sets this flag. Example: a product with code 112,
            // Aldavel, Kfz and Grundtarif_0 gets HAUSTARIF but not ARALISIERT.
            retVal[(int)EFachlicheRechenFunktionen.ARALISIERT] = (
                                                                    AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                    AlleSparten(produktDaten) &&
                                                                    produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Haustarif_2
                                                                 );

            #endregion

            #region Unterscheidung nach Nachlassbegünstigte

            // Only code 112, only Aldavel or UeberRegional, and only Luftfahrzeug; Kfz and
            // Wasserfahrzeug never get this flag.
            retVal[(int)EFachlicheRechenFunktionen.WW_REVO_PAUSCHAL_AUSSCHLIESSLICH_PHV] = (
                                                                                                wagnisKennziffer == 112 &&
                                                                                                (
                                                                                                    produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.Aldavel ||
                                                                                                    produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.UeberRegional
                                                                                                ) &&
                                                                                                produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug &&
                                                                                                AlleTarifvarianten(produktDaten)
                                                                                            );

            // The HD_BETRAG_PROZENT condition with Kfz removed: any verkaufsoffene code and any
            // group company, on Luftfahrzeug or Wasserfahrzeug only. The same expression is
            // repeated for the TK and HoF pauschal PHV bits below.
            retVal[(int)EFachlicheRechenFunktionen.HD_PAUSCHAL_AUSSCHLIESSLICH_PHV] = (
                                                                                                AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                                AlleKonzerngesellschaften(produktDaten) &&
                                                                                                (
                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                                ) &&
                                                                                                AlleTarifvarianten(produktDaten)
                                                                                          );

            // Same condition as HD_PAUSCHAL_AUSSCHLIESSLICH_PHV. Example: code 24, Aldavel, Kfz
            // and Grundtarif_0 give false here but true for TK_PAUSCHAL. Moved to Luftfahrzeug,
            // the same product gets both flags.
            retVal[(int)EFachlicheRechenFunktionen.TK_PAUSCHAL_AUSSCHLIESSLICH_PHV] =    (
                                                                                                    AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                                                    (
                                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                                    ) &&
                                                                                                    AlleTarifvarianten(produktDaten)
                                                                                          );

            // Assigned false with no condition. Together with
            // MIETWAGEN_PAUSCHAL_AUSSCHLIESSLICH_PHV, it is one of the two bits in this section
            // that no product can set.
            retVal[(int)EFachlicheRechenFunktionen.OTK_PAUSCHAL_AUSSCHLIESSLICH_PHV] = false;

            // Third copy of the Luftfahrzeug-or-Wasserfahrzeug condition, so the HD, TK and HoF
            // pauschal PHV bits are always set together or not at all.
            retVal[(int)EFachlicheRechenFunktionen.HoF_PAUSCHAL_AUSSCHLIESSLICH_PHV] = (
                                                                                                AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                                AlleKonzerngesellschaften(produktDaten) &&
                                                                                                (
                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                                ) &&
                                                                                                AlleTarifvarianten(produktDaten)
                                                                                            );

            // Accepts seven codes and only the Wasserfahrzeug and Luftfahrzeug lines. The codes
            // include 551, which no other written-out list in this method contains, and 581 and
            // 591. Example: code 551, Solbeto, Luftfahrzeug and Haustarif_2 give true. Code 112
            // fails here although it passes the three PHV rules above.
            retVal[(int)EFachlicheRechenFunktionen.KAVO_PAUSCHAL_AUSSCHLIESSLICH_PHV] = (
                                                                                                (
                                                                                                    wagnisKennziffer == 251 ||
                                                                                                    wagnisKennziffer == 261 ||
                                                                                                    wagnisKennziffer == 351 ||
                                                                                                    wagnisKennziffer == 361 ||
                                                                                                    wagnisKennziffer == 551 ||
                                                                                                    wagnisKennziffer == 581 ||
                                                                                                    wagnisKennziffer == 591
                                                                                                ) &&
                                                                                                AlleKonzerngesellschaften(produktDaten) &&
                                                                                                (
                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug ||
                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug
                                                                                                ) &&
                                                                                                AlleTarifvarianten(produktDaten)
                                                                                            );

            // Assigned false with no condition, like OTK_PAUSCHAL_AUSSCHLIESSLICH_PHV, so the
            // MIETWAGEN pauschal function is never enabled in its PHV form. The line has no effect
            // beyond the false the constructor already set.
            retVal[(int)EFachlicheRechenFunktionen.MIETWAGEN_PAUSCHAL_AUSSCHLIESSLICH_PHV] = false;

            #endregion

            #region Unterschied PHV oder M / GVO

            // The only rule that limits the variant to the two variants compared here instead of
            // using AlleTarifvarianten. Grundtarif_0 and Haustarif_2 products never get this flag.
            // It also needs code 112, any group company, and Kfz or Luftfahrzeug. Example: code
            // 112, UeberRegional, Kfz and the first variant compared here give true. The same
            // product with Haustarif_2 gives false.
            retVal[(int)EFachlicheRechenFunktionen.WW_REVO_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL] = (
                                                                                                            wagnisKennziffer == 112 &&
                                                                                                            AlleKonzerngesellschaften(produktDaten) &&
                                                                                                            (
                                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug
                                                                                                            ) &&
                                                                                                            (
                                                                                                                    produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Renault_65 ||
                                                                                                                    produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Nissan_66
                                                                                                            )
                                                                                                        );

            // Same code, company and line tests as the rule above, but with all four known
            // variants. Every product that sets WW_REVO_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL
            // also sets this bit, while Grundtarif_0 and Haustarif_2 products set only this one.
            retVal[(int)EFachlicheRechenFunktionen.HD_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL] =     (
                                                                                                            wagnisKennziffer == 112 &&
                                                                                                            AlleKonzerngesellschaften(produktDaten) &&
                                                                                                            (
                                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug
                                                                                                            ) &&
                                                                                                            AlleTarifvarianten(produktDaten)
                                                                                                      );

            // The only rule restricted to Kfz alone: code 112, Aldavel or UeberRegional.
            retVal[(int)EFachlicheRechenFunktionen.TK_SB_0_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL] =  (
                                                                                                            wagnisKennziffer == 112 &&
                                                                                                            (
                                                                                                                    produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.Aldavel ||
                                                                                                                    produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.UeberRegional
                                                                                                            ) &&
                                                                                                            produktDaten.GetSparte() == BT_ST_Sparte.Kfz &&
                                                                                                            AlleTarifvarianten(produktDaten)
                                                                                                      );


            // Accepts the first seven codes of the fourteen-code list, on Luftfahrzeug or
            // Wasserfahrzeug, with any group company and a known variant. Kfz fails here although
            // the two rules above accept it.
            retVal[(int)EFachlicheRechenFunktionen.TK_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL] =       (
                                                                                                            (
                                                                                                                    wagnisKennziffer == 112 ||
                                                                                                                    wagnisKennziffer == 3 ||
                                                                                                                    wagnisKennziffer == 30 ||
                                                                                                                    wagnisKennziffer == 31 ||
                                                                                                                    wagnisKennziffer == 14 ||
                                                                                                                    wagnisKennziffer == 24 ||
                                                                                                                    wagnisKennziffer == 127
                                                                                                            ) &&
                                                                                                            AlleKonzerngesellschaften(produktDaten) &&
                                                                                                            (
                                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                                            ) &&
                                                                                                            AlleTarifvarianten(produktDaten)
                                                                                                   );


            // Accepts code 112 only, on Luftfahrzeug or Wasserfahrzeug. Every product that sets
            // this bit also sets TK_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL, whose code list
            // contains 112 and whose other tests are the same.
            retVal[(int)EFachlicheRechenFunktionen.OTK_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL] =      (
                                                                                                            wagnisKennziffer == 112 &&
                                                                                                            AlleKonzerngesellschaften(produktDaten) &&
                                                                                                            (
                                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                                                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                                            ) &&
                                                                                                            AlleTarifvarianten(produktDaten)
                                                                                                    );
            // Built only from the four helpers, which is exactly the HAUSTARIF condition, so this
            // bit always equals HAUSTARIF. Leasingsparte products qualify.
            retVal[(int)EFachlicheRechenFunktionen.HoF_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL] = (
                                                                                                            AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                                            AlleKonzerngesellschaften(produktDaten) &&
                                                                                                            AlleSparten(produktDaten) &&
                                                                                                            AlleTarifvarianten(produktDaten)
                                                                                                    );
            
            // Also the HAUSTARIF condition, so this bit always matches HAUSTARIF and
            // HoF_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL.
            retVal[(int)EFachlicheRechenFunktionen.KAVO_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL] = (
                                                                                                            AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                                            AlleKonzerngesellschaften(produktDaten) &&
                                                                                                            AlleSparten(produktDaten) &&
                                                                                                            AlleTarifvarianten(produktDaten)
                                                                                                    );

            // The third rule in this section built only from helpers. Changing a helper's set
            // changes these three bits and HAUSTARIF together. Rules with written-out line or code
            // lists keep their own values.
            retVal[(int)EFachlicheRechenFunktionen.MIETWAGEN_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL] = (
                                                                                                                AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                                                AlleKonzerngesellschaften(produktDaten) &&
                                                                                                                AlleSparten(produktDaten) &&
                                                                                                                AlleTarifvarianten(produktDaten)
                                                                                                         );

            #endregion

            #region Einmalnachlass

            // Always false. In this section, HD can only be enabled through the pauschal bit
            // assigned next.
            retVal[(int)EFachlicheRechenFunktionen.HD_BETRAG_PROZENT_EINMALNACHLASS] = false;
            // Accepts code 127 alone. It is the only rule in the method that accepts 127 but not
            // 112. It also needs any group company, one of the three non-leasing lines and a known
            // variant.
            retVal[(int)EFachlicheRechenFunktionen.HD_PAUSCHAL_EINMALNACHLASS] = (
                                                                                    wagnisKennziffer == 127 &&
                                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                                    (
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                    ) &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                 );
            // Always false, as in the HD pair above: only the pauschal form of HoF can be enabled
            // in this section.
            retVal[(int)EFachlicheRechenFunktionen.HoF_BETRAG_PROZENT_EINMALNACHLASS] = false;
            // Same condition as TK_PAUSCHAL in the first section, so these two bits agree for
            // every product.
            retVal[(int)EFachlicheRechenFunktionen.HoF_PAUSCHAL_EINMALNACHLASS] = (
                                                                                    AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                                    (
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                    ) &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                  );
            // OTK gets neither form in this section. The percentage bit here and the pauschal bit
            // on the next line are both cleared with no condition.
            retVal[(int)EFachlicheRechenFunktionen.OTK_BETRAG_PROZENT_EINMALNACHLASS] = false;
            // Like OTK_BETRAG_PROZENT_EINMALNACHLASS just above, this bit can never be true.
            retVal[(int)EFachlicheRechenFunktionen.OTK_PAUSCHAL_EINMALNACHLASS] = false;
            // A helper-only rule identical to HAUSTARIF. Unlike the other rules of this section,
            // it also accepts Leasingsparte products.
            retVal[(int)EFachlicheRechenFunktionen.TK_BETRAG_PROZENT_EINMALNACHLASS] = (
                                                                                    AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                                    AlleSparten(produktDaten) &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                  );
            // Uses the fourteen-code list again, but only on Kfz or Luftfahrzeug, so
            // Wasserfahrzeug and Leasingsparte fail. Example: code 451, Solbeto, Luftfahrzeug and
            // Grundtarif_0 give true. Code 541 with the same attributes gives false, because 541
            // is only in the helper's set.
            retVal[(int)EFachlicheRechenFunktionen.TK_PAUSCHAL_EINMALNACHLASS] = (
                                                                                    (
                                                                                        wagnisKennziffer == 112 ||
                                                                                        wagnisKennziffer == 3 ||
                                                                                        wagnisKennziffer == 30 ||
                                                                                        wagnisKennziffer == 31 ||
                                                                                        wagnisKennziffer == 14 ||
                                                                                        wagnisKennziffer == 24 ||
                                                                                        wagnisKennziffer == 127 ||
                                                                                        wagnisKennziffer == 251 ||
                                                                                        wagnisKennziffer == 261 ||
                                                                                        wagnisKennziffer == 351 ||
                                                                                        wagnisKennziffer == 361 ||
                                                                                        wagnisKennziffer == 401 ||
                                                                                        wagnisKennziffer == 411 ||
                                                                                        wagnisKennziffer == 451
                                                                                    ) &&
                                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                                    (
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug
                                                                                    ) &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                 );
            // Only Solbeto with code 112 qualifies; the other group companies never get this
            // flag.
            retVal[(int)EFachlicheRechenFunktionen.TK_SB_0_BETRAG_PROZENT_EINMALNACHLASS] = (
                                                                                    wagnisKennziffer == 112 &&
                                                                                    produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.Solbeto &&
                                                                                    (
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                    ) &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                 );
            // Aldavel and UeberRegional only, with any verkaufsoffene code on the three
            // non-leasing lines.
            retVal[(int)EFachlicheRechenFunktionen.WW_REVO_PAUSCHAL_EINMALNACHLASS] = (
                                                                                    AlleVerkaufsoffenenWagnisse(produktDaten) &&
                                                                                    (
                                                                                        produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.Aldavel ||
                                                                                        produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.UeberRegional
                                                                                    ) &&
                                                                                    (
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                    ) &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                 );
            // Same condition as TK_BETRAG_PROZENT and OTK_BETRAG_PROZENT: code 112, any group
            // company, one of the three non-leasing lines and a known variant. The three bits
            // therefore always agree.
            retVal[(int)EFachlicheRechenFunktionen.KAVO_BETRAG_PROZENT_EINMALNACHLASS] = (
                                                                                    wagnisKennziffer == 112 &&
                                                                                    AlleKonzerngesellschaften(produktDaten) &&
                                                                                    (
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                                                                                        produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug
                                                                                    ) &&
                                                                                    AlleTarifvarianten(produktDaten)
                                                                                 );

            #endregion

            // Each bit assigned above now holds its rule's result, and every other bit is still
            // false. The method keeps no reference to the vector, so the caller receives a new
            // BitArray on every call.
            return retVal;
        }

        /// <summary>
        /// True only for the three group companies Aldavel, Solbeto and UeberRegional; any other
        /// company makes every rule that uses this helper false.
        /// </summary>
        private static bool AlleKonzerngesellschaften(BiPROZugriffProduktKFZ produktDaten)
        {
            // Calls the getter up to three times and stops at the first match. Any other company
            // value yields false.
            return (produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.Aldavel ||
                    produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.Solbeto ||
                    produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.UeberRegional
                    );
                   
        }

        /// <summary>
        /// Accepts the three lines most rules list inline, plus Leasingsparte. Rules that call this
        /// helper therefore include leasing products, while rules that spell out Kfz, Luftfahrzeug
        /// and Wasserfahrzeug exclude them.
        /// </summary>
        private static bool AlleSparten(BiPROZugriffProduktKFZ produktDaten)
        {
            return (produktDaten.GetSparte() == BT_ST_Sparte.Kfz ||
                    produktDaten.GetSparte() == BT_ST_Sparte.Luftfahrzeug ||
                    produktDaten.GetSparte() == BT_ST_Sparte.Wasserfahrzeug ||
                    produktDaten.GetSparte() == BT_ST_Sparte.Leasingsparte
                   );
        }

        /// <summary>
        /// True for exactly four variants. Any other variant fails every rule in
        /// ErstelleRechnenVektor, because each rule either calls this helper or compares the
        /// variant with members of this set.
        /// </summary>
        private static bool AlleTarifvarianten(BiPROZugriffProduktKFZ produktDaten)
        {
            return (produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Grundtarif_0 ||
                    produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Haustarif_2 ||
                    produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Renault_65 ||
                    produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Nissan_66
                   );
        }

        /// <summary>
        /// Defines the eighteen codes treated as verkaufsoffen. Every written-out code list in
        /// ErstelleRechnenVektor is a subset of this set. The getter is called again for each
        /// comparison, so a product with code 541 goes through fifteen comparisons before it
        /// matches.
        /// </summary>
        private static bool AlleVerkaufsoffenenWagnisse(BiPROZugriffProduktKFZ produktDaten)
        {
            // The last four values, 541, 551, 581 and 591, are not in the fourteen-code lists.
            // Products with these codes pass rules built on this helper but fail those lists.
            // Among the written-out lists, only the MIETWAGEN pauschal list and the KAVO pauschal
            // PHV list accept any of them.
            return (produktDaten.GetWagniskennzifferAlsInteger() == 112 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 3 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 30 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 31 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 14 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 24 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 127 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 251 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 261 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 351 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 361 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 401 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 411 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 451 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 541 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 551 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 581 ||
                    produktDaten.GetWagniskennzifferAlsInteger() == 591
                   );
        }
    }
}
