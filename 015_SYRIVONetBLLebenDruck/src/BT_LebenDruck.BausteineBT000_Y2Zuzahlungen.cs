/*
 * Builds the print blocks for a life-insurance document's notice on updated surplus interest
 * rates, plus the block on a broken insurance year, and appends each one to the shared variant
 * list m_variantenListe in the order the methods are called. Each Anhaengen method picks a block
 * key and report variant number from properties of the product or its main insurance. Most of them
 * also fill template variables such as STAND, Zins_VRB and Zins_NRB, formatting rates with "N2".
 * When a table-of-contents list is passed, each registers a hidden entry. LiefereTextBT000_Y4
 * supplies the BT000_Y4 sentence, and whether that sentence is blank decides which Gesamtzins call
 * fills Zins_VRB.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Baustein 0_Y.1: Hinweis auf aktualisiere Ausschüttungs- und Ansammlungszinssatz, falls enthalten
        /// </summary>
        public void AnhaengenBausteinBT000_Y2_Zuzahlungen(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            BT_DruckInfo DruckInfoObj = null;

            BT_Elementarprodukt _HauptVers = _prod.GetHauptVersicherung();

            // Every branch assigns DruckInfoObj, so the variable additions below never see null: a
            // partially dynamic bonus annuity gets 0_Y2.1_Z/9570, any other annuity gets
            // 0_Y2.2_Z/9571, and a non-annuity tariff gets 0_Y2.3_Z/9572.
            if (_HauptVers.IstRententarif() == true)
            {
                if (_HauptVers.IstTeildynamischeBonusrente_I() == true)
                {
                    DruckInfoObj = new BT_DruckInfo("0_Y2.1_Z");
                    DruckInfoObj.VariantenNrInReport = 9570;
                    DruckInfoObj.Abstand = BT_BausteinAbstand.KeinAbstand;
                }
                else
                {
                    DruckInfoObj = new BT_DruckInfo("0_Y2.2_Z");
                    DruckInfoObj.VariantenNrInReport = 9571;
                    DruckInfoObj.Abstand = BT_BausteinAbstand.KeinAbstand;
                }
            }
            else
            {
                DruckInfoObj = new BT_DruckInfo("0_Y2.3_Z");
                DruckInfoObj.VariantenNrInReport = 9572;
                DruckInfoObj.Abstand = BT_BausteinAbstand.KeinAbstand;
            }

            // Here STAND comes from _mStandUeberschuss, whereas the other Y2 blocks below take
            // Ueberschuesse.Beginn.
            DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("STAND", _mStandUeberschuss));

            //Zinsen VRB
            if (String.IsNullOrWhiteSpace(LiefereTextBT000_Y4(_prod, false, false)))
            {
                // The text is requested with no padding only to test whether it is blank. A
                // non-blank result means the reduced-surplus case applies, so the second
                // Gesamtzins argument becomes true. A null rate becomes 0, and "N2" uses the
                // current culture, so 3.5 prints as "3.50" or "3,50".
                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_VRB",
                    (Gesamtzins(true, false) ?? 0).ToString("N2")));
            }
            else
            {
                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_VRB",
                    (Gesamtzins(true, true) ?? 0).ToString("N2")));
            }

            //Zinsen NRB
            DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_NRB",
                (AnsammlungszinsTeildyn(true) ?? 0).ToString("N2")));
            // Mod_Zins_NRB receives the same value as Zins_NRB, computed by a second identical
            // call.
            DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Mod_Zins_NRB",
                (AnsammlungszinsTeildyn(true) ?? 0).ToString("N2")));

            // Passing _LeerVorher true gives the sentence a leading space so it can follow other
            // text. It is an empty string when the conditions in LiefereTextBT000_Y4 fail.
            DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, true, false)));

            // A null list skips registration only; the block is still appended below. The
            // assignment expression stores the entry on DruckInfoObj and adds that same hidden
            // (EintragAnzeigen false) entry to the list.
            if (_inhaltsverzeichnis != null)
            {
                //für keine Anzeige
                _inhaltsverzeichnis.Add(DruckInfoObj.Inhaltsverzeichnis = new DM.Druck.BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            }

            // The position in m_variantenListe decides where the block appears relative to blocks
            // appended by other calls.
            m_variantenListe.Add(DruckInfoObj);
        }

        /// <summary>
        /// Baustein 0_Y.1: Hinweis auf aktualisiere Ausschüttungs- und Ansammlungszinssatz, falls enthalten
        /// </summary>
        public void AnhaengenBausteinBT000_Y2a(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            BT_DruckInfo DruckInfoObj = null;

            // Non-annuity tariffs append nothing at all. Unlike the _Zuzahlungen variants, the
            // rate methods here get false as their first argument.
            if (_prod.GetHauptVersicherung().IstRententarif() == true)
            {
                DruckInfoObj = new BT_DruckInfo("0_Y2a.1");
                DruckInfoObj.VariantenNrInReport = 9560;
                DruckInfoObj.Abstand = BT_BausteinAbstand.KeinAbstand;


                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("STAND", Ueberschuesse.Beginn));

                //Zinsen VRB
                if (String.IsNullOrWhiteSpace(LiefereTextBT000_Y4(_prod, false, false)))
                {
                    DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_VRB",
                        (Gesamtzins(false, false) ?? 0).ToString("N2")));
                }
                else
                {
                    DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_VRB",
                        (Gesamtzins(false, true) ?? 0).ToString("N2")));
                }

                //Zinsen NRB
                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_NRB",
                    (AnsammlungszinsTeildyn(false) ?? 0).ToString("N2")));
                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Mod_Zins_NRB",
                    (AnsammlungszinsTeildyn(false) ?? 0).ToString("N2")));

                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, true, false)));

                if (_inhaltsverzeichnis != null)
                {
                    //für keine Anzeige
                    _inhaltsverzeichnis.Add(DruckInfoObj.Inhaltsverzeichnis = new DM.Druck.BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                }

                m_variantenListe.Add(DruckInfoObj);
            }
        }

        /// <summary>
        /// Baustein 0_Y.1: Hinweis auf aktualisiere Ausschüttungs- und Ansammlungszinssatz, falls enthalten
        /// </summary>
        public void AnhaengenBausteinBT000_Y2a_Zuzahlungen(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            BT_DruckInfo DruckInfoObj = null;

            // Same structure as AnhaengenBausteinBT000_Y2a, but with key 0_Y2a.1_Z, variant 9580
            // and true as the first argument to the rate methods.
            if (_prod.GetHauptVersicherung().IstRententarif() == true)
            {
                DruckInfoObj = new BT_DruckInfo("0_Y2a.1_Z");
                DruckInfoObj.VariantenNrInReport = 9580;
                DruckInfoObj.Abstand = BT_BausteinAbstand.KeinAbstand;


                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("STAND", Ueberschuesse.Beginn));
                //Zinsen VRB
                if (String.IsNullOrWhiteSpace(LiefereTextBT000_Y4(_prod, false, false)))
                {
                    DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_VRB",
                        (Gesamtzins(true, false) ?? 0).ToString("N2")));
                }
                else
                {
                    DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_VRB",
                        (Gesamtzins(true, true) ?? 0).ToString("N2")));
                }

                //Zinsen NRB
                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_NRB",
                    (AnsammlungszinsTeildyn(true) ?? 0).ToString("N2")));
                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Mod_Zins_NRB",
                    (AnsammlungszinsTeildyn(true) ?? 0).ToString("N2")));

                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, true, false)));
                if (_inhaltsverzeichnis != null)
                {
                    //für keine Anzeige
                    _inhaltsverzeichnis.Add(DruckInfoObj.Inhaltsverzeichnis = new DM.Druck.BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                }

                m_variantenListe.Add(DruckInfoObj);
            }
        }

        /// <summary>
        /// Baustein 0_Y.1: Hinweis auf aktualisiere Ausschüttungs- und Ansammlungszinssatz, falls enthalten
        /// </summary>
        public void AnhaengenBausteinBT000_Y2b(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            BT_DruckInfo DruckInfoObj = null;

            // Besides non-annuities, investment-oriented annuities are also excluded. This block
            // carries only STAND and Zins_NRB, without Zins_VRB or the BT000_Y4 sentence.
            if (_prod.GetHauptVersicherung().IstRententarif() == true
                && _prod.GetHauptVersicherung().IstInvestmentorientierteRente_R() == false)
            {
                DruckInfoObj = new BT_DruckInfo("0_Y2b.1");
                DruckInfoObj.VariantenNrInReport = 9565;
                DruckInfoObj.Abstand = BT_BausteinAbstand.KeinAbstand;

                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("STAND", Ueberschuesse.Beginn));
                DruckInfoObj.VariablenListe.Add(new BT_DruckVarWert("Zins_NRB",
                    (AnsammlungszinsTeildyn(false) ?? 0).ToString("N2")));

                if (_inhaltsverzeichnis != null)
                {
                    //für keine Anzeige
                    _inhaltsverzeichnis.Add(DruckInfoObj.Inhaltsverzeichnis = new DM.Druck.BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                }

                m_variantenListe.Add(DruckInfoObj);
            }
        }

        /// <summary>
        /// Baustein 0_Y.3: Erste Beitragszahlung bei unterjähriger Zahlungsweise (evtl. halbes Jahr) - aus AnhaengenBausteinBT000
        /// </summary>
        public void AnhaengenBausteinBT000_Y3(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            BT_DruckInfo DruckInfoObj = null;

            // Without a broken insurance year the method returns before touching the list or
            // m_variantenListe. The block it appends carries no variables.
            if (_prod.HatGebrochenesVersJahr() == false)
            {
                return;
            }
            else
            {
                DruckInfoObj = new BT_DruckInfo("BT000Y3.1");
                DruckInfoObj.VariantenNrInReport = 9570;
                DruckInfoObj.Abstand = BT_BausteinAbstand.KeinAbstand;
            }

            if (_inhaltsverzeichnis != null)
            {
                //für keine Anzeige
                _inhaltsverzeichnis.Add(DruckInfoObj.Inhaltsverzeichnis = new DM.Druck.BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            }

            m_variantenListe.Add(DruckInfoObj);
        }

        /// <summary>
        /// Text für Baustein 0_Y.1 generieren
        /// </summary>
        public string LiefereTextBT000_Y4(BT_Produkt _prod, bool _LeerVorher, bool _LeerNachher)
        {
            BT_Elementarprodukt _HauptVers = _prod.GetHauptVersicherung();

            // The sentence is produced only when all eight checks hold: an annuity product, a
            // conventional main insurance that is not a concept tariff, no bAV, basis, Zulagen or
            // Dax product, and annual payment. For example, monthly payment returns "".
            if (_prod.IstRententarif() == true
                && _HauptVers.IstKonventionell() == true
                && _prod.IstBav() == false
                && _HauptVers.IstKonzeptTarif() == false
                && _prod.IstBasisRente() == false
                && _prod.IstZulagenRente() == false
                && _prod.IstDaxRente() == false
                && _prod.GetZahlweise() == BT_ST_Zahlungsweise.Jaehrlich_1)
            {
                // The four branches differ only in padding: _LeerVorher adds a leading space and
                // _LeerNachher a trailing one. For example, (true, false) yields " In den ersten 3
                // Jahren … gewährt." The difference from GesamtzinsDifferenz is inserted in its
                // string form.
                if (_LeerVorher && _LeerNachher)
                {
                    return " In den ersten 3 Jahren der Aufschubdauer wird ein um " + GesamtzinsDifferenz() + "% reduzierter Zinsüberschuss gewährt. ";
                }
                else
                {
                    if (_LeerVorher)
                    {
                        return " In den ersten 3 Jahren der Aufschubdauer wird ein um " + GesamtzinsDifferenz() + "% reduzierter Zinsüberschuss gewährt.";
                    }
                    else
                    {
                        if (_LeerNachher)
                        {
                            return "In den ersten 3 Jahren der Aufschubdauer wird ein um " + GesamtzinsDifferenz() + "% reduzierter Zinsüberschuss gewährt. ";
                        }
                        else
                        {
                            return "In den ersten 3 Jahren der Aufschubdauer wird ein um " + GesamtzinsDifferenz() + "% reduzierter Zinsüberschuss gewährt.";
                        }
                    }
                }
            }
            else
            {
                // Callers test this empty result with IsNullOrWhiteSpace to pick the Gesamtzins
                // variant.
                return "";
            }
        }
    }
}
