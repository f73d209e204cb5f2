/*
 * Appends the print blocks for a product's planned-increase (Dynamik) section to the shared
 * m_variantenListe, each a BT_DruckInfo with its own report variant number. Products that are
 * IstVWL, or whose BT_DynamikHV disallows dynamic tariffs, get nothing. Otherwise it adds a
 * group-opening block with the explanation text, then one Z55 variant chosen from the main
 * insurance's type. When the main insurance has dynamic entries, a Z58 block with the K+ checkbox
 * and percentage fields follows. The optional _fuss footer is attached to every block, and the
 * last block added is flagged as closing the group.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
  public partial class BT_LebenDruck : BT_LebenBasis
  {
        public void AnhaengenBausteinBT000_100_A8(BT_Produkt _prod, BT_DruckInfo _fuss)
        {


            // Returns before anything is added, so no group is opened for these products.
            if (_prod.IstVWL())
                return;


            BT_Elementarprodukt tproHV = _prod.GetHauptVersicherung();

            // Whether dynamics are allowed depends on the tariff limits, the current user, the
            // partner list and the TAA module; if not, the method ends with the list unchanged.
            BT_DynamikHV dyn = new BT_DynamikHV(_prod,TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            if (!dyn.DynamikTarifeErlaubt())
                return;

            BT_DruckInfo dr = new BT_DruckInfo("0_A8.2")
            {
                VariantenNrInReport = 170,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            };
            dr.Abstand = BT_BausteinAbstand.EineZeilenschaltung;// abstand
            if (_fuss != null)
                dr.FussBaustein = _fuss;
            // Mixed-financed company pensions outside Unterstuetzungskasse get the longer text
            // saying employer and employee shares rise in the same ratio; all others get the short
            // text under the same variable name.
            if (_prod.IstBav() && !_prod.IstUnterstuetzungskasse() && _prod.IstMischfinanzierteBav())
            {
                dr.VariablenListe.Add(
                    new BT_DruckVarWert("BT000_100_Z54",
                        "Vereinbart sind planmäßige Erhöhungen von Beitrag und Versicherungsleistungen. Siehe Erläuterungen auf den Hinweisseiten!\n(Bei Mischfinanzierung bezieht sich der vereinbarte Erhöhungsmaßstab auf den Gesamtbeitrag, d. h. Arbeitgeber- und Arbeitnehmeranteil erhöhen sich im gleichen Verhältnis.)"));
            }
            else
            {
                dr.VariablenListe.Add(
                    new BT_DruckVarWert("BT000_100_Z54",
                        "Vereinbart sind planmäßige Erhöhungen von Beitrag und Versicherungsleistungen. Siehe Erläuterungen auf den Hinweisseiten!"));
            }

            // This entry makes sure the list is non-empty when Last() is called at the end.
            m_variantenListe.Add(dr);


            // An empty but non-null Dynamik collection selects Z55.7; a null collection does not
            // match here and falls through to the product-type checks.
            if (tproHV.Dynamik != null && tproHV.Dynamik.Count() == 0)
            {
                dr = new BT_DruckInfo("0_Z55.7") {VariantenNrInReport = 9026};
            }
            else if (_prod.IstBav() && !_prod.IstUnterstuetzungskasse() && !_prod.IstPensionszusage())
            {
                dr = new BT_DruckInfo("0_Z55.2") {VariantenNrInReport = 9021};
            }
            else
            {
                // Because && binds tighter than ||, this reads as Bestattungsvorsorge OR (ending
                // 23 or 33 AND konventionell AND no health questions). So a Bestattungsvorsorge
                // tariff matches on its own, while ending 23 with health questions needed does
                // not.
                if ((tproHV.IstBestattungsvorsorge() || ((TarifEndung(tproHV, 2) == 23) || (TarifEndung(tproHV, 2) == 33)) &&
                     tproHV.IstKonventionell() && !GesundheitsfragenNoetig(_prod, _prod.GetVersichertePersonHV(PartnerListe)))) // obiger teil trifft zu 080.110
                {// obiger Teil trifft zu
                    dr = new BT_DruckInfo("0_Z55.6") {VariantenNrInReport = 9025};
                }
                else if (tproHV.IstEinsteigerBU())
                {
                    dr = new BT_DruckInfo("0_Z55.5") {VariantenNrInReport = 9024};
                }
                else if (tproHV.IstIbu() || tproHV.IstSbu() || tproHV.IstPflegeRente() || tproHV.IstNES())
                {
                    dr = new BT_DruckInfo("0_Z55.1") {VariantenNrInReport = 9020};
                }
                else
                {
                    dr = new BT_DruckInfo("0_Z55.3") {VariantenNrInReport = 9022};
                }
            }

            // Every branch above assigns a new block, so this one is appended and is the last
            // entry whenever the Z58 part is skipped.
            if (dr != null)
            {
                dr.Abstand = BT_BausteinAbstand.FuenfZeilenschaltung; 
                dr.AnGruppeAnhaengen = true;
                if (_fuss != null)
                    dr.FussBaustein = _fuss;

                m_variantenListe.Add(dr);
            }


            // dieser Teil gilt für alle Tarife die eine Dynamik haben
            // zusätzlich wird der Prozent Wert ausgefüllt und Kreuz bei K+


            if (tproHV.Dynamik != null && tproHV.Dynamik.Count() > 0)
            {
                // unterscheidung des Textes je nach Tarif
                bool ungleichGaran = false;
                // Same condition as the Z55.6 choice above; when it holds, ungleichGaran is set,
                // which changes which percentages count as the default below.
                if (tproHV.IstBestattungsvorsorge() || ((TarifEndung(tproHV, 2) == 33) || (TarifEndung(tproHV, 2) == 23)) &&
                    tproHV.IstKonventionell() && !GesundheitsfragenNoetig(_prod, _prod.GetVersichertePersonHV(PartnerListe))) // obiger teil trifft zu 080.110
                {// obiger Teil trifft zu
                    ungleichGaran = true;
                    dr = new BT_DruckInfo("0_Z58.2") { VariantenNrInReport = 9041 };
                }
                else if (_prod.IstBav())
                {
                    dr = new BT_DruckInfo("0_Z58.3") {VariantenNrInReport = 9042};
                }
                else
                {
                    dr = new BT_DruckInfo("0_Z58.4") {VariantenNrInReport = 9043};

                }
                // dies ist eine Kombi von 2 Varianten
                // es soll jedoch geprüft werden ob der zu druckende Tarif zur einen oder anderen Gruppe gehört

                dr.Abstand = BT_BausteinAbstand.FuenfZeilenschaltung;

                dr.AnGruppeAnhaengen = true;
                if (_fuss != null)
                    dr.FussBaustein = _fuss;

                // The three ticking branches are tried in order; each sets KPlusPlus to 1 and
                // writes the percentage as text, and the ?? 0 only unwraps the nullable after the
                // null test.
                if (tproHV.DynamikProzentWert() != null &&
                    _prod.IstBav() && !_prod.IstUnterstuetzungskasse() && !_prod.IstPensionskasse())
                {
                    dr.VariablenListe.Add(new BT_DruckVarWert("KPlusPlus", 1) { Checkbox = true });
                    dr.VariablenListe.Add(new BT_DruckVarWert("Proz", (tproHV.DynamikProzentWert() ?? 0)
                        .ToString()));
                }
                else if (tproHV.DynamikProzentWert() != null && //GKVoderLK sagt nichts darüber aus
                    // welche Dynamik angeboten wird sondern sagt "nur" dass der Endkunde anpassen
                    // muss. nur dann wäre ein "+" gemacht.
                         !tproHV.HatDynamikAngestelltenversicherung() &&
                         BT_DynamikHV.DynamikartAngestelltenErlaubt(_prod))
                {
                    // Reached for non-matching company pensions or other products when the main
                    // insurance lacks an Angestellten dynamic and DynamikartAngestelltenErlaubt
                    // allows one.
                    dr.VariablenListe.Add(new BT_DruckVarWert("KPlusPlus", 1) { Checkbox = true });
                    dr.VariablenListe.Add(new BT_DruckVarWert("Proz", (tproHV.DynamikProzentWert() ?? 0)
                        .ToString()));
                }
                else if (tproHV.DynamikProzentWert() != null &&
                         !((tproHV.DynamikProzentWert() == 3) && ungleichGaran) &&
                         !((tproHV.DynamikProzentWert() == 5) && !ungleichGaran))
                {
                    // Example: percent 3 with ungleichGaran false passes and is ticked; percent 5
                    // with ungleichGaran false, or 3 with it true, fails here and reaches the
                    // unticked branches.
                    dr.VariablenListe.Add(new BT_DruckVarWert("KPlusPlus", 1) { Checkbox = true });
                    dr.VariablenListe.Add(new BT_DruckVarWert("Proz", (tproHV.DynamikProzentWert() ?? 0)
                        .ToString()));
                }

                // bei allen die kein K+ aufweisen, ist schon Ersteinstufung
                // getestet
                else if ((tproHV.IstIbu()) || (tproHV.IstSbu()) || (tproHV.IstPflegeRente()) ||
                         ((tproHV.DynamikProzentWert() == 3) && ungleichGaran) ||
                         ((tproHV.DynamikProzentWert() == 5) && !ungleichGaran))
                {
                    // This branch and the else are identical: KPlusPlus 0, Proz empty and 200
                    // wide, both left as fillable form fields only when _antragCloud is false.
                    dr.VariablenListe.Add(new BT_DruckVarWert("KPlusPlus", 0) { Checkbox = true,FormularfeldBleiben = _antragCloud == false});
                    dr.VariablenListe.Add(new BT_DruckVarWert("Proz", "") { FormularfeldBleiben = _antragCloud == false, FeldBreite=200 });
                }
                else
                {
                    dr.VariablenListe.Add(new BT_DruckVarWert("KPlusPlus", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud == false });
                    dr.VariablenListe.Add(new BT_DruckVarWert("Proz", "") { FormularfeldBleiben = _antragCloud == false, FeldBreite=200 });
                }

                m_variantenListe.Add(dr);
            }

            // Marks the Z58 block if one was added, otherwise the Z55 block, as the end of the
            // group opened by A8.2.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }



    }
}
