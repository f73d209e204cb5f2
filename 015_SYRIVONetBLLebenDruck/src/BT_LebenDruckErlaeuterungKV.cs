/*
 * Builds print-block entries for the product-independent explanation section. Each built entry is
 * appended to the shared m_variantenListe field. The first method picks one of two group variants,
 * 7_EAEA2.2 or 7_EAEA2.1. The choice depends on checks made on the _hvProd and _elProdHv fields,
 * not on the _prod parameter. The method passes each non-blank text variable to the report and
 * marks a table row for deletion for each blank one. It also sets the two checkboxes KOption and
 * KAbsicherungKind. The second method appends nothing for a Zulagen-Rente product. Otherwise it
 * chooses variant 0_EA5a.2 or 0_EA5a.3 from the survivor-provision data of the main insurance and
 * fills the ProzTod variable to match.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Zendelio.Leben;

    /// <summary>
    /// Erlaeterung produktunabhaengig - Baustein 7
    /// Methoden der Klasse BT_LebenDruckErlaeuterungKV
    /// </summary>
    public partial class BT_LebenDruck
    {
        /// Baustein BT007_300_EAE_A2
        public void LiefereBausteinBT007_300_EAE_A2(BT_Produkt _prod, BT_DruckInfo _druckFuss)
        {
            // If any of the three product checks is true, the shorter variant 2 (report variant
            // 6561) is used. Otherwise variant 1 (6560) is used, which maps ten text variables
            // instead of four.
            if (_hvProd.IstIbu() == true ||
                _elProdHv.IstSgu() == true ||
                _hvProd.IstSbu() == true)
            {
                // 2
                BT_DruckInfoGruppen elemBasisGruppe = new BT_DruckInfoGruppen("7_EAEA2.2")
                {
                    VariantenNrInReport = 6561,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.BsEinzelAbs,
                    FussBaustein = _druckFuss,
                };

                // Collects the row deletions for the table inside the group. It is attached to the
                // group only after all checks have run, just before the group is stored.
                BT_DruckInfoErweitert elemTabelle = new BT_DruckInfoErweitert("Tabelle")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.ZIDruck,
                };

                //10
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z9()))
                {
                    // Each text method is called twice when its result is non-blank: once for the
                    // test and once for the value.
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z9", LiefereTextVariableBT007_300_EAB_Z9()));
                }
                else
                {
                    // Rows are marked from index 5 down to 2, one per text variable. A blank Z9
                    // drops row 5, Z8 row 4, Z11 row 3 and Z10 row 2. Rows 0 and 1 are never
                    // removed here.
                    elemTabelle.AddDeleteZeile(5, 1);
                }

                //11 unverindert
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z8()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z8", LiefereTextVariableBT007_300_EAB_Z8()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(4, 1);
                }

                //12
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z11()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z11", LiefereTextVariableBT007_300_EAB_Z11()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(3, 1);
                }

                //13
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z10()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z10", LiefereTextVariableBT007_300_EAB_Z10()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(2, 1);
                }

                //14 NEUE VARIABLEN KOption und KAbsicherungKind
                int iKAbs = 0;
                // Both flags start at 0 and are passed as 0/1 checkbox values. In this branch only
                // KOption depends on data, through GrundPro entry 120. KAbsicherungKind is set to
                // 1 without a check.
                int iKOpt = 0;

                // A non-blank text for GrundPro entry 120 ticks KOption. A blank or whitespace
                // text leaves it at 0.
                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID((BT_ST_GrundPro)120)))
                {
                    iKOpt = 1;
                }

                iKAbs = 1;
                // Checkbox = true makes the report render these integers as ticked (1) or unticked
                // (0) boxes rather than as text.
                elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("KOption", iKOpt) { Checkbox = true });
                elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("KAbsicherungKind", iKAbs) { Checkbox = true });

                // The table is added to the group only after all row deletions have been queued,
                // so the group carries the final deletion set.
                elemBasisGruppe.AddGruppeelemente(elemTabelle);
                // The finished group is appended to the shared variant list that both methods
                // write to.
                m_variantenListe.Add(elemBasisGruppe);
            }
            else
            {
                // 1
                BT_DruckInfoGruppen elemBasisGruppe = new BT_DruckInfoGruppen("7_EAEA2.1")
                {
                    VariantenNrInReport = 6560,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.BsEinzelAbs,
                    FussBaustein = _druckFuss,
                };

                // The table in variant 1 has rows 2 to 11 available for deletion, one per text
                // variable Z1 to Z10.
                BT_DruckInfoErweitert elemTabelle = new BT_DruckInfoErweitert("Tabelle")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.ZIDruck,
                };

                //22
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z9()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z9", LiefereTextVariableBT007_300_EAB_Z9()));
                }
                else
                {
                    // The mapping here is Z9 to row 11, Z8 to 10, Z7 to 9, Z10 to 8, Z6 to 7, Z5
                    // to 6, Z4 to 5, Z3 to 4, Z2 to 3 and Z1 to 2. Deletions are queued from the
                    // highest index downward.
                    elemTabelle.AddDeleteZeile(11, 1);
                }

                //23
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z8()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z8", LiefereTextVariableBT007_300_EAB_Z8()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(10, 1);
                }

                //24
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z7()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z7", LiefereTextVariableBT007_300_EAB_Z7()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(9, 1);
                }

                //25
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z10()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z10", LiefereTextVariableBT007_300_EAB_Z10()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(8, 1);
                }

                //26
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z6()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z6", LiefereTextVariableBT007_300_EAB_Z6()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(7, 1);
                }

                //27
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z5()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z5", LiefereTextVariableBT007_300_EAB_Z5()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(6, 1);
                }

                //27
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z4()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z4", LiefereTextVariableBT007_300_EAB_Z4()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(5, 1);
                }

                //28
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z3()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z3", LiefereTextVariableBT007_300_EAB_Z3()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(4, 1);
                }

                //29
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z2()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z2", LiefereTextVariableBT007_300_EAB_Z2()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(3, 1);
                }

                //30
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAB_Z1()))
                {
                    elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAB.Z1", LiefereTextVariableBT007_300_EAB_Z1()));
                }
                else
                {
                    elemTabelle.AddDeleteZeile(2, 1);
                }

                int iKAbs = 0;
                // Unlike the other branch, both checkboxes here depend on data: KOption on
                // GrundPro entry 49 and KAbsicherungKind on entry 12. Each is 1 only when its text
                // is non-blank.
                int iKOpt = 0;

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID((BT_ST_GrundPro)49)))
                {
                    iKOpt = 1;
                }
                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID((BT_ST_GrundPro)12)))
                {
                    iKAbs = 1;
                }

                elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("KOption", iKOpt) { Checkbox = true });
                elemBasisGruppe.VariablenListe.Add(new BT_DruckVarWert("KAbsicherungKind", iKAbs) { Checkbox = true });

                elemBasisGruppe.AddGruppeelemente(elemTabelle);
                m_variantenListe.Add(elemBasisGruppe);
            }
        }

        /// <summary>
        /// Baustein 5a4 (Privatanteil)
        /// </summary>
        public void AnhaengenBausteinBT000_300_EAB_A5a(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // For a Zulagen-Rente product the method returns before building anything, so no 5a
            // block is appended.
            if (_prod.IstZulagenRente() == true)
            {
                return;
            }

            BT_DruckInfo elemDruck;
            // The as-cast yields null when the main insurance is not a BT_Rente. All later checks
            // then fail and variant 0_EA5a.3 is chosen.
            BT_Rente _renteProd5A = _prod.GetHauptVersicherung() as BT_Rente;
            // Variant 0_EA5a.2 requires all of the following: the survivor-provision attribute, a
            // non-null provision object, a value above zero, and the value type percentage. For
            // example, a VorgabeWert of 60 with Prozentsatz selects 0_EA5a.2. A value of 0, a null
            // value or another VorgabeArt falls to 0_EA5a.3.
            if (_renteProd5A != null &&
                _renteProd5A.Produktattribut.Contains(BT_ST_Produktattribut.HinterbliebenenversorgungVorhanden) &&
                _renteProd5A.Hinterbliebenenversorgung != null &&
                _renteProd5A.Hinterbliebenenversorgung.VorgabeWert != null &&
                _renteProd5A.Hinterbliebenenversorgung.VorgabeWert > default(decimal) &&
                _renteProd5A.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Prozentsatz)
            {
                // Both variants are flagged as the last block of their group and take the caller's
                // footer block.
                elemDruck = new BT_DruckInfo("0_EA5a.2")
                {
                    VariantenNrInReport = 720,
                    AnGruppeAnhaengen = true,
                    LetzterBausteinInGruppe = true,
                    FussBaustein = _druckInfFuss,
                };
            }
            else
            {
                elemDruck = new BT_DruckInfo("0_EA5a.3")
                {
                    VariantenNrInReport = 721,
                    AnGruppeAnhaengen = true,
                    LetzterBausteinInGruppe = true,
                    FussBaustein = _druckInfFuss,
                };
            }
            List<BT_DruckVarWert> _variablenListe = new List<BT_DruckVarWert>();

            // This check uses the same conditions as above, so a positive value is printed only
            // when 0_EA5a.2 was chosen.
            if (_renteProd5A != null &&
                _renteProd5A.Produktattribut.Contains(BT_ST_Produktattribut.HinterbliebenenversorgungVorhanden) &&
                _renteProd5A.Hinterbliebenenversorgung != null &&
                _renteProd5A.Hinterbliebenenversorgung.VorgabeWert != null &&
                _renteProd5A.Hinterbliebenenversorgung.VorgabeWert > default(decimal) &&
                _renteProd5A.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Prozentsatz)
            {
                // N2 formats with two decimals in the current culture, so 60 prints as 60.00 or
                // 60,00 depending on the culture. The ?? fallback only unwraps the nullable,
                // because the condition has already ruled out null.
                _variablenListe.Add(new BT_DruckVarWert("ProzTod", (_renteProd5A.Hinterbliebenenversorgung.VorgabeWert ?? decimal.Zero).ToString("N2")));
            }
            else
            {
                // In the fallback case an empty value is still supplied. FormularfeldBleiben keeps
                // the form field in place, and FeldBreite sets its width to 540.
                _variablenListe.Add(new BT_DruckVarWert("ProzTod", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 540
                });
            }
            // The block's variable list is replaced by the freshly built one, which holds exactly
            // one ProzTod entry.
            elemDruck.VariablenListe = _variablenListe;
            m_variantenListe.Add(elemDruck);
        }

    }
}
