/*
 * Builds print blocks for a life-insurance document. Each method creates a print info object with
 * a block key and a report variant number, then fills its variable list with name/value pairs
 * taken from the policyholder, a person or a customer. The footer method returns its object to the
 * caller, and A002 attaches the object it receives as its footer block. A000, A002 and A2 append
 * their blocks to m_variantenListe, so the order of the calls sets the order of the blocks. Where
 * data is missing, a variable is added empty and marked FormularfeldBleiben with a field name and
 * width, so the output keeps a fillable form field. Suffixes on the field names keep fields apart
 * when a block appears more than once.
 */
namespace SYRIVO.Net.BL.LebenDruck {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DM.Bipro.Partner;
    using DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Datentypen;

    public partial class BT_LebenDruck : BT_LebenBasis {

        #region Init
        /// <summary>
        /// Picks one of two footer layouts: "0_3_A001a" (variant 2002) only when the product is a
        /// capitalisation tariff and _agbogen is true, otherwise "0_300A001" (variant 2001). The
        /// single &amp; evaluates IstKapitalisierungsTarif even when _agbogen is false, but the
        /// result is the same as with &amp;&amp;.
        /// </summary>
        public BT_DruckInfo AnhaengenBausteinBT000_300_Fusszeile(DM.Bipro.Leben.BT_Produkt _prod, Boolean _agbogen = false) {
            BT_DruckInfoErweitert DruckInfo;
            if (_prod.IstKapitalisierungsTarif() & _agbogen == true) {
                DruckInfo = new BT_DruckInfoErweitert("0_3_A001a") {
                    VariantenNrInReport = 2002,
                    ZusatzInfo = BT_BausteinZusatzInfo.StandardKopf,
                    FussAusgabe = BT_BausteinFussAusgeben.NurVonKette,
                };
            } else {
                // Variationsnr in Reportdefinition vergeben
                DruckInfo = new BT_DruckInfoErweitert("0_300A001") {
                    VariantenNrInReport = 2001,
                    ZusatzInfo = BT_BausteinZusatzInfo.StandardKopf,
                    FussAusgabe = BT_BausteinFussAusgeben.NurVonKette,
                };
            }

            // TNehmer and Gebdat are added as a pair. If VersicherungsNehmer is neither a
            // BT_JuristischePerson nor a BT_Person, neither variable is added.
            if (VersicherungsNehmer != null) {
                if (VersicherungsNehmer is BT_JuristischePerson) {
                    // The legal-person check comes first. Such a policyholder gets the name but an
                    // empty Gebdat, because there is no birth date to print.
                    DruckInfo.VariablenListe.Add(new BT_DruckVarWert("TNehmer", VersicherungsNehmer.NamensString(true)));
                    DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
                } else if (VersicherungsNehmer is BT_Person) {
                    DruckInfo.VariablenListe.Add(new BT_DruckVarWert("TNehmer", VersicherungsNehmerAlsPerson.NamensString(true)));
                    if (VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime.HasValue) {
                        // The dots in the format are literal, so 5 March 1980 prints as
                        // "05.03.1980" whatever the culture's date separator is.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Gebdat", VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    } else {
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
                    }
                }
            } else {
                DruckInfo.VariablenListe.Add(new BT_DruckVarWert("TNehmer", ""));
                DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
            }

            // The label for the party depends only on the tariff, not on _agbogen:
            // "Vertragspartner" for capitalisation tariffs, "Versicherungsnehmer" otherwise.
            if (_prod.IstKapitalisierungsTarif()) {
                DruckInfo.VariablenListe.Add(new BT_DruckVarWert("wer", "Vertragspartner"));
            } else {
                DruckInfo.VariablenListe.Add(new BT_DruckVarWert("wer", "Versicherungsnehmer"));
            }

            // The footer is returned rather than added to m_variantenListe, so it appears only
            // where the caller places it, for example as _druckInfFuss of
            // AnhaengenBausteinBT000_300_A002.
            return DruckInfo;
        }

