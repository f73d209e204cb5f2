/*
 * Appends print building blocks for two sections to the shared m_variantenListe, in the order the
 * blocks should be printed. Each method first picks a coverage for the given person from the
 * product and returns without appending anything when none is found. It then creates BT_DruckInfo
 * entries, each with a block id, a report variant number, a spacing band and named variables whose
 * amounts are formatted with "N2". AnhaengenBaustein_ABu6 can append an optional heading, a main
 * block, an accident pair and an employer block, and it marks whatever entry ends up last in the
 * list as LetzterBausteinInGruppe. AnhaengenBaustein_ABu7 appends exactly one entry, either a rent
 * variant or a one-time variant.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {
        /// <summary>
        /// SB A.BU6:
        /// </summary>
        public void AnhaengenBaustein_ABu6(BT_Produkt _prod, BT_Person _person, BT_DruckInfo _infoFuss = null, bool _anGruppeAnhaengen = false)
        {

            // Wird dieser Baustein angehängt ? So gesehen ein zweiter Test, denn der Caller hat vorher auch gefragt.
            BT_ArbeitskraftAbsicherung odAbs = null;
            // The first non-null result of these four getters in this order becomes odAbs, and
            // each getter is called twice. For example, if only GetBuzRenteRd and GetBuzRenteRR
            // return values, the Rd coverage is used.
            if (_prod.GetBuzRenteR(_person) != null) 
                odAbs = _prod.GetBuzRenteR(_person);
            else if (_prod.GetBuzRenteRa(_person) != null) 
                odAbs = _prod.GetBuzRenteRa(_person);
            else if (_prod.GetBuzRenteRd(_person) != null) 
                odAbs = _prod.GetBuzRenteRd(_person);
            else if (_prod.GetBuzRenteRR(_person) != null) 
                odAbs = _prod.GetBuzRenteRR(_person);

            // The accident coverage is looked up separately, so a product can yield both odAbs and
            // uAbs, and each gets its own blocks below.
            BT_ArbeitskraftAbsicherung uAbs = null;
            if (_prod.GetUnfallrenteUR(_person) != null) 
                uAbs = _prod.GetUnfallrenteUR(_person);

            // Steht ggf. in der Vorversion !!!
            if (uAbs == null && odAbs == null ) return;

            // Bei IBU oder SBU immer mitanhängen
            bool anhaengenUeberschrift = true;
            // anhaengenUeberschrift stays true only when the product is neither IBU nor SBU and
            // the caller did not ask for group attachment. Only that case opens a new group with
            // the heading.
            if (_prod.IstIbu() || _prod.IstSbu()) 
                anhaengenUeberschrift = false;
            else if (_anGruppeAnhaengen)
                anhaengenUeberschrift = false;

            // ------------ Info von Minimax ----------------
            BT_DruckInfo info = null;
            // Trace: an IBU product with _anGruppeAnhaengen false adds no heading. The same
            // product with true adds the heading without ErsterBausteinInGruppe. A non-IBU,
            // non-SBU product with false adds a heading that opens the group.
            if ( (anhaengenUeberschrift) || _anGruppeAnhaengen)
            {
                // The heading block is created empty, and its variables are added to its existing
                // VariablenListe rather than replacing it.
                info = new BT_DruckInfo("A.BU6.0");
                info.VariantenNrInReport = 5499;
                info.AnGruppeAnhaengen = true;

                if (anhaengenUeberschrift)
                {
                    // Setting the parameter to true here makes every later block in this call mark
                    // itself as attached to the group this heading opened.
                    info.ErsterBausteinInGruppe = true;
                    _anGruppeAnhaengen = true;
                }

                // Fußbaustein, wie weit eingerückt ist entscheidend
                if (_infoFuss != null)
                    info.FussBaustein = _infoFuss;

                // Überschrift mit Text setzen, je nach Produkt
                if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                    info.VariablenListe.Add(new BT_DruckVarWert("Text", "Schulunfähigkeit"));
                else
                    info.VariablenListe.Add(new BT_DruckVarWert("Text", "Verlust der Arbeitskraft"));

                // The heading goes in before any content block, so it prints above them.
                m_variantenListe.Add(info);
            }


            // Exactly one main block is chosen here. The checks run in order HatBaz, then the
            // pupil/student case, then IstNbl with IstBuzC, then the default, and the first match
            // wins.
            if (odAbs != null)
            {

                // A waiting period counts only when years or months are above zero, and a null
                // part counts as 0. For example, years null and months 3 gives true, while both
                // set to 0 gives false.
                bool karenzzeitVorhanden = false;
                if (odAbs.Karenzzeit != null)
                {
                    if ((odAbs.Karenzzeit.LaufzeitJahre ?? 0) > 0 || (odAbs.Karenzzeit.LaufzeitMonate ?? 0) > 0)
                        karenzzeitVorhanden = true;
                }


                // ------------ Baz-Angabe ----------------
                if (_prod.HatBaz(_person))
                {
                    // In each branch the pair differs only by surplus use: Bonusrente_10 selects
                    // the higher-numbered variant, and any other value selects the lower one.
                    info = (UeberschussVerwendungVorLeistung(odAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                               ? new BT_DruckInfo("A.BU6.4") { VariantenNrInReport = 5503, Abstand = BT_BausteinAbstand.Band2 }
                               : new BT_DruckInfo("A.BU6.3") { VariantenNrInReport = 5502, Abstand = BT_BausteinAbstand.Band2 };
                }
                else if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                {
                    info = (UeberschussVerwendungVorLeistung(odAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                               ? new BT_DruckInfo("A.BU6.6") { VariantenNrInReport = 5505, Abstand = BT_BausteinAbstand.Band2 }
                               : new BT_DruckInfo("A.BU6.5") { VariantenNrInReport = 5504, Abstand = BT_BausteinAbstand.Band2 };
                }
                else if (_prod.IstNbl() && odAbs.IstBuzC())
                {
                    // The waiting period only affects the NBL/BuzC branch and the default branch.
                    // The HatBaz and pupil/student branches ignore it.
                    if (karenzzeitVorhanden)
                        info = (UeberschussVerwendungVorLeistung(odAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                                   ? new BT_DruckInfo("A.BU6.13") { VariantenNrInReport = 5511, Abstand = BT_BausteinAbstand.Band2 }
                                   : new BT_DruckInfo("A.BU6.12") { VariantenNrInReport = 5510, Abstand = BT_BausteinAbstand.Band2 };
                    else
                        info = (UeberschussVerwendungVorLeistung(odAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                                   ? new BT_DruckInfo("A.BU6.8") { VariantenNrInReport = 5507, Abstand = BT_BausteinAbstand.Band2 }
                                   : new BT_DruckInfo("A.BU6.7") { VariantenNrInReport = 5506, Abstand = BT_BausteinAbstand.Band2 };
                }
                else
                {
                    if (karenzzeitVorhanden)
                        info = (UeberschussVerwendungVorLeistung(odAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                                   ? new BT_DruckInfo("A.BU6.11") { VariantenNrInReport = 5509, Abstand = BT_BausteinAbstand.Band2 }
                                   : new BT_DruckInfo("A.BU6.10") { VariantenNrInReport = 5508, Abstand = BT_BausteinAbstand.Band2 };
                    else
                        info = (UeberschussVerwendungVorLeistung(odAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                                   ? new BT_DruckInfo("A.BU6.2") { VariantenNrInReport = 5501, Abstand = BT_BausteinAbstand.Band2 }
                                   : new BT_DruckInfo("A.BU6.1") { VariantenNrInReport = 5500, Abstand = BT_BausteinAbstand.Band2 };
                }


                // Variablen, die immer gefüllt werden sollen
                List<BT_DruckVarWert> wertListe = new List<BT_DruckVarWert>
                                                  {
                                                      new BT_DruckVarWert("BT000_ZVS.Z4", LiefereTextVariableBt000_ZvsZ4(_prod)),
                                                      new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)),
                                                      new BT_DruckVarWert("BT000_ZVS.Z10", LiefereTextVariableBT000_ZVS_Z10(odAbs, true))
                                                  };
                // With HatBaz, halved amounts are supplied in addition to the full ones. For
                // example, a guaranteed rent of 1200 gives GarRente 1200.00 and GarRente2 600.00,
                // with separators from the current culture.
                if (_prod.HatBaz(_person))
                {
                    wertListe.Add(new BT_DruckVarWert("GarRente", odAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.JaehrlichNachschuessig).ToString("N2")));
                    wertListe.Add(new BT_DruckVarWert("GarRente2", (odAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.JaehrlichNachschuessig) / 2M).ToString("N2")));
                    wertListe.Add(new BT_DruckVarWert("WertAbsicherung", WertDerAbsicherungFuerEp(odAbs).ToString("N2")));
                    wertListe.Add(new BT_DruckVarWert("WertAbsicherung2", (WertDerAbsicherungFuerEp(odAbs) / 2M).ToString("N2")));
                }
                else
                {
                    // Without HatBaz, no halved amounts are set, so GarRente2 and WertAbsicherung2
                    // are absent from the variables.
                    wertListe.Add(new BT_DruckVarWert("GarRente", odAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.JaehrlichNachschuessig).ToString("N2")));
                    wertListe.Add(new BT_DruckVarWert("WertAbsicherung", WertDerAbsicherungFuerEp(odAbs).ToString("N2")));
                }

                // Variablen, die nur bei Bonusrente gesetzt werden
                if (UeberschussVerwendungVorLeistung(odAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                {
                    // BonRente is only filled for Bonusrente_10, which matches the variant chosen
                    // above for the same condition.
                    wertListe.Add(new BT_DruckVarWert("BonRente", odAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.JaehrlichNachschuessig).ToString("N2")));
                    // BonRente2 is half the bonus rent only with HatBaz. Otherwise it carries the
                    // full bonus rent, the same value as BonRente.
                    if (_prod.HatBaz(_person))
                        wertListe.Add(new BT_DruckVarWert("BonRente2", (odAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.JaehrlichNachschuessig) / 2M).ToString("N2")));
                    else
                        wertListe.Add(new BT_DruckVarWert("BonRente2", (odAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.JaehrlichNachschuessig)).ToString("N2")));
                }


                // Info-Infos füllen und in Liste
                if (_anGruppeAnhaengen)
                    info.AnGruppeAnhaengen = true;
                // Assigning the list replaces the block's VariablenListe outright instead of
                // adding to it.
                info.VariablenListe = wertListe;
                m_variantenListe.Add(info);
            }

            // ------------ Unfall angeben ? ----------------
            if (uAbs != null)
            {
                // The accident block also picks its variant by surplus use, in the same way as the
                // main block.
                info = (UeberschussVerwendungVorLeistung(uAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                           ? new BT_DruckInfo("A.BU6a.3") { VariantenNrInReport = 5521, Abstand = BT_BausteinAbstand.Band2 }
                           : new BT_DruckInfo("A.BU6a.1") { VariantenNrInReport = 5520, Abstand = BT_BausteinAbstand.Band2 };

                // Infos füllen
                if (_anGruppeAnhaengen)
                    info.AnGruppeAnhaengen = true;

                List<BT_DruckVarWert> wertListe = new List<BT_DruckVarWert>();
                // "zusätzlich" is filled in when the product is SBU or a main coverage was found
                // above. Otherwise the variable is set to an empty string rather than left out.
                if (_prod.IstSbu() || odAbs != null)
                    wertListe.Add(new BT_DruckVarWert("BT000_ZVS.Z7", "zusätzlich"));
                else
                    wertListe.Add(new BT_DruckVarWert("BT000_ZVS.Z7", ""));
                // The accident block reads its amounts from uAbs, not odAbs, and it gets no halved
                // values.
                wertListe.Add(new BT_DruckVarWert("GarRente", uAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.JaehrlichNachschuessig).ToString("N2")));
                wertListe.Add(new BT_DruckVarWert("WertAbsicherung", WertDerAbsicherungFuerEp(uAbs).ToString("N2")));
                if (UeberschussVerwendungVorLeistung(uAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    wertListe.Add(new BT_DruckVarWert("BonRente", uAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.JaehrlichNachschuessig).ToString("N2")));
                wertListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)));
                info.VariablenListe = wertListe;
                m_variantenListe.Add(info);
                // info is reset so that it stays null when none of the three cases below applies.
                // In that case no follow-up block is added.
                info = null;

                // Bei denen eigene Infos
                if (_prod.GetHauptVersicherung().IstSgu()) info = new BT_DruckInfo("A.BU6c.1") { VariantenNrInReport = 5540, Abstand = BT_BausteinAbstand.Band1 };
                else if (_prod.IstSbu()) info = new BT_DruckInfo("A.BU6c.2") { VariantenNrInReport = 5541, Abstand = BT_BausteinAbstand.Band1 };
                else if (odAbs != null) info = new BT_DruckInfo("A.BU6c.3") { VariantenNrInReport = 5542, Abstand = BT_BausteinAbstand.Band1 };

                // Wenn gefüllt auch ergänzen
                if (info != null)
                {
                    // When anhaengenUeberschrift is true, the flag was already set on
                    // _anGruppeAnhaengen above, so both conditions select the same cases.
                    if (anhaengenUeberschrift || _anGruppeAnhaengen)
                        info.AnGruppeAnhaengen = true;
                    // The follow-up block uses the tighter Band1 spacing and comes directly after
                    // the accident block.
                    m_variantenListe.Add(info);
                }
            }


            // ------------ Arbeitgeber angeben ----------------
            if (_prod.HatBaz(_person) == false &&
                _prod.HatSchuelerBU(PersonenListe) == false &&
                _prod.HatStudentBU(PersonenListe) == false &&
                odAbs != null)
            {

                // Info füllen
                info = new BT_DruckInfo("0_ZVS.Z11") { VariantenNrInReport = 8500, Abstand = BT_BausteinAbstand.Band1 };
                // The employer block is only reached when a main coverage exists and neither
                // HatBaz nor the pupil/student case applies, which is the same set as the default
                // and NBL branches above.
                if (_anGruppeAnhaengen)
                    info.AnGruppeAnhaengen = true;

                // This passes false to the Z11 text helper, while the main block above passes true
                // to the Z10 helper.
                info.VariablenListe.Add(new BT_DruckVarWert("BT000_ZVS.Z11", LiefereTextVariableBT000_ZVS_Z11(odAbs, false)));

                // After this, the last entry in the list is the one this call added last, which is
                // at least one entry because odAbs or uAbs is non-null. That entry then gets
                // LetzterBausteinInGruppe.
                m_variantenListe.Add(info);
            }


            // ------------ Abschließen ----------------
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }

        /// <summary>
        /// SB A.BU7:
        /// </summary>
        public void AnhaengenBaustein_ABu7(BT_Produkt _prod, BT_Person _person, BT_DruckInfo _infoFuss = null)
        {

            // Wird dieser Baustein angehängt ? So gesehen ein zweiter Test, denn der Caller hat vorher auch gefragt.
            BT_ArbeitskraftAbsicherung shPrim = null;
            // A rent coverage from GetSchnellHilfeSHRente... takes priority.
            // GetSchnellHilfeSHOderSHR is only asked when that is null and SHJn is true.
            if (_prod.GetSchnellHilfeRenteSHR(_person) != null)
                shPrim = _prod.GetSchnellHilfeRenteSHR(_person);
            else if (_prod.SHJn(_person))
                shPrim = _prod.GetSchnellHilfeSHOderSHR(_person);

            // Steht ggf. in der Vorversion !!!
            if (shPrim == null) return;


            // ------------ Infos von Minimax ----------------
            BT_DruckInfo info = null;

            // Renten-Absicherung
            if (_prod.GetSchnellHilfeRenteSHR(_person) != null)
            {
                // This branch and the one-time branch below are exclusive, so one call adds
                // exactly one block.
                BT_ArbeitskraftAbsicherung shAbs = _prod.GetSchnellHilfeRenteSHR(_person);
                // Bonusrente_10 selects A.BU7.3, and any other surplus use selects A.BU7.2.
                info = (UeberschussVerwendungVorLeistung(shAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                                ? new BT_DruckInfo("A.BU7.3") { VariantenNrInReport = 5532, Abstand = BT_BausteinAbstand.Band2 }
                                : new BT_DruckInfo("A.BU7.2") { VariantenNrInReport = 5531, Abstand = BT_BausteinAbstand.Band2 };

                // Infos füllen
                List<BT_DruckVarWert> wertListe = new List<BT_DruckVarWert>();
                // A missing expiry date still sets the variable, as an empty string. Otherwise the
                // date is written day.month.four-digit year, for example 05.03.2041.
                wertListe.Add(shAbs.Ablauf_DateTime == null ? new BT_DruckVarWert("Datum", "") : new BT_DruckVarWert("Datum", shAbs.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                // The product wording depends on the user's right L_WerbenameBUGesundXXX. Without
                // the right, the variable is filled with an empty string.
                if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
                    wertListe.Add(new BT_DruckVarWert("BT000_A.SHRZ.1", "(GesundLeistung© inkl. BUZextra)"));
                else
                    wertListe.Add(new BT_DruckVarWert("BT000_A.SHRZ.1", ""));
                // The rent amount uses the guaranteed rent paid yearly in arrears, the same basis
                // as GarRente in AnhaengenBaustein_ABu6.
                wertListe.Add(new BT_DruckVarWert("SHRRente", shAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.JaehrlichNachschuessig).ToString("N2")));
                // BonRente is added only in the bonus variant, so A.BU7.2 never receives it.
                if (UeberschussVerwendungVorLeistung(shAbs) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    wertListe.Add(new BT_DruckVarWert("BonRente", shAbs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.JaehrlichNachschuessig).ToString("N2")));
                // Z2 comes from the same helper AnhaengenBaustein_ABu6 uses, so both sections
                // print the same text for a given product and person.
                wertListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)));

                // The list replaces the block's variables rather than adding to them.
                info.VariablenListe = wertListe;
                m_variantenListe.Add(info);

            }

            // ------------ einmalige Leistung ----------------
            else
            {
                // Here the SHR getter returned null, so shPrim came from GetSchnellHilfeSHOderSHR.
                info = new BT_DruckInfo("A.BU7.1") { VariantenNrInReport = 5530, Abstand = BT_BausteinAbstand.Band2 };

                // The one-time amount is read as Sofortleistung without a payment mode, unlike the
                // rent amounts above.
                List<BT_DruckVarWert> wertListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("SHKapital", shPrim.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung).ToString("N2")) };
                wertListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)));

                // No group flags are set on this block or on the rent block, and there is no
                // last-in-group marking in this method.
                info.VariablenListe = wertListe;
                m_variantenListe.Add(info);
            }
        }

    }
}
