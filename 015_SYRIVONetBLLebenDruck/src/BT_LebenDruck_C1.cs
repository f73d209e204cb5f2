/*
 * Picks which C1 text blocks of a life-insurance print go into the report and appends each as a
 * BT_DruckInfo to the shared m_variantenListe. Each AnhaengenBaustein method reads the product,
 * its main contract (GetHauptVersicherung) or its riders (GetZusatzVersicherungen). It then
 * chooses a variant, or none, through a chain of tests, and adds the choice to both the variant
 * list and the caller's table of contents. Every block built here stays on the current page, is
 * followed by one line of spacing and gets a hidden table-of-contents entry. The methods only
 * append, so the order in which a caller invokes them sets the order of the blocks.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using System.Collections.Generic;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Druck;

    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Adds variant B000C1b.1 (report number 60) only when the product has at least one rider.
        /// With no riders, neither list changes.
        /// </summary>
        public void AnhaengenBausteinC1B(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis, BT_DruckInfo _druckerste)
        {
            if (_prod.GetZusatzVersicherungen().Count <= 0)
            {
                return;
            }
            BT_DruckInfo BT000_C1b = new BT_DruckInfo("B000C1b.1") { VariantenNrInReport = 60, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
            // The assignment inside Add stores the new entry on the block and yields that same
            // object, so the block and the table of contents share one entry object.
            // EintragAnzeigen = false marks the entry as not shown.
            _inhaltsverzeichnis.Add(BT000_C1b.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(BT000_C1b);
        }

        /// <summary>
        /// Chooses one B000C1c variant from three facts about the main contract: whether it has
        /// Dynamik, whether a dynamic projection applies, and its pension kind. Some combinations
        /// choose nothing, so b stays null and the final check skips the append.
        /// </summary>
        public void AnhaengenBausteinC1C(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis, BT_DruckInfo _druckerste)
        {
            BT_DruckInfo b = null;
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // _weiterRH ends up true only for a Zulagenrente that is not in the
            // Verrechnungsmodell. If IstZulagenRente holds but the cast to BT_ZulagenRente fails,
            // tmpRh2 is null and the else branch still sets it to true.
            bool _weiterRH = false;
            if (_hv.IstZulagenRente())
            {
                BT_ZulagenRente tmpRh2 = _hv as BT_ZulagenRente;
                if (tmpRh2 != null && tmpRh2.IstVerrechnungsmodell())
                {
                    //Verrechnungsmodell
                    _weiterRH = false;
                }
                else
                {
                    //Zulagenrente
                    _weiterRH = true;
                }
            }

            if (_hv.Dynamik != null)
            {
                // In the second test below, && binds tighter than ||, so it reads ((Basis or
                // InvestGarant or bAV) and fondsgebunden and Rententarif) or konventionelle Rente.
                // A konventionelle Rente therefore gets C1c.1 even when it is not fund-linked. A
                // fund-linked Basisrente that is not a Rententarif falls through to C1c.3 with 72.
                if (_hv.DynamikHochrechung())
                {
                    // Es muss nachgefragt werden ob Dynamik berücksichtigt werden soll 
                    // wenn ja muss bestimmt werden welche Variante "dynHochrechung" 
                    // gedruckt wird
                    if (_hv.IstZulagenRente())
                    {
                        // Here C1c.3 gets report number 70, which C1c.1 also uses. In the fallback
                        // branch below, C1c.3 appears again with 72.
                        if (!_weiterRH)
                        {
                            // Variante dyn Hochrechnung ČPZ-Verrechnungsmodell 90/10
                            b = new BT_DruckInfo("B000C1c.3") { VariantenNrInReport = 70 };
                        }
                        else
                        {
                            // Variante dyn Hochrechnung ČPZ-Zulagenrente
                            b = new BT_DruckInfo("B000C1c.2") { VariantenNrInReport = 71 };
                        }
                    }
                    else if ((_hv.IstBasisRente() ||
                              _hv.IstInvestGarant() ||
                              _prod.IstBav()) && (_hv.IstFondsgebunden() && _hv.IstRententarif()) ||
                          _hv.IstKonventionelleRente())
                    {

                        //Dynamik Basis-Rente, Dynamik InvestGarant()
                        //Dynamik fondsgebundene BAV-Rente
                        b = new BT_DruckInfo("B000C1c.1") { VariantenNrInReport = 70 };
                    }
                    else
                    {
                        // Variante dyn Hochrechnung nicht Basisrente,
                        // Prämienrente, dynamisch wie vorgesehen
                        b = new BT_DruckInfo("B000C1c.3") { VariantenNrInReport = 72 };
                    }

                }
                else
                {
                    // Without a projection, only the Zulagenrente case prints C1c.4, and every
                    // other contract with Dynamik gets no C1c block.
                    if (_weiterRH)
                    {
                        b = new BT_DruckInfo("B000C1c.4") { VariantenNrInReport = 72 };
                    }
                }

            }
            else
            {
                // Keine Variante dyn Hochrechnung
                if (_weiterRH)
                {
                    //Variante 4
                    b = new BT_DruckInfo("B000C1c.4") { VariantenNrInReport = 72 };
                }
            }

            // Layout and the hidden contents entry are set once here for whichever variant was
            // chosen, because the branches above only set the id and report number.
            if (b != null)
            {
                b.BausteinAufNeuerSeite = false;
                b.Abstand = BT_BausteinAbstand.EineZeile;
                _inhaltsverzeichnis.Add(b.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(b);
            }


        }

        /// <summary>
        /// Uses the same rider gate as C1B and adds B000C1d.1 with report number 80.
        /// </summary>
        public void AnhaengenBausteinC1D(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis, BT_DruckInfo _druckerste)
        {
            if (_prod.GetZusatzVersicherungen().Count <= 0)
            {
                return;
            }
            BT_DruckInfo BT000_C1d = new BT_DruckInfo("B000C1d.1") { VariantenNrInReport = 80, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
            _inhaltsverzeichnis.Add(BT000_C1d.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(BT000_C1d);
        }

        /// <summary>
        /// The tests run in a fixed priority, and the first match appends its block and returns, so
        /// a contract meeting several conditions gets only the earliest one. For example, a DAX
        /// contract that is also fondsgebunden prints only C1e.9.
        /// </summary>
        public void AnhaengenBausteinC1E(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis, BT_DruckInfo _druckerste)
        {

            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();
            // [B000C1e_9] DAX-Tarif
            if (_hv.IstDaxRente())
            {
                BT_DruckInfo BT000_C1e_9 = new BT_DruckInfo("B000C1e.9") { VariantenNrInReport = 98, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                _inhaltsverzeichnis.Add(BT000_C1e_9.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });

                // Stand takes the value Ueberschuesse.Beginn, and the variable list is attached
                // before the block goes into the variant list.
                BT000_C1e_9.VariablenListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Stand", Ueberschuesse.Beginn) };
                m_variantenListe.Add(BT000_C1e_9);
                
                return;
            }

            //[B000C1e_7:Variante Invest-Bonus]
            if (_hv.IstSgu() ||
                _hv.IstNES() ||
                _hv.IstRisikoversicherung())
            {
                // An SGU, NES or Risikoversicherung contract with an invest bonus stops here with
                // C1e.7. It never reaches the general invest-bonus check for C1e.2 further down.
                if (_hv.HatInvestBonus())
                {
                    BT_DruckInfo BT000_C1e_7 = new BT_DruckInfo("B000C1e.7") { VariantenNrInReport = 96, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                    _inhaltsverzeichnis.Add(BT000_C1e_7.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BT000_C1e_7);
                    return;
                }
            }
            // [B000C1e_8:Variante Verzing. Ansammlung(SGU,NES,Risiko)] (IVV)
            if (_hv.IstSgu() ||
                _hv.IstNES() ||
                _hv.IstRisikoversicherung())
            {
                // This is reached only when those same contract kinds had no invest bonus. A
                // contract with both a bonus and a verzinsliche Ansammlung therefore prints C1e.7,
                // not C1e.8.
                if (_hv.HatVerzinslicheAnsammlung())
                {
                    BT_DruckInfo BT000_C1e_8 = new BT_DruckInfo("B000C1e.8") { VariantenNrInReport = 97, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                    _inhaltsverzeichnis.Add(BT000_C1e_8.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BT000_C1e_8);
                    return;
                }
            }
            //[B000C1e_5: IBU]
            if (_prod.IstIbu())
            {
                //IBU
                BT_DruckInfo BT000_C1e_5 = new BT_DruckInfo("B000C1e.5") { VariantenNrInReport = 94, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                // The IBU test asks the product, not the main contract, and it comes after the
                // SGU/NES/Risiko checks. Those contracts with a bonus or an Ansammlung take
                // precedence over it.
                _inhaltsverzeichnis.Add(BT000_C1e_5.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BT000_C1e_5);
                return;
            }
            //[B000C1e_4]

            if (_hv.IstKonzeptTarif())
            {
                BT_DruckInfo BT000_C1e_4 = new BT_DruckInfo("B000C1e.4") { VariantenNrInReport = 93, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                _inhaltsverzeichnis.Add(BT000_C1e_4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BT000_C1e_4);
                // The Konzept variant is the only one here that also appends a further block:
                // AnhaengenBausteinBT000_Y1 runs right after C1e.4, using the same
                // table-of-contents list.
                AnhaengenBausteinBT000_Y1(_prod, ref _inhaltsverzeichnis);
                return;
            }


            if (_hv.IstFondsgebunden())
            {
                // Fund-linked contracts always end here with either C1e.6 or C1e.3 and return, so
                // they never reach the invest-bonus or SBU checks below.
                if (_hv.IstSofortbeginnendeRente())
                {
                    BT_DruckInfo BT000_C1e_6 = new BT_DruckInfo("B000C1e.6") { VariantenNrInReport = 95, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                    // IProz1 to IProz3 hold ProzentsatzInvestmentorientierteRente for the
                    // ungünstig, Mittel and günstig scenarios. The values are computed from the
                    // member _hvProd rather than the local _hv.
                    BT000_C1e_6.VariablenListe = new List<BT_DruckVarWert>()
                    {new BT_DruckVarWert("IProz1",ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.ungünstig)),
                    new BT_DruckVarWert("IProz2",ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.Mittel)),
                    new BT_DruckVarWert("IProz3",ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.günstig))};

                    _inhaltsverzeichnis.Add(BT000_C1e_6.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BT000_C1e_6);
                }
                else
                {
                    BT_DruckInfo BT000_C1e_3 = new BT_DruckInfo("B000C1e.3") { VariantenNrInReport = 92, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                    // C1e.3 carries Stand like C1e.9, plus the text that LiefereTextBT003_Z46
                    // returns for this product.
                    BT000_C1e_3.VariablenListe = new List<BT_DruckVarWert>()
                    { new BT_DruckVarWert("Stand", Ueberschuesse.Beginn), new BT_DruckVarWert("BT003_Z46",LiefereTextBT003_Z46(_prod))};
                    _inhaltsverzeichnis.Add(BT000_C1e_3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BT000_C1e_3);
                }
                return;
            }

            // Only contracts that are not fund-linked and matched none of the earlier tests get
            // here.
            if (_hv.HatInvestBonus())
            {
                BT_DruckInfo BT000_C1e_2 = new BT_DruckInfo("B000C1e.2") { VariantenNrInReport = 91, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                _inhaltsverzeichnis.Add(BT000_C1e_2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BT000_C1e_2);
                return;
            }

            // The default variant C1e.1 goes to every remaining contract except an SBU, which gets
            // no C1e block at all.
            if (!_hv.IstSbu())
            {
                BT_DruckInfo BT000_C1e_1 = new BT_DruckInfo("B000C1e.1") { VariantenNrInReport = 90, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                _inhaltsverzeichnis.Add(BT000_C1e_1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BT000_C1e_1);
            }

        }

        /// <summary>
        /// Always appends exactly one of four C1f variants, chosen by the main contract's invest
        /// bonus and by the Beitragsverrechnung_08 setting of the riders and the main contract.
        /// </summary>
        public void AnhaengenBausteinC1F(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis, BT_DruckInfo _druckerste)
        {
            bool beitragsWarteSchleife = false;

            if (_prod.GetZusatzVersicherungen().Count > 0)
            {
                // The flag turns true if any rider uses Beitragsverrechnung_08 before the benefit.
                // Later riders never reset it, and with no riders it stays false.
                foreach (BT_Elementarprodukt _tmpProd in _prod.GetZusatzVersicherungen())
                {

                    
                    if (_tmpProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    {
                        beitragsWarteSchleife = true;
                    }
                }
            }

            // The decision works like a table. A bonus with the flag gives C1f.1 (110), and a
            // bonus alone gives C1f.2 (111). With no bonus, C1f.3 (112) is chosen if the main
            // contract or any rider uses Beitragsverrechnung_08, otherwise C1f.4 (113). When there
            // is an invest bonus, the main contract's own setting is not consulted.
            if (_prod.GetHauptVersicherung().HatInvestBonus()) 
            { 
                if (beitragsWarteSchleife)
                {
                    BT_DruckInfo BT000_C1f_1 = new BT_DruckInfo("B000C1f.1") { VariantenNrInReport = 110, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                    _inhaltsverzeichnis.Add(BT000_C1f_1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BT000_C1f_1);
                }
                else
                {
                    BT_DruckInfo BT000_C1f_2 = new BT_DruckInfo("B000C1f.2") { VariantenNrInReport = 111, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                    _inhaltsverzeichnis.Add(BT000_C1f_2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BT000_C1f_2);
                }
            }
            else
            {
                if (_prod.GetHauptVersicherung().UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 ||
                    beitragsWarteSchleife)
                {
                    BT_DruckInfo BT000_C1f_3 = new BT_DruckInfo("B000C1f.3") { VariantenNrInReport = 112, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                    _inhaltsverzeichnis.Add(BT000_C1f_3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BT000_C1f_3);
                }
                else
                {
                    BT_DruckInfo BT000_C1f_4 = new BT_DruckInfo("B000C1f.4") { VariantenNrInReport = 113, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
                    _inhaltsverzeichnis.Add(BT000_C1f_4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BT000_C1f_4);
                }
            }
        }
        /// <summary>
        /// Uses the same rider gate as C1B and C1D and adds B000C1g.1 with report number 120.
        /// </summary>
        public void AnhaengenBausteinC1G(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis, BT_DruckInfo _druckerste)
        { 
            if (_prod.GetZusatzVersicherungen().Count <= 0)
            {
                return;
            }
            BT_DruckInfo BT000_C1g = new BT_DruckInfo("B000C1g.1") { VariantenNrInReport = 120, BausteinAufNeuerSeite = false, Abstand = BT_BausteinAbstand.EineZeile };
            _inhaltsverzeichnis.Add(BT000_C1g.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(BT000_C1g);
        }
    }
}
