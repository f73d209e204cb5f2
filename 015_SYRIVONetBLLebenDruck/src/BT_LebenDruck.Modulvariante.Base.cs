/*
 * Adds the product-name block of a life-insurance print to m_variantenListe. Produktname picks a
 * display name from the main insurance through a chain of tariff tests where the first match wins,
 * and a second name line for Biene Maja products. For a non-application print it appends one X_A1
 * block. For an application it fetches up to three tariff description texts through
 * GetTarifbeschreibung and chooses one of four group variants. It then fills the description
 * variables by product kind and attaches a TabBeschreibung sub-block carrying the line deletions.
 */
using System;
using System.Text;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Basisklasse für das Drucken von Lebensversicherung.
    /// </summary>
    public partial class BT_LebenDruck
    {
        /// <summary>
        /// Baut einen Eintrag für den Produktbereich auf.
        /// </summary>
        /// <param name="_prod">zugrundeliegendes Produkt</param>
        /// <param name="_abstand">Abstand der Zeile in der Variante</param>
        /// <param name="_antrag">Produktbereich für den Antrag?</param>
        public void Produktname(BT_Produkt _prod, BT_BausteinAbstand _abstand, bool _antrag)
        {
            BT_Elementarprodukt el = _prod.GetHauptVersicherung();
            string prodname = "";
            string prodname2 = "";

            // Order matters. A tariff that passes several tests, for example both VWL and
            // Rententarif, gets the name of the first one, here the VWL name.
            if (el.IstVWL())
                prodname = "EVRIDEX VWL-Lebensversicherung ";
            else if (el.IstKapitalisierungstarif())
            {
                // Tariff ending 5 wins over the Wertkonto test. Otherwise the product's Wertkonto
                // flag picks one of the two fixed texts.
                if (TarifEndung(el, 1) == 5) //Leistungsdepot
                    prodname = "EVRIDEX Leistungsdepot";
                else if(_prod.IstWertkonto())
                    prodname = "Kapitalisierungstarif (Rückdeckung)";
                else
                    prodname = "Wertkonto im Kapitalisierungstarif";
            }
            else if (el.Produktattribut.Contains(BT_ST_Produktattribut.BAV_Tarif))
                prodname = "EVRIDEX Bestattungsvorsorge-Versicherung";
            else if (el.IstBieneMaja())
            {
                // prodname2 becomes "Biene Maja Junior Schutz Brief" when either kind of Junior
                // protection letter is present, and otherwise "Biene Maja Schüler Schutz Brief".
                // Both Junior branches append the same word.
                StringBuilder sb = new StringBuilder();
                sb.Append("Biene Maja ");
                if (_hvProd.HatJuniorSchutzBriefOhneVersorger())
                    sb.Append("Junior ");
                else if (_hvProd.HatJuniorSchutzBriefEinVersorger())
                    sb.Append("Junior ");
                else
                    sb.Append("Schüler ");
                sb.Append("Schutz Brief");
                prodname2 = sb.ToString();
                prodname = LiefereTextVariableBT007_A1(_prod);
            }
            else if (el.IstZulagenRente()) prodname = LiefereTextVariableBT001_A1(_prod);
            else if (el.IstBasisRente()) prodname = LiefereTextVariableBT002_A1(_prod);
            else if (el.IstRententarif()) prodname = LiefereTextVariableBT003_A1(_prod);
            else if (el.IstNES()) prodname = "EVRIDEX ErnstfallSchutz";
            else if (el.IstIbu() || el.IstSbu() || el.IstSgu()) prodname = LiefereTextVariableBT005_A1(_prod);
            else if (el.IstPflegeTarif()) prodname = LiefereTextVariableBT006_A1(_prod);
            else prodname = LiefereTextVariableBT004_A1(_prod);

            // A non-application print gets one standalone X_A1 block, report number 500, from the
            // A elmevex. Application prints get a group from the G elmevex instead.
            if (!_antrag)
            {
                BT_DruckInfoErweitert info = new BT_DruckInfoErweitert()
                {
                    Abstand = _abstand,
                    VariantenId = "X_A1",
                    VariantenNrInReport = 500,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.eTextvariablenBelegt,
                };
                // ProdName and BT000_Z1 are filled the same way in both branches.
                info.VariablenListe.Add(new BT_DruckVarWert("ProdName", prodname));
                info.VariablenListe.Add(new BT_DruckVarWert("BT000_Z1", LiefereTextVariableBt000_Z1(_prod)));
                //Wenn es sich nicht um die Rentner-RentenVersicherung handelt, soll der Beginn-Ende-PLZ-Absatz gelöscht werden
                if (!el.IstDaxRente())
                    info.AddDeleteZeile(2, 1);
                // prodname2 is only set in the Biene Maja branch. For every other product the
                // second name line is dropped instead of filling ProdName2.
                if (prodname2 == "")
                    info.AddDeleteZeile(0, 1);
                else
                    info.VariablenListe.Add(new BT_DruckVarWert("ProdName2", prodname2));
                m_variantenListe.Add(info);
            }
            else
            {
                string Tarifbeschreibung = "";
                string Tarifbeschreibung2 = "";
                string Tarifbeschreibung3 = "";
                BT_DruckInfoGruppen grp = null;
                GetTarifbeschreibung(_prod, out Tarifbeschreibung, out Tarifbeschreibung2, out Tarifbeschreibung3);
                // Biene Maja products use the 7_100 group, 5701 for SBU/IBU and 5700 otherwise.
                // Other products use 5_100: 5002 when the first description is null or whitespace,
                // and 5000 otherwise.
                if (_prod.IstBieneMaja())
                {
                    // Variante mit 3 Texten für Tarifbeschreibung
                    if (_prod.IstSbu() || _prod.IstIbu())
                        grp = new BT_DruckInfoGruppen("7_100A1b") { VariantenNrInReport = 5701, ElmevexName = "BT_Leben_G.elmevex" };
                    else                     // Variante mit 2 Texten für Tarifbeschreibung
                        grp = new BT_DruckInfoGruppen("7_100A1a") { VariantenNrInReport = 5700, ElmevexName = "BT_Leben_G.elmevex" };
                }
                else if (String.IsNullOrWhiteSpace(Tarifbeschreibung))
                    grp = new BT_DruckInfoGruppen("5_100A1b") { VariantenNrInReport = 5002, ElmevexName = "BT_Leben_G.elmevex" };
                else
                    grp = new BT_DruckInfoGruppen("5_100A1a") { VariantenNrInReport = 5000, ElmevexName = "BT_Leben_G.elmevex" };

                if (grp != null)
                {
                    grp.VariablenListe.Add(new BT_DruckVarWert("ProdName", prodname));
                    grp.VariablenListe.Add(new BT_DruckVarWert("BT000_Z1", LiefereTextVariableBt000_Z1(_prod)));
                    // Variables are filled by product kind. Biene Maja shifts texts up one slot:
                    // the first description fills Tarifbeschreibung2 and the second fills
                    // Tarifbeschreibung3. For IBU/SBU/SGU, descriptions "A" and "B" merge into
                    // "A\nB" in the first slot, or just "B" when the first is blank. bAV fills all
                    // three slots, Bestattungsvorsorge two, and any other product one, with unused
                    // slots set empty.
                    if (_prod.IstBieneMaja())
                    {
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung2", Tarifbeschreibung));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung3", Tarifbeschreibung2));
                    }
                    else if (el.IstIbu() || el.IstSbu() || el.IstSgu())
                    {
                        if (String.IsNullOrWhiteSpace(Tarifbeschreibung))
                            grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", Tarifbeschreibung2));
                        else
                            grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", Tarifbeschreibung + "\n" + Tarifbeschreibung2));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung2", ""));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung3", ""));
                    }
                    else if (_prod.IstBav())
                    {
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", Tarifbeschreibung));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung2", Tarifbeschreibung2));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung3", Tarifbeschreibung3));
                    }
                    else if (_prod.IstBestattungsvorsorge())
                    {
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", Tarifbeschreibung));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung2", Tarifbeschreibung2));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung3", ""));
                    }
                    else
                    {
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", Tarifbeschreibung));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung2", ""));
                        grp.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung3", ""));
                    }
                    // TabBeschreibung gathers the line deletions for the group. It is attached
                    // only after every deletion is registered, and the group is then appended to
                    // the list.
                    BT_DruckInfoErweitert teil = new BT_DruckInfoErweitert("TabBeschreibung") { ZusatzInfo = BT_BausteinZusatzInfo.eSteuerVTTexteingefuegt };
                    if (el is BT_ArbeitskraftAbsicherung)
                        teil.AddDeleteZeile(4, 1);

                    //Wenn es sich nicht um die Rentner-RentenVersicherung handelt, soll der Beginn-Ende-PLZ-Absatz gelöscht werden
                    if (!el.IstDaxRente())
                        teil.AddDeleteZeile(2, 1);

                    if (prodname2 == "")
                        teil.AddDeleteZeile(0, 1);
                    else
                        grp.VariablenListe.Add(new BT_DruckVarWert("ProdName2", prodname2));
                    grp.AddGruppeelemente(teil);
                    m_variantenListe.Add(grp);
                    // For ArbeitskraftAbsicherung the BT005_A3a block is appended right after the
                    // group, so it prints after the product name.
                    if (el is BT_ArbeitskraftAbsicherung)
                        AnhaengenBausteinBT005_A3a(_prod, false);
                }
            }
        }
    }
}
