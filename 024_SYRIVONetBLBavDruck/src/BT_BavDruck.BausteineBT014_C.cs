/*
 * Builds the print entries for block group 14_C (blocks C3 to C10) from a product of a
 * Rueckdeckungs application and appends them to the shared m_variantenListe, with one public
 * method per block. Each method reads the product's BAV data, the main insured person found
 * through PartnerListe and the main insurance, picks one text variant through a fixed order of
 * conditions, and fills that variant's named variables. Most blocks add one entry or none; in its
 * UeberTarif case, 14_C3 adds an intro text, a table header, one row per year and a closing entry.
 * Entries keep the order in which the methods are called. C6, C7 and C10 share a caller-owned
 * counter passed by reference and advance it only when they add an entry.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// Class for managing the special para of BAV disposer
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region Baustein-Liefernde Methoden

        #region Schriftstueckgruppe
        /// <summary>
        /// Liefert den Baustein 14_C3 (Tabelle mit Beiträgen)
        /// 
        ///  und liest alle nötigen Werte aus
        ///  
        /// </summary>
        /// <param name="_prod">das Produkt des Rueckdeckungs-Antrags</param>
        public void LiefereBausteinBT014_C3(BT_Produkt _prod)
        {
            // All three null checks must pass before anything is built, because the later branches
            // read _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator with no further checks; if
            // any link is missing, no 14_C3 entry is produced.
            if (_prod.BAV == null)
                return;

            if (_prod.BAV.Zusage == null)
                return;

            if (_prod.BAV.Zusage.Auslagerung == null)
                return;

            // Hauptversorgungsperson raussuchen
            var versPerson = _prod.GetVersichertePersonHV(PartnerListe);

            // eine Druckinfo erzeugen
            BT_DruckInfoErweitert druckInfo = null;


            // ggfs noch den Raldator - Anspruch besorgen
            BT_Auslagerung auslagerung = null;
            if (_prod.BAV != null && _prod.BAV.Zusage != null && _prod.BAV.Zusage.Auslagerung != null)
                auslagerung = _prod.BAV.Zusage.Auslagerung;

            // =Wenn(BAV_nvs_auslagerung="ja";Wenn(Raldator_Uebertrag.HatUebertragungPsAlterRaldator;14_C3.6;"");
            if (_prod.IstRaldatorAuslagerungGewuenscht() && auslagerung != null && auslagerung.HatUebertragungPsAlterRaldator())
            {

                // The conditions from here on form a priority chain in which the first match adds
                // its variant and returns. The Raldator transfer wins over the Beitragszusage,
                // pensioner status and the coverage variant. If nothing matches, for example for a
                // Rueckdeckungsvariante not tested below, the method adds no entry.
                druckInfo = new BT_DruckInfoErweitert("14_C3.6")
                {
                    VariantenNrInReport = 3519,
                    Abstand = BT_BausteinAbstand.Standard
                };
                // Verzinsung here comes from m_lebenDruck's total rate for the scenario returned
                // by GetSzenario(), whereas C3.2 and C3.3 use Gesamtzins(false, false).
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", m_lebenDruck.GesamtzinssatzNachRB(_prod, GetSzenario())));
                // Each branch returns after adding its entry, so at most one of the variants C3.2
                // to C3.6 reaches the list; without the return a later branch could add a second
                // one.
                m_variantenListe.Add(druckInfo);
                return;
            }



            //ElseWenn(BAV_Zusageform="Beitragszusage";"14_C3.5"
            if (_prod.BAV.Zusageform == BT_ST_Zusageform.Beitragszusage)
            {
                // Because the Beitragszusage check comes before the pensioner check, a pensioner
                // with a Beitragszusage gets 14_C3.5 and not 14_C3.4.
                druckInfo = new BT_DruckInfoErweitert("14_C3.5")
                {
                    VariantenNrInReport = 3518,
                    Abstand = BT_BausteinAbstand.Standard
                };
                // BT014_Z13 is filled the same way in C3.4 and C3.1a, so those variants show the
                // same value.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT014_Z13", LiefereVariableBT014_Z13(_prod)));
                m_variantenListe.Add(druckInfo);
                return;
            }


            //ElseWenn(VersPersonHV_Status="Rentner";
            if (versPerson != null && versPerson.HatStatusRentner())
            {
                // Reached only for pensioners whose product has neither a Raldator transfer nor a
                // Beitragszusage.
                druckInfo = new BT_DruckInfoErweitert("14_C3.4")
                {
                    VariantenNrInReport = 3517,
                    Abstand = BT_BausteinAbstand.Standard
                };
                // Verzinsung in this variant is the main insurance's Rechnungszins, with a null
                // rate taken as 0, formatted by "N2" to two decimals in the current culture and
                // with no percent sign.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT014_Z13", LiefereVariableBT014_Z13(_prod)));
                // Komplizierte Formel !
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Verzinsung",
                  (_prod.GetHauptVersicherung().Rechnungszins ?? 0M).ToString("N2")));

                m_variantenListe.Add(druckInfo);
                return;
            }



            //ElseWenn(BAV_raldator_Deckung_Art="Raldator_D_FondsA_33Kap";Text;
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.FondsIm1Prozentb3_3DeckungsFondStockholm)
            {
                // The fund variant has five percentage variables plus the total rate, all added
                // before the entry is appended.
                druckInfo = new BT_DruckInfoErweitert("14_C3.3")
                {
                    VariantenNrInReport = 3516,
                    Abstand = BT_BausteinAbstand.Standard
                };

                // IProz1 to IProz4 are the fund-share percentages for the fixed scenarios S1 to
                // S4, and IProz5 uses whatever scenario GetSzenario() currently returns.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("IProz1", m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.S1)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("IProz2", m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.S2)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("IProz3", m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.S3)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("IProz4", m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.S4)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("IProz5", m_lebenDruck.ProzentsatzFondsanteile(_prod, GetSzenario())));

                // Unlike C3.4 and C3.1a, this rate gets a trailing " %"; a null Gesamtzins prints
                // as zero with two decimals plus the sign.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", (Gesamtzins(false, false) ?? 0M).ToString("N2") + " %"));
                m_variantenListe.Add(druckInfo);
                return;
            }


            //ElseWenn(ODER(BAV_raldator_Deckung_Art="GA_Kapi";BAV_raldator_Deckung_Art="GA_Todesfall");Text;
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.GarantiertGaKapital1Pr3_2 ||
                _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.GarantiertNurGaTod0_3)
            {
                // Both guaranteed variants, GA capital and death benefit only, share the single
                // text 14_C3.2 and its one Verzinsung variable.
                druckInfo = new BT_DruckInfoErweitert("14_C3.2")
                {
                    VariantenNrInReport = 3515,
                    Abstand = BT_BausteinAbstand.Standard
                };
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", (Gesamtzins(false, false) ?? 0M).ToString("N2") + " %"));
                m_variantenListe.Add(druckInfo);
                return;
            }



            //ElseWenn(BAV_raldator_Deckung_Art="Raldator_D_?berTarif";Text;
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.UeberTarifNurGarantiertesKapital4_6)
            {
                // The UeberTarif case adds several entries in a fixed order: 14_C3.1a text,
                // 14_C3.1b table header, one 14_C3.1c row per year, and 14_C3.1d to close.
                druckInfo = new BT_DruckInfoErweitert("14_C3.1a")
                {
                    VariantenNrInReport = 3510,
                    Abstand = BT_BausteinAbstand.Standard
                };
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT014_Z13", LiefereVariableBT014_Z13(_prod)));

                // Verzinsung is the main insurance's accounting interest rate, and Verzinsung2 is
                // the total interest rate. Neither carries a percent sign here.
                // Without a main insurance, Verzinsung falls back to 0.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", (_prod.GetHauptVersicherung()?.Rechnungszins ?? 0M).ToString("N2")));
                // Verzinsung2 is the same Gesamtzins(false, false) value that C3.2 and C3.3 show,
                // but here it has no " %".
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Verzinsung2", (Gesamtzins(false, false) ?? 0M).ToString("N2")));

                // VersJahr is the four-digit year of the main insurance's start date; if the
                // insurance or its date is missing, the literal "20??" is printed so the variable
                // still has a value.
                if (_prod.GetHauptVersicherung() != null &&
                    _prod.GetHauptVersicherung().Beginn_DateTime != null)
                {
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("VersJahr",
                        _prod.GetHauptVersicherung().Beginn_DateTime.Value.ToString("yyyy")));
                }
                else
                {
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("VersJahr", "20??"));
                }


                // 14_C3.1a is added before the header, so it stands ahead of the table in the
                // list.
                m_variantenListe.Add(druckInfo);

                // The header entry marks itself as the first of a group and is set to attach to a
                // group; the first 14_C3.1c row below ends that group.
                var druckInfo2 = new BT_DruckInfoErweitert("14_C3.1b")
                {
                    VariantenNrInReport = 3511,
                    Abstand = BT_BausteinAbstand.Standard,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true,
                };
                // BT000_Z8 is the product's payment mode turned into text by
                // BT_EnumToString.Zahlweise.
                druckInfo2.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
                m_variantenListe.Add(druckInfo2);


                // Without a main insurance, 14_C3.1a and the header 14_C3.1b are already in the
                // list, but no rows and no 14_C3.1d follow.
                var hv = _prod.GetHauptVersicherung();
                if (hv != null)
                {
                    // A null duration or null Abrufphase counts as 0 years.
                    int vj = hv.DauerInJahren() ?? 0;
                    int abrPh = hv.GetAbrufphaseJahre() ?? 0;


                    // The loop bound is inclusive, giving vj - abrPh + 1 rows: vj = 12 and abrPh =
                    // 5 yield i = 0 to 7, eight rows; vj equal to abrPh yields one row; vj below
                    // abrPh yields none, and 14_C3.1d is still added.
                    for (int i = 0; i <= (vj - abrPh); i++)
                    {
                        // A new entry is created on every pass, and the Gering spacing sets the
                        // rows closer together than the surrounding blocks.
                        druckInfo = new BT_DruckInfoErweitert("14_C3.1c")
                        {
                            VariantenNrInReport = 3512,
                            Abstand = BT_BausteinAbstand.Gering
                        };
                        // Only row 0 attaches to the header's group and ends it; every later row
                        // instead carries the header entry druckInfo2 as its TabellenKopf.
                        if (i == 0)
                        {
                            druckInfo.AnGruppeAnhaengen = true;
                            druckInfo.LetzterBausteinInGruppe = true;
                        }
                        else
                        {
                            druckInfo.TabellenKopf = druckInfo2;
                        }

                        // Datum is looked up by the year index i. With a broken insurance year,
                        // the lookup uses the extended sum-of-payments entry in scenario S1;
                        // otherwise it uses the basic gross-contribution entry with no scenario.
                        if (hv.HatGebrochenesVersJahr())
                        {
                            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.S1, null)));
                        }
                        else
                        {
                            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null)));
                        }
                        // BtrgNachAbzug is the net contribution per payment mode for year index i
                        // in scenario S2, which is a different scenario from the S1 date lookup
                        // above.
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("BtrgNachAbzug", BeitragNettoGemaessZahlweise(_prod, BT_ST_Szenario.S2, i)));

                        m_variantenListe.Add(druckInfo);

                    }


                    // The closing entry is added only after the last row, and only inside the
                    // main-insurance branch.
                    druckInfo = new BT_DruckInfoErweitert("14_C3.1d")
                    {
                        VariantenNrInReport = 3513,
                        Abstand = BT_BausteinAbstand.Standard
                    };
                    m_variantenListe.Add(druckInfo);
                }
                return;
            }
        }

        /// <summary>
        /// Liefert den Baustein 14_C4
        /// 
        ///  und verwendet die uebergebenen Ints
        ///  
        /// </summary>
        /// <param name="_prod">das Produkt des Rueckdeckungs-Antrags</param>
        /// <param name="_nummer"> zu verwendende Nummer</param>
        public void LiefereBausteinBT014_C4(BT_Produkt _prod, int _nummer)
        {
            // Only BAV is checked, because C4 never reads Zusage or Auslagerung; every product
            // with BAV data gets exactly one 14_C4 entry.
            if (_prod.BAV == null)
                return;


            // Hauptversorgungsperson raussuchen
            var versPerson = _prod.GetVersichertePersonHV(PartnerListe);

            // eine Druckinfo erzeugen
            BT_DruckInfoErweitert druckInfo;


            //=Wenn(VersPersonHV_Status="Rentner";
            if (versPerson != null && versPerson.HatStatusRentner())
            {
                //Wenn(Anspr.HV_Ueberschussverwendung="TeildynamischeBonusrente";
                if (_prod.GetHauptVersicherung().UeberschussverwendungNachLeistung ==
                    BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
                {
                    // For pensioners, a TeildynamischeBonusrente surplus use after benefit start
                    // selects 14_C4.4, and every other surplus use selects 14_C4.3.
                    druckInfo = new BT_DruckInfoErweitert("14_C4.4")
                    {
                        VariantenNrInReport = 3533,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
                else
                {
                    druckInfo = new BT_DruckInfoErweitert("14_C4.3")
                    {
                        VariantenNrInReport = 3532,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
                //=Wenn(VersPersonHV_Status="Rentner";
            }
            else
            {
                //ElseWenn(BAV_WeitereZusageform=0;
                if (_prod.BAV.WeitereZusageform == BT_ST_WeitereZusageform.ZusageAufUeberschuss)
                {
                    // For non-pensioners, and also when no main person is found,
                    // ZusageAufUeberschuss selects 14_C4.1 and every other WeitereZusageform
                    // selects 14_C4.2.
                    druckInfo = new BT_DruckInfoErweitert("14_C4.1")
                    {
                        VariantenNrInReport = 3530,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
                else
                {
                    druckInfo = new BT_DruckInfoErweitert("14_C4.2")
                    {
                        VariantenNrInReport = 3531,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
            }

            // Nummer is the caller's number written as plain integer text; unlike C6, C7 and C10,
            // this block takes no counter to advance.
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));

            m_variantenListe.Add(druckInfo);

        }


        /// <summary>
        /// Liefert den Baustein 14_C5
        /// 
        ///  und verwendet die uebergebenen Ints
        ///  
        /// </summary>
        /// <param name="_prod">das Produkt des Rueckdeckungs-Antrags</param>
        /// <param name="_nummer"> zu verwendende Nummer</param>
        public void LiefereBausteinBT014_C5(BT_Produkt _prod, int _nummer)
        {
            // After the three null checks, pensioners always get 14_C5.3. Other persons get
            // 14_C5.2 when the ongoing allocation is either "up to 60 percent" or "over 60
            // percent" in the active phase, and 14_C5.1 for every other LaufendeZuwendung value.
            if (_prod.BAV == null)
                return;

            if (_prod.BAV.Zusage == null)
                return;

            if (_prod.BAV.Zusage.Auslagerung == null)
                return;

            // Hauptversorgungsperson raussuchen
            var versPerson = _prod.GetVersichertePersonHV(PartnerListe);

            // eine Druckinfo erzeugen
            BT_DruckInfoErweitert druckInfo = null;

            //=Wenn(VersPersonHV_Status="Rentner";
            if (versPerson != null && versPerson.HatStatusRentner())
            {
                //"14_C5.3";
                druckInfo = new BT_DruckInfoErweitert("14_C5.3")
                {
                    VariantenNrInReport = 3542,
                    Abstand = BT_BausteinAbstand.Zwei
                };
            }
            else
            {
                //Wenn(ODER(BAV_raldator_Zuwendung=
                if (_prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.LaufendeZusageBis60ProzentInAktive ||
                    _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.LaufendeZusageUeber60ProzentInAktive)
                {
                    //"14_C5.2";
                    druckInfo = new BT_DruckInfoErweitert("14_C5.2")
                    {
                        VariantenNrInReport = 3541,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
                else
                {
                    //"14_C5.1";
                    druckInfo = new BT_DruckInfoErweitert("14_C5.1")
                    {
                        VariantenNrInReport = 3540,
                        Abstand = BT_BausteinAbstand.Zwei
                    };

                }
            }

            // All three C5 variants receive the same single Nummer variable.
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));

            m_variantenListe.Add(druckInfo);

        }




        /// <summary>
        /// Liefert den Baustein 14_C6
        /// 
        ///  und verwendet die uebergebenen Ints
        ///  
        /// </summary>
        /// <param name="_prod">das Produkt des Rueckdeckungs-Antrags</param>
        /// <param name="_nummer"> zu verwendende Nummer</param>
        /// <param name="_nummer2"> zu verwendende Nummer und hoch zaehlen</param>
        public void LiefereBausteinBT014_C6(BT_Produkt _prod, int _nummer, ref int _nummer2)
        {
            // The null checks here only decide whether anything is printed, because C6 reads no
            // BAV field after them; a product without the full BAV chain adds nothing.
            if (_prod.BAV == null)
                return;


            if (_prod.BAV.Zusage == null)
                return;

            if (_prod.BAV.Zusage.Auslagerung == null)
                return;

            // Hauptversorgungsperson raussuchen
            var versPerson = _prod.GetVersichertePersonHV(PartnerListe);

            // eine Druckinfo erzeugen

            //=Wenn(VersPersonHV_Status="Rentner";"";
            if (versPerson != null && versPerson.HatStatusRentner())
            {
                // Returning early for a pensioner also leaves _nummer2 unchanged, so the next
                // numbered block reuses the same value.
                return;
            }

            // Non-pensioners, including products with no main person found, always get the single
            // variant 14_C6.2.
            BT_DruckInfoErweitert druckInfo = new BT_DruckInfoErweitert("14_C6.2")
            {
                VariantenNrInReport = 3550,
                Abstand = BT_BausteinAbstand.Zwei
            };

            // Nummer is fixed by the caller, while Nummer2 is the running value from the shared
            // counter.
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer2", _nummer2.ToString()));
            // The counter is advanced after it is printed: a caller passing 3 gets "3" in this
            // entry and then holds 4, which the next C7 or C10 call prints.
            _nummer2++;

            m_variantenListe.Add(druckInfo);
        }


        /// <summary>
        /// Liefert den Baustein 14_C7
        /// 
        ///  und verwendet die uebergebenen Ints
        ///  
        /// </summary>
        /// <param name="_prod">das Produkt des Rueckdeckungs-Antrags</param>
        /// <param name="_nummer"> zu verwendende Nummer</param>
        /// <param name="_nummer2"> zu verwendende Nummer und hoch zaehlen</param>
        public void LiefereBausteinBT014_C7(BT_Produkt _prod, int _nummer, ref int _nummer2)
        {
             // C7 follows the same rules as C6: the same guards, nothing for pensioners, and
             // otherwise one 14_C7.2 entry.
             if (_prod.BAV == null)
                return;


            if (_prod.BAV.Zusage == null)
                return;

            if (_prod.BAV.Zusage.Auslagerung == null)
                return;

            // Hauptversorgungsperson raussuchen
            var versPerson = _prod.GetVersichertePersonHV(PartnerListe);

            // eine Druckinfo erzeugen

            //=Wenn(VersPersonHV_Status="Rentner";"";
            if (versPerson != null && versPerson.HatStatusRentner())
            {
                // As in C6, the counter is left unchanged when nothing is printed.
                return;
            }

            // The C7 entry uses Zwei spacing like the other numbered blocks.
            BT_DruckInfoErweitert druckInfo = new BT_DruckInfoErweitert("14_C7.2")
            {
                VariantenNrInReport = 3560,
                Abstand = BT_BausteinAbstand.Zwei,
            };

            // Nummer2 is read from the shared counter before the increment below, so consecutive
            // numbered blocks count up without gaps.
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer2", _nummer2.ToString()));
            _nummer2++;

            m_variantenListe.Add(druckInfo);
        }


        /// <summary>
        /// Liefert den Baustein 14_C8
        /// 
        ///  und verwendet die uebergebenen Ints
        ///  
        /// </summary>
        /// <param name="_prod">das Produkt des Rueckdeckungs-Antrags</param>
        /// <param name="_nummer"> zu verwendende Nummer</param>
        public void LiefereBausteinBT014_C8(BT_Produkt _prod, int _nummer)
        {
            // eine Druckinfo erzeugen
            BT_DruckInfo druckInfo;

            // Hauptversorgungsperson raussuchen
            var versPerson = _prod.GetVersichertePersonHV(PartnerListe);

            //=Wenn(ODER(VersPersonHV_BeherrschenderGGF=#WAR;VersPersonHV_BeherrschenderGGF="ja");
            if (versPerson != null && versPerson.IstBeherrschenderGgf() ||
                //=VersPersonHV_Berufstaetigkeit.PsvPflichtig=false);
                versPerson != null && versPerson.Berufstaetigkeit != null && versPerson.Berufstaetigkeit.PsvPflichtig == false)
            {
                //Wenn(Anspr.HV_Ueberschussverwendung="DynamischeBonusrente";"14_C8.3";
                if (_prod.GetHauptVersicherung().UeberschussverwendungNachLeistung ==
                    BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14)
                {
                    // The condition above is read as (controlling Ggf) or (Berufstaetigkeit
                    // present and PsvPflichtig equal to false), since && binds tighter than ||.
                    // Within that group, DynamischeBonusrente selects 14_C8.3 and any other
                    // surplus use selects 14_C8.4.
                    druckInfo = new BT_DruckInfoErweitert("14_C8.3")
                    {
                        VariantenNrInReport = 3572,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
                else
                {
                    // Unlike C3 to C7, C8 checks no BAV data, so it adds an entry even for a
                    // product without BAV.
                    druckInfo = new BT_DruckInfoErweitert("14_C8.4")
                    {
                        VariantenNrInReport = 3573,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
            }
            else
            {
                //Wenn(Anspr.HV_Ueberschussverwendung="DynamischeBonusrente";"14_C8.1";
                if (_prod.GetHauptVersicherung().UeberschussverwendungNachLeistung ==
                    BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14)
                {
                    // Persons outside that group, and a missing main person, get 14_C8.1 for
                    // DynamischeBonusrente and 14_C8.2 otherwise.
                    druckInfo = new BT_DruckInfoErweitert("14_C8.1")
                    {
                        VariantenNrInReport = 3570,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
                else
                {
                    // All four C8 variants receive the same Ueberschuss and Nummer variables.
                    druckInfo = new BT_DruckInfoErweitert("14_C8.2")
                    {
                        VariantenNrInReport = 3571,
                        Abstand = BT_BausteinAbstand.Zwei
                    };
                }
            }

            // Berechnung ist merkwuerdig deshalb die 
            //                 ((Anspr.HV_Rechnungszins+BT014_C8.1)- );
            // berechnung
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Ueberschuss",
                ((AnsammlungszinsTeildyn(false) ?? 0M) - (_prod.GetHauptVersicherung().Rechnungszins ?? 0M)).ToString("N2")));

            // Ueberschuss above is AnsammlungszinsTeildyn(false) minus the main insurance's
            // Rechnungszins, with each null taken as 0; for example 2.50 - 0.90 gives 1.60,
            // printed with two decimals and no percent sign.
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));

            // C8 never touches a counter, so the caller's Nummer is the only numbering in this
            // entry.
            m_variantenListe.Add(druckInfo);
        }

        /// <summary>
        /// Liefert den Baustein 14_C9
        /// 
        ///  und verwendet die uebergebenen Ints
        ///  
        /// </summary>
        /// <param name="_prod">das Produkt des Rueckdeckungs-Antrags</param>
        public void LiefereBausteinBT014_C9(BT_Produkt _prod)
        {
            // eine Druckinfo erzeugen
            BT_DruckInfo druckInfo;

            // Hauptversorgungsperson raussuchen
            var versPerson = _prod.GetVersichertePersonHV(PartnerListe);

            //=Wenn(VersPersonHV_Status="Rentner";
            if (versPerson != null && versPerson.HatStatusRentner())
            {
                // C9 checks no BAV data and fills no variables: pensioners get 14_C9.1 and
                // everyone else, including a missing main person, gets 14_C9.2, so exactly one
                // entry is always added.
                druckInfo = new BT_DruckInfoErweitert("14_C9.1")
                {
                    VariantenNrInReport = 3580,
                    Abstand = BT_BausteinAbstand.Standard
                };
            }
            else
            {
                druckInfo = new BT_DruckInfoErweitert("14_C9.2")
                {
                    VariantenNrInReport = 3581,
                    Abstand = BT_BausteinAbstand.Standard
                };
            }


            m_variantenListe.Add(druckInfo);
        }




        /// <summary>
        /// Liefert den Baustein 14_C10
        /// 
        ///  und verwendet die uebergebenen Ints
        ///  
        /// </summary>
        /// <param name="_prod">das Produkt des Rueckdeckungs-Antrags</param>
        /// <param name="_nummer"> zu verwendende Nummer</param>
        /// <param name="_nummer2"> zu verwendende Nummer und hoch zaehlen</param>
        public void LiefereBausteinBT014_C10(BT_Produkt _prod, int _nummer, ref int _nummer2)
        {
            // Unlike the other blocks, C10 does not look at the insured person at all; only the
            // BAV chain and its allocation setting decide whether it prints.
            if (_prod.BAV == null)
                return;


            if (_prod.BAV.Zusage == null)
                return;

            if (_prod.BAV.Zusage.Auslagerung == null)
                return;

           // Test ob der Baustein gedruckt wird
            //=Wenn(BAV_raldator_Zuwendung=2;"";
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.LaufendeZuwendung ==
                BT_ST_UmfangLaufendeZuwendung.LaufendeZusageBis60ProzentInAktive)
            {
                // nix drucken
                return;
            }

            // Only the "up to 60 percent in the active phase" allocation suppresses this block,
            // and with it the counter step; "over 60 percent" still prints, although C5 treats
            // both values alike.
            BT_DruckInfoErweitert druckInfo = new BT_DruckInfoErweitert("14_C10.2")
            {
                VariantenNrInReport = 3590,
                Abstand = BT_BausteinAbstand.Zwei
            };


            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nummer2", _nummer2.ToString()));
            // Nummer2 is printed first and then advanced for the next numbered block, the same
            // pattern as in C6 and C7.
            _nummer2++;
            // BT014_Z16 is added after the counter step; its value comes from
            // LiefereVariableBT014_Z16.
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT014_Z16", LiefereVariableBT014_Z16(_prod)));
            m_variantenListe.Add(druckInfo);
        }

        #endregion Schriftstueckgruppe

        #endregion Baustein-Liefernde Methoden
    }
}
