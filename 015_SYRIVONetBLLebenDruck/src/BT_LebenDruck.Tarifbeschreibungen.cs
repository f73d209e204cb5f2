/*
 * Builds the print entries of a life insurance document by appending BT_DruckInfo objects, each
 * naming a report variant and its spacing, font and fill-in values, to the shared list
 * m_variantenListe. Tarifbeschreibungen picks one tariff description block from the first matching
 * product check on the main insurance and then may add a follow-up block. AusgebenBausteinBT000_A1
 * chooses a notice block from which health and accident supplement products TAA holds.
 * AusgebenBausteinBT000_A002 fills an address group and marks tables for removal. The constructor
 * creates the list, so every method here depends on it having run first.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
         #region [AusgabenVP] geändert am 23.08.2017

        #region [Gruppenvariante]
        /// <summary>
        /// Appends up to four entries in a fixed order: the product name block when _mitWerbenamen
        /// is set, then at most one description block, plus the 9_A1.b and 9_A10 blocks in the vwl
        /// attribute branch, then at most one follow-up block. In the else-if chain only the first
        /// matching check counts, so a main insurance that passes several checks gets only the
        /// earliest block. A non-null _schriftgroesse sets SchriftsetzenJa and copies the size into
        /// every block built here. With null, both are left as the block defaults.
        /// </summary>
        public void Tarifbeschreibungen(BT_Produkt _prod, Boolean _mitWerbenamen, BT_BausteinAbstand _abstand, int? _schriftgroesse = null)
        {
            BT_DruckInfo _variante;
            BT_Elementarprodukt _elProd = _prod.GetHauptVersicherung();
            TarifEndung(_elProd, 2);
            TarifEndung(_elProd, 1);

            String _sTarifbeschreibung1 = "";
            String _sTarifbeschreibung2 = "";
            String _sTarifbeschreibungZb = "";
            // Text 1 goes into most description blocks. Text 2 is used only by 7_A2a and 5_A2b,
            // and the Zb text only by 7_A2b.
            GetTarifbeschreibung(_prod, out _sTarifbeschreibung1, out _sTarifbeschreibung2, out _sTarifbeschreibungZb);

            // The product name goes into the list before any tariff block, so it comes first among
            // this method's entries.
            if (_mitWerbenamen)
            {
                Produktname(_prod, _abstand, false);
            }

            // IstVWL is checked before the else chain, so it wins over every other product check,
            // including the vwl attribute check further down.
            if (_elProd.IstVWL())
            {
                _variante = new BT_DruckInfo
                {
                    VariantenId = "8_A1",
                    VariantenNrInReport = 2002,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                };
                _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung1));
                if (_schriftgroesse != null)
                {
                    _variante.SchriftsetzenJa = true;
                    _variante.Schriftgroesse = _schriftgroesse ?? 8;
                }
                m_variantenListe.Add(_variante);
            }
            else
            {
                // A Kapitalisierungstarif leaves the chain here whatever its tariff ending is.
                // BT010A2 is added only when TarifEndung(_elProd, 1) returns 5. Any other value
                // adds no description block, and the later branches are not tried. BT010A2 carries
                // no Tarifbeschreibung variable.
                if (_elProd.IstKapitalisierungstarif())
                {
                    if (TarifEndung(_elProd, 1) == 5)
                    {
                        _variante = new BT_DruckInfo
                        {
                            VariantenId = "BT010A2",
                            VariantenNrInReport = 3004,
                            Abstand = BT_BausteinAbstand.KeinAbstand,
                            ElmevexName = "BT_Leben_A.elmevex",
                            ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                        };

                        if (_schriftgroesse != null)
                        {
                            _variante.SchriftsetzenJa = true;
                            _variante.Schriftgroesse = _schriftgroesse ?? 8;
                        }
                        m_variantenListe.Add(_variante);
                    }
                }
                else if (_elProd.Produktattribut.Contains(BT_ST_Produktattribut.vwl))
                {
                    // Reached only for main insurances that fail IstVWL and
                    // IstKapitalisierungstarif but whose Produktattribut list contains vwl. This
                    // block uses variant 9_A1 instead of 8_A1.
                    _variante = new BT_DruckInfo
                    {
                        VariantenId = "9_A1",
                        VariantenNrInReport = 2301,
                        Abstand = BT_BausteinAbstand.KeinAbstand,
                        ElmevexName = "BT_Leben_A.elmevex",
                        ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                    };
                    _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung1));
                    if (_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    }
                    m_variantenListe.Add(_variante);
                    if (_mitWerbenamen)
                    {
                        // With advertising names the 9_A1 block is followed by 9_A1.b and one of
                        // the two 9_A10 blocks, keeping that order in the report.
                        _variante = new BT_DruckInfo
                        {
                            VariantenId = "9_A1.b",
                            VariantenNrInReport = 2305,
                            Abstand = BT_BausteinAbstand.KeinAbstand,
                            ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                        };
                        m_variantenListe.Add(_variante);

                        // Exactly one of the two 9_A10 blocks is added. 9_A10.1 is chosen when
                        // TarifEndung(_elProdHv, 2) yields 23, and 9_A10.2 is chosen for any other
                        // value. Neither one gets a font size.
                        if (TarifEndung(_elProdHv, 2) == 23)
                        {
                            // Here the id goes through the constructor rather than VariantenId,
                            // and neither ElmevexName nor ZusatzInfo is set.
                            _variante = new BT_DruckInfo("9_A10.1")
                            {
                                VariantenNrInReport = 2310,
                                Abstand = BT_BausteinAbstand.KeinAbstand
                            };
                            m_variantenListe.Add(_variante);
                        }
                        else
                        {
                            _variante = new BT_DruckInfo("9_A10.2")
                            {
                                VariantenNrInReport = 2311,
                                Abstand = BT_BausteinAbstand.KeinAbstand
                            };
                            m_variantenListe.Add(_variante);
                        }
                    }
                }
                else if (_elProd.IstBieneMaja())
                {
                    // _elProd.IstBieneMaja() already holds in this branch, so only
                    // _prod.IstRisikoLebensversicherung() chooses between BT007A3.1 and 7_A2a.
                    if (_prod.IstRisikoLebensversicherung() && _elProd.IstBieneMaja())
                    {
                        //Keine Tarifbeschreibung bei Risikolebensversicherung mit BienenmajaKündigungsverbot
                        _variante = new BT_DruckInfo
                        {
                            Abstand = BT_BausteinAbstand.KeinAbstand,
                            ElmevexName = "BT_Leben_A.elmevex",
                            ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                        };

                        if (_schriftgroesse != null)
                        {
                            _variante.SchriftsetzenJa = true;
                            _variante.Schriftgroesse = _schriftgroesse ?? 8;
                        }

                        // Id and report number are set after the font, and the order of these
                        // assignments has no effect, since the entry is only added afterwards.
                        _variante.VariantenId = "BT007A3.1";
                        _variante.VariantenNrInReport = 1720;
                        m_variantenListe.Add(_variante);
                    }
                    else
                    {
                        _variante = new BT_DruckInfo
                        {
                            VariantenId = "7_A2a",
                            VariantenNrInReport = 1701,
                            Abstand = BT_BausteinAbstand.KeinAbstand,
                            ElmevexName = "BT_Leben_A.elmevex",
                            ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                        };
                        // 7_A2a is the one description block that takes both texts, as two
                        // separate variables, Tarifbeschreibung1 and Tarifbeschreibung2.
                        _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung1", _sTarifbeschreibung1));
                        _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung2", _sTarifbeschreibung2));
                        if (_schriftgroesse != null)
                        {
                            _variante.SchriftsetzenJa = true;
                            _variante.Schriftgroesse = _schriftgroesse ?? 8;
                        }
                        m_variantenListe.Add(_variante);
                    }
                }
                else if (_elProd.IstZulagenRente())
                {
                    _variante = new BT_DruckInfo
                    {
                        VariantenId = "1_A2",
                        VariantenNrInReport = 1005,
                        Abstand = BT_BausteinAbstand.KeinAbstand,
                        ElmevexName = "BT_Leben_A.elmevex",
                        ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                    };
                    _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung1));
                    if (_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    }
                    m_variantenListe.Add(_variante);
                }
                else if (_elProd.IstBasisRente())
                {
                    // Basis pension products get their block from AnhaengenBausteinBT002_A2. It
                    // receives the product and font size but none of the three texts read above.
                    AnhaengenBausteinBT002_A2(_prod, _schriftgroesse);
                }
                else if (_elProd.IstRententarif())
                {
                    _variante = new BT_DruckInfo
                    {
                        VariantenId = "3_A2",
                        VariantenNrInReport = 1101,
                        Abstand = BT_BausteinAbstand.KeinAbstand,
                        ElmevexName = "BT_Leben_A.elmevex",
                        ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                    };
                    _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung1));
                    if (_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    }
                    m_variantenListe.Add(_variante);

                }
                else if (_elProd.IstNES())
                {
                    _variante = new BT_DruckInfo
                    {
                        VariantenId = "304_A2",
                        VariantenNrInReport = 17005,
                        Abstand = BT_BausteinAbstand.KeinAbstand,
                        ElmevexName = "BT_Leben_A.elmevex",
                        ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                    };
                    _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung1));
                    if (_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    }
                    m_variantenListe.Add(_variante);
                }
                else if (_elProd.IstIbu() || _elProd.IstSbu() || _elProd.IstSgu())
                {
                    // For Ibu, Sbu or Sgu the 5_A2a description appears only when text 1 is not
                    // blank. A blank text adds nothing here, but the 5_A2b follow-up below is
                    // still added.
                    if (!String.IsNullOrWhiteSpace(_sTarifbeschreibung1))
                    {
                        _variante = new BT_DruckInfo
                        {
                            VariantenId = "5_A2a",
                            VariantenNrInReport = 1501,
                            Abstand = BT_BausteinAbstand.KeinAbstand,
                            ElmevexName = "BT_Leben_A.elmevex",
                            ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                        };
                        _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung1));
                        if (_schriftgroesse != null)
                        {
                            _variante.SchriftsetzenJa = true;
                            _variante.Schriftgroesse = _schriftgroesse ?? 8;
                        }
                        m_variantenListe.Add(_variante);
                    }
                }
                else if (_elProd.IstPflegeTarif())
                {
                    _variante = new BT_DruckInfo
                    {
                        VariantenId = "6_A2",
                        VariantenNrInReport = 1601,
                        Abstand = BT_BausteinAbstand.KeinAbstand,
                        ElmevexName = "BT_Leben_A.elmevex",
                        ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                    };
                    _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung1));
                    if (_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    }
                    m_variantenListe.Add(_variante);
                }
                else
                {
                    // Fallback for a main insurance that matches none of the checks above. It
                    // always adds 4_A2 with text 1.
                    _variante = new BT_DruckInfo
                    {
                        VariantenId = "4_A2",
                        VariantenNrInReport = 1301,
                        Abstand = BT_BausteinAbstand.KeinAbstand,
                        ElmevexName = "BT_Leben_A.elmevex",
                        ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                    };
                    _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung1));
                    if (_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    }
                    m_variantenListe.Add(_variante);
                }
            }

            // The follow-up phase runs after the chain whichever branch was taken there. It looks
            // again at IstBieneMaja, IstIbu, IstSbu and IstSgu.
            if (_elProd.IstBieneMaja())
            {
                if (_elProd.IstIbu() || _elProd.IstSbu())
                {
                    // A BieneMaja product that is also Ibu or Sbu gets 7_A2b with the Zb text and
                    // spacing keineNachUeberschrift. The return then skips 5_A2b, so such a
                    // product never gets both blocks. A BieneMaja Sgu product does not match here
                    // and goes on to 5_A2b.
                    _variante = new BT_DruckInfo
                    {
                        VariantenId = "7_A2b",
                        VariantenNrInReport = 1702,
                        Abstand = BT_BausteinAbstand.keineNachUeberschrift,
                        ElmevexName = "BT_Leben_A.elmevex",
                        ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                    };
                    _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibungZb));
                    if (_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    }
                    m_variantenListe.Add(_variante);
                    return;
                }
            }
            // 5_A2b carries text 2 and starts with spacing keineNachUeberschrift. Only Sbu
            // products can have it switched to KeinAbstand, while Ibu and Sgu keep the starting
            // value.
            if (_elProd.IstIbu() || _elProd.IstSbu() || _elProd.IstSgu())
            {
                _variante = new BT_DruckInfo
                {
                    VariantenId = "5_A2b",
                    VariantenNrInReport = 1502,
                    Abstand = BT_BausteinAbstand.keineNachUeberschrift,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.GruppenElement
                };
                _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _sTarifbeschreibung2));
                if (_elProd.IstSbu())
                {
                    // For Sbu, a TarifeGarRentensteigerung result of true alone gives KeinAbstand.
                    if (TarifeGarRentensteigerung(_elProd))
                    {
                        _variante.Abstand = BT_BausteinAbstand.KeinAbstand;
                    }
                    else if ((!_prod.IstBSBU() || !_elProd.IstComfortBU()) && !_prod.HatSchuelerBU(PersonenListe) && !_prod.HatStudentBU(PersonenListe) && !_prod.IstCTarif(insuredPerson))
                    {
                        // Otherwise KeinAbstand needs all four of these: the product is not a BSBU
                        // with a ComfortBU main insurance, it has no pupil BU, it has no student
                        // BU, and it is not a C tariff for insuredPerson. Example: a BSBU with a
                        // ComfortBU main insurance fails the first part and keeps
                        // keineNachUeberschrift. A non-BSBU with none of the other three traits
                        // gets KeinAbstand.
                        _variante.Abstand = BT_BausteinAbstand.KeinAbstand;
                    }
                }
                if (_schriftgroesse != null)
                {
                    _variante.SchriftsetzenJa = true;
                    _variante.Schriftgroesse = _schriftgroesse ?? 8;
                }
                m_variantenListe.Add(_variante);
            }
        }

        /// <summary>
        /// Adds at most one notice block, based on the health product (GetKrankenProdukt) and
        /// accident supplement product (GetUnfallZusatzProdukt) of TAA. If neither exists, nothing
        /// is added. If both exist, BT000A1.4 is added without variables. If only the accident one
        /// exists, BT000A1.3 is added. If only the health one exists, one of BT000A1.2, .5 or .6 is
        /// added with a BT000_100_Z57 text.
        /// </summary>
        public void AusgebenBausteinBT000_A1(BT_Produkt _prod)
        {

            BT_Elementarprodukt _elProd = _prod.GetHauptVersicherung();

            if (TAA.GetKrankenProdukt() != null || TAA.GetUnfallZusatzProdukt() != null)
            {
                BT_DruckInfo _variante;
                // The both-products case is tested first, so each else branch below runs with
                // exactly one of the two products present.
                if (TAA.GetKrankenProdukt() != null && TAA.GetUnfallZusatzProdukt() != null)
                {
                    _variante = new BT_DruckInfo("BT000A1.4")
                    {
                        VariantenNrInReport = 22,
                        Abstand = BT_BausteinAbstand.KeinAbstand,
                    };
                    m_variantenListe.Add(_variante);
                }
                else
                {
                    if (TAA.GetKrankenProdukt() != null)
                    {
                        // Looks for a health BT_Tarif with TarifID "TG6" among the health
                        // product's Elementarprodukt entries. A match gives BT000A1.5 or
                        // BT000A1.6, with three-line spacing, depending on _hvProd.IstNbl(). No
                        // match gives BT000A1.2 with no spacing.
                        if (TAA.GetKrankenProdukt().
                            Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif>()
                            .Where(p => p.TarifID == "TG6").FirstOrDefault() != null)
                        {
                            //bei UZ "TG6" 'in den beiden nachfolgenden Fällen anderer Wortlaut der Hinweise
                            if (!_hvProd.IstNbl())
                            {
                                _variante = new BT_DruckInfo("BT000A1.5")
                                {
                                    VariantenNrInReport = 23,
                                    Abstand = BT_BausteinAbstand._3Zeilen,
                                };
                            }
                            else
                            {
                                _variante = new BT_DruckInfo("BT000A1.6")
                                {
                                    VariantenNrInReport = 24,
                                    Abstand = BT_BausteinAbstand._3Zeilen,
                                };
                            }
                        }
                        else
                        {
                            _variante = new BT_DruckInfo("BT000A1.2")
                            {
                                VariantenNrInReport = 20,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                            };
                        }

                        //Hier für BUZ 
                        if (_elProdHv.IstPremiumBU())
                        {
                            // BT000_100_Z57 gets one of four texts, taken from the first match in
                            // this order: PremiumBU, ComfortBU, a BuzC for either person, or the
                            // general text as fallback. A main insurance that is both Premium and
                            // Comfort therefore gets the Premium text.
                            _variante.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z57", "Premium-Berufsunfähigkeitsrenten-Versicherung"));
                        }
                        else if (_elProdHv.IstComfortBU())
                        {
                            _variante.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z57", "Comfort-Berufsunfähigkeitsrenten-Versicherung"));
                        }
                        else if (_hvProd.HatBuzC(insuredPerson) || (mitversicherterPerson != null && _hvProd.HatBuzC(mitversicherterPerson)))
                        {
                            // The co-insured person is passed to HatBuzC only when
                            // mitversicherterPerson is not null. Without one, only insuredPerson
                            // is checked.
                            _variante.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z57", "Comfort-Berufsunfähigkeitsrenten-Zusatzversicherung"));
                        }
                        else
                        {
                            _variante.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z57", "Berufsunfähigkeitsrenten-Versicherung"));
                        }
                    }
                    else
                    {
                        // Accident-supplement-only case. BT000_100_Z57 is filled only in the
                        // health branch, so this block gets no BT000_100_Z57 value.
                        _variante = new BT_DruckInfo("BT000A1.3")
                        {
                            VariantenNrInReport = 21,
                            Abstand = BT_BausteinAbstand.KeinAbstand
                        };
                    }

                    // One add covers every variant chosen in this else branch, so exactly one
                    // entry is added per call when only one product exists.
                    m_variantenListe.Add(_variante);
                }
            }
        }

        /// <summary>
        /// Builds a single group entry BT000A002 and adds it to the list at the end. For bAV
        /// products it fills employer lines Z2A–Z4A and insured-person lines Z1–Z4, or marks tables
        /// TabAG and TabAN for removal where the data is blank. For other products it always
        /// removes TabAG, removes rows from TabAN and takes Z1–Z4 from Kunde.
        /// </summary>
        public void AusgebenBausteinBT000_A002(BT_Produkt _prod)
        {
            // _ehvp is read in the bAV branch only. Its name, street and place decide whether the
            // insured-person lines are written.
            BT_Person _ehvp = _prod.GetVersichertePersonHV(PartnerListe);

            BT_DruckInfoGruppen _variante = new BT_DruckInfoGruppen("BT000A002")
            {
                VariantenNrInReport = 2,
                Abstand = BT_BausteinAbstand.drei,
                ElmevexName = "BT_Leben_A.elmevex"
            };
            {
                List<BT_DruckVarWert> _vl = new List<BT_DruckVarWert>();

                _variante.VariablenListe = _vl;


                // bAV ---------------------------------------------------------------------------------------
                if (_prod.IstBav())
                {
                    // FirstOrDefault keeps the first employer returned for the insured person's
                    // PartnerID. If there is none, pAG is null and TabAG is removed in the else
                    // branch below.
                    BT_Partner pAG = TAA.GetArbeitgeber(_prod.GetVersichertePersonHV(PartnerListe).PartnerID).FirstOrDefault();
                    if (pAG != null)
                    {
                        // All three employer lines are written when at least one of them is
                        // non-blank, so some lines may be printed empty. Example: blank name,
                        // street present, blank place still writes Z2A–Z4A, two of them blank.
                        // Only when all three are blank is TabAG marked with DeleteObj.
                        if (!String.IsNullOrWhiteSpace(pAG.GetNameLang()) || !String.IsNullOrWhiteSpace(pAG.StrasseMitHausnummer()) || !String.IsNullOrWhiteSpace(pAG.PLZMitOrt()))
                        {
                            _vl.Add(new BT_DruckVarWert("BT000A002_Z2A", pAG.GetNameLang())); //Name AG
                            _vl.Add(new BT_DruckVarWert("BT000A002_Z3A", pAG.StrasseMitHausnummer()));
                            _vl.Add(new BT_DruckVarWert("BT000A002_Z4A", pAG.PLZMitOrt()));
                        }
                        else
                        {
                            BT_DruckInfoErweitert _deleteA = new BT_DruckInfoErweitert("TabAG")
                            {
                                ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                                DeleteObj = true
                            };                            
                            _variante.AddGruppeelemente(_deleteA);
                        }
                    }
                    else
                    {
                        BT_DruckInfoErweitert _deleteA = new BT_DruckInfoErweitert("TabAG")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                            DeleteObj = true
                        };
                        _variante.AddGruppeelemente(_deleteA);
                    }

                    // Same rule for the insured person: Z1–Z4 are written when name, street or
                    // place is non-blank. Z1 holds the salutation converted by
                    // BT_EnumToString.Anrede.
                    if (!String.IsNullOrWhiteSpace(_ehvp.NamensString(true)) || !String.IsNullOrWhiteSpace(_ehvp.StrasseMitHausnummer()) || !String.IsNullOrWhiteSpace(_ehvp.PLZMitOrt()))
                    {
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z1", SYRIVO.Net.BL.Basis.BT_EnumToString.Anrede(_ehvp.Anrede)));
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z2", _ehvp.NamensString(true)));
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z3", _ehvp.StrasseMitHausnummer()));
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z4", _ehvp.PLZMitOrt()));
                    }
                    else
                    {
                        // All blank: TabAN is not deleted as a whole. Instead the rows given to
                        // AddDeleteZeile(0, 1) are marked for removal, and Z1–Z4 are still added
                        // with empty strings, so the group carries every variable in both cases.
                        BT_DruckInfoErweitert _deleteA = new BT_DruckInfoErweitert("TabAN")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.Tabelle
                        };
                        _deleteA.AddDeleteZeile(0, 1);
                        _variante.AddGruppeelemente(_deleteA);

                        _vl.Add(new BT_DruckVarWert("BT000A002_Z1", ""));
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z2", ""));
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z3", ""));
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z4", ""));
                    }
                }
                else
                {
                    // Non-bAV products have no employer, so TabAG is always removed, and TabAN
                    // loses the same rows as in the blank insured-person case. The address then
                    // comes from Kunde.
                    BT_DruckInfoErweitert _deleteA = new BT_DruckInfoErweitert("TabAG")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        DeleteObj = true
                    };
                    _variante.AddGruppeelemente(_deleteA);

                    _deleteA = new BT_DruckInfoErweitert("TabAN")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle
                    };
                    _deleteA.AddDeleteZeile(0, 1);
                    _variante.AddGruppeelemente(_deleteA);

                    _vl.Add(new BT_DruckVarWert("BT000A002_Z1", SYRIVO.Net.BL.Basis.BT_EnumToString.Anrede(Kunde.Anrede)));
                    // A legal entity customer gets its name through the BT_JuristischePerson cast.
                    // Any other customer gets it from KundeAlsPerson.
                    if (Kunde is BT_JuristischePerson)
                    {
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z2", (Kunde as BT_JuristischePerson).NamensString(true)));
                    }
                    else
                    {
                        _vl.Add(new BT_DruckVarWert("BT000A002_Z2", KundeAlsPerson.NamensString(true)));
                    }
                    _vl.Add(new BT_DruckVarWert("BT000A002_Z3", Kunde.StrasseMitHausnummer()));
                    _vl.Add(new BT_DruckVarWert("BT000A002_Z4", Kunde.PLZMitOrt()));
                }
            }
            // Added after the entire branching, so each call adds exactly one BT000A002 entry,
            // whatever the product type.
            m_variantenListe.Add(_variante);
        }

        // Gruppenvariante -----------------------------------------------------------------------

        public BT_LebenDruck()
        {
            // _mStandUeberschuss takes its start value from the Beginn of a freshly made
            // BT_Ueberschuesse, and _antragCloud starts as false.
            BT_Ueberschuesse _ueberschuesse = new BT_Ueberschuesse();
            _mStandUeberschuss = _ueberschuesse.Beginn;
            _antragCloud = false;

            // The list is created before variantenListeBelegen runs, so it exists for that call
            // and for every method that appends to m_variantenListe.
            m_variantenListe = new List<BT_DruckInfo>();
            variantenListeBelegen();
        }

        #endregion [AusgabenVP] geändert am 23.08.2017
    }
}
#endregion [AusgabenVP] geändert am 23.08.2017
