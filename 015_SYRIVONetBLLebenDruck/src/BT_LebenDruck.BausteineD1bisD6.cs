/*
 * Decides which D-section text blocks are appended for a product to the print variant list
 * m_variantenListe and to the caller's table-of-contents list. Each method tests properties of the
 * product or of one elementary product and picks templates by identifier and report variant
 * number. Each chosen BT_DruckInfo is appended to m_variantenListe, and its BT_Inhaltsverzeichnis
 * entry to the caller's list, in the same step. D1 and D2 take the whole product, and D1 reads the
 * main insurance itself, while D4 to D6 take one elementary product from the caller. Entries with
 * EintragAnzeigen false are still added, so the two lists always grow together.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;
using System;
using System.Collections.Generic;
using System.Linq;

using BT_Leben = SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Attribute
        #endregion

        #region Methoden

        /// <summary>
        /// Appends up to six D1 blocks in a fixed order: planned increases, the risk explanation,
        /// work accident, one rider block and two optional exclusion blocks. The same _mD1 variable
        /// is reused for each, but every block is already stored in both lists before the variable
        /// is overwritten, so reassignment loses nothing.
        /// </summary>
        public void AnhaengenBausteinD1(BT_Leben.BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {

            #region D1 Planmaeßige Erhoehungen Anhaengen - NUP

            // Almost every block below reads this main insurance; a null result would throw at the
            // first call on it.
            BT_Leben.BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();
            BT_DruckInfo _mD1 = null;
            // Only the planned-increase block depends on this feature; the risk, accident and
            // rider blocks below are checked regardless.
            if (_hv.EvradorPlus())
            {
            // Takes the fixed variant 0_D1.2, with no variables, when there is no projection and
            // the percentage is missing or not positive, or whenever
            // HatDynamikAngestelltenversicherung holds. Example: no projection and 0 percent takes
            // this branch, while no projection and 3 percent falls to the else branch.
            if ((!_hv.DynamikHochrechung() && ((!_hv.DynamikProzentWert().HasValue) || _hv.DynamikProzentWert() <= 0)) || _hv.HatDynamikAngestelltenversicherung())
            {
                _mD1 = new BT_DruckInfo("0_D1.2")
                {
                    VariantenNrInReport = 20,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Planmäßige Erhöhungen - NÜRNBERGER Plus",
                        EintragAnzeigen = true
                    }
                };


                _mInhaltsverzeichnis.Add(_mD1.Inhaltsverzeichnis);
                m_variantenListe.Add(_mD1);

            }
            else 
            {
                // The first matching test wins, so a product that is both HatDynamikBbg and IstNES
                // gets 0_D1.6; 0_D1.3 is the fallback when none match.
                if (_hv.HatDynamikBbg())
                {
                    _mD1 = new BT_DruckInfo("0_D1.6")
                    {
                        VariantenNrInReport = 24
                    };
                }
                else if (_hv.IstNES())
                {
                    _mD1 = new BT_DruckInfo("0_D1.8")
                    {
                        VariantenNrInReport = 26
                    };
                }

                else if (_hv.IstEinsteigerBU())
                {
                    _mD1 = new BT_DruckInfo("0_D1.5")
                    {
                        VariantenNrInReport = 23
                    };

                }
                else {
                    _mD1 = new BT_DruckInfo("0_D1.3")
                    {
                        VariantenNrInReport = 21
                    };
                }
                // The heading is attached after the branch choice, so all four variants share the
                // same contents text.
                _mD1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Inhalt = "Planmäßige Erhöhungen - NÜRNBERGER Plus",
                    EintragAnzeigen = true
                };

                _mInhaltsverzeichnis.Add(_mD1.Inhaltsverzeichnis);
                List<BT_DruckVarWert> varListeD1 = new List<BT_DruckVarWert>();
                // All four variants get D1.3_Z1; ToString uses the current culture, so 3.5 may
                // print as 3,5. A missing percentage, reachable here when a projection exists,
                // prints a fixed placeholder text.
                varListeD1.Add(new BT_DruckVarWert("D1.3_Z1", (!_hv.DynamikProzentWert().HasValue) ? "kein Wert vorhanden" : _hv.DynamikProzentWert().Value.ToString()));
                _mD1.VariablenListe = varListeD1;

                m_variantenListe.Add(_mD1);
            }
            }

            #endregion D1 Planmaeßige Erhoehungen Anhaengen - NUP


            #region D1 Warum Risiko Anhaengen

            // IstSgu counts only when URJn is false for the insured person of the main insurance,
            // looked up in PartnerListe; the other four tariff tests need no partner data.
            if (_hv.IstIbu() ||
                _hv.IstSbu() ||
                _hv.IstNES()||
                _hv.IstPflegeTarif() ||
                (_hv.IstSgu() &&       
                !_prod.URJn(
                _prod.GetVersichertePersonHV(PartnerListe))))
            {
                _mD1 = new BT_DruckInfo("B000D1c.1")
                 {
                     VariantenNrInReport = 45,
                     Abstand = BT_BausteinAbstand.Klein,
                 };

                // Assigning inside Add stores the same entry object on the block and in the
                // caller's list; EintragAnzeigen false hides it from the visible contents while
                // keeping the lists in step.
                _mInhaltsverzeichnis.Add(_mD1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(_mD1);
            }

            #endregion D1 Warum Risiko Anhaengen

            #region D1a Arbeitsunfall

            // Needs the Arbeitsunfall attribute on the main insurance, and any one of
            // IstZulagenRente, IstBasisRente, IstInvestGarant or IstBav suppresses the block.
            if (_hv.Produktattribut.Contains(BT_ST_Produktattribut.Arbeitsunfall) &&
                !_hv.IstZulagenRente() &&
                !_hv.IstBasisRente() &&
                !_hv.IstInvestGarant() &&
                !_prod.IstBav())
            {
                _mD1 = new BT_DruckInfo("B000D1a.2")
                {
                    VariantenNrInReport = 30,
                    Abstand = BT_BausteinAbstand.Klein,
                };

                _mInhaltsverzeichnis.Add(_mD1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(_mD1);
            }
            #endregion D1a Arbeitsunfall

            #region D1b Zusatzversicherungen

            
            // This whole region, both exclusion blocks included, is skipped without riders; with
            // one or more, exactly one of five variants is chosen: IstNES first, then the
            // BT_TodesfallAbsicherung type, IstBasisRente, IstZulagenRente, and B000D1b.2 as the
            // fallback.
            if (_prod.GetZusatzVersicherungen().Count > 0)
            {
                //Todesfallabsicherungen
                if (_hv.IstNES())
                {
                    _mD1 = new BT_DruckInfo("B000D1b.8")
                    {
                        VariantenNrInReport = 41,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                }
                else if (_hv is BT_Leben.BT_TodesfallAbsicherung)
                {
                    _mD1 = new BT_DruckInfo("B000D1b.4")
                    {
                        VariantenNrInReport = 37,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                }
                // Basis-Rente
                else if (_hv.IstBasisRente())
                {
                    _mD1 = new BT_DruckInfo("B000D1b.3")
                    {
                        VariantenNrInReport = 36,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                }
                // Zulagenrente
                else if (_hv.IstZulagenRente())
                {
                    _mD1 = new BT_DruckInfo("B000D1b.5")
                    {
                        VariantenNrInReport = 38,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                }
                else
                {
                    _mD1 = new BT_DruckInfo("B000D1b.2")
                    {
                        VariantenNrInReport = 35,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                }

                //Zusatzbezeichnung einsetzen
                if (_prod.HatNESZ())
                    _mD1.VariablenListe.Add(new BT_DruckVarWert("BT000_Z38", "Arbeitskraft einschließlich der NÜRNBERGER ErnstfallSchutz-Zusatzversicherung"));
                else if(_prod.HatZvsSchnellHilfe(insuredPerson))
                    _mD1.VariablenListe.Add(new BT_DruckVarWert("BT000_Z38", "Arbeitskraft einschließlich Schnell-Hilfe bei schweren Erkrankungen"));
                else
                    _mD1.VariablenListe.Add(new BT_DruckVarWert("BT000_Z38", "Arbeitskraft"));


                _mInhaltsverzeichnis.Add(_mD1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(_mD1);

                //Absichertung des BU-Ausschlusses
                if (_prod.URJn(insuredPerson) || (_prod.URJn(mitversicherterPerson) && (_prod.IstSbu() || _prod.HatBuz(insuredPerson))))
                {

                    _mD1 = new BT_DruckInfo("B000D1b.6")
                    {
                        VariantenNrInReport = 39,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                    _mInhaltsverzeichnis.Add(_mD1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(_mD1);
                }

                //Absichertung des Sonder-Ausschlusses
                if (_prod.URJn(insuredPerson) || (_prod.URJn(mitversicherterPerson) && _hv.IstSgu()))
                {

                    _mD1 = new BT_DruckInfo("B000D1b.7")
                    {
                        VariantenNrInReport = 40,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                    _mInhaltsverzeichnis.Add(_mD1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(_mD1);
                }
            }

            #endregion D1b Zusatzversicherungen
        }

        /// <summary>
        /// Adds one visible block unless the product is a Kapitalisierungs tariff; it is the only
        /// block in these methods that sets BausteinAufNeuerSeite, a large Abstand and ElmevexName.
        /// </summary>
        public void AnhaengenBausteinD2(BT_Leben.BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            #region D2

            if (!_prod.IstKapitalisierungsTarif())
            {
                BT_DruckInfo _mD2 = new BT_DruckInfo("BT000D2.1")
               {
                    VariantenNrInReport = 50,
                    BausteinAufNeuerSeite = false,
                    Abstand = BT_BausteinAbstand.Gross,
                    ElmevexName = "BT_Leben_D.elmevex",
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Antrags- und Risikoprüfung",
                        EintragAnzeigen = true
                    },
                };
                _mInhaltsverzeichnis.Add(_mD2.Inhaltsverzeichnis);
                m_variantenListe.Add(_mD2);
                
            }

            #endregion // D2
        }

        /// <summary>
        /// Appends one visible block when IstFondsgebunden holds, or IstKonventionell together with
        /// HatInvestBonus, or IstIbu; a konventionell product without the bonus gets nothing.
        /// </summary>
        public void AnhaengenBausteinD4(BT_Leben.BT_Elementarprodukt _elProd, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            #region D4

            if ((_elProd.IstFondsgebunden() || (_elProd.IstKonventionell() && _elProd.HatInvestBonus()) || _elProd.IstIbu()))
            {
                BT_DruckInfo _mD4 = new BT_DruckInfo("BT000D4.1")
                {
                    VariantenNrInReport = 55,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Zuwendungen von Kapitalanlagegesellschaften und Wertpapieremissionshäusern",
                        EintragAnzeigen = true
                    }
                };
            _mInhaltsverzeichnis.Add(_mD4.Inhaltsverzeichnis);
            m_variantenListe.Add(_mD4);
            }

            #endregion // D4
        }   

        /// <summary>
        /// Picks at most one block for a life-cycle product. HatVermoegensverwaltung is tested
        /// before IstRententarif, so a Rententarif with that feature gets 0_D5.6 or 0_D5.7, and the
        /// VWL branch needs Tarifstufe exactly 50.
        /// </summary>
        public void AnhaengenBausteinD5(BT_Leben.BT_Elementarprodukt _elProd, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            #region D5

            if (_elProd.IstLifeCycleModell())
            {
                BT_DruckInfo _mD5 = null;
                if (_elProd.HatVermoegensverwaltung())
                {
                    if (_elProd is BT_Leben.BT_ArbeitskraftAbsicherung)
                    {
                        _mD5 = new BT_DruckInfo("0_D5.7")
                        {
                            VariantenNrInReport = 65
                        };
                    }
                    else
                    {
                        _mD5 = new BT_DruckInfo("0_D5.6")
                        {
                            VariantenNrInReport = 64
                        };
                    }
                }
                else if (_elProd.IstRententarif())
                {
                    if (_elProd.HatSicherungskonzept())
                    {
                        _mD5 = new BT_DruckInfo("0_D5.2")
                        {
                            VariantenNrInReport = 60
                        };
                    }
                    else
                    {
                        _mD5 = new BT_DruckInfo("0_D5.3")
                        {
                            VariantenNrInReport = 61
                        };
                    }
                }
                else if (_elProd.IstVWL() && _elProd.Tarifstufe == 50)
                {
                    _mD5 = new BT_DruckInfo("0_D5.5")
                    {
                        VariantenNrInReport = 63
                    };

                }
                else if (!_elProd.IstSbu())
                {
                    _mD5 = new BT_DruckInfo("0_D5.4")
                    {
                        VariantenNrInReport = 62
                    };
                }

                // _mD5 stays null when no branch matched, for example an Sbu product without
                // Vermoegensverwaltung that is neither a Rententarif nor VWL at Tarifstufe 50;
                // then neither list changes.
                if (_mD5 != null)
                {
                    _mD5.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Informationen zum NÜRNBERGER Life-Cycle-Modell",
                        EintragAnzeigen = true
                    };
                    _mInhaltsverzeichnis.Add(_mD5.Inhaltsverzeichnis);
                    m_variantenListe.Add(_mD5);
                }
            }
            #endregion // D5
        }

        /// <summary>
        /// Only IstRententarif decides between 0_D6.2 with variant 67 and 0_D6.3 with variant 68;
        /// both share the same heading, and a product without IstAaaManagement adds nothing.
        /// </summary>
        public void AnhaengenBausteinD6(BT_Leben.BT_Elementarprodukt _elProd, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            #region D6

            if (_elProd.IstAaaManagement())
            {
                BT_DruckInfo _mD6 = null;

                if (_elProd.IstRententarif())
                {
                    _mD6 = new BT_DruckInfo("0_D6.2")
                    {
                        VariantenNrInReport = 67,
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "Informationen zum AAA-Management",
                            EintragAnzeigen = true
                        }
                    };
                    _mInhaltsverzeichnis.Add(_mD6.Inhaltsverzeichnis);
                    m_variantenListe.Add(_mD6);
                }
                else
                {
                    _mD6 = new BT_DruckInfo("0_D6.3")
                    {
                        VariantenNrInReport = 68,
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "Informationen zum AAA-Management",
                            EintragAnzeigen = true
                        }
                    };
                    _mInhaltsverzeichnis.Add(_mD6.Inhaltsverzeichnis);
                    m_variantenListe.Add(_mD6);
                }
            }
            #endregion // D6
        }
        #endregion
    }
}
