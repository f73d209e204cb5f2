/*
 * Builds two print block descriptors for a life-insurance print document and supplies the text
 * snippets that fill their fields. Each Anhaengen method creates one descriptor, sets its template
 * name, report variant number and footer, fills its variable list, and appends it to
 * m_variantenListe, so the order of calls sets the order of blocks in that list. The
 * LiefereTextVariable methods only select text. Each checks action flags or product properties in
 * a fixed priority order, returns the first matching text, and returns an empty string when
 * nothing matches. AnhaengenBausteinBT000_300_A015 uses the Z2 selector for its first field, and
 * none of the other selectors is called within these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenDruck  {
    /// <summary>
    /// Erzeugt die Druckanlage zu einer Sparte Leben.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis {
        // Anhängen Bausteine "Berufsbild_BT000_300_A014" und "BeratungsBaustein_BT000_300_A015"
        #region Methoden

        // METHOD: BT_LebenDruck.AnhaengenBausteinBT000_300_A014
        public void AnhaengenBausteinBT000_300_A014(
            BT_Beratung _beratungsDaten,
            BT_DruckInfo _druckInfFuss) {
            // The participant block uses report variant 2800, medium spacing and a three-column
            // signature line. The footer descriptor from the caller is passed through unchanged.
            BT_DruckInfoErweitert _druck = new BT_DruckInfoErweitert("0_3_A014");
            _druck.VariantenNrInReport = 2800;
            _druck.Abstand = BT_BausteinAbstand.Mittel;
            _druck.ZusatzInfo = BT_BausteinZusatzInfo.UnterschriftDreiSpaltig;
            _druck.FussBaustein = _druckInfFuss;

            // A null advice object, a null participant list or an empty list all go to the else
            // branch. There the first name stays a blank fillable field and AddDeleteZeile(2, 3)
            // is called, instead of the separate (2, 1), (3, 1) and (4, 1) calls used in the
            // filled case.
            if(_beratungsDaten != null && _beratungsDaten.WeitereGespraechsTeilnehmer != null &&
                _beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 0) {
                BT_GespraechsPartner _teilnehmer;
                BT_Partner _partner;
                // Slots are filled from 4 down to 1, and slot n reads element n-1. For example,
                // with two participants, Count() is 2: slots 4 and 3 get AddDeleteZeile, WTNehmer2
                // comes from element 1 and WTNehmer1 from element 0.
                if(_beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 3) {
                    _teilnehmer = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(3);
                    _partner = base.Daten.GetPartner(_teilnehmer.PartnerID);
                    // For slots 2 to 4, an empty name removes the row rather than printing a blank
                    // field. NamensString(true) is called once for the test and again for the
                    // value.
                    if(string.IsNullOrEmpty(_partner.NamensString(true))) {
                        _druck.AddDeleteZeile(4, 1);
                    }
                    else {
                        _druck.VariablenListe.Add(new BT_DruckVarWert("WTNehmer4", _partner.NamensString(true)));
                    }
                }
                else {
                    _druck.AddDeleteZeile(4, 1);
                }
                if(_beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 2) {
                    _teilnehmer = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(2);
                    _partner = base.Daten.GetPartner(_teilnehmer.PartnerID);
                    if(string.IsNullOrEmpty(_partner.NamensString(true))) {
                        _druck.AddDeleteZeile(3, 1);
                    }
                    else {
                        _druck.VariablenListe.Add(new BT_DruckVarWert("WTNehmer3", _partner.NamensString(true)));
                    }
                }
                else {
                    _druck.AddDeleteZeile(3, 1);
                }
                if(_beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 1) {
                    _teilnehmer = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(1);
                    _partner = base.Daten.GetPartner(_teilnehmer.PartnerID);
                    if(string.IsNullOrEmpty(_partner.NamensString(true))) {
                        _druck.AddDeleteZeile(2, 1);
                    }
                    else {
                        _druck.VariablenListe.Add(new BT_DruckVarWert("WTNehmer2", _partner.NamensString(true)));
                    }
                }
                else {
                    _druck.AddDeleteZeile(2, 1);
                }
                // Element 0 always exists here because the guard above required Count() > 0.
                // Unlike the other slots, an empty first name keeps a fillable field 1680 wide
                // instead of deleting the row.
                _teilnehmer = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(0);
                _partner = base.Daten.GetPartner(_teilnehmer.PartnerID);
                if(string.IsNullOrEmpty(_partner.NamensString(true))) {
                    _druck.VariablenListe.Add(new BT_DruckVarWert("WTNehmer1", "") {FormularfeldBleiben = true, FeldBreite = 1680});
                }
                else {
                    _druck.VariablenListe.Add(new BT_DruckVarWert("WTNehmer1", _partner.NamensString(true)));
                }
            }
            else {
                _druck.VariablenListe.Add(new BT_DruckVarWert("WTNehmer1", "") {FormularfeldBleiben = true, FeldBreite = 1680});
                _druck.AddDeleteZeile(2, 3);
            }
            // The descriptor is appended even when every optional row was removed.
            m_variantenListe.Add(_druck);
        }

        // METHOD: BT_LebenDruck.AnhaengenBausteinBT000_300_A015 Vorsorgedokument-Beratungsbaustein
        public void AnhaengenBausteinBT000_300_A015(
            BT_Produkt _prod,
            BT_Beratung _beratungsDaten,
            BT_DruckInfo _druckInfFuss) {
            BT_DruckInfoGruppen _druck;
            // A Wertkonto product gets the template 0_3_A015W with report variant 2811. Every
            // other product gets 0_3_A015 with variant 2810.
            if(_prod.IstWertkonto()) {
                _druck = new BT_DruckInfoGruppen("0_3_A015W");
                _druck.VariantenNrInReport = 2811;
            }
            else {
                _druck = new BT_DruckInfoGruppen("0_3_A015");
                _druck.VariantenNrInReport = 2810;
            }
            _druck.FussBaustein = _druckInfFuss;


            // All variables below are added to this list after it has been assigned to the
            // descriptor.
            List<BT_DruckVarWert> _variablen = new List<BT_DruckVarWert>();
            _druck.VariablenListe = _variablen;

            // A blank Z2 text gives a fillable field 1330 wide instead of an empty printed value.
            // Z2 is evaluated twice when the text is not blank.
            if(string.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_Z2(_prod))) {
                _variablen.Add(new BT_DruckVarWert("BT000_300_Z2", "") {FormularfeldBleiben = true, FeldBreite = 1330});
            }
            else {
                _variablen.Add(new BT_DruckVarWert("BT000_300_Z2", LiefereTextVariableBT000_300_Z2(_prod)));
            }

            // If the advice object or its prior-knowledge part is null, the else branch adds only
            // V1 to V5 as blank fillable fields. No checkbox variables for questions 1 to 3 are
            // added at all in that case.
            if(_beratungsDaten != null && _beratungsDaten.BeratungVorkenntnisKunde != null) {
                BT_BeratungVorkenntnisKunde _beratungKunde = _beratungsDaten.BeratungVorkenntnisKunde;

                // Benötigt Kunde eine umfassende Beratung
                if(_beratungKunde.BenoetigtUmfassendeBeratung != null) {
                    // The nullable flag has three states. Null adds neither question 1 checkbox,
                    // true sets ja to 1 and nein to 0, and false does the reverse.
                    if(_beratungKunde.BenoetigtUmfassendeBeratung == true) {
                        _variablen.Add(new BT_DruckVarWert("A015_Frage1_ja", 1) {Checkbox = true});
                        _variablen.Add(new BT_DruckVarWert("A015_Frage1_nein", 0) {Checkbox = true});
                    }
                    else {
                        _variablen.Add(new BT_DruckVarWert("A015_Frage1_ja", 0) {Checkbox = true});
                        _variablen.Add(new BT_DruckVarWert("A015_Frage1_nein", 1) {Checkbox = true});
                    }
                }

                // Vorkenntnisse in anderen Bereichen
                if(_beratungKunde.BenoetigtUmfassendeBeratung == true) {
                    _variablen.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) {Checkbox = true});
                    _variablen.Add(new BT_DruckVarWert("A015_Frage2_nein", 0) {Checkbox = true});
                    _variablen.Add(new BT_DruckVarWert("A015_Frage3_ja", 0) {Checkbox = true});
                    _variablen.Add(new BT_DruckVarWert("A015_Frage3_nein", 0) {Checkbox = true});

                    _variablen.Add(new BT_DruckVarWert("A015_V1", ""));
                    _variablen.Add(new BT_DruckVarWert("A015_V2", ""));
                }
                else {
                    // A null VertrautAufgrundBeruf adds no question 2 variables.
                    if(_beratungKunde.VertrautAufgrundBeruf != null) {
                        if(_beratungKunde.VertrautAufgrundBeruf == true) {
                            _variablen.Add(new BT_DruckVarWert("A015_Frage2_ja", 1) {Checkbox = true});
                            _variablen.Add(new BT_DruckVarWert("A015_Frage2_nein", 0) {Checkbox = true});
                        }
                        else {
                            _variablen.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) {Checkbox = true});
                            _variablen.Add(new BT_DruckVarWert("A015_Frage2_nein", 1) {Checkbox = true});
                        }
                    }

                    // When DurchSpezialistenAufgeklaert is null, no question 3 checkboxes are
                    // added, and V1 and V2 become fillable fields 720 and 290 wide.
                    if(_beratungKunde.DurchSpezialistenAufgeklaert != null) {
                        if(_beratungKunde.DurchSpezialistenAufgeklaert == true) {
                            _variablen.Add(new BT_DruckVarWert("A015_Frage3_ja", 1) {Checkbox = true});
                            _variablen.Add(new BT_DruckVarWert("A015_Frage3_nein", 0) {Checkbox = true});
                            // The name of the explaining party goes into V1. If it is blank, V1
                            // becomes a fillable field 720 wide.
                            _variablen.Add(string.IsNullOrWhiteSpace(_beratungKunde.AufgeklaertDurch)
                                               ? new BT_DruckVarWert("A015_V1", "") {
                                                   FormularfeldBleiben = true, FeldBreite = 720
                                               }
                                               : new BT_DruckVarWert("A015_V1", _beratungKunde.AufgeklaertDurch));

                            // The date is printed as two-digit day, two-digit month and four-digit
                            // year, separated by dots. A missing date leaves a fillable field 290
                            // wide.
                            _variablen.Add(_beratungKunde.AufgeklaertAm_DateTime == null
                                               ? new BT_DruckVarWert("A015_V2", "") {
                                                   FormularfeldBleiben = true, FeldBreite = 290
                                               }
                                               : new BT_DruckVarWert("A015_V2",
                                                                     _beratungKunde.AufgeklaertAm_DateTime.Value.ToString(
                                                                         "dd.MM.yyyy")));
                        }
                        else {
                            // When the answer is no, V1 and V2 are printed as plain empty values,
                            // not as fillable fields.
                            _variablen.Add(new BT_DruckVarWert("A015_Frage3_ja", 0) {Checkbox = true});
                            _variablen.Add(new BT_DruckVarWert("A015_Frage3_nein", 1) {Checkbox = true});

                            _variablen.Add(new BT_DruckVarWert("A015_V1", ""));
                            _variablen.Add(new BT_DruckVarWert("A015_V2", ""));
                        }
                    }
                    else {
                        _variablen.Add(new BT_DruckVarWert("A015_V1", "") {FormularfeldBleiben = true, FeldBreite = 720});
                        _variablen.Add(new BT_DruckVarWert("A015_V2", "") {FormularfeldBleiben = true, FeldBreite = 290});
                    }
                }

                // Non-blank information adds a TabDaten group element with a three-column
                // signature line and AddDeleteZeile(2, 2), and only V3 is set. Blank information
                // instead adds V3, V4 and V5 as fillable fields 1660 wide.
                if(!string.IsNullOrWhiteSpace(_beratungKunde.VerwendeteInformation)) {
                    BT_DruckInfoErweitert _druckInf;
                    _druckInf = new BT_DruckInfoErweitert("TabDaten");
                    _druckInf.ZusatzInfo = BT_BausteinZusatzInfo.UnterschriftDreiSpaltig;
                    _druckInf.AddDeleteZeile(2, 2);

                    _druck.AddGruppeelemente(_druckInf);

                    _variablen.Add(new BT_DruckVarWert("A015_V3", _beratungKunde.VerwendeteInformation));
                }
                else {
                    _variablen.Add(new BT_DruckVarWert("A015_V3", "") {FormularfeldBleiben = true, FeldBreite = 1660});
                    _variablen.Add(new BT_DruckVarWert("A015_V4", "") {FormularfeldBleiben = true, FeldBreite = 1660});
                    _variablen.Add(new BT_DruckVarWert("A015_V5", "") {FormularfeldBleiben = true, FeldBreite = 1660});
                }
            }
            else {
                _variablen.Add(new BT_DruckVarWert("A015_V1", "") {FormularfeldBleiben = true, FeldBreite = 720});
                _variablen.Add(new BT_DruckVarWert("A015_V2", "") {FormularfeldBleiben = true, FeldBreite = 290});
                _variablen.Add(new BT_DruckVarWert("A015_V3", "") {FormularfeldBleiben = true, FeldBreite = 1660});
                _variablen.Add(new BT_DruckVarWert("A015_V4", "") {FormularfeldBleiben = true, FeldBreite = 1660});
                _variablen.Add(new BT_DruckVarWert("A015_V5", "") {FormularfeldBleiben = true, FeldBreite = 1660});
            }
            // The descriptor is appended after all branches, so this method always adds exactly
            // one block.
            m_variantenListe.Add(_druck);
        }

        // METHOD BT_LebenDruck.LiefereTextVariableBT000_300_Z0a
        public string LiefereTextVariableBT000_300_Z0a(BT_Produkt _prod) {
            // The action flags are checked before any product property, so a set flag wins
            // whatever the product is. Several flags return the same text.
            if(_aktion201) {
                return "zur bedarfsgerechten Überprüfung des bestehenden Versicherungsschutzes";
            }
            if(_aktion202 || _aktion206) {
                return "zur bedarfsgerechten Überprüfung des bestehenden Versicherungsschutzes";
            }
            if(_aktion104 || _aktion107 || _aktion208) {
                return "zur bedarfsgerechten Überprüfung des bestehenden Versicherungsschutzes";
            }
            if(_aktion103) {
                return "zur Absicherung des Pflegefalls";
            }
            if(_aktion301) {
                return "für eine Zuzahlung zum bestehenden BasisRenten-Vertrag";
            }
            if(_aktion210) {
                return "zur bedarfsgerechten Überprüfung des bestehenden Versicherungsschutzes";
            }
            // Product checks run in this order, and the first one that holds decides the text.
            // Reordering them changes the result for any product where more than one check is
            // true.
            if(_prod.IstZulagenRente()) {
                return "ZulagenRente";
            }
            if(_prod.IstBasisRente()) {
                return "BasisRente";
            }
            if(_prod.IstBieneMaja()) {
                return "Biene Maja Schutz Brief";
            }
            if(_prod.IstRententarif()) {
                return "PrivatRente";
            }
            if(_prod.IstBestattungsvorsorge()) {
                return "Bestattungsvorsorge";
            }
            if(_prod.IstVWL()) {
                return "Vermögenswirksame Leistungen";
            }
            // This is the only check here that looks at the main insurance rather than at the
            // product as a whole.
            if(_prod.GetHauptVersicherung().HatSBUWechseloption()) {
                return "Risiko-Lebensversicherung";
            }
            if(_prod.IstLebensversicherung()) {
                return "PrivatLeben";
            }
            if(_prod.IstSgu()) {
                return "Absicherung der Grundfähigkeiten";
            }
            if(_prod.IstIbu() || _prod.IstSbu() || _prod.GetHauptVersicherung().IstSgu()) {
                return "Absicherung der Arbeitskraft";
            }
            if(_prod.IstPflegeRente()) {
                return "PflegeRente";
            }
            if(_prod.IstWertkonto()) {
                return "MUSTERVERSICHERUNG Wertkonto";
            }
            if(_prod.HatLeistungsdepot()) {
                return "Leistungsdepot";
            }
            if(_prod.IstNES()) {
                return "ErnstfallSchutz";
            }

            // An empty string is returned when no flag and no product check matches.
            return "";
        }

        // METHOD BT_LebenDruck.LiefereTextVariableBT000_300_Z0b
        public string LiefereTextVariableBT000_300_Z0b(BT_Produkt _produkt) {
            // OfType drops entries of other types and null entries. LastOrDefault is therefore
            // null only when no BT_BestandsaktionDaten is present, and in that case the flags
            // below are not looked at.
            if(base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault() == null) {
                return "";
            }
            if(_aktion201) {
                return "Absicherung der Altersrente und der Arbeitskraft";
            }
            if(_aktion202 || _aktion206) {
                return "Absicherung der Altersrente";
            }
            if(_aktion104 || _aktion107 || _aktion208) {
                return "Absicherung von Berufsunfähigkeit, schwerer Erkrankung, im Krankheits- und Pflegefall";
            }
            if(_aktion210) {
                return "Absicherung von Berufsunfähigkeit und im Pflegefall";
            }
            // Flags that are not listed here, such as _aktion103 or _aktion301, also give an empty
            // string.
            return "";
        }

        // METHOD: LiefereTextVariableBT000_300_Z1
        public string LiefereTextVariableBT000_300_Z1(BT_Produkt _prod) {
            string _retVal = "";

            // _vp2 is the insured person and _vp3 the co-insured person of the main insurance,
            // both looked up in PartnerListe. A non-null _vp3 switches the wording to the numbered
            // form.
            BT_Person _vp2 = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person _vp3 = _prod.GetMitVersichertePersonHV(PartnerListe);

            // A Kapitalisierungs tariff takes precedence over every other case and always yields
            // Vertragspartner.
            if(_prod.IstKapitalisierungsTarif()) {
                _retVal = "Vertragspartner";
            }
            else if(_prod.IstBieneMaja()) {
                // The Biene Maja branch never uses _vp3. When TarifEndung of _elProdHv with
                // argument 1 returns 6, the wording uses Versorger instead of Person.
                if(TarifEndung(_elProdHv, 1) == 6) {
                    // The policyholder and the insured person are compared by PartnerID. They are
                    // the same only when both IDs match and VersicherungsNehmer is not null.
                    if(VersicherungsNehmer != null && VersicherungsNehmer.PartnerID == _vp2.PartnerID) {
                        _retVal = "Versicherungsnehmer und versicherter Versorger";
                    }
                    else {
                        _retVal = "Versicherter Versorger";
                    }
                }
                else if(VersicherungsNehmer != null && VersicherungsNehmer.PartnerID == _vp2.PartnerID) {
                    _retVal = "Versicherungsnehmer und versicherte Person";
                }
                else {
                    _retVal = "Versicherte Person";
                }
            }
            else if(VersicherungsNehmer != null && VersicherungsNehmer.PartnerID == _vp2.PartnerID) {
                // A co-insured person adds the prefix 1. to the insured-person wording.
                if(_vp3 != null) {
                    _retVal = "Versicherungsnehmer und 1. versicherte Person";
                }
                else {
                    _retVal = "Versicherungsnehmer und versicherte Person";
                }
            }
            else if(_vp3 != null) {
                _retVal = "1. versicherte Person";
            }
            else {
                _retVal = "Versicherte Person";
            }
            return _retVal;
        }

        // METHOD: LiefereTextVariableBT000_300_Z2
        public string LiefereTextVariableBT000_300_Z2(BT_Produkt _prod) {
            // Any one of these eight action flags returns the same text before any product check
            // runs.
            if(_aktion103 || _aktion104 || _aktion107 || _aktion201 || _aktion208 || _aktion202 || _aktion206 ||
                _aktion210) {
                return "Optimierung des Versicherungsschutzes";
            }
            if(_prod.IstBieneMaja()) {
                return "Kinderversorgung";
            }
            if(_prod.IstVWL()) {
                return "Anlage vermögenswirksamer Beiträge";
            }
            if(_prod.IstBestattungsvorsorge()) {
                return "Bestattungsvorsorge";
            }
            // The later checks only run if the earlier ones fail, so a product that passes more
            // than one check gets the first matching text.
            if(_prod.IstRententarif()) {
                return "Private Altersvorsorge";
            }
            if(_prod.IstLebensversicherung()) {
                return "Absicherung von Hinterbliebenen";
            }
            if(_prod.IstIbu() || _prod.IstSbu() || _prod.GetHauptVersicherung().IstSgu()) {
                return "Absicherung der Arbeitskraft";
            }
            if(_prod.IstPflegeRente()) {
                return "Absicherung für den Pflegefall";
            }
            if(_prod.IstWertkonto()) {
                return "Wertkonto";
            }
            if(_prod.IstKapitalisierungsTarif()) {
                return "Geldanlage";
            }
            if(_prod.IstNES()) {
                return "Absicherung bei schweren Erkrankungen";
            }

            // An empty string leads A015 to print a fillable field instead of this text.
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z5
        public string LiefereTextVariableBt000_300_Z5() {
            // Z5 and Z6 only pass a fixed reason constant to LiefereGrundContraPerID and return
            // its result.
            return LiefereGrundContraPerID(BT_ST_GrundContra.Contra_Risikozuschlag);
        }

        // METHOD: LiefereTextVariableBt000_300_Z6
        public string LiefereTextVariableBt000_300_Z6() {
            return LiefereGrundContraPerID(BT_ST_GrundContra.Contra_AndereErschwerungen);
        }

        // METHOD: LiefereTextVariableBt000_300_Z7
        public string LiefereTextVariableBt000_300_Z7(BT_Produkt _prod) {
            BT_Person _vp2 = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person _vp3 = _prod.GetMitVersichertePersonHV(PartnerListe);

            // _vp3 is tested only when it is not null. The text appears if either the insured or
            // the co-insured person has a BUZ pension.
            if(_prod.HatBuzRente(_vp2) || (_vp3 != null && _prod.HatBuzRente(_vp3))) {
                return "mit Absicherung der Arbeitskraft";
            }
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z8
        public string LiefereTextVariableBt000_300_Z8(BT_Produkt _prod) {
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // Both conditions must hold: TarifEndung of the main insurance with argument 2 must
            // return 5 or 6, and the product must be a Rententarif. Otherwise an empty string is
            // returned.
            if(TarifEndung(_hv, 2) == 6 || TarifEndung(_hv, 2) == 5) {
                if(_prod.IstRententarif()) {
                    return "mit Hinterbliebenenrente";
                }
            }

            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z9
        public string LiefereTextVariableBt000_300_Z9(BT_Produkt _prod) {
            // The check is on the main insurance only.
            if(_prod.GetHauptVersicherung().IstVorteilsRente()) {
                return "mit Pflegerenten-Option";
            }
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z10
        public string LiefereTextVariableBt000_300_Z10(BT_Produkt _prod) {
            // A null guarantee period is treated as 0, so only a positive number of years produces
            // the text.
            if((_prod.GetHauptVersicherung().GetRentengarantiezeitInJahren() ?? 0) > 0) {
                return "Rentengarantiezeit";
            }
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z11
        public string LiefereTextVariableBt000_300_Z11(BT_Produkt _prod) {
            // Only a positive whole-number value produces the text. Zero or negative values return
            // an empty string.
            if(_prod.GetHauptVersicherung().getWertsicherungGanzzahl() > 0) {
                return "Wertsicherung";
            }
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z13
        public string LiefereTextVariableBt000_300_Z13(BT_Produkt _prod) {
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // The outer test accepts any of five main-insurance properties. The last one requires
            // a pension tariff that is not fund-linked.
            if(_hv.IstInvestGarant() || _hv.HatSicherungskonzept() || _hv.IstKonzeptTarif() || _hv.IstDaxRente() ||
                (_hv.IstRententarif() && !_hv.IstFondsgebunden())) {
                // Even when the outer test holds, the text is suppressed if IstGTarif or
                // IstSofortbeginnendeRente is true.
                if(!_hv.IstGTarif() && !_hv.IstSofortbeginnendeRente()) {
                    return "Garantierte Erlebensfallleistung";
                }
            }
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z14
        public string LiefereTextVariableBt000_300_Z14(BT_Produkt _prod) {
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // The same TarifEndung test as in Z8, but this one checks IstPrivateRente on the main
            // insurance instead of IstRententarif on the product.
            if(TarifEndung(_hv, 2) == 5 || TarifEndung(_hv, 2) == 6) {
                if(_hv.IstPrivateRente()) {
                    return "Hinterbliebenenrente";
                }
            }

            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z16
        public string LiefereTextVariableBt000_300_Z16(BT_Produkt _prod) {
            BT_Person _vp2 = _prod.GetVersichertePersonHV(PartnerListe);

            // The combined text is returned only when a BUZ pension and an accident cover are both
            // present. The checks run in this order: combined, accident only, school cover, BUZ
            // alone. For example, BUZ false with UB true returns the accident text.
            if(_prod.HatBuzRente(insuredPerson)) {
                if(_prod.HatUnfallBUZvsUR(_vp2) || _prod.HatUB(insuredPerson)) {
                    return "Berufsunfähigkeits-Zusatzversicherung sowie Unfall-Berufsunfähigkeits-Zusatzversicherung";
                }
            }
            if(_prod.HatUnfallBUZvsUR(_vp2) || _prod.HatUB(insuredPerson)) {
                return "Unfall-Berufsunfähigkeits-Zusatzversicherung ";
            }
            // Schulunfähigkeitsabsicherung is reached only when neither accident check matched. It
            // is tested against the whole PersonenListe.
            if(_prod.HatSchuelerBU(PersonenListe)) {
                return "Schulunfähigkeitsabsicherung";
            }
            if(_prod.HatBuzRente(insuredPerson)) {
                return "Berufsunfähigkeits-Zusatzversicherung";
            }

            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z17
        public string LiefereTextVariableBt000_300_Z17(BT_Produkt _prod) {
            BT_Person _vp2 = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person _vp3 = _prod.GetMitVersichertePersonHV(PartnerListe);

            // As in Z7, the co-insured person is tested only when present, and either person
            // having the cover is enough.
            if(_prod.HatZvsSchnellHilfe(_vp2) || (_vp3 != null && _prod.HatZvsSchnellHilfe(_vp3))) {
                return "Kapitalleistung bei schwerer Erkrankung";
            }
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z18
        public string LiefereTextVariableBt000_300_Z18(BT_Produkt _prod) {
            // The check is on the main insurance only.
            if(_prod.GetHauptVersicherung().HatPflegeoption()) {
                return "Pflege-Option: Erhöhte Leistung nach Rentenbeginn bei Pflegebedürftigkeit";
            }
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z19
        public string LiefereTextVariableBt000_300_Z19(BT_KrankenProdukt _krankenProd) {
            // A null health product returns an empty string. Otherwise the three tariffs are found
            // by their TarifID among the elementary products of type BT_Tarif.
            if(_krankenProd != null) {
                BT_Tarif _tarifTA6 =
                    _krankenProd.Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TA6").
                        FirstOrDefault();
                BT_Tarif _tarifTS6 =
                    _krankenProd.Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TS6").
                        FirstOrDefault();
                BT_Tarif _tarifTG6 =
                    _krankenProd.Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").
                        FirstOrDefault();

                // The priority is TG6, then TA6, then TS6, whatever their order in the list. A
                // product that contains both TG6 and TA6 gets the TG6 text.
                if(_tarifTG6 != null) {
                    return "Krankentagegeld-Versicherung";
                }
                if(_tarifTA6 != null) {
                    return "Zusätzliche Krankentagegeldversicherung für Arbeitnehmer";
                }
                if(_tarifTS6 != null) {
                    return "Zusätzliche Krankentagegeldversicherung für Selbstständige";
                }
            }
            return "";
        }

        // METHOD: LiefereTextVariableBt000_300_Z20
        public string LiefereTextVariableBt000_300_Z20() {
            // Z20 and Z21 pass a fixed constant to LiefereGrundProPerID, and Z22 passes one to
            // LiefereGrundContraPerID. Each returns that lookup's result unchanged.
            return LiefereGrundProPerID(BT_ST_GrundPro.Erschwernisfrei_StornoabzugsFrei);
        }

        // METHOD: LiefereTextVariableBt000_300_Z21
        public string LiefereTextVariableBt000_300_Z21() {
            return LiefereGrundProPerID(BT_ST_GrundPro.Zuschlag_Aktionszuschlag);
        }

        // METHOD: LiefereTextVariableBt000_300_Z22
        public string LiefereTextVariableBt000_300_Z22() {
            return LiefereGrundContraPerID(BT_ST_GrundContra.SchwererKontaktAbbruch);
        }

        #endregion
    }
}