        /// <summary>
        /// Appends the heading block "0_300A000" (variant 2000). Its two text variables come from
        /// LiefereTextVariableBT000_300_Z0a/Z0b, and both lookups read the field _hvProd.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A000(DM.Bipro.Leben.BT_Produkt _prod, string _text1 = null) {
            BT_DruckInfoErweitert Anhang = new BT_DruckInfoErweitert("0_300A000") {
                // Variationsnr in Reportdefinition vergeben
                VariantenNrInReport = 2000, ElmevexName = "BT_Leben_H.elmevex", ZusatzInfo = BT_BausteinZusatzInfo.Text2UnterZeilen,
            };
            // Only null triggers the lookup. An empty or blank _text1 is printed as given.
            if (_text1 != null) {
                Anhang.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z0a", _text1));
            } else {
                Anhang.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z0a", LiefereTextVariableBT000_300_Z0a(_hvProd)));
            }
            // The leading newline places the Z0b text on its own line below Z0a.
            Anhang.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z0b", "\n" + LiefereTextVariableBT000_300_Z0b(_hvProd)));
            m_variantenListe.Add(Anhang);
        }



        /// <summary>
        /// Appends a personal-data block for one person. _kTarif selects the layout "10_3A002W"
        /// (variant 8180) or "0_3_A002" (variant 2510). _druckInfFuss becomes the footer of the
        /// group.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A002(BT_Person _person, BT_DruckInfo _druckInfFuss, string _ueberschrift, Boolean _aktion, Boolean _kTarif) {
            BT_DruckInfoGruppen Anhang;
            if(_kTarif){
                Anhang = new BT_DruckInfoGruppen("10_3A002W") { VariantenNrInReport = 8180 };
            }else{
                Anhang = new BT_DruckInfoGruppen("0_3_A002") { VariantenNrInReport = 2510 };
            }
            
