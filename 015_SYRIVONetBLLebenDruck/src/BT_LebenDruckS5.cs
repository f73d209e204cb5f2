/*
 * Builds the print blocks for a life-insurance document and appends them, in call order, to
 * m_variantenListe, so the order in which callers invoke these methods is the order of the blocks.
 * Each block is a BT_DruckInfo or BT_DruckInfoGruppen holding named BT_DruckVarWert entries: a
 * text, a 0/1 checkbox, or an empty value flagged FormularfeldBleiben with a FeldBreite when no
 * data is present. The values come from the customer's analysis data, the consultation data, the
 * application in TAA and the reasons in ErsteEmpfehlung. Blocks are chained into groups by
 * ErsterBausteinInGruppe, AnGruppeAnhaengen and LetzterBausteinInGruppe, set on consecutive
 * entries of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
        : BT_LebenBasis
    {
        #region AnhaengenBausteinBT000_300_A003_Neu

        /// <summary>
        /// Appends one 0_A003 block holding the needs-analysis checkboxes, the Z60 and Z2 texts,
        /// the appointment-interest checkboxes and the follow-up appointment. _aktion is not read
        /// here.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A003_Neu(BT_Produkt _prod,
                                                        BT_DruckInfo _druckInfFuss,
                                                        BT_Beratung _beratungsDaten,
                                                        bool _aktion)
        {
            BT_DruckInfo avh = null;

            // The footer block passed in is attached to this block so it prints with it.
            avh = new BT_DruckInfo("0_A003")
            {
                VariantenNrInReport = 4,
                FussBaustein = _druckInfFuss,
            };

            // The check section is filled only when there is no analysis data, when
            // NichtGewuenscht is true, when SeparatDurchgefuehrt is true, or when both flags are
            // null. For example, NichtGewuenscht false with SeparatDurchgefuehrt null matches none
            // of the four cases, so no Check or KNbgVers entries are added at all.
            if (AnalysePartnerDatenKunde == null ||
                AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.NichtGewuenscht == true ||
                AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.SeparatDurchgefuehrt == true ||
                AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.NichtGewuenscht == null && AnalysePartnerDatenKunde.SeparatDurchgefuehrt == null)

            {
                // These three entries are added in every case that enters the section, before the
                // branch below chooses the checkbox values.
                avh.VariablenListe.Add(new BT_DruckVarWert("CheckErg", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1680,
                });

                avh.VariablenListe.Add(new BT_DruckVarWert("CheckDurch", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1070,
                });
                avh.VariablenListe.Add(new BT_DruckVarWert("CheckDatum", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 280,
                });

                //------   Checkbox Nicht gewünscht
                if (AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.NichtGewuenscht == true)
                {
                    // With "not wanted" ticked, both answers of the insurance-check question are
                    // printed unticked.
                    avh.VariablenListe.Add(new BT_DruckVarWert("CheckNichtGewuenscht", 1)
                    {
                        Checkbox = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("KNbgVersCheckJa", 0)
                    {
                        Checkbox = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("KNbgVersCheckNein", 0)
                    {
                        Checkbox = true
                    });
                }
                else if (AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck == true)
                {
                    // Reached only when NichtGewuenscht is not true and the analysis was done
                    // through the insurance check, so the Ja box is ticked and Nein is left
                    // unticked.
                    avh.VariablenListe.Add(new BT_DruckVarWert("CheckNichtGewuenscht", 0)
                    {
                        Checkbox = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("KNbgVersCheckNein", 0)
                    {
                        Checkbox = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("KNbgVersCheckJa", 1)
                    {
                        Checkbox = true
                    });


                    // The free text is printed when it has any non-whitespace characters;
                    // otherwise an empty CheckErg field of width 1680 is kept.
                    if (!string.IsNullOrWhiteSpace(AnalysePartnerDatenKunde.BedarfsanalyseFreieEingabe))
                    {
                        avh.VariablenListe.Add(new BT_DruckVarWert("CheckErg", AnalysePartnerDatenKunde.BedarfsanalyseFreieEingabe));
                    }
                    else
                    {
                        avh.VariablenListe.Add(new BT_DruckVarWert("CheckErg", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1680,
                        });
                    }
                }
                else
                {
                    // This covers null analysis data as well as data without either flag set. All
                    // boxes are then emitted at 0 with FormularfeldBleiben.
                    avh.VariablenListe.Add(new BT_DruckVarWert("CheckNichtGewuenscht", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("KNbgVersCheckJa", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("KNbgVersCheckNein", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("CheckErg", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1680,
                    });
                }

            }



            // The Z60 box is ticked exactly when LiefereVariableBt000_300_Z60 returns a non-blank
            // text. That method is called again below for the text itself.
            if (!string.IsNullOrWhiteSpace(LiefereVariableBt000_300_Z60(_prod)))
            {
                avh.VariablenListe.Add(new BT_DruckVarWert("KBT000_300_Z60", 1) { Checkbox = true });
            }
            else
            {
                avh.VariablenListe.Add(new BT_DruckVarWert("KBT000_300_Z60", 0) { Checkbox = true });
            }

            // The Z60 text is added unconditionally, even when it is empty.
            avh.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z60", LiefereVariableBt000_300_Z60(_prod)));

            // A blank Z2 text becomes an empty field of width 1330 instead of a plain empty value.
            if (string.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_Z2_neu(_prod)))
            {
                avh.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z2", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1330,
                });
            }
            else
            {
                avh.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z2", LiefereTextVariableBT000_300_Z2_neu(_prod)));
            }


            // Without consultation data, only the InteresseSonst and FolgeTermin blank fields are
            // added, and no interest or follow-up checkboxes.
            if (_beratungsDaten != null)
            {
                // Each interest box is printed as 1 when its own flag is true. It is printed as 0
                // only when InteresseTermin is non-null; otherwise the box gets no entry.
                if (_beratungsDaten.InteresseTerminLeben == true)
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KInteresseLV", 1)
                    {
                        Checkbox = true
                    });
                }
                else if (_beratungsDaten.InteresseTermin != null)
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KInteresseLV", 0)
                    {
                        Checkbox = true
                    });
                }
                if (_beratungsDaten.InteresseTerminSchaden == true)
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KInteresseTALNETIX", 1)
                    {
                        Checkbox = true
                    });
                }
                else if (_beratungsDaten.InteresseTermin != null)
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KInteresseTALNETIX", 0)
                    {
                        Checkbox = true
                    });
                }
                if (_beratungsDaten.InteresseTerminKranken == true)
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KInteresseKV", 1)
                    {
                        Checkbox = true
                    });
                }
                else if (_beratungsDaten.InteresseTermin != null)
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KInteresseKV", 0)
                    {
                        Checkbox = true
                    });
                }

                // A non-blank description ticks the "other" box and prints the text. Otherwise,
                // with InteresseTermin set, the box is 0 with empty text; with InteresseTermin
                // null, only an empty field of width 1270 is kept.
                if (!string.IsNullOrWhiteSpace(_beratungsDaten.InteresseTerminBeschreibung))
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KInteresseSonst", 1)
                    {
                        Checkbox = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("InteresseSonst", _beratungsDaten.InteresseTerminBeschreibung));
                }
                else
                {
                    if (_beratungsDaten.InteresseTermin != null)
                    {
                        avh.VariablenListe.Add(new BT_DruckVarWert("KInteresseSonst", 0)
                        {
                            Checkbox = true
                        });
                        avh.VariablenListe.Add(new BT_DruckVarWert("InteresseSonst", ""));
                    }
                    else
                    {
                        avh.VariablenListe.Add(new BT_DruckVarWert("InteresseSonst", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1270,
                        });
                    }
                }
                // Exactly one of the Ja/Nein boxes is ticked, depending only on whether a
                // follow-up date is present.
                if (_beratungsDaten.FolgeTermin_DateTime != null)
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KFolgeTerminJa", 1)
                    {
                        Checkbox = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("KFolgeTerminNein", 0)
                    {
                        Checkbox = true
                    });
                }
                else
                {
                    avh.VariablenListe.Add(new BT_DruckVarWert("KFolgeTerminJa", 0)
                    {
                        Checkbox = true
                    });
                    avh.VariablenListe.Add(new BT_DruckVarWert("KFolgeTerminNein", 1)
                    {
                        Checkbox = true
                    });
                }
                // The date is printed as two-digit day and month and four-digit year, separated by
                // dots. With no date, the value is empty.
                avh.VariablenListe.Add(_beratungsDaten.FolgeTermin_DateTime != null
                                           ? new BT_DruckVarWert("FolgeTermin", _beratungsDaten.FolgeTermin_DateTime.Value.ToString("dd.MM.yyyy"))
                                           : new BT_DruckVarWert("FolgeTermin", ""));
            }
            else
            {
                // Same field widths and flags as the blank fields used above, so the form keeps
                // writable lines when no consultation data exists.
                avh.VariablenListe.Add(new BT_DruckVarWert("InteresseSonst", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1270,
                });

                avh.VariablenListe.Add(new BT_DruckVarWert("FolgeTermin", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 480,
                });


            }

            // The block is appended at the end, so it lands after whatever earlier calls added.
            m_variantenListe.Add(avh);
        }

        #endregion



        #region AnhaengenBausteinBT000_300_A010_Neu

        /// <summary>
        /// Appends a 0_A010 group with the application date and tariff text. It then optionally
        /// appends the risk-class block Z48.2 and one Z49.x block, and finally appends a second
        /// 0_A010 group. _beratungsDaten is not read here.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A010_Neu(BT_Produkt _prod,
                                                        BT_DruckInfo _druckInfFuss,
                                                        BT_VersicherungsnehmerErweiterung _risiko,
                                                        bool _aktion,
                                                        bool _risikofinderNichtGewuenscht,
                                                        BT_Beratung _beratungsDaten)
        {
            // initAntrag is null when TAA is not a BT_Antrag; the date and tariff logic below
            // falls back in that case.
            var initAntrag = TAA as BT_Antrag;
            // Today's date with the time part dropped, used as the fallback application date.
            DateTime jetzt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            // The last stock-action entry among the additional process data. Its presence alone
            // suppresses the risk-class blocks further down.
            var baktion = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();

            // The main insurance of _prod; it is only used to pick the Z49.x variant.
            BT_Elementarprodukt ep = _prod.GetHauptVersicherung();

            // The three table objects are flagged NichtDrucken and DeleteObj. avh4 (Tab10c) is
            // added to both 0_A010 groups as the same instance.
            var avh = new BT_DruckInfoErweitert("Tab10a")
            {
                ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_NichtDrucken,
                DeleteObj = true
            };

            var avh1 = new BT_DruckInfoErweitert("TabVVG")
            {
                ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_NichtDrucken,
                DeleteObj = true
            };
            var avh4 = new BT_DruckInfoErweitert("Tab10c")
            {
                ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_NichtDrucken,
                DeleteObj = true
            };

            var gAvh = new BT_DruckInfoGruppen("0_A010")
            {
                VariantenNrInReport = 11,
            };

            // The first group carries TabVVG and Tab10c; the second group, built at the end,
            // carries Tab10a and Tab10c.
            gAvh.FussBaustein = _druckInfFuss;

            gAvh.AddGruppeelemente(avh1);
            gAvh.AddGruppeelemente(avh4);

            var liste = new List<BT_DruckVarWert>();
            if (initAntrag != null)
            {
                // AngDat is the application date when one is set; otherwise it is today's date,
                // also when there is no application at all.
                if (initAntrag.Antragsdatum_DateTime != null)
                {
                    liste.Add(new BT_DruckVarWert("AngDat", initAntrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("AngDat", jetzt.ToString("dd.MM.yyyy")));
                }
            }
            else
            {
                liste.Add(new BT_DruckVarWert("AngDat", jetzt.ToString("dd.MM.yyyy")));
            }

            // In the action case, the tariff text comes from the first pre/side insurance rather
            // than from the current product.
            if (_aktion)
            {
                // Without an application or without any pre/side insurance entry, an empty Tarif
                // field of width 1310 is kept.
                if (initAntrag != null && initAntrag.VorNebenVersicherung.Count > 0)
                {
                    var vorNeben = Antrag.VorNebenVersicherung[0];
                    if (vorNeben != null)
                    {
                        // A temporary BT_Antrag is created only to carry the pre-insurance
                        // Verkaufsprodukt. This lets GetLebenProdukte list its life products, and
                        // the first one with a main insurance is taken.
                        var initAntrag1 = new BT_Antrag();
                        initAntrag1.Verkaufsprodukt = vorNeben.Verkaufsprodukt;
                        var vorProd = initAntrag1.GetLebenProdukte().Where(prod => prod.GetHauptVersicherung() != null).FirstOrDefault();

                        // TarifStringBB gets null as its second argument here, while the
                        // non-action branch passes both _hvProd and _todProd.
                        liste.Add(new BT_DruckVarWert("Tarif", TarifStringBB(vorProd, null)));
                    }
                    else
                    {
                        liste.Add(new BT_DruckVarWert("Tarif", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1310,
                        });
                    }
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("Tarif", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1310,
                    });
                }

            }
            else
            {
                liste.Add(new BT_DruckVarWert("Tarif", TarifStringBB(_hvProd, _todProd)));
            }

            // Assignment replaces the group's variable list with liste rather than adding to it.
            gAvh.VariablenListe = liste;
            m_variantenListe.Add(gAvh);

            // The risk blocks are added only for a pension tariff with risk data present, no stock
            // action and the risk finder not declined.
            if (_risiko != null &&
                _prod.IstRententarif() &&
                baktion == null &&
                !_risikofinderNichtGewuenscht)
            {
                // Last() is the 0_A010 group just added. Marking it as the group's first block
                // makes the Z48.2 and Z49.x blocks that follow attach to it.
                BT_DruckInfo avhParent = m_variantenListe.Last();
                avhParent.AnGruppeAnhaengen = true;
                avhParent.ErsterBausteinInGruppe = true;

                //     ---- Baustein Z48.2 (KRV) ----
                gAvh = new BT_DruckInfoGruppen("0_Z48.2")
                {
                    VariantenNrInReport = 10210,
                    FussBaustein = _druckInfFuss,
                    AnGruppeAnhaengen = true
                };

                gAvh.Abstand = BT_BausteinAbstand.BT_Abstand_S;
                // The selected risk class is printed as text via BT_EnumToString.
                gAvh.VariablenListe.Add(new BT_DruckVarWert("Risikoklasse", BT_EnumToString.Risikoklasse(_risiko.RisikoklasseAusgewaehlt)));
                m_variantenListe.Add(gAvh);
                // Checks run in order and the first match wins. For example, a unit-linked tariff
                // that also has an invest bonus gets Z49.3, not Z49.5 or Z49.4.
                gAvh = null;
                //    ---- Baustein Z49.8 (KRV) oder Z49.2 ----
                if (ep.IstDaxRente())
                {
                    gAvh = new BT_DruckInfoGruppen("0_Z49.8")
                    {
                        VariantenNrInReport = 310227517,
                    };
                }
                else if (ep.IstKonzeptTarif())
                {
                    //Z49.6 Konzepttarif
                    gAvh = new BT_DruckInfoGruppen("0_Z49.6")
                    {
                        VariantenNrInReport = 10225,
                    };
                }
                else if (ep.IstInvestGarant())
                {
                    //Z49.7 Invest Garant
                    gAvh = new BT_DruckInfoGruppen("0_Z49.7")
                    {
                        VariantenNrInReport = 10226,
                    };
                }
                else if (ep.HatInvestBonus())
                {
                    gAvh = new BT_DruckInfoGruppen("0_Z49.3")
                    {
                        VariantenNrInReport = 10222,
                    };
                }
                else if (ep.IstFondsgebunden() && !ep.HatSicherungskonzept() && !ep.IstGTarif())
                {
                    // Z49.5 is for unit-linked tariffs with neither a safeguard concept nor a G
                    // tariff; the remaining unit-linked ones fall to Z49.4.
                    gAvh = new BT_DruckInfoGruppen("0_Z49.5")
                    {
                        VariantenNrInReport = 10224,
                    };
                }
                else if (ep.IstFondsgebunden())
                {
                    gAvh = new BT_DruckInfoGruppen("0_Z49.4")
                    {
                        VariantenNrInReport = 10223,
                    };
                }
                else
                {
                    // Any tariff matching none of the checks above gets Z49.2.
                    gAvh = new BT_DruckInfoGruppen("0_Z49.2")
                    {
                        VariantenNrInReport = 10221,
                    };
                }
                gAvh.FussBaustein = _druckInfFuss;
                gAvh.AnGruppeAnhaengen = true;
                gAvh.Abstand = BT_BausteinAbstand.BT_Abstand_S;
                // Marked as the last block, so the group opened at the 0_A010 block ends here.
                gAvh.LetzterBausteinInGruppe = true;
                m_variantenListe.Add(gAvh);
            }


            // The Z49.x block built above is added to m_variantenListe after the Z48.2 block and
            // closes the group started on the first 0_A010 group.
            gAvh = null;
            // The second 0_A010 group is always appended, whether or not the risk blocks were
            // added.
            gAvh = new BT_DruckInfoGruppen("0_A010")
            {
                VariantenNrInReport = 11,
            };
            gAvh.FussBaustein = _druckInfFuss;
            gAvh.AddGruppeelemente(avh);
            gAvh.AddGruppeelemente(avh4);
            // The "VVG fully handed over" box is always emitted unticked as a kept form field.
            gAvh.VariablenListe.Add(new BT_DruckVarWert("KVVGVollstaendigAusgehaendigt", 0)
            {
                Checkbox = true,
                FormularfeldBleiben = true
            });

            m_variantenListe.Add(gAvh);

        }

        #endregion

        #region AnhaengenBausteinBT000_300_A011_024

        /// <summary>
        /// Appends the 0_A011 header group, then one row per recommendation reason, or blank rows
        /// when there are none. It then closes the group by marking the last appended block.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A011_Neu(BT_Produkt _prod,
                                                        BT_DruckInfo _druckInfFuss)
        {
            // The header opens a group and attaches to the preceding block; the rows added below
            // attach to it.
            var avh = new BT_DruckInfoGruppen("0_A011")
            {
                VariantenNrInReport = 12,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            };
            avh.FussBaustein = _druckInfFuss;

            var avh1 = new BT_DruckInfoErweitert("TabAbs")
            {
                ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_ARList,
                DeleteObj = true
            };

            avh.AddGruppeelemente(avh1);
            m_variantenListe.Add(avh);


            var liste = new List<BT_DruckVarWert>();

            // Only reasons of type BT_GrundContra are taken from the first recommendation's
            // reasons.
            var Liste = ErsteEmpfehlung.Grund.OfType<BT_GrundContra>();
            bool verzichtAnalyse = false;


            // verzichtAnalyse is true only when the sole reason is a waiver. For example, a waiver
            // plus one other reason leaves it false, and the loop then prints the other reason and
            // skips the waiver.
            if (Liste != null && Liste.Count() == 1 && (Liste.FirstOrDefault().ArtID == BT_ST_GrundContra.Verzichtserklaerung))
            {
                verzichtAnalyse = true;
            }

            if (Liste != null && Liste.Count() > 0 && !verzichtAnalyse)
            {
                foreach (var beschreibung in Liste)
                {
                    // Waiver entries and reasons whose description is null or whitespace produce
                    // no row.
                    if (beschreibung != null && (beschreibung.ArtID != BT_ST_GrundContra.Verzichtserklaerung
                                                 && beschreibung.Beschreibung != null
                                                 && !string.IsNullOrWhiteSpace(beschreibung.Beschreibung)))
                    {
                        // Each printed reason gets its own 0_A011 block with the reason text and a
                        // Kreuz box ticked only when Zustimmung is true.
                        avh = new BT_DruckInfoGruppen("0_A011")
                        {
                            VariantenNrInReport = 12,
                            ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_Besonderheiten,
                            AnGruppeAnhaengen = true
                        };
                        avh.FussBaustein = _druckInfFuss;

                        liste = new List<BT_DruckVarWert>
						                {
						                    new BT_DruckVarWert("Text", beschreibung.Beschreibung)
						                };
                        // A Zustimmung of false or null both give an unticked box.
                        if (beschreibung.Zustimmung == true)
                        {
                            liste.Add(new BT_DruckVarWert("Kreuz", 1) { Checkbox = true });
                        }
                        else
                        {
                            liste.Add(new BT_DruckVarWert("Kreuz", 0) { Checkbox = true });
                        }

                        avh1 = new BT_DruckInfoErweitert("BlAbs")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_ARList,
                            DeleteObj = true
                        };
                        avh.AddGruppeelemente(avh1);

                        avh.Abstand = BT_BausteinAbstand.BT_Abstand_S;
                        avh.VariablenListe = liste;

                        m_variantenListe.Add(avh);
                    }
                }
            }
            else
            {
                // With no reasons, or only a waiver, a capitalisation tariff gets one 10_3_A006
                // block with two empty recommendation lines. Other tariffs get two empty 0_A011
                // rows.
                if (_hvProd.IstKapitalisierungsTarif())
                {
                    var gAvh = new BT_DruckInfoGruppen("10_3_A006")
                    {
                        VariantenNrInReport = 8040,
                        AnGruppeAnhaengen = true,
                        Abstand = BT_BausteinAbstand.BT_Abstand_3
                    };

                    gAvh.FussBaustein = _druckInfFuss;
                    gAvh.VariablenListe.Add(new BT_DruckVarWert("Empfehlung1", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1680
                    });

                    gAvh.VariablenListe.Add(new BT_DruckVarWert("Empfehlung2", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1680
                    });
                    m_variantenListe.Add(gAvh);
                }
                else
                {
                    // The initializer sets BT_Abstand_3, but the assignment a few lines below
                    // replaces it with BT_Abstand_S.
                    avh = new BT_DruckInfoGruppen("0_A011")
                    {
                        VariantenNrInReport = 12,
                        ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_Besonderheiten,
                        AnGruppeAnhaengen = true,
                        Abstand = BT_BausteinAbstand.BT_Abstand_3
                    };
                    avh.FussBaustein = _druckInfFuss;
                    avh1 = new BT_DruckInfoErweitert("BlAbs")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_ARList,
                        DeleteObj = true
                    };
                    avh.AddGruppeelemente(avh1);

                    avh.Abstand = BT_BausteinAbstand.BT_Abstand_S;
                    avh.VariablenListe.Add(new BT_DruckVarWert("Text", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1640,
                    });

                    avh.VariablenListe.Add(new BT_DruckVarWert("Kreuz", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true
                    });
                    m_variantenListe.Add(avh);


                    // The second blank row uses its own FeldName values so its text and checkbox
                    // fields get names distinct from the first row's.
                    avh = new BT_DruckInfoGruppen("0_A011")
                    {
                        VariantenNrInReport = 12,
                        ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_Besonderheiten,
                        AnGruppeAnhaengen = true,
                        Abstand = BT_BausteinAbstand.BT_Abstand_3
                    };
                    avh.FussBaustein = _druckInfFuss;
                    avh1 = new BT_DruckInfoErweitert("BlAbs")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.BT_ZusatzInfo_ARList,
                        DeleteObj = true
                    };
                    avh.AddGruppeelemente(avh1);

                    avh.Abstand = BT_BausteinAbstand.BT_Abstand_S;
                    avh.VariablenListe.Add(new BT_DruckVarWert("Text", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1640,
                        FeldName = "BB_Text_zeile2",
                    });

                    avh.VariablenListe.Add(new BT_DruckVarWert("Kreuz", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Kreuz_Zeile2"
                    });
                    m_variantenListe.Add(avh);
                }
            }
            // Closes the group on whatever block was appended last. If every reason was skipped,
            // that is the header itself, which is then both first and last in the group.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }

        #endregion

    }
}
