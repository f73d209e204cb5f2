/*
 * Appends two print building blocks of a life-insurance document to the shared lists
 * m_variantenListe and m_inhaltsverzeichnis of the partial BT_LebenDruck class.
 * AnhaengenBaustein_BT003_B5e adds one fixed variant, and only when the entry age is below 7.
 * AnhaengenBaustein_BT003_B6 walks a decision tree over the product's main insurance (pension
 * commitment, tariff attribute, immediate start, guarantee years, tariff ending) to pick one
 * variant id and report number. It then fills that variant's variables, page-break flag and
 * table-of-contents entry. In both methods the contents entry is added to its list before the
 * BT_DruckInfo is added to the variant list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Adds anything only when BT_EintrittsalterHV.Eintrittsalter for this product and person
        /// is below 7; for example age 6 adds variant 3_B5e.1, while age 7 leaves both shared lists
        /// unchanged.
        /// </summary>
        public void AnhaengenBaustein_BT003_B5e(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, BT_Person _person)
        {
            if (BT_EintrittsalterHV.Eintrittsalter(_prod, _person) < 7)
            {
                // The variant id, report number 494, one-line spacing and template name are fixed;
                // nothing in this block depends on product data beyond the age test.
                BT_DruckInfo di_BT003_B5e1 = new BT_DruckInfo(_variantenId: "3_B5e.1");
                di_BT003_B5e1.VariantenNrInReport = 494;
                di_BT003_B5e1.Abstand = BT_BausteinAbstand.EineZeile;
                di_BT003_B5e1.ElmevexName = "BT_Leben_B.elmevex";

                // The assignment inside Add links one and the same contents entry to the DruckInfo
                // and to the shared contents list, with its display flag turned off.
                m_inhaltsverzeichnis.Add(di_BT003_B5e1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });

                m_variantenListe.Add(di_BT003_B5e1);
            }
        }


        /// <summary>
        /// Selects exactly one variant for the main insurance and appends it; for a Vorteilsrente
        /// it returns early and adds nothing to either list.
        /// </summary>
        private void AnhaengenBaustein_BT003_B6(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            BT_DruckInfo di = null;
            List<BT_DruckVarWert> varwList = null;

            // Both reset calls run before the Vorteilsrente check, so they take effect even when
            // no block is appended.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);

            // gewählter Tarif im Produkt als hauptversicherung. 
            BT_Elementarprodukt ep_hauptversicherung = _prod.GetHauptVersicherung();

            // Keinen Baustein anhängen bei Vorteilsrente.
            if (ep_hauptversicherung.IstVorteilsRente())
            {
                return;
            }

            // The null checks on BAV and Zusage come first, so the short-circuit reaches the later
            // calls only when both are set; this branch covers products with a benefit commitment
            // that are an outsourced pension commitment.
            if (_prod.BAV != null && _prod.BAV.Zusage != null && _prod.HatLeistungszusage() && _prod.IstAuslagerungPensionszusage())
            {
                if (ep_hauptversicherung.Produktattribut.Contains(BT_ST_Produktattribut.ohneTodesfallkapitalAlsLeistungBeiTod))
                {
                    if (_prod.IstUnterstuetzungskasse())
                    {
                        // ist variable garantierte Leibrente mit Dauer-Endung
                        int? iTest = TarifEndung(ep_hauptversicherung, 1);
                        // iTest is a nullable int, so the lifted == yields false for null, and a
                        // null ending falls through to variant 3_B6.16.
                        if (iTest == (int) BT_ElementarproduktEndung2.DauerRente_05 && iTest != null)
                        {
                            di = new BT_DruckInfo(_variantenId: "3_B6.10");
                            di.VariantenNrInReport = 509;
                        }
                        else
                        {
                            di = new BT_DruckInfo(_variantenId: "3_B6.16");
                            di.VariantenNrInReport = 665; // T921-Beitragsrückerstattung bei U-Kasse
                        }
                    }
                    else
                    {
                        // Weder Dauer-Rente noch U-Kasse, aber Tarif ohne Todesfall-Leistung
                        di = new BT_DruckInfo(_variantenId: "3_B6.13");
                        di.VariantenNrInReport = 662; // T921-Beitragsrückerstattung ohne U-Kasse
                    }
                }
                else if (ep_hauptversicherung.IstSofortbeginnendeRente())
                {
                    // For immediately starting rents the support-fund test alone picks 664 or 661.
                    if (_prod.IstUnterstuetzungskasse())
                    {
                        di = new BT_DruckInfo(_variantenId: "3_B6.15");
                        di.VariantenNrInReport = 664; // T915-Sofortbeginnende Leibrente bei U-Kasse
                    }
                    else
                    {
                        di = new BT_DruckInfo(_variantenId: "3_B6.12");
                        di.VariantenNrInReport = 661; // T915-Sofortbeginnende Leibrente ohne U-Kasse
                    }
                }
                else
                {
                    // Remaining case of the commitment branch: neither the no-death-capital
                    // attribute nor an immediate start, split again by support fund into 663 or
                    // 660.
                    if (_prod.IstUnterstuetzungskasse())
                    {
                        // T908 darf nicht mit UKASSE geschlossen werden
                        di = new BT_DruckInfo(_variantenId: "3_B6.14");
                        di.VariantenNrInReport = 663; // T908-AufgeschobeneLeibrenteBeginn-Todfall bei U-Kasse
                    }
                    else
                    {
                        di = new BT_DruckInfo(_variantenId: "3_B6.11");
                        di.VariantenNrInReport = 660; // T908-AufgeschobeneLeibrenteBeginn-Todfall ohne U-Kasse
                    }
                }
            }
            else if (ep_hauptversicherung.Produktattribut.Contains(BT_ST_Produktattribut.ohneTodesfallkapitalAlsLeistungBeiTod)) // ohne Todesfallleistung
            {
                // Outside the commitment branch the same ending test applies, but here IstBav
                // decides between 509 and 502; any other ending, including null, gives 3_B6.4.
                int? iTest = TarifEndung(ep_hauptversicherung, 1);
                if (iTest == (int) BT_ElementarproduktEndung2.DauerRente_05 && iTest != null)
                {
                    if (_prod.IstBav())
                    {
                        di = new BT_DruckInfo(_variantenId: "3_B6.10");
                        di.VariantenNrInReport = 509; // T936-T953b - Variable, garantierte Dauerrente
                    }
                    else
                    {
                        di = new BT_DruckInfo(_variantenId: "3_B6.3");
                        di.VariantenNrInReport = 502; // T921 - Garantietarif
                    }
                }
                else
                {
                    di = new BT_DruckInfo(_variantenId: "3_B6.4");
                    di.VariantenNrInReport = 503; // T921 - Garantietarif
                }
            }
            else
            {
                // wenn RGZ in J eingetragen  
                if (ep_hauptversicherung.GetRentengarantiezeitInJahren() > 0)
                {
                    if (ep_hauptversicherung.IstSofortbeginnendeRente())
                    {
                        di = new BT_DruckInfo(_variantenId: "3_B6.9");
                        di.VariantenNrInReport = 508; // T915-garantierte Leibrente
                    }
                    else
                    {
                        // RGZ in M gefüllt  
                        di = new BT_DruckInfo(_variantenId: "3_B6.1");
                        di.VariantenNrInReport = 500; // T908-garantierte Leibrente
                    }
                }
                else
                {
                    // wenn KEINE RGZ, dann Abfrag: ist es Dauerrente?
                    if (TarifEndung(ep_hauptversicherung, 1) == 4)
                    {
                        // Dauerrente
                        di = new BT_DruckInfo(_variantenId: "3_B6.5");
                        di.VariantenNrInReport = 504; // T936-T953b - Variable, garantierte Dauerrente
                    }
                    else
                    {
                        // RGZ (noch) nicht in M gefüllt 
                        di = new BT_DruckInfo(_variantenId: "3_B6.6");
                        di.VariantenNrInReport = 505; // ?? -  kann unabhängig von BAV sein 
                    }
                }
            }
            varwList = new List<BT_DruckVarWert>();

            //EndeRGZDatum = Ablauf + RGZ(J)
            if (di != null)
            {
                // EndeRGZDatum is added on every path, so the template always receives it; a date
                // is computed only when an expiry date exists and the guarantee period is
                // positive, otherwise the value is empty text.
                if (ep_hauptversicherung.Ablauf_DateTime != null)
                {
                    if (ep_hauptversicherung.GetRentengarantiezeitInJahren() > 0)
                    {
                        varwList.Add(new BT_DruckVarWert("EndeRGZDatum", BerechneDatum(ep_hauptversicherung.Ablauf_DateTime.Value, ep_hauptversicherung.GetRentengarantiezeitInJahren().GetValueOrDefault())));
                    }
                    else
                    {
                        varwList.Add(new BT_DruckVarWert("EndeRGZDatum", ""));
                    }
                }
                else
                {
                    varwList.Add(new BT_DruckVarWert("EndeRGZDatum", ""));
                }
                // A null guarantee period is printed as "0" through GetValueOrDefault.
                varwList.Add(new BT_DruckVarWert("RGZ", ep_hauptversicherung.GetRentengarantiezeitInJahren().GetValueOrDefault().ToString()));
                varwList.Add(new BT_DruckVarWert("BT003_Z33", LiefereTextVariableBT003_Z33(_prod)));
                di.VariablenListe = varwList;

                // Wenn Leibrentenphase OHNE UeberschussErhalt als Normalrente, dann neue Seite forcieren
                if ((!ep_hauptversicherung.IstSofortbeginnendeRente() && ep_hauptversicherung.IstRententarif() && TarifEndung(ep_hauptversicherung, 2) != 2) || (ep_hauptversicherung.IstRententarif() && TarifEndung(ep_hauptversicherung, 2) == 2 && UeberschussVerwendungVorLeistung(ep_hauptversicherung) == BT_EnumUeberschussverwendungBasis.Ansammlung_00))
                {
                    di.BausteinAufNeuerSeite = false;
                }
                else
                {
                    di.BausteinAufNeuerSeite = true;
                }

                // The contents title depends only on whether the rent starts immediately; both
                // titles are shown.
                if (ep_hauptversicherung.IstSofortbeginnendeRente())
                {
                    di.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
                }
                else
                {
                    di.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Tod nach Rentenbeginn", EintragAnzeigen = true};
                }

                // Added to the shared contents list before the variant itself, in the same order
                // as in AnhaengenBaustein_BT003_B5e.
                m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);

                // Haupt-Variante immer ganz oben im VarListenElement 
                m_variantenListe.Add(di);
            }
        }
    }
}