            Anhang.FussBaustein = _druckInfFuss;
            List<BT_DruckVarWert> varListe = new List<BT_DruckVarWert>();
            Anhang.VariablenListe = varListe;
            // With a null or blank heading, a "BlockUeb" group element flagged DeleteObj is added
            // instead of the BT000_300_Z1 variable.
            if (string.IsNullOrWhiteSpace(_ueberschrift)) {
                BT_DruckInfoErweitert blockleere = new BT_DruckInfoErweitert("BlockUeb") {
                    ZusatzInfo = BT_BausteinZusatzInfo.Text2UnterZeilen,
                    DeleteObj = true,
                };
                Anhang.AddGruppeelemente(blockleere);
            } else {
                varListe.Add(new BT_DruckVarWert("BT000_300_Z1", _ueberschrift));
            }
            String NameVars;
            NameVars = "VN";
            // The suffix is "VN" only when the heading contains "Versicherungsnehmer"
            // (case-sensitive); a null or different heading gives "1VP". For example, "Angaben zum
            // Versicherungsnehmer" yields field names like BB_Name_VN.
            if (_ueberschrift == null || !_ueberschrift.Contains("Versicherungsnehmer")) {
                NameVars = "1VP";
            }
            // _person is already typed BT_Person, so this test fails only for null. The else
            // branch then leaves every field as an empty form field.
            if (_person is BT_Person) {
                // Each text field follows the same rule: a blank value becomes an empty form field
                // of width 480 named BB_<field>_<suffix>, otherwise the value is printed.
                if (string.IsNullOrWhiteSpace(_person.Name)) {
                    varListe.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Name_" + NameVars});
                } else {
                    varListe.Add(new BT_DruckVarWert("Nachname", _person.Name));
                }
                if (string.IsNullOrWhiteSpace(_person.Vorname)) {
                    varListe.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Vorname_" + NameVars});
                } else {
                    varListe.Add(new BT_DruckVarWert("Vorname", _person.Vorname));
                }
                if (string.IsNullOrWhiteSpace(_person.Titel)) {
                    varListe.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Titel_" + NameVars});
                } else {
                    varListe.Add(new BT_DruckVarWert("Titel", _person.Titel));
                }
                if (!_person.Geburtsdatum_DateTime.HasValue) {
                    varListe.Add(new BT_DruckVarWert("GebDat") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_GebDat_" + NameVars});
                } else {
                    varListe.Add(new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                if (_person.Familienstand != null) {
                    // The non-short-circuit | means that when _aktion is true, the marital status
                    // is always left as a form field, even when it is known.
                    if (string.IsNullOrWhiteSpace(BT_EnumToString.Familienstand(_person.Familienstand, true)) | _aktion == true) {
                        varListe.Add(new BT_DruckVarWert("Famstand", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Famstand_" + NameVars});
                    } else {
                        varListe.Add(new BT_DruckVarWert("Famstand", BT_EnumToString.Familienstand(_person.Familienstand, true)));
                    }
                } else {
                    varListe.Add(new BT_DruckVarWert("Famstand", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Famstand_" + NameVars});
                }
                // Geschlecht takes precedence. If it is null, Anrede is used, where Frau and
                // Familie both tick KFrau. A Geschlecht or Anrede value not listed in its switch
                // adds neither checkbox.
                if (_person.Geschlecht != null) {
                    switch (_person.Geschlecht) {
                        case BT_ST_Geschlecht.Maennlich_1:
                            varListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            varListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;
                    }
                } else if ((_person.Anrede != null) && (_person.Anrede != null) && (_person.Anrede != null)) {
                    switch (_person.Anrede) {
                        case BT_ST_Anredeschluessel.Herr_1:
                            varListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;
                        case BT_ST_Anredeschluessel.Frau_2:
                        case BT_ST_Anredeschluessel.Familie:
                            varListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;
                    }
                } else {
                    // With no gender information, both boxes stay unchecked form fields and share
                    // the field name BB_Geschlecht_<suffix>. The null-person branch uses BB_KMann
                    // and BB_KFrau instead.
                    varListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_Geschlecht_" + NameVars });
                    varListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_Geschlecht_" + NameVars });
                }
                // The occupation field is wider (1330), and _aktion forces it to stay an empty
                // form field even when the occupation is known.
                if (_person.Berufstaetigkeit != null && _aktion == false) {
                    if (string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf)) {
                        varListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_" + NameVars});
                    } else {
                        varListe.Add(new BT_DruckVarWert("Beruf", _person.Berufstaetigkeit.Beruf));
                    }
                } else {
                    varListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_" + NameVars});
                }
                String Berufsstand;
                // The occupation-status text comes from BerufsStandScoringfragen and is printed as
                // returned. Only the null-person branch adds the individual status checkboxes.
                Berufsstand = BerufsStandScoringfragen(_person);
                varListe.Add(new BT_DruckVarWert("Berufsstand", Berufsstand)); 

                string Kinder = "";
                IEnumerable<BT_Person> Kinderliste;
                Kinderliste = Daten.GetKinderZuPerson(_person.PartnerID);
                // The reference date is today at midnight, so children's ages are computed as of
                // the print date.
                DateTime bezugsdatum = new DateTime( System.DateTime.Now.Year,System.DateTime.Now.Month, System.DateTime.Now.Day);

                // With no children, a null list or _aktion set, both child fields remain form
                // fields. Count() enumerates the sequence, and it runs again at AnzKinder.
                if ((Kinderliste == null || Kinderliste.Count() == 0)|_aktion) {
                    varListe.Add(new BT_DruckVarWert("AnzKinder", "") { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_AnzKinder_" + NameVars, });
                    varListe.Add(new BT_DruckVarWert("AlterKinder", "") { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_AlterKinder_" + NameVars, });
                } else {
                    int i = 1;
                    foreach (BT_Person _kind in Kinderliste) {
                        // Single() throws InvalidOperationException when PartnerListe holds no
                        // entry or more than one entry with the child's PartnerID. The null check
                        // only covers an entry that is not a BT_Person.
                        BT_Person kind = ((from person in PartnerListe
                                           where person.PartnerID.Equals(_kind.PartnerID)
                                           select person).Single() as BT_Person);
                        if (kind != null) {
                            // i also advances for skipped entries, so a number follows the child's
                            // position in Kinderliste. Children aged 5 and 8 give "1. Kind: 5, 2.
                            // Kind: 8, ", and the trailing ", " is removed below.
                            Kinder += i.ToString();
                            Kinder += ". Kind: ";
                            Kinder += kind.Lebensalter(bezugsdatum);
                            Kinder += ", ";
                        }
                        i++;
                    }
                    if (!string.IsNullOrWhiteSpace(Kinder)) {
                        Kinder = Kinder.Remove(Kinder.Length - 2, 2);
                    }
                    varListe.Add(new BT_DruckVarWert("AlterKinder", Kinder));
                    // AnzKinder counts every child in Kinderliste, including any not found as a
                    // BT_Person in PartnerListe.
                    varListe.Add(new BT_DruckVarWert("AnzKinder", Kinderliste.Count().ToString()));
                }
            } else {
                // Without a person, every field of the block, including all occupation-status and
                // gender checkboxes, is emitted empty or unchecked as a named form field.
                varListe.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Name_" + NameVars });
                varListe.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Vorname_" + NameVars });
                varListe.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Titel_" + NameVars });
                varListe.Add(new BT_DruckVarWert("GebDat") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_GebDat_" + NameVars });
                varListe.Add(new BT_DruckVarWert("Famstand", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Famstand_" + NameVars });
                varListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_" + NameVars });
                varListe.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKeinBeruf_" + NameVars });
                varListe.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KAngOed_" + NameVars });
                varListe.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KBeamter_" + NameVars });
                varListe.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KSelbstGRV_" + NameVars });
                varListe.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KSelbst_" + NameVars});
                varListe.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KNichtSelbst_" + NameVars});
                varListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KMann_" + NameVars});
                varListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KFrau_" + NameVars});
                varListe.Add(new BT_DruckVarWert("AnzKinder", "") { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_AnzKinder_" + NameVars});
                varListe.Add(new BT_DruckVarWert("AlterKinder", "") { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_AlterKinder_" + NameVars});
            }
            m_variantenListe.Add(Anhang);
        }

        /// <summary>
        /// Appends the tax and health-insurance block "0_3_A2.2" (variant 2750) only when
        /// IstSteuerlicheBetrachtungGewuenscht is set; otherwise the call adds nothing. _versnr
        /// suffixes the field names, so the default gives names like BB_Steuer_0. _anhaengen is
        /// passed on as AnGruppeAnhaengen.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A2(BT_Person _kunde, BT_DruckInfo _druckInfFuss, Boolean _anhaengen, Boolean _aktion, int _versnr = 0) {
            if (IstSteuerlicheBetrachtungGewuenscht) {
                BT_DruckInfo Anhang = new BT_DruckInfo("0_3_A2.2") {
                    VariantenNrInReport = 2750,
                    Abstand = BT_BausteinAbstand.Standard,
                };

                List<BT_DruckVarWert> varListe = new List<BT_DruckVarWert>();
                Anhang.AnGruppeAnhaengen = _anhaengen;
                // With _aktion set, all seven fields become empty form fields and _kunde is not
                // read.
                if (_aktion) {
                    varListe.Add(new BT_DruckVarWert("Steuer", "") { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_Steuer_" + _versnr });
                    varListe.Add(new BT_DruckVarWert("KVProz", "") { FormularfeldBleiben = true, FeldBreite = 440, FeldName = "BB_KVProz_" + _versnr });
                    varListe.Add(new BT_DruckVarWert("KKVPrivat", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKVPrivat_" + _versnr });
                    varListe.Add(new BT_DruckVarWert("KKVGesetzlich", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKVGesetzlich_" + _versnr });
                    varListe.Add(new BT_DruckVarWert("KKistJa", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKistJa_" + _versnr });
                    varListe.Add(new BT_DruckVarWert("KKistNein", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKistNein_" + _versnr });
                    varListe.Add(new BT_DruckVarWert("Bundesland", "") { FormularfeldBleiben = true, FeldName = "BB_Bundesland_" + _versnr, FeldBreite = 480 });
                } else {
                    // Steuer
                    if ( _kunde.HatSteuerrechnungsartGrundtabelle() || _kunde.HatSteuerrechnungsartSplittingtabelle()) {
                        // For the basic or splitting tax table the name of the calculation method
                        // is printed. Any other method prints the approximation text followed by
                        // the assumed tax rate in old age.
                        varListe.Add(new BT_DruckVarWert("Steuer", BT_EnumToString.SteuerrechnungArt(_kunde.GetSteuerrechnungArt())));
                    } else {
                        varListe.Add(new BT_DruckVarWert("Steuer", "Steuersatz Anspar-/Rentenphase (Näherungsrechnung) " + _kunde.GetAngenommenerSteuersatzImAlter()));
                    }

                    // ZALRORIX-Daten
                    if (_kunde.GesetzlicheKrankenversicherung != null) {
                        // For statutory insurance, KVProz is the contribution rate plus
                        // MonatlicherZusatzBeitrag, formatted N2 in the current culture. For
                        // example, 14.6 plus 1.3 gives "15.90", shown as "15,90" under German
                        // culture.
                        if (_kunde.GesetzlicheKrankenversicherung.GesetzlichVersichert == true) {
                            decimal? beitragssatz_von_hundert = _kunde.GesetzlicheKrankenversicherung.Beitragssatz;
                            decimal zusatz;
                            // A missing rate counts as zero here, but then KVProz is left as a
                            // form field below, so any Zusatzbeitrag is not printed on its own.
                            zusatz = beitragssatz_von_hundert.HasValue ? beitragssatz_von_hundert.GetValueOrDefault() : decimal.Zero;
                            if (_kunde.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag != null) {
                                zusatz = zusatz + _kunde.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value;
                            }

                            varListe.Add(new BT_DruckVarWert("KKVGesetzlich", 1) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KKVPrivat", 0) { Checkbox = true });
                            if (_kunde.GesetzlicheKrankenversicherung.Beitragssatz != null) {
                                varListe.Add(new BT_DruckVarWert("KVProz", zusatz.ToString("N2")));
                            } else {
                                varListe.Add(new BT_DruckVarWert("KVProz", "") { FormularfeldBleiben = true, FeldBreite = 440, FeldName = "BB_KVProz_" + _versnr });
                            }
                        } else if (_kunde.IstPrivatKrankenVersichert()) {
                            varListe.Add(new BT_DruckVarWert("KKVGesetzlich", 0) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KKVPrivat", 1) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KVProz", ""));
                        } else {
                            // If the customer is neither statutory nor private, only KVProz is
                            // added, and neither insurance checkbox is added.
                            varListe.Add(new BT_DruckVarWert("KVProz", "") { FormularfeldBleiben = true, FeldBreite = 440, FeldName = "BB_KVProz_" + _versnr });
                        }
                    } else {
                        varListe.Add(new BT_DruckVarWert("KVProz", "") { FormularfeldBleiben = true, FeldBreite = 440, FeldName = "BB_KVProz_" + _versnr });
                    }
                    // Church tax has three states: true ticks Ja, false ticks Nein, and null
                    // leaves both as unchecked form fields.
                    if (_kunde.IstKirchensteuerpflichtig() == true) {
                        varListe.Add(new BT_DruckVarWert("KKistJa", 1) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KKistNein", 0) { Checkbox = true });
                    } else if (_kunde.IstKirchensteuerpflichtig() == null) {
                        varListe.Add(new BT_DruckVarWert("KKistJa", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKistJa_" + _versnr });
                        varListe.Add(new BT_DruckVarWert("KKistNein", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKistNein_" + _versnr });
                    } else {
                        varListe.Add(new BT_DruckVarWert("KKistJa", 0) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KKistNein", 1) { Checkbox = true });
                    }
                    // A federal state whose text is blank becomes an empty form field of width
                    // 480. Otherwise the state's text is printed.
                    if (string.IsNullOrWhiteSpace(BT_EnumToString.Bundesland(_kunde.GetBundesland()))) {
                        varListe.Add(new BT_DruckVarWert("Bundesland", "") { FormularfeldBleiben = true, FeldName = "BB_Bundesland_" + _versnr, FeldBreite = 480 });
                    } else {
                        varListe.Add(new BT_DruckVarWert("Bundesland", BT_EnumToString.Bundesland(_kunde.GetBundesland())));
                    }
                }

                // The list is attached only after it is completely filled, and the block is then
                // appended after any blocks added earlier.
                Anhang.VariablenListe = varListe;
                m_variantenListe.Add(Anhang);
            }

        }
        #endregion Init
    }
}
