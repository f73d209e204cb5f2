/*
 * Appends the print modules of the A.BU.3 family and its follow-on modules to m_variantenListe for
 * one product and one insured person. The single method first works out which coverages the
 * product holds for that person, then appends a heading module (the "a" variant), lets two other
 * builders add their modules, and appends a detail module (the "b" variant) whose variable list it
 * fills with name, surcharges, dates, premiums and payment mode. An extra accident module, the
 * group-closing flags and the optional A.BU.3a, A.BU.4 and A.BU.5 modules follow. Output order in
 * m_variantenListe is the call order, and the by-reference group flag links modules from
 * consecutive calls into one group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// Adds modules only when the product has UR, UB or a Buz-type coverage for the person;
        /// otherwise it returns before adding anything and leaves the ref flag unchanged. If
        /// _anGruppeAnhaengen is false on entry, the first module starts a new group. On every path
        /// past the early exit the flag ends up false. _kind suppresses the salutation in the name
        /// line.
        /// </summary>
        public void
            AnhaengenBaustein_ABu3(BT_Produkt _prod,
                                   BT_Person _person,
                                   ref Boolean _anGruppeAnhaengen,
                                   Boolean _kind = false
                                   )
        {
            #region Grundvariante
            BT_DruckInfo vi_druckInfo;

            // istBuz becomes true if any of the four checks holds, tried in order. The pupil check
            // runs over the whole PersonenListe rather than just _person, and it counts only when
            // IstIbu and IstSbu are both false.
            Boolean istBuz = false;
            if (_prod.HatBuz(_person))
            { istBuz = true; }
            else if (_prod.HatBuzC(_person))
            { istBuz = true; }
            else if (_prod.HatSchuelerBU(PersonenListe) && !_prod.IstIbu() && !_prod.IstSbu())
            { istBuz = true; }
            else if (_prod.HatBaz(_person))
            { istBuz = true; }

            // This exit happens before anything is appended, so the caller's group flag and module
            // list stay as they were.
            if (!_prod.URJn(_person) &&
               !_prod.UBJn(_person) &&
               !istBuz)
                return;

            // These four slots stay null when the product lacks that coverage. All later branches
            // test them for null instead of asking the product again.
            BT_ArbeitskraftAbsicherung beitragsbefreiung = null;
            BT_ArbeitskraftAbsicherung buz = null;
            BT_ArbeitskraftAbsicherung unfallbeitragsbefreiung = null;
            BT_ArbeitskraftAbsicherung unfallrente = null;

            // Each getter is called once to test and once to assign. The B variant wins over Bp
            // when both exist.
            if (_prod.GetBeitragsbefreiungB(_person) != null)
                beitragsbefreiung = _prod.GetBeitragsbefreiungB(_person);
            else if (_prod.GetBeitragsbefreiungBp(_person) != null)
                beitragsbefreiung = _prod.GetBeitragsbefreiungBp(_person);

            if (_prod.GetUnfallbeitragsbefreiungUB(_person) != null)
                unfallbeitragsbefreiung = _prod.GetUnfallbeitragsbefreiungUB(_person);

            // Only the first non-null of R, Ra, Rd and RR is kept, so a product holding several of
            // them prints just one.
            if (_prod.GetBuzRenteR(_person) != null)
                buz = _prod.GetBuzRenteR(_person);
            else if (_prod.GetBuzRenteRa(_person) != null)
                buz = _prod.GetBuzRenteRa(_person);
            else if (_prod.GetBuzRenteRd(_person) != null)
                buz = _prod.GetBuzRenteRd(_person);
            else if (_prod.GetBuzRenteRR(_person) != null)
                buz = _prod.GetBuzRenteRR(_person);

            if (_prod.GetUnfallrenteUR(_person) != null)
                unfallrente = _prod.GetUnfallrenteUR(_person);


            //Grundvariante einfügen

            if (_prod.IstZulagenRente())
            {
                // The heading variant follows a strict priority: Zulagenrente first, then UR
                // together with Buz, then accident pension, then accident waiver alone, then
                // RRaRdJn, else A.BU.3.5a. For example, a product with UR and a buz coverage that
                // is not a Zulagenrente gets A.BU.3.3a with report number 5057. The b variants
                // below repeat the same priority and must be kept in step with it.
                vi_druckInfo = new BT_DruckInfo("A.BU.3.4a")
                {
                    VariantenNrInReport = 5060,
                    Abstand = BT_BausteinAbstand.EineZeile
                };
            }
            else if (_prod.URJn(_person) && istBuz)
            {
                // In the UR plus Buz case, BU.3.10a is used when none of the four pension getters
                // returned a coverage.
                if (buz != null)
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.3a")
                    {
                        VariantenNrInReport = 5057,
                        Abstand = BT_BausteinAbstand.EineZeile
                    };
                }
                else
                {
                    vi_druckInfo = new BT_DruckInfo("BU.3.10a")
                    {
                        VariantenNrInReport = 5156,
                        Abstand = BT_BausteinAbstand.EineZeile
                    };
                }

            }
            else if (unfallrente != null)
            {
                // An accident pension with an accident waiver yields 3.9a; without the waiver it
                // yields 3.8a.
                if (unfallbeitragsbefreiung != null)
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.9a")
                    {
                        VariantenNrInReport = 5154,
                        Abstand = BT_BausteinAbstand.EineZeile
                    };
                }
                else
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.8a")
                    {
                        VariantenNrInReport = 5152,
                        Abstand = BT_BausteinAbstand.EineZeile
                    };
                }
            }
            else if (unfallbeitragsbefreiung != null)
            {
                // Reached only when there is no accident pension but there is an accident waiver.
                vi_druckInfo = new BT_DruckInfo("A.BU.3.7a")
                {
                    VariantenNrInReport = 5150,
                    Abstand = BT_BausteinAbstand.EineZeile
                };
            }
            else if (_prod.RRaRdJn(_person))
            {
                // RRaRdJn without accident coverage gives A.BU.3.2a when a premium waiver exists,
                // else A.BU.3.6a.
                if (beitragsbefreiung != null)
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.2a")
                    {
                        VariantenNrInReport = 5055,
                        Abstand = BT_BausteinAbstand.EineZeile
                    };
                }
                else
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.6a")
                    {
                        VariantenNrInReport = 5064,
                        Abstand = BT_BausteinAbstand.EineZeile
                    };
                }
            }
            else
            {
                // Fallback when no earlier case matched, for example a Buz flag with RRaRdJn false
                // and no accident coverage.
                vi_druckInfo = new BT_DruckInfo("A.BU.3.5a")
                {
                    VariantenNrInReport = 5062,
                    Abstand = BT_BausteinAbstand.EineZeile
                };
            }

            // The heading module carries only this one variable; the b module below gets its own
            // list.
            vi_druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT005_Z4", LiefereTextVariableBt005_Z4(_prod, _person)));

            // Only the first module of a group gets this flag; the closing flag is set further
            // down on whatever entry is last.
            if (_anGruppeAnhaengen == false)
            {
                vi_druckInfo.ErsterBausteinInGruppe = true;
            }
            vi_druckInfo.AnGruppeAnhaengen = true;
            m_variantenListe.Add(vi_druckInfo);
            #endregion

            // Both helpers run between the a and b modules, so anything they append lands between
            // those two in m_variantenListe.
            AnhaengenBaustein_ABu1(_prod, _person, null, true);
            AnhaengenBaustein_ABu1_Ur(_prod, _person, null, true);
            
            #region Variante b

            // The priority is the same as for the headings, now with no spacing. Every b report
            // number is its a number plus one: 5060→5061, 5057→5058, 5156→5157, 5064→5065.
            if (_prod.IstZulagenRente())
            {
                vi_druckInfo = new BT_DruckInfo("A.BU.3.4b")
                {
                    VariantenNrInReport = 5061,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };

            }
            else if (_prod.URJn(_person) && istBuz)
            {
                if (buz != null)
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.3b")
                    {
                        VariantenNrInReport = 5058,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                }
                else
                {
                    vi_druckInfo = new BT_DruckInfo("BU.3.10b")
                    {
                        VariantenNrInReport = 5157,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                }
            }
            else if (unfallrente != null)
            {
                // From here on, beitragsbefreiung and buz refer to the accident coverages. Every
                // later section therefore reads the accident data: premiums, dates, A18, A.BU.4
                // and A.BU.5. beitragsbefreiung becomes null when there is no accident waiver.
                beitragsbefreiung = unfallbeitragsbefreiung;
                buz = unfallrente;

                if (unfallbeitragsbefreiung != null)
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.9b")
                    {
                        VariantenNrInReport = 5155,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                }
                else
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.8b")
                    {
                        VariantenNrInReport = 5153,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                }
            }
            else if (unfallbeitragsbefreiung != null)
            {
                vi_druckInfo = new BT_DruckInfo("A.BU.3.7b")
                {
                    VariantenNrInReport = 5151,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };
                // The accident waiver takes the premium-waiver slot; buz keeps its earlier value.
                beitragsbefreiung = unfallbeitragsbefreiung;
            }
            else if (_prod.RRaRdJn(_person))
            {
                if (beitragsbefreiung != null)
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.2b")
                    {
                        VariantenNrInReport = 5056,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                }
                else
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.3.6b")
                    {
                        VariantenNrInReport = 5065,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                }
            }
            else
            {
                vi_druckInfo = new BT_DruckInfo("A.BU.3.5b")
                {
                    VariantenNrInReport = 5063,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };
            }
            // The A.BU.3.3c module reuses this same list object, and it is passed to A.BU.3a.1, so
            // those modules share every key added to it.
            List<BT_DruckVarWert> varListe = new List<BT_DruckVarWert>();
            vi_druckInfo.AnGruppeAnhaengen = true;
            vi_druckInfo.VariablenListe = varListe;
            LebenBasis.BT_EintrittsalterHV.Eintrittsalter(_prod, _person);
            // The salutation text and a space go before the name. For a child (_kind true) or a
            // missing or empty salutation, only the name is printed.
            StringBuilder anrede = new StringBuilder();
            // Anrede
            if (_person.Anrede != null && !_kind)
            {
                if (!String.IsNullOrEmpty(BT_EnumToString.Anrede(_person.Anrede)))
                {
                    anrede.Append(BT_EnumToString.Anrede(_person.Anrede));
                    anrede.Append(" ");
                }
            }
            anrede.Append(_person.NamensString(true));
            varListe.Add(new BT_DruckVarWert("BTA.BU.3.1_Z1", anrede.ToString()));

            // Zu- und Abschläge ermitteln
            String sZvsBuz = ZvsTarifStringProzentBuz(_prod, _person);
            // The surcharge text is reformatted only when it is longer than 16 characters and the
            // product is not in the UR plus Buz case.
            if (!String.IsNullOrWhiteSpace(sZvsBuz) && sZvsBuz.Length > 16 && !(_prod.URJn(_person) && istBuz))
            {
                // The text is split at its first '(' only when that is not the first character:
                // the part before it, and the part from '(' to the end.
                if (sZvsBuz.IndexOfAny(new char[] { '(' }) > 0)
                {
                    String vs_ZvsStart = sZvsBuz.Substring(0, sZvsBuz.IndexOfAny(new char[] { '(' }));
                    // The length argument is the total length minus the prefix length, so this
                    // substring runs to the end of the string.
                    String vs_ZvsRest = sZvsBuz.Substring(sZvsBuz.IndexOfAny(new char[] { '(' }), sZvsBuz.Length - vs_ZvsStart.Length);

                    String vs_HttpOhneProzent = "";
                    String vs_HttpMitProzent = "";

                    // A bracket part longer than 14 characters with a '/' after its first
                    // character is split again just after the '/'. The rest is then cleared so it
                    // is not appended twice.
                    if (vs_ZvsRest.Length > 14)
                    {
                        if (vs_ZvsRest.IndexOfAny(new char[] { '/' }) > 0)
                        {
                            vs_HttpOhneProzent = vs_ZvsRest.Substring(0, vs_ZvsRest.IndexOfAny(new char[] { '/' }) + 1);
                            vs_HttpMitProzent = vs_ZvsRest.Substring(vs_ZvsRest.IndexOfAny(new char[] { '/' }) + 1, vs_ZvsRest.Length - vs_HttpOhneProzent.Length);
                            vs_ZvsRest = "";
                        }
                    }
                    // Reassembly puts a space before the bracket and after the slash. For example,
                    // " abcdefghij(kl 10 %/mn 5 %)" has a 16-character bracket part and becomes "
                    // abcdefghij (kl 10 %/ mn 5 %)".
                    sZvsBuz = vs_ZvsStart;
                    if (!string.IsNullOrWhiteSpace(vs_ZvsRest))
                    {
                        sZvsBuz += " ";
                        sZvsBuz += vs_ZvsRest;
                    }
                    if (!string.IsNullOrWhiteSpace(vs_HttpOhneProzent))
                    {
                        sZvsBuz += " ";
                        sZvsBuz += vs_HttpOhneProzent;
                    }
                    if (!string.IsNullOrWhiteSpace(vs_HttpMitProzent))
                    {
                        sZvsBuz += " ";
                        sZvsBuz += vs_HttpMitProzent;
                    }
                }
            }

            // The first character of whichever text leads is removed. When both texts exist, the
            // accident surcharge text is appended unchanged after a space. When only the accident
            // text exists, it loses its first character. If both are blank, BU.Z1 gets the Buz
            // text exactly as returned.
            String sZvsUbuz = ZvsTarifStringProzentUBuz(_prod, _person);
            if (!String.IsNullOrWhiteSpace(sZvsBuz))
            {
                sZvsBuz = sZvsBuz.Remove(0, 1);

                if (!String.IsNullOrWhiteSpace(sZvsUbuz))
                {
                    sZvsBuz = sZvsBuz + " " + sZvsUbuz;
                }
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(sZvsUbuz))
                {
                    sZvsBuz = sZvsUbuz.Remove(0, 1);
                }
            }

            varListe.Add(new BT_DruckVarWert("BU.Z1", sZvsBuz));

            // This stays true unless the waiver or buz has payment mode Einmalig_6. It only
            // decides whether the payment-duration lines are filled.
            Boolean vb_ZahlWeiseMonatlich = true;
            decimal v_Beitrag = 0;
            // v_Beitrag collects the total premiums of the waiver and of buz, and is printed as
            // BTA.BU.3.1.Z6.
            if (beitragsbefreiung != null)
            {
                if (beitragsbefreiung.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    vb_ZahlWeiseMonatlich = false;

                if (beitragsbefreiung.Dauer != null)
                {
                    // The waiver's end is its start plus LaufzeitJahre and LaufzeitMonate, with
                    // missing parts counted as zero. For example, start 01.01.2020 plus 20 years
                    // and 6 months gives 01.07.2040. The printed end age is the person's age on
                    // that date.
                    DateTime vi_DateTime =
                        beitragsbefreiung.Beginn_DateTime.Value
                            .AddYears(beitragsbefreiung.Dauer.LaufzeitJahre ?? 0)
                            .AddMonths(beitragsbefreiung.Dauer.LaufzeitMonate ?? 0);

                    varListe.Add(new BT_DruckVarWert("BTA.BU.3.1_Z2",
                        "bis " + vi_DateTime.ToString("dd.MM.yyyy") + "/\n" + "Endalter " +
                        _person.Lebensalter(vi_DateTime)));

                    // LeiDauerB uses the stored expiry date and end age rather than the computed
                    // date.
                    varListe.Add(new BT_DruckVarWert("LeiDauerB",
                        "bis " + beitragsbefreiung.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") +
                        "/\n" + "Endalter " + beitragsbefreiung.Endalter));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("BTA.BU.3.1_Z2", ""));
                    varListe.Add(new BT_DruckVarWert("LeiDauerB", ""));
                }
                varListe.Add(new BT_DruckVarWert("BU.Z3", LiefereTextVariableBT000_BU_Z3(beitragsbefreiung)));

                String vs_ScoringSchluessel = LiefereVariableBT000_BU_Z17_ScoringSchlüssel(_person);
                // The group is "keine" when the waiver has no Berufsgruppe. The scoring key goes
                // on a second line only when it is non-blank and ScoringFragenAndrucken returns
                // true.
                String vs_Berufsgruppe = (beitragsbefreiung.Berufsgruppe != null
                                                ? beitragsbefreiung.GetBerufsgruppe()
                                                : "keine");

                if (!String.IsNullOrWhiteSpace(vs_ScoringSchluessel) && ScoringFragenAndrucken(_prod))
                {
                    vs_Berufsgruppe += "\n";
                    vs_Berufsgruppe += vs_ScoringSchluessel;
                }
                varListe.Add(new BT_DruckVarWert("BU.Z2", vs_Berufsgruppe));

                if (beitragsbefreiung.Beitrag != null)
                {
                    // Only the first total-premium entry whose payment mode matches the product's
                    // desired mode is counted.
                    BT_Beitrag gesBeitrag =
                        beitragsbefreiung.Beitrag.Where(_btrg =>
                           (_btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                              _btrg.Betrag != null &&
                              _btrg.Zahlungsweise == _prod.GewuenschteZahlungsweise)
                            ).FirstOrDefault();

                    if (gesBeitrag != null && gesBeitrag.Betrag != null)
                    {
                        v_Beitrag += (decimal)gesBeitrag.Betrag;
                    }
                }

                // The payment mode comes from the waiver only when there is no buz; otherwise the
                // buz section supplies BT000_Z8.
                if (buz == null)
                {
                    varListe.Add(new BT_DruckVarWert("BT000_Z8", (beitragsbefreiung.GewuenschteZahlungsweise == null  
                        ?  "Zahlungsweise ist null!"
                        : BT_EnumToString.Zahlweise(beitragsbefreiung.GewuenschteZahlungsweise.Value))
                        ));
                }
            }
            else
            {
                // Without a waiver, BU.Z3 is filled from buz, which may also be null here.
                varListe.Add(new BT_DruckVarWert("BTA.BU.3.1_Z2", ""));
                varListe.Add(new BT_DruckVarWert("BU.Z3", LiefereTextVariableBT000_BU_Z3(buz)));
            }
            #endregion


            #region ABu3_ZuBa

            anrede = new StringBuilder();
            anrede.Append("");
            // When both coverages exist, buz adds its values to the waiver's. BU.Z2 was already
            // set from the waiver, so it is set here only when there is no waiver and the key
            // appears once.
            if (buz != null)
            {
                if (buz.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    vb_ZahlWeiseMonatlich = false;

                // The annual guaranteed pension is printed with two decimals followed by " EUR".
                decimal vi_BuzWert = buz.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);

                varListe.Add(new BT_DruckVarWert("BTA.BU.3.1_Z3", vi_BuzWert.ToString("N2") + " EUR"));

                if (buz.Dauer != null)
                {
                    DateTime vi_DateTime1 =
                        buz.Beginn_DateTime.Value
                                    .AddYears(buz.Dauer.LaufzeitJahre ?? 0)
                                    .AddMonths(buz.Dauer.LaufzeitMonate ?? 0);

                    varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z4",
                            "bis " + vi_DateTime1.ToString("dd.MM.yyyy") + "/\n" + "Endalter " +
                            _person.Lebensalter(vi_DateTime1)));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z4", ""));
                }

                if (beitragsbefreiung == null)
                {
                    varListe.Add(buz.Berufsgruppe != null
                        ? new BT_DruckVarWert("BU.Z2", buz.GetBerufsgruppe())
                        : new BT_DruckVarWert("BU.Z2", "keine"));
                }

                // Unlike the waiver, every matching premium entry of buz is summed, matched
                // against buz's own desired payment mode. For example, a waiver premium of 12.50
                // plus a buz premium of 30.00 gives 42.50 in BTA.BU.3.1.Z6.
                if (buz.Beitrag.Count > 0)
                {
                    foreach (BT_Beitrag vs_Beitrag in buz.Beitrag)
                    {
                        if (vs_Beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                            vs_Beitrag.Betrag != null &&
                            (vs_Beitrag.Zahlungsweise == buz.GewuenschteZahlungsweise))
                        {
                            v_Beitrag += (decimal)vs_Beitrag.Betrag;
                        }
                    }
                }

                // If buz has no desired mode and a waiver exists, no BT000_Z8 is added at all,
                // because the waiver section skipped it while buz is set.
                if (buz.GewuenschteZahlungsweise != null)
                {
                    varListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise((BT_ST_Zahlungsweise)buz.GewuenschteZahlungsweise)));
                }
                else if (beitragsbefreiung == null)
                {
                    varListe.Add(new BT_DruckVarWert("BT000_Z8", "<keine Zahlweise>"));
                }


                // A Wartezeit with zero or missing years prints "keine"; no Wartezeit at all
                // prints an empty value.
                if (buz.Wartezeit != null)
                {
                    if (buz.Wartezeit.LaufzeitJahre != null && buz.Wartezeit.LaufzeitJahre > 0)
                    {
                        varListe.Add(new BT_DruckVarWert("BU.Z6",
                                        buz.Wartezeit.LaufzeitJahre + " Jahre"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("BU.Z6", "keine"));
                    }
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("BU.Z6", ""));
                }

                // Only the first GarantierteRente entry and its first guaranteed increase are
                // read. The increase is printed with one decimal followed by " %".
                BT_VersicherungssummeOderLeistung vs_GarErhVs = buz.VersicherungssummeOderLeistung
                        .Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente
                        ).FirstOrDefault();

                if (vs_GarErhVs != null &&
                          vs_GarErhVs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente &&
                    vs_GarErhVs.GarantierteErhoehung.Count > 0 &&
                    vs_GarErhVs.GarantierteErhoehung[0].Wert != null)
                {
                    varListe.Add(new BT_DruckVarWert("BU.Z4",
                        vs_GarErhVs.GarantierteErhoehung[0].Wert.Value.ToString("N1") + " %"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("BU.Z4", "keine"));
                }
            }
            else
            {
                // Without buz, every pension key is still added, with "keine Rente" or empty text.
                varListe.Add(new BT_DruckVarWert("BTA.BU.3.1_Z3", "keine Rente"));
                varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z4", ""));
                varListe.Add(new BT_DruckVarWert("BU.Z6", ""));
                varListe.Add(new BT_DruckVarWert("BU.Z2", ""));
                varListe.Add(new BT_DruckVarWert("BU.Z4", ""));
            }

            // The benefit end is buz's expiry when it has one, else the waiver's expiry, else a
            // placeholder.
            if (buz != null && buz.Ablauf_DateTime != null)
            {
                if (_prod.RaJn(_person))
                {
                    // For RaJn, the end is computed as start plus the differing benefit duration
                    // instead of using the stored expiry.
                    if (buz.AbweichendeLeistungsdauer != null && buz.AbweichendeLeistungsdauer.LaufzeitJahre != null)
                    {
                        DateTime x = buz.Beginn_DateTime.Value.AddYears(buz.AbweichendeLeistungsdauer.LaufzeitJahre ?? 0).AddMonths(buz.AbweichendeLeistungsdauer.LaufzeitMonate ?? 0);
                        varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z5", "bis " + x.ToString("dd.MM.yyyy") + "/\n" + "Endalter " + _person.Lebensalter(x)));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z5", "<Ra und keine Leistungsdauer>"));
                    }
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z5", "bis " + buz.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + "/\n" + "Endalter " + buz.Endalter));
                }
            }
            else if (beitragsbefreiung != null && beitragsbefreiung.Ablauf_DateTime != null)
            {
                varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z5", "bis " + beitragsbefreiung.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + "/\n" + "Endalter " + beitragsbefreiung.Endalter));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z5", "<nicht gegeben>"));
            }
            // This printed total combines both coverages summed above.
            varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z6", v_Beitrag.ToString("N2") + " EUR"));
            if (vb_ZahlWeiseMonatlich)
            {
                varListe.Add(new BT_DruckVarWert("BT000_ZVS.Z6", "Beitragszahlungsdauer"));

                if (buz != null && buz.Ablauf_DateTime != null)
                {
                    // The payment end is start plus the payment duration in years and months,
                    // taken from the same coverage that supplied the benefit end.
                    DateTime x = buz.Beginn_DateTime.Value.AddYears(buz.GetBeitragszahlungsdauerInJahren() ?? 0).AddMonths(buz.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                    varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z7", "bis " + x.ToString("dd.MM.yyyy") + "/\n" + "Endalter " + _person.Lebensalter(x)));
                }
                else if (beitragsbefreiung != null && beitragsbefreiung.Ablauf_DateTime != null)
                {
                    DateTime x = beitragsbefreiung.Beginn_DateTime.Value.AddYears(beitragsbefreiung.GetBeitragszahlungsdauerInJahren() ?? 0).AddMonths(beitragsbefreiung.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                    varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z7", "bis " + x.ToString("dd.MM.yyyy") + "/\n" + "Endalter " + _person.Lebensalter(x)));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z7", "<nicht gegeben>"));
                }
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("BT000_ZVS.Z6", ""));
                varListe.Add(new BT_DruckVarWert("BTA.BU.3.1.Z7", ""));
            }



            // ZVS.Z1 gets the bonus text when buz exists and UeberschussBonsurenteBeitragbsabzug
            // is true. Otherwise it gets the surplus usage of buz or of the waiver.
            if (buz != null)
            {
                if (UeberschussBonsurenteBeitragbsabzug(_prod, _person))
                {
                    varListe.Add(new BT_DruckVarWert("ZVS.Z1", "Bonusrente/Beitragsabzug"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("ZVS.Z1", UeberschussVerwendungVorLeistungAsString(_prod, buz, null)));
                }
            }
            else if (beitragsbefreiung != null)
            {
                varListe.Add(new BT_DruckVarWert("ZVS.Z1", UeberschussVerwendungVorLeistungAsString(_prod, beitragsbefreiung, null)));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("ZVS.Z1", "nicht vorhanden"));
            }

            // The b module is appended only now, with its list complete, so it follows everything
            // the two helpers added.
            m_variantenListe.Add(vi_druckInfo);

            // A18 receives the group flag as passed in, because the flag is reset only after the
            // accident section.
            AnhaengenBausteinZuVariable_BT000_BU_Z11(_prod, _person);
            if (buz != null)
            {
                AnhaengenBausteinBT000_A18(buz, _person, _anGruppeAnhaengen, false);
            }
            else if (beitragsbefreiung != null)
            {
                AnhaengenBausteinBT000_A18(beitragsbefreiung, _person, _anGruppeAnhaengen, false);
            }
            #endregion

            #region Unfallvarianten
            // The extra accident module is added only in the UR plus Buz case, where the b module
            // above did not switch to the accident coverages.
            if (_prod.URJn(_person) && istBuz)
            {
                vi_druckInfo = new BT_DruckInfo("A.BU.3.3c")
                {
                    VariantenNrInReport = 5059,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true
                };
                if (unfallrente != null)
                {
                    decimal vi_Wert1 = 0;
                    // The annual guaranteed accident pension is rounded to two decimals; a value
                    // of zero or less prints a placeholder.
                    vi_Wert1 =
                           Math.Round(unfallrente.GetVersicherungssummeOderLeistungWert(
                             BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1), 2
                               );

                    if (vi_Wert1 > 0)
                    {
                        varListe.Add(new BT_DruckVarWert("RenteUnfall", vi_Wert1.ToString("N2") + " EUR"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("RenteUnfall", "<nicht vorhanden>"));
                    }

                    varListe.Add(new BT_DruckVarWert("EndeUnfall", unfallrente.Ablauf_DateTime == null ? "<nicht vorhanden>" : ("bis " + unfallrente.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + "/\n" + "Endalter " + unfallrente.Endalter))
                        );

                    // The reset makes BtrgUnfall show only the accident premiums; the combined
                    // total was already stored as text.
                    v_Beitrag = 0;
                    if (unfallrente.Beitrag.Count > 0)
                    {
                        foreach (BT_Beitrag vs_Beitrag in unfallrente.Beitrag)
                        {
                            if (vs_Beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                                vs_Beitrag.Betrag != null &&
                                (vs_Beitrag.Zahlungsweise == unfallrente.GewuenschteZahlungsweise))
                            {
                                v_Beitrag += (decimal)vs_Beitrag.Betrag;
                            }
                        }
                    }

                    // LEndeUnfall holds the same text as EndeUnfall.
                    varListe.Add(new BT_DruckVarWert("LEndeUnfall", unfallrente.Ablauf_DateTime == null ? "<nicht vorhanden>" : ("bis " + unfallrente.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + "/\n" + "Endalter " + unfallrente.Endalter))
                        );
                    // The payment-duration label is set only when the accident pension has an
                    // expiry date. It uses its own key, separate from the disability label above.
                    if (unfallrente.Ablauf_DateTime != null)
                    {
                        DateTime x = unfallrente.Beginn_DateTime.Value.AddYears(unfallrente.GetBeitragszahlungsdauerInJahren() ?? 0).AddMonths(unfallrente.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                        varListe.Add(new BT_DruckVarWert("BZDauerUnfall", "bis " + x.ToString("dd.MM.yyyy") + "/\n" + "Endalter " + _person.Lebensalter(x)));
                        varListe.Add(new BT_DruckVarWert("BZDauerUnfallText", "Beitragszahlungsdauer"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("BZDauerUnfallText", ""));
                        varListe.Add(new BT_DruckVarWert("BZDauerUnfall", ""));
                    }
                }
                else
                {
                    v_Beitrag = 0;
                    varListe.Add(new BT_DruckVarWert("RenteUnfall", "keine Rente"));
                    varListe.Add(new BT_DruckVarWert("EndeUnfall", ""));
                    varListe.Add(new BT_DruckVarWert("LEndeUnfall", "keine Leistungsdauer"));
                    varListe.Add(new BT_DruckVarWert("BZDauerUnfallText", ""));
                    varListe.Add(new BT_DruckVarWert("BZDauerUnfall", ""));
                }

                varListe.Add(new BT_DruckVarWert("BtrgUnfall", v_Beitrag.ToString("N2") + " EUR"));
                // This is the same list object as the b module's, so the accident keys also appear
                // in that module's list.
                vi_druckInfo.VariablenListe = varListe;

                m_variantenListe.Add(vi_druckInfo);

                if (unfallrente != null)
                {
                    AnhaengenBausteinBT000_A18(unfallrente, _person, _anGruppeAnhaengen, false);
                }
            }
            #endregion

            // Tells the caller that this group is closed, so its next module starts a new group.
            _anGruppeAnhaengen = false;

            // Marks whatever entry is last at this point, which may have been appended by one of
            // the helper calls rather than created here.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;

            #region A.BU.3 Bonusversion
            if (_prod.IstZulagenRente() && (_prod.GetHauptVersicherung()).EvradorPlus())
            {
                // The bonus module gets the shared variable list and is appended after the group
                // was closed.
                vi_druckInfo = new BT_DruckInfo("A.BU.3a.1", varListe)
                {
                    VariantenNrInReport = 5075
                };
                m_variantenListe.Add(vi_druckInfo);
            }
            #endregion

            #region A.BU.4 Schüler-Baustein
            // This condition reads the main insurance and _hvProd, not _prod. After the b-variant
            // reassignment, the slots tested below may hold accident coverages. Both branches add
            // the same A.BU.4.1 module, so it is added once when either slot is set.
            if ((_prod.GetHauptVersicherung()).IstSbuS() || _hvProd.HatSchuelerBU(PersonenListe))
            {
                if (beitragsbefreiung != null)
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.4.1")
                    {
                        VariantenNrInReport = 5080,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                    m_variantenListe.Add(vi_druckInfo);
                }
                else if (buz != null)
                {
                    vi_druckInfo = new BT_DruckInfo("A.BU.4.1")
                    {
                        VariantenNrInReport = 5080,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                    m_variantenListe.Add(vi_druckInfo);
                }
            }
            #endregion

            #region A.BU.5 25/75-Baustein
            // A.BU.5.1 is added once when either slot reports the 25/75 clause.
            if ((beitragsbefreiung != null && beitragsbefreiung.Hat2575ProzentKlausel()) ||
                    (buz != null && buz.Hat2575ProzentKlausel()))
            {
                vi_druckInfo = new BT_DruckInfo("A.BU.5.1")
                {
                    VariantenNrInReport = 5085,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };
                m_variantenListe.Add(vi_druckInfo);
            }
            #endregion
        }

    }
}
