/*
 * Builds the print blocks that describe planned increases (dynamics) for a life-insurance product
 * and appends them to m_variantenListe. Variant 191 ("AV_Plus") is built only when the main
 * insurance has one of four dynamic kinds. Variant 192 ("AV_PlusBp") is built whenever BpJn is
 * true for the insured person, independently of the first. For each variant the code collects
 * named BT_DruckVarWert placeholder values and a set of AddDeleteZeile calls, both chosen from the
 * tariff type, the riders and up to two insured persons. The finished list is attached to
 * VariablenListe just before the variant is appended. Pension-fund products produce neither block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        #region Baustein_PlanmaeßigeErhoehungen

        public void btPlanmaessigeErhoehungen(BT_Produkt _prod, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
        {
            // Returning here means neither variant 191 nor variant 192 is added to
            // m_variantenListe for pension-fund products.
            if (_prod.IstPensionsfonds())
                return;

            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // The dynamic settings are read from _elProdHv, not from _hv. FirstOrDefault yields
            // null when that Dynamik list is empty, and later checks read Hochrechnung from this
            // value.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik _elProdHvDynamik = _elProdHv.Dynamik.FirstOrDefault();
            BT_Person _person = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person _person2 = _prod.GetMitVersichertePersonHV(PartnerListe);

            // A null age from either lookup becomes 0, so a missing age prints as "0" in the age
            // text further down.
            int _dynamikEndalter = BT_DynamikEndalterHV.DynamikEndalter(_person, _hv) ?? 0;
            int _dynamikBeginnAlter = BT_DynamikEndalterHV.DynamikBeginnAlter(_person, _hv) ?? 0;

            // All of variant 191 is built only if the main insurance has at least one of these
            // four dynamic kinds. Otherwise the code goes straight to the Bp block.
            if (_hv.HatDynamikAngestelltenversicherung() || _hv.HatDynamikProzent() || _hv.HatDynamikOhneBerechnung() || _hv.HatDynamikBbg())
            {
                // 191: Planmäßige Erhöhung Leben
                BT_DruckInfoErweitert _planmaessigeErhoehungLeben = new BT_DruckInfoErweitert("AV_Plus")
                {
                    VariantenNrInReport = 191,
                    ZusatzInfo = BT_BausteinZusatzInfo.BeginnKasten,
                    Abstand = BT_BausteinAbstand.Einfach
                };
                // Header and footer are only assigned when given, so a null argument leaves the
                // variant's own defaults in place.
                if (_kopf != null)
                    _planmaessigeErhoehungLeben.TabellenKopf = _kopf;
                if (_fuss != null)
                    _planmaessigeErhoehungLeben.FussBaustein = _fuss;

                // Placeholder name/value pairs are collected here and attached to the variant only
                // at the end of the block. Any value added after that assignment would not appear
                // in the print.
                List<BT_DruckVarWert> _planErhoehungLebenListe = new List<BT_DruckVarWert>();
                _planErhoehungLebenListe.Add(new BT_DruckVarWert("PlusTxt", "Dynamik"));
                // "TextNP11" is always added: it gets the follow-on premium sentence for care
                // tariffs whose TarifEndung(_hv, 2) is 11, and an empty string otherwise.
                if (_hv.IstPflegeTarif() && TarifEndung(_hv, 2) == 11)
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("TextNP11", " Mit jeder Erhöhung steigt auch der Folgebeitrag um den selben Betrag"));
                else
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("TextNP11", ""));
                // The cast yields null for main insurances that are not
                // BT_ArbeitskraftAbsicherung. Those cases, like those without the 25/75 clause,
                // get "tarifgemäßer".
                BT_ArbeitskraftAbsicherung _hvArbAbsicherung = _hv as BT_ArbeitskraftAbsicherung;
                if (_hvArbAbsicherung != null && _hvArbAbsicherung.Hat2575ProzentKlausel())
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("vollstaendig", "vollständiger"));
                else
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("vollstaendig", "tarifgemäßer"));

                // The first matching case wins. Care tariffs ending in 12 take precedence over the
                // Einsteiger BU text, and every other tariff gets the plain "Der Beitrag steigt".
                if (_hv.IstPflegeTarif() && TarifEndung(_hv, 2) == 12)
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("BtrgTxt", "Der laufende Beitrag steigt"));
                else
                    if (_hv.IstEinsteigerBU())
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("BtrgTxt", "Die garantierte Rente bei Eintritt von vollständiger Berufsunfähigkeit reduziert sich bei gleich bleibendem Beitrag zu Beginn des 6., 7., 8., 9. und 10. Versicherungsjahres. Damit der Versicherungsschutz in unveränderter Höhe über die gesamte Versicherungsdauer erhalten bleibt, werden die Reduzierungen durch Erhöhungen der Versicherungsleistungen ohne erneute Gesundheitsprüfung ausgeglichen. Die Erhöhungen der Versicherungsleistungen bewirken Erhöhungen des Beitrags.\nAb dem 11. Versicherungsjahr steigt der Beitrag"));
                    else
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("BtrgTxt", "Der Beitrag steigt"));

                string _bedingung = "";

                // The base condition sentence is set first; the BBG branch appends to it, while
                // the NES branch replaces it completely.
                _bedingung = "Es gelten die Besonderen Bedingungen für EVRIDEX Plus.";
                // The BBG sentence is only added when the dynamic end age is above the entry age.
                // It carries the year from _mStandUeberschuss.
                if (_hv.HatDynamikBbg() && _dynamikEndalter > BT_EintrittsalterHV.Eintrittsalter(_prod, _person))
                {
                    _bedingung += "\nDen Berechnungen liegt die im Jahr ";
                    _bedingung += _mStandUeberschuss;
                    // IBU, SBU and SGU products get the hedged wording "evtl. weitere Erhöhungen";
                    // every other BBG product gets the unconditional form.
                    if (_prod.IstIbu() || _prod.IstSbu() || _hv.IstSgu())
                        _bedingung += " gültige BBG zugrunde. Erhöht sich diese, werden evtl. weitere Erhöhungen durchgeführt.";
                    else
                        _bedingung += " gültige BBG zugrunde. Erhöht sich diese, werden weitere Erhöhungen durchgeführt.";

                }
                else if (_hv.IstNES())
                {
                    // The NES branch is reached only when the BBG condition above is false, so a
                    // BBG dynamic with a high enough end age keeps the EVRIDEX Plus text even for
                    // NES.
                    _bedingung = "Details regelt § 14 der Allgemeinen Bedingungen für den EVRIDEX ErnstfallSchutz (\"Was gilt für Erhöhungen des Beitrags und der Leistungen?\").";
                }
                _planErhoehungLebenListe.Add(new BT_DruckVarWert("Bedingung", _bedingung));

                #region Infotext3
                // Row 10 stays only when all of these hold: the tariff is a G tariff or
                // fund-linked with a safety concept; TarifEndung is not 50, 51, 52 or 70; it is
                // not a basic pension; and it is not a Zulagenrente with a safety concept. Every
                // other combination passes row 10, count 1, to AddDeleteZeile.
                if (_hv.IstZulagenRente() && _hv.HatSicherungskonzept())
                {
                    _planmaessigeErhoehungLeben.AddDeleteZeile(10, 1);
                }
                else
                    if (!(_hv.IstGTarif() || (_hv.IstFondsgebunden() && _hv.HatSicherungskonzept())) ||
                        TarifEndung(_hv, 2) == 51 || TarifEndung(_hv, 2) == 50 || TarifEndung(_hv, 2) == 52 || TarifEndung(_hv, 2) == 70)
                    {
                        _planmaessigeErhoehungLeben.AddDeleteZeile(10, 1);
                    }
                    else
                        if (_hv.IstBasisRente())
                        {
                            _planmaessigeErhoehungLeben.AddDeleteZeile(10, 1);
                        }
                #endregion

                #region Rentenerhoehung
                // Row 9 is kept when either insured person has a SchnellHilfe (GetSchnellHilfeSH
                // not null). The second person is only checked when present.
                bool _vp1 = false;
                if (_prod.GetSchnellHilfeSH(_person) != null)
                    _vp1 = true;

                bool _vp2 = false;
                if (_person2 != null && _prod.GetSchnellHilfeSH(_person2) != null)
                    _vp2 = true;
                if (!_vp1 && !_vp2)
                    _planmaessigeErhoehungLeben.AddDeleteZeile(9, 1);
                #endregion

                #region Grundfaehigkeitsversicherungen und anderes
                // The default yearly limit is 30000. It is replaced by the occupation-based
                // maximum of the first work-capacity cover, but only if that value is positive.
                // 30000 / 12 = 2500 gives the monthly fallback used for "WERT".
                decimal _inMonat = 30000;
                BT_ArbeitskraftAbsicherung _arbeitskraft = _prod.GetArbeitskraftAbsicherungen(_person).FirstOrDefault();
                if (_arbeitskraft != null && BT_ZVS_Buz.MaxDynGrenzeAusBerufBzwBerufsgruppe(_arbeitskraft, _person) > 0)
                    _inMonat = BT_ZVS_Buz.MaxDynGrenzeAusBerufBzwBerufsgruppe(_arbeitskraft, _person);

                // The division turns the yearly limit into a monthly amount after any override.
                // For example, a limit of 24000 becomes 2000.
                _inMonat /= 12;
                // These three wordings default to the singular form and are emitted at the end of
                // the section for every branch. Only the SBU/SGU case with UR switches them to the
                // plural/total forms.
                string _wird = "wird";
                string _bis = "bis";
                string _oder = "oder";

                if (_hv.IstPremiumBU())
                {
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("PflegeText", "Die für den Fall der Pflegebedürftigkeit zusätzlich versicherte lebenslange Rente erhöht sich entsprechend."));
                }
                else
                {
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("PflegeText", "Die für den Fall der Pflegebedürftigkeit versicherte Rente erhöht sich entsprechend der Berufsunfähigkeits-Rente."));
                }

                // The amount is always printed as a monthly pension, which matches the divisions
                // by 12 used for "WERT".
                _planErhoehungLebenListe.Add(new BT_DruckVarWert("jahrmonat", "monatliche"));
                _planErhoehungLebenListe.Add(new BT_DruckVarWert("MonatsJahresrente", "Monatsrente"));

                // Work-capacity main insurances (BU-type) choose rows 5 to 8 here; the other
                // branch handles care tariffs and BU riders.
                if (_hv is BT_ArbeitskraftAbsicherung)// falls Arbeitskraftabsicherung
                {
                    _planmaessigeErhoehungLeben.AddDeleteZeile(8, 1);
                    if (_hv.IstPremiumBU())
                    {
                        // PremiumBU passes (5, 2). Other work-capacity tariffs pass row 7 plus
                        // either row 5 (with UR, by URJn) or row 6 (without UR).
                        _planmaessigeErhoehungLeben.AddDeleteZeile(5, 2);
                    }
                    else
                    {
                        _planmaessigeErhoehungLeben.AddDeleteZeile(7, 1);
                        if (_prod.URJn(_person))
                            _planmaessigeErhoehungLeben.AddDeleteZeile(5, 1);
                        else
                            _planmaessigeErhoehungLeben.AddDeleteZeile(6, 1);
                    }

                    //Einsteiger BU
                    if (_hv.IstEinsteigerBU())
                    {
                        // For Einsteiger BU with projection, row 5 is passed in addition, so with
                        // URJn true row 5 can be passed twice.
                        if (_elProdHvDynamik.Hochrechnung == true)
                            _planmaessigeErhoehungLeben.AddDeleteZeile(5, 1);
                    }

                    string _hvText = "";

                    // The first matching check decides the pension name. School/student BU comes
                    // before SGU, SBU and the C tariff, and "Investment Berufsunfähigkeitsrente"
                    // is the fallback.
                    if (_hv.IstSchuelerOderStudentBU(_person))
                    {
                        _hvText = "Schul- bzw. Erwerbsunfähigkeitsrente";
                    }
                    else if (_hv.IstSgu())
                    {
                        _hvText = "EVRIDEX Selbstständige Grundunfähigkeitsrente";
                    }
                    else if (_prod.IstSbu())
                    {
                        _hvText = "Selbstständige Berufsunfähigkeitsrente";
                    }
                    else if (_prod.IstCTarif(_person))
                    {
                        _hvText = "Comfort-Investment Berufsunfähigkeitsrente";
                    }
                    else
                    {
                        _hvText = "Investment Berufsunfähigkeitsrente";
                    }

                    if (_prod.IstSbu() || _prod.IstSgu())
                    {
                        // With the accident pension included, the text names both pensions, so the
                        // verb and the limit words switch to their plural and total forms. For
                        // example, "wird … bis" becomes "werden … bis insgesamt".
                        if (_prod.URJn(_person))
                        {
                            _hvText += " und die Unfall-Berufsunfähigkeits-Rente (UR)";
                            _wird = "werden";
                            _bis = "bis insgesamt";
                            _oder = "oder erstmals";
                        }
                    }
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("RENTE", _hvText));
                    _arbeitskraft = _hv as BT_ArbeitskraftAbsicherung;
                    decimal _maxRente = 0;
                    if (_arbeitskraft != null && BT_ZVS_Buz.MaxDynGrenzeAusBerufBzwBerufsgruppe(_arbeitskraft, _person) > 0)
                        _maxRente = BT_ZVS_Buz.MaxDynGrenzeAusBerufBzwBerufsgruppe(_arbeitskraft, _person);

                    if (_maxRente > 0)
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("WERT", (_maxRente / 12).ToString("N")));
                    else
                    {
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("WERT", _inMonat.ToString("N")));
                    }
                }
                else
                {
                    // Care tariffs print the fixed amount "36.000" as a literal string, so no
                    // culture formatting applies. Row 5 or 6 is chosen by HatUR here, not by URJn.
                    if (_hv.IstPflegeTarif())	//falls NP
                    {
                        _planmaessigeErhoehungLeben.AddDeleteZeile(8, 1);
                        _planmaessigeErhoehungLeben.AddDeleteZeile(7, 1);
                        if (_prod.HatUR(_person))
                            _planmaessigeErhoehungLeben.AddDeleteZeile(5, 1);
                        else
                            _planmaessigeErhoehungLeben.AddDeleteZeile(6, 1);

                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("WERT", "36.000"));
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("RENTE", "Pflegerente"));
                    }
                    else
                    {
                        // BU ERWERBSUNFAEHIGKEITSZUSATZVERSICHERUNG
                        if (_prod.RraRdRrJn(_person) || (_person2 != null && _prod.RraRdRrJn(_person2)) || _prod.URJn(_person) || (_person2 != null && _prod.URJn(_person2))) //Abfrage Rente UR einzelne
                        {
                            // The rider branch runs only when either person has a RraRdRr or UR
                            // rider. A RrJn rider on either person passes rows 5 to 7 in one call
                            // and skips the separate 7/8 calls.
                            if (_prod.RrJn(_person) || (_person2 != null && _prod.RrJn(_person2)))
                            {
                                _planmaessigeErhoehungLeben.AddDeleteZeile(5, 3);
                            }
                            else
                            {
                                _planmaessigeErhoehungLeben.AddDeleteZeile(8, 1);
                                _planmaessigeErhoehungLeben.AddDeleteZeile(7, 1);
                                // A risk insurance is treated like a UR case here and passes row 5
                                // instead of row 6.
                                if (_prod.URJn(_person) || _hv.IstRisikoversicherung())
                                {
                                     _planmaessigeErhoehungLeben.AddDeleteZeile(5, 1);
                                }
                                else
                                    _planmaessigeErhoehungLeben.AddDeleteZeile(6, 1);
                            }

                            // Feste Berufsgruppe nachdem BMR im Tarif
                            _arbeitskraft = _prod.GetArbeitskraftAbsicherungen(_person).FirstOrDefault();
                            decimal _maxRente = 0;
                            // The yearly maximum comes from the first person's work-capacity
                            // cover. The second person is tried only when the first has no such
                            // cover at all, not when the first person's limit is 0.
                            if (_arbeitskraft != null && (BT_ZVS_Buz.GetBuzMaxJahresRenteAusBeruf(_person, _arbeitskraft.Auspraegung) ?? 0) > 0)
                            {
                                _maxRente = BT_ZVS_Buz.GetBuzMaxJahresRenteAusBeruf(_person, _arbeitskraft.Auspraegung) ?? 0;
                            }
                            else
                            {
                                if (_arbeitskraft == null && _person2 != null)
                                {
                                    _arbeitskraft = _prod.GetArbeitskraftAbsicherungen(_person2).FirstOrDefault();
                                    if (_arbeitskraft != null && (BT_ZVS_Buz.GetBuzMaxJahresRenteAusBeruf(_person2, _arbeitskraft.Auspraegung) ?? 0) > 0)
                                        _maxRente = BT_ZVS_Buz.GetBuzMaxJahresRenteAusBeruf(_person2, _arbeitskraft.Auspraegung) ?? 0;
                                }
                            }

                            if (_maxRente > 0)
                                _planErhoehungLebenListe.Add(new BT_DruckVarWert("WERT", (_maxRente / 12).ToString("N")));
                            else
                                _planErhoehungLebenListe.Add(new BT_DruckVarWert("WERT", _inMonat.ToString("N")));

                            string _hvText = "";

                            // Pension-fund-fund (Pensionskasse) products use fixed names chosen by
                            // the BAZ and C-BUZ flags. These take precedence over the C-BUZ and
                            // rider branches below.
                            if (_prod.IstPensionskasse())
                            {
                                if (_prod.HatBaz())
                                {
                                    _hvText = "Erwerbsausfallrente der NPKBAZ2013";
                                }
                                else if (_prod.HatBuzC())
                                {
                                    _hvText = "Berufsunfähigkeitsrente der NPKBUZ2013C";
                                }
                                else
                                {
                                    _hvText = "Berufsunfähigkeitsrente der NPKBUZ2013";
                                }
                            }
                            else if (_prod.HatBuzC())
                            {
                                // School or student BU anywhere in PersonenListe switches the
                                // prefix to the school/earning-incapacity wording.
                                if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                                {
                                    _hvText = "Schul- bzw. Erwerbsunfähigkeitsrente der ";
                                }
                                else
                                {
                                    _hvText = "Berufsunfähigkeitsrente der ";
                                }
                                string _buzKlammerText = BUZKlammerText(_prod, _person);
                                // The first and last character of BUZKlammerText are cut off. For
                                // example, "(ABC)" becomes "ABC". The string needs at least two
                                // characters, because a shorter one makes the second Remove fail.
                                _buzKlammerText = _buzKlammerText.Remove(0, 1);
                                _buzKlammerText = _buzKlammerText.Remove(_buzKlammerText.Length - 1, 1);
                                _hvText += _buzKlammerText;
                            }
                            else if (_prod.RraRdRrJn(_person) || (_person2 != null && _prod.RraRdRrJn(_person2)))
                            {

                                // Holders of this right get the fixed brand wording instead of the
                                // tariff-specific prefix and bracket text.
                                if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
                                {
                                    _hvText = "Berufsunfähigkeitsrente bzw. die GesundLeistung®";
                                }
                                else
                                {
                                    if (_hv.IstSchuelerOderStudentBU(_person))
                                    {
                                        _hvText = "Schul- bzw. Erwerbsunfähigkeitsrente der ";
                                    }
                                    else if (_prod.HatBaz())
                                    {
                                        _hvText = "Erwerbsausfallrente der ";
                                    }
                                    else
                                    {
                                        _hvText = "Berufsunfähigkeitsrente der ";
                                    }
                                    string _buzKlammerText = BUZKlammerText(_prod, _person);
                                    _buzKlammerText = _buzKlammerText.Remove(0, 1);
                                    _buzKlammerText = _buzKlammerText.Remove(_buzKlammerText.Length - 1, 1);
                                    _hvText += _buzKlammerText;
                                }
                            }

                            // An accident rider either extends the text (when a RraRdRr rider also
                            // exists) or replaces it entirely with the accident pension name.
                            if (_prod.URJn(_person) || (_person2 != null && _prod.URJn(_person2)))
                            {
                                if (_prod.RraRdRrJn(_person) || (_person2 != null && _prod.RraRdRrJn(_person2)))
                                    _hvText += " einschließlich der Unfall-Berufsunfähigkeitsrente";
                                else
                                    _hvText = "Unfall-Berufsunfähigkeitsrente";
                            }
                            _planErhoehungLebenListe.Add(new BT_DruckVarWert("RENTE", _hvText));
                        }
                        else
                        {
                            // Without any pension rider, rows 5 to 8 are passed in one call and no
                            // "RENTE" or "WERT" value is added.
                            _planmaessigeErhoehungLeben.AddDeleteZeile(5, 4);
                        }
                    }
                }
                _planErhoehungLebenListe.Add(new BT_DruckVarWert("wird", _wird));
                _planErhoehungLebenListe.Add(new BT_DruckVarWert("bis", _bis));
                _planErhoehungLebenListe.Add(new BT_DruckVarWert("oder", _oder));
                #endregion

                // Row 4 is kept only for TarifEndung 14 combined with an FLV or NFCR main
                // insurance; every other tariff passes row 4.
                if (TarifEndung(_hv, 2) != 14 || (!_hv.IstFLV() && !_hv.IstNFCR()))
                    _planmaessigeErhoehungLeben.AddDeleteZeile(4, 1);


                #region Einsteiger BU 
                // Einsteiger BU with projection gets six yearly dates, one for each of the 5th to
                // 10th anniversaries of the start. Dat1 to Dat4 end with ", " so they read as a
                // list, while Dat5 and Dat6 do not.
                if (_hv.IstEinsteigerBU() && _elProdHvDynamik.Hochrechnung == true)
                {
                    DateTime? _zehnJahre = null;
                    _zehnJahre = _hv.Beginn_DateTime;
                    // .Value requires Beginn_DateTime to be set. Each date below restarts from the
                    // start date, so the offsets do not accumulate.
                    _zehnJahre = _hv.Beginn_DateTime.Value;
                    // AddYears moves a 29 February start to 28 February in a non-leap target year.
                    _zehnJahre = _zehnJahre.Value.AddYears(5); //60 Monate
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("Dat1", _zehnJahre.Value.ToString("dd.MM.yyyy") + ", "));
                    _zehnJahre = _hv.Beginn_DateTime;
                    _zehnJahre = _zehnJahre.Value.AddYears(6); //72 Monate

                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("Dat2", _zehnJahre.Value.ToString("dd.MM.yyyy") + ", "));
                    _zehnJahre = _hv.Beginn_DateTime;
                    _zehnJahre = _zehnJahre.Value.AddYears(7); //84 Monate

                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("Dat3", _zehnJahre.Value.ToString("dd.MM.yyyy") + ", "));
                    _zehnJahre = _hv.Beginn_DateTime;
                    _zehnJahre = _zehnJahre.Value.AddYears(8); //96 Monate

                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("Dat4", _zehnJahre.Value.ToString("dd.MM.yyyy") + ", "));
                    _zehnJahre = _hv.Beginn_DateTime;
                    _zehnJahre = _zehnJahre.Value.AddYears(9); //108 Monate

                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("Dat5", _zehnJahre.Value.ToString("dd.MM.yyyy")));
                    _zehnJahre = _hv.Beginn_DateTime;
                    _zehnJahre = _zehnJahre.Value.AddYears(10);

                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("Dat6", _zehnJahre.Value.ToString("dd.MM.yyyy")));

                    // The first course entry of the yearly BU pension expectancy type is used. The
                    // zero-based indices 6 and 7 require it to have at least eight entries.
                    BT_Verlauf _arbeitAbisicherungVerlauf = _prod.Verlauf.Where(ver => ver.ArtID ==
                                                               BT_EnumLeistungsArtVerlaufEintragErweitert.JaehrlicheBURentenanwartschaft_232).FirstOrDefault();

                    BT_VerlaufsEintrag _zwoteEntrag = _arbeitAbisicherungVerlauf.Verlaufseintrag.ElementAt(6);
                    BT_VerlaufsEintrag _275Entrag = _arbeitAbisicherungVerlauf.Verlaufseintrag.ElementAt(7);
                    // The increase amount is the difference of the two entries, with a null amount
                    // counted as 0. For example, 1250 and 1200 give 50, printed with two decimals.
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("ErhoeBetrag", ((_zwoteEntrag.Betrag ?? 0) - (_275Entrag.Betrag ?? 0)).ToString("N2")));

                    _planmaessigeErhoehungLeben.AddDeleteZeile(2, 2);
                    // The dynamic rate is printed with one decimal. For example, 3 becomes "3.0"
                    // or "3,0" depending on the current culture.
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("DynProz", (_hv.DynamikProzentWert() ?? 0).ToString("N1")));
                }
                #endregion

                else if (_hv.HatDynamikAngestelltenversicherung() && _elProdHvDynamik.Hochrechnung == false) /*******************  Angestelltenversicherung   ***********************/
                {
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("DynProz", "5"));
                    _planmaessigeErhoehungLeben.AddDeleteZeile(1, 2);
                    if (TarifEndung(_hv, 2) == 14 && _hv.IstFLV())
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("Text", "Die 3-jährige Wartezeit einer Erhöhung beginnt zum jeweiligen Erhöhungstermin."));
                    else
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("Text", "Die Gesellschaft verpflichtet sich, die daraus resultierende Erhöhung der Versicherungsleistung ohne erneute Gesundheitsprüfung vorzunehmen."));

                }
                else
                {
                    // The default branch covers all remaining dynamic kinds. It passes rows 3 and
                    // 1 and builds DynProz as "um " plus the rate, so 2.5 gives "um 2.5" or "um
                    // 2,5".
                    _planmaessigeErhoehungLeben.AddDeleteZeile(3, 1);
                    _planmaessigeErhoehungLeben.AddDeleteZeile(1, 1);
                    string _entspricht = "";
                    _entspricht += "um ";
                    _entspricht += (_hv.DynamikProzentWert() ?? 0).ToString("N1");
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("DynProz", _entspricht));
                    // For example, ages 25 and 60 produce " (erste Erhöhung im Alter von 25
                    // Jahren, letzte Erhöhung im Alter von 60 Jahren) und bewirkt eine Erhöhung
                    // der ", to which one of the endings below is appended.
                    string _text = " (erste Erhöhung im Alter von " + _dynamikBeginnAlter + " Jahren, letzte Erhöhung im Alter von " +
                                            _dynamikEndalter + " Jahren) und bewirkt eine Erhöhung der ";
                    if (TarifEndung(_hv, 2) == 14 && _hv.IstFLV())
                        _text += "Versicherungsleistung ohne erneute Gesundheitsprüfung. Die 3-jährige Wartezeit einer Erhöhung beginnt zum jeweiligen Erhöhungstermin.";
                    else if (!JuniorSchutzBriefErlaubt(_person, _prod))
                    {
                        if (_hv.HatDynamikBbg())
                            _text += "Versicherungsleistung ohne erneute Gesundheitsprüfung. Erhöhungen erfolgen nur, bis der Gesamtbeitrag 4 % der Beitragsbemessungsgrenze (BBG) in der allgemeinen Rentenversicherung (West) erreicht hat. Ab diesem Zeitpunkt erfolgen planmäßige Erhöhungen nur noch dann, wenn die BBG steigt. In diesem Fall erhöht sich der Beitrag betragsmäßig so, dass der neue Gesamtbeitrag 4 % der zum Erhöhungszeitpunkt gültigen BBG beträgt.";
                        else if (_prod.IstSterbegeld() && IstRechtVorhanden(BT_Rechtezugriff.L_Kura_Agenturnummern))
                            _text += "Versicherungsleistung.";
                        else if (_hv.IstPflegeTarif() && TarifEndung(_hv, 2) == 12)
                            _text += "Versicherungsleistung ohne erneute Gesundheitsprüfung. Der zusätzliche Einmalbeitrag bleibt unverändert.";
                        else if (_elProdHv.IstNES())
                            _text += "Versicherungsleistung ohne erneute Gesunheitsprüfung.  Die Versicherungssumme wird erhöht, bis 1.000.000,00 EUR erreicht oder erstmals überschritten werden.";
                        else if (_elProdHv.IstBestattungsvorsorge())
                            _text += "Versicherungsleistung ohne erneute Gesundheitsprüfung. Die Versicherungssumme wird erhöht, bis 30.000 EUR erreicht oder erstmals überschritten werden.";
                        else
                            _text += "Versicherungsleistung ohne erneute Gesundheitsprüfung.";
                    }
                    // For Einsteiger BU the whole text, including the ages, is replaced by this
                    // single sentence.
                    if (_hv.IstEinsteigerBU())
                    {
                        _text = ". Wir verpflichten uns, die daraus resultierende Erhöhung der Versicherungsleistung ohne erneute Gesundheitsprüfung vorzunehmen.";
                    }
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("letzte", _text));
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("JahrBeg", _dynamikBeginnAlter.ToString()));
                    _planErhoehungLebenListe.Add(new BT_DruckVarWert("JahrEnd", _dynamikEndalter.ToString()));

                    // Zulagenrente products omit the "without health check" phrase in "VersLeist".
                    if (_prod.IstZulagenRente())
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("VersLeist", "Versicherungsleistungen."));
                    else
                        _planErhoehungLebenListe.Add(new BT_DruckVarWert("VersLeist", "Versicherungsleistungen ohne erneute Gesundheitsprüfung."));
                }
                // The list is attached only now, after every branch has added its values, and
                // variant 191 is appended before any Bp variant.
                _planmaessigeErhoehungLeben.VariablenListe = _planErhoehungLebenListe;
                m_variantenListe.Add(_planmaessigeErhoehungLeben);
            }
            #region BP
            // The Bp block depends only on BpJn for the insured person, so it can be printed even
            // when variant 191 was not.
            if (_prod.BpJn(_person))
            {
                //Abschnitt (2.4) BP vorhanden
                // 192: Planmäßige Erhöhung Leben bei BP
                BT_DruckInfoErweitert _bp = new BT_DruckInfoErweitert("AV_PlusBp")
                {
                    VariantenNrInReport = 192,
                    ZusatzInfo = BT_BausteinZusatzInfo.BeginnKasten,
                    Abstand = BT_BausteinAbstand.GrosserBandabstand
                };

                if (_kopf != null)
                    _bp.TabellenKopf = _kopf;
                if (_fuss != null)
                    _bp.FussBaustein = _fuss;

                List<BT_DruckVarWert> _bpVarWert = new List<BT_DruckVarWert>();
                // The Bp work-capacity cover is read from this result only in the non-Junior
                // branch, after the school/student and BAZ checks have failed.
                BT_ArbeitskraftAbsicherung _bpArbeitskraft = _prod.GetBeitragsbefreiungBp(_person);

                // Employee-insurance dynamics without projection print the literal "5,0", which
                // ignores the culture. All other cases cap the rate at 10. For example, 12.5
                // becomes "10.0" or "10,0", and a missing rate becomes "0.0" or "0,0".
                if (_hv.HatDynamikAngestelltenversicherung())
                {
                    if (_elProdHvDynamik.Hochrechnung == false)
                        _bpVarWert.Add(new BT_DruckVarWert("Proz", "5,0"));
                    else
                        _bpVarWert.Add(new BT_DruckVarWert("Proz", Math.Min(10, _hv.DynamikProzentWert() ?? 0).ToString("N1")));
                }
                else
                    _bpVarWert.Add(new BT_DruckVarWert("Proz", Math.Min(10, _hv.DynamikProzentWert() ?? 0).ToString("N1")));

                // A missing dynamic end date is printed as a visible error marker instead of a
                // date.
                DateTime? _fünfJahre = BpDynamikAblauf(_prod, _person);
                if (_fünfJahre != null)
                    _bpVarWert.Add(new BT_DruckVarWert("Datum", _fünfJahre.Value.ToString("dd.MM.yyyy") + "."));
                else
                    _bpVarWert.Add(new BT_DruckVarWert("Datum", "<Fehler: Dynamikablauf>"));

                // When a Junior protection letter is allowed, the Bp texts refer to the insured
                // provider ("Versorger"), and "BP" carries the full trigger wording. Otherwise
                // "BP" is just "(Bp)".
                if (JuniorSchutzBriefErlaubt(_person, _prod))
                {
                    _bpVarWert.Add(new BT_DruckVarWert("SIND", "des versicherten Versorgers erfolgen"));
                    _bpVarWert.Add(new BT_DruckVarWert("BP1", "Bp"));
                    if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                    {
                        _bpVarWert.Add(new BT_DruckVarWert("BP", "(Bp) bei Schul- bzw. Erwerbsunfähigkeit oder Pflegebedürftigkeit des versicherten Versorgers"));
                        _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "Schul- bzw. Erwerbsunfähigkeit oder Pflegebedürftigkeit"));
                    }
                    else if (_prod.HatBaz())
                    {
                        _bpVarWert.Add(new BT_DruckVarWert("BP", "(Bp) bei vollem oder teilweisem Erwerbsausfall des versicherten Versorgers"));
                        _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "vollem oder teilweisem Erwerbsausfall"));
                    }
                    else
                    {
                        _bpVarWert.Add(new BT_DruckVarWert("BP", "(Bp) bei Berufsunfähigkeit oder Pflegebedürftigkeit des versicherten Versorgers"));
                        _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "Berufsunfähigkeit oder Pflegebedürftigkeit"));
                    }
                }
                else
                {
                    _bpVarWert.Add(new BT_DruckVarWert("SIND", "erfolgen"));
                    _bpVarWert.Add(new BT_DruckVarWert("BP1", "Bp"));
                    _bpVarWert.Add(new BT_DruckVarWert("BP", "(Bp)"));

                    // The first matching case wins. School/student BU comes before BAZ, then the
                    // DU/soldier clause, and within each case basic pensions leave out the care
                    // wording.
                    if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                        _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "Schul- bzw. Erwerbsunfähigkeit oder Pflegebedürftigkeit"));
                    else if (_prod.HatBaz())
                        _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "vollem oder teilweisem Erwerbsausfall"));
                    else if (_bpArbeitskraft.HatDUoderSoldatenklausel())
                    {
                        if (_hv.IstBasisRente())
                            _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "Berufsunfähigkeit/Dienstunfähigkeit"));
                        else
                            _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "Berufsunfähigkeit/Dienstunfähigkeit bzw. Pflegebedürftigkeit"));
                    }
                    else if (_hv.IstBasisRente())
                        _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "Berufsunfähigkeit"));
                    else
                        _bpVarWert.Add(new BT_DruckVarWert("BUtxt", "Berufsunfähigkeit oder Pflegebedürftigkeit"));
                }

                // As with variant 191, the values are attached only when complete. Variant 192 is
                // appended after variant 191 when both are built.
                _bp.VariablenListe = _bpVarWert;
                m_variantenListe.Add(_bp);
            }
            #endregion BP

        }
        #endregion Baustein_PlanmaeßigeErhoehungen
    }
}
