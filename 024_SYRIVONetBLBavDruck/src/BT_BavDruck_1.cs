/*
 * Builds the print blocks of a bAV advisory form and appends them to m_variantenListe in print
 * order. Each block is a BT_DruckInfo that carries a block name, a VariantenNrInReport and a list
 * of BT_DruckVarWert field values. Nothing is produced when BavElementarProdukt() returns null.
 * The first document ID of the first requested document picks the page set: AGProBB yields the
 * employer blocks numbered 1000 to 1017, and any other ID yields the employee blocks numbered 2 to
 * 90. Missing data become empty values flagged FormularfeldBleiben with a FeldBreite, checkboxes
 * carry 1 or 0, and most blocks share one footer block built at the start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// Klasse für das Erzeugen der Druckbausteine.
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its result is the sequence of blocks appended to
        /// m_variantenListe, and the report receives them in the order of the Add calls below, so
        /// moving a block changes the printed order. The inputs are the shared members Daten,
        /// Kunde, VersichertePerson, TAA, _vp, _hvProd, _elProdHv, AnalysePartnerDatenKunde and
        /// m_lebenDruck; none of them is reassigned here.
        /// </summary>
        private void SeiteBavBeratungsbogenNeu()
        {
            // The guard runs before any lookup. When it returns, nothing has been read from Daten
            // and m_variantenListe is left as it was before the call.
            if (BavElementarProdukt() == null)
            {
                // Kein Dokument bei keinem Element. (I.d.R. AGPrivat)
                return;
            }

            // _variablenListe and _variante are reused for every block. A block is finished by
            // attaching its list and adding the block. The next block then needs a fresh list,
            // either created with new or taken from the new block's own VariablenListe; otherwise
            // its values would land in the list of the previous block.
            List<BT_DruckVarWert> _variablenListe;
            BT_DruckInfo _variante;
            // _varianteErweitert is used for the two closing signature blocks, AG_Unters and
            // AN_Unters, which are built as BT_DruckInfoErweitert rather than BT_DruckInfo.
            BT_DruckInfoErweitert _varianteErweitert;

            // First employer of the customer, or null. Both branches check for null before reading
            // _partner.
            BT_Partner _partner = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();

            // _beratung is the first BT_Beratung in the additional business data that is not a
            // BT_BeratungArbeitgeber, so an employer consultation is never picked here. Only the
            // employee branch reads it, and it may be null.
            BT_Beratung _beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault(x => x != null && !(x is BT_BeratungArbeitgeber));
            // The employer consultation is the last matching entry, so when the data hold several,
            // the one latest in the list is used. It stays null when there is none. The employer
            // branch tests it before reading any of its members, and the employee branch also
            // reads its Weitere wish for AN_Anlass.
            BT_BeratungArbeitgeber _beratungsAg = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().LastOrDefault();

            // _empfehlungen starts with the employer recommendations or null. The employer branch
            // loads the same value again before AG_Grund, and the employee branch overwrites it
            // with the recommendations of _beratung before its first block.
            BT_List<BT_Empfehlung> _empfehlungen = _beratungsAg == null ? null : _beratungsAg.Empfehlung;

            // Without an employer entry for the insured person the company data stay null. The
            // employer branch checks _unternehmensdaten for null, because GetUnternehmensdaten may
            // also return null.
            var _arbeitgeberVp = Daten.GetArbeitgeber(VersichertePerson.PartnerID).FirstOrDefault();
            // The employee branch overwrites this value with _vp.GetUnternehmensdaten() before
            // AN_DatAG. As a result, the employer blocks read company data through the first
            // employer of VersichertePerson, while the employee page reads them from _vp.
            BT_Unternehmensdaten _unternehmensdaten = _arbeitgeberVp == null ? null : _arbeitgeberVp.GetUnternehmensdaten();

            // One footer instance is created here and assigned to most blocks below. All of them
            // reference the same object, so changing its properties after this point affects every
            // page that carries it. The footer is not added to m_variantenListe itself.
            BT_DruckInfoErweitert _fussBaustein = new BT_DruckInfoErweitert("BB_Fuss")
            {
                VariantenNrInReport = 99,
                ZusatzInfo = BT_BausteinZusatzInfo.SeitenZählerAusgeben,
                FussAusgabe = BT_BausteinFussAusgeben.Immer
            };


            // Requires at least one requested document with at least one document ID, because both
            // lists are read at index 0. Only this first ID decides which page set is built.
            string kopfVariante = Daten.Dokumentanforderung[0].DokumentID[0];
            BT_Enumerationen.SeitenID geforderteSeite = BT_Enumerationen.SeitenID.AGProBB;
            // string.Equals is ordinal and case-sensitive, and ToString on the enum yields the
            // member name. The ID must therefore read exactly AGProBB; any other text, including a
            // different casing, selects the employee pages in the else branch.
            if (kopfVariante.Equals(geforderteSeite.ToString()))
            {                
                #region KopfAGa
                BT_DruckInfoErweitert _kopfAgA = new BT_DruckInfoErweitert("KopfAGa");
                _kopfAgA.VariantenNrInReport = 5;
                _kopfAgA.ZusatzInfo = BT_BausteinZusatzInfo.Direktausgabe;
                _kopfAgA.SeitenzaehlerAusgeben = true;
                BT_DruckInfoErweitert _kopfAgB = new BT_DruckInfoErweitert("KopfAGb");
                _kopfAgB.VariantenNrInReport = 6;
                _kopfAgB.ZusatzInfo = BT_BausteinZusatzInfo.Direktausgabe;
                _kopfAgB.SeitenzaehlerAusgeben = true;
                #endregion KopfAGa

                #region AG_Untern
                // AG_Untern opens the employer pages on a new page and holds the company master
                // data. Its fields come from _partner and from the contact person of _beratungsAg.
                // The works council, collective agreement and minimum wage fields come from
                // _unternehmensdaten.
                _variante = new BT_DruckInfo("AG_Untern");
                _variante.VariantenNrInReport = 1000;
                _variante.BausteinAufNeuerSeite = true;
                _variablenListe = new List<BT_DruckVarWert>();
                // With an employer partner, each text field is filled when its source is not blank
                // and is otherwise added as an empty fillable field. Without a partner, the else
                // branch adds the same field names, all empty and fillable, including founding
                // date and industry.
                if (_partner != null)
                {
                    BT_Person gespraechspartner = null;
                    if (_beratungsAg != null && _beratungsAg.Gespraechspartner != null)
                    {
                        // The contact is looked up by PartnerID in the full partner list. When no
                        // partner matches, or the match is not a BT_Person, the as-cast leaves
                        // gespraechspartner null, and both contact fields below are added empty
                        // and fillable.
                        gespraechspartner = Daten.Partnerliste().Where(p => p.PartnerID == _beratungsAg.Gespraechspartner.PartnerID).FirstOrDefault() as BT_Person;
                    }

                    if (string.IsNullOrWhiteSpace(_partner.GetNameLang()))
                    {
                        // The company name gets the widest empty field, 1670, against 770 for most
                        // other company fields; the no-partner branch uses the same widths for
                        // name and address.
                        _variablenListe.Add(new BT_DruckVarWert("FirmaName", "") {FeldBreite = 1670, FormularfeldBleiben = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaName", _partner.GetNameLang()));
                    }

                    if (string.IsNullOrWhiteSpace(_partner.StrasseMitHausnummer()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaStr", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaStr", _partner.StrasseMitHausnummer()));
                    }

                    if (string.IsNullOrWhiteSpace(_partner.LKZ_PLZMitOrt()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaOrt", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaOrt", _partner.LKZ_PLZMitOrt()));
                    }

                    // Only the contact's first name (Vorname) is printed in FirmaAnsprechpartner;
                    // the surname is not read.
                    if (gespraechspartner == null || string.IsNullOrWhiteSpace(gespraechspartner.Vorname))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaAnsprechpartner", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaAnsprechpartner", gespraechspartner.Vorname));
                    }

                    // The contact's function comes from Funktion on the same BT_Person. It uses
                    // the same null and blank fallback as the first name above.
                    if (gespraechspartner == null || string.IsNullOrWhiteSpace(gespraechspartner.Funktion))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaAFunktion", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaAFunktion", gespraechspartner.Funktion));
                    }

                    // The phone field is left empty only when both Telefon1 and Telefon2 are
                    // blank; a single non-blank number is enough to enter the filled branch.
                    if (string.IsNullOrWhiteSpace(_partner.Telefon1()) && string.IsNullOrWhiteSpace(_partner.Telefon2()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaTelefon", "") {FormularfeldBleiben = true, FeldBreite = 760});
                    }
                    else
                    {
                        // Nur die beiden ersten Telefonnummern
                        BT_Kommunikationsverbindung[] kommv = _partner.Kommunikationsverbindung.Where(k => (k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 ||
                                                                                                            k.ArtID == BT_ST_Kommunikationstyp.Telefax_40 ||
                                                                                                            k.ArtID == BT_ST_Kommunikationstyp.Satelit ||
                                                                                                            k.ArtID == BT_ST_Kommunikationstyp.DirektErreichbar)).ToArray();                       

                            // kommv keeps, in list order, the partner's communication entries of
                            // the four listed Kommunikationstyp kinds. Its entries at positions 0
                            // and 1 decide whether Telefon1 and Telefon2 are used: a number is
                            // skipped when the entry at its position is a fax. Each position is
                            // read only when the matching number is not blank.
                            string firmaTelefon = "";
                        if (!string.IsNullOrWhiteSpace(_partner.Telefon1()))
                        {
                            if (kommv[0].ArtID != BT_ST_Kommunikationstyp.Telefax_40)
                            {
                                firmaTelefon = _partner.Telefon1();
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(_partner.Telefon2()))
                        {
                            if (kommv[1].ArtID != BT_ST_Kommunikationstyp.Telefax_40)
                            {
                                // The separator is added only when a first number is already
                                // present. For example, Telefon1 "A" and Telefon2 "B" give "A /
                                // B", while a skipped or blank Telefon1 leaves just "B".
                                if (!string.IsNullOrWhiteSpace(firmaTelefon) && !string.IsNullOrWhiteSpace(_partner.Telefon2()))
                                {
                                    firmaTelefon += " / ";
                                }
                                firmaTelefon += _partner.Telefon2();
                            }
                        }
                        // If both positions are skipped as faxes, FirmaTelefon is added as a plain
                        // empty value, without FormularfeldBleiben and without a width.
                        _variablenListe.Add(new BT_DruckVarWert("FirmaTelefon", firmaTelefon));                        
                    }

                    // Fax and e-mail use the partner's own accessors, independent of the position
                    // test used for the phone text above.
                    if (string.IsNullOrWhiteSpace(_partner.Fax()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaFax", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaFax", _partner.Fax()));
                    }

                    if (string.IsNullOrWhiteSpace(_partner.EMail()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaMail", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaMail", _partner.EMail()));
                    }

                    // Founding date and industry are added only for a BT_JuristischePerson. For
                    // any other partner type neither field is in the list, whereas the no-partner
                    // branch adds both as empty fields.
                    if (_partner is BT_JuristischePerson)
                    {
                        BT_JuristischePerson jPerson = _partner as BT_JuristischePerson;

                        if (jPerson.Gruendungsdatum_DateTime != null)
                        {
                            // The dots in dd.MM.yyyy are literal, so the value prints as a
                            // two-digit day, a two-digit month and a four-digit year separated by
                            // dots.
                            _variablenListe.Add(new BT_DruckVarWert("FirmaGDatum", jPerson.Gruendungsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("FirmaGDatum", "") {FormularfeldBleiben = true, FeldBreite = 770});
                        }

                        // Missing company data leave the industry field fillable.
                        if (_unternehmensdaten == null || string.IsNullOrWhiteSpace(_unternehmensdaten.Branche))
                        {
                            _variablenListe.Add(new BT_DruckVarWert("FirmaBranche", "") {FormularfeldBleiben = true, FeldBreite = 770});
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("FirmaBranche", _unternehmensdaten.Branche));
                        }
                    }


                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("FirmaName", "") {FeldBreite = 1670, FormularfeldBleiben = true});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaStr", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaOrt", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaAnsprechpartner", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaAFunktion", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaTelefon", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaFax", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaMail", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaBranche", "") {FormularfeldBleiben = true, FeldBreite = 770});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaGDatum", "") {FormularfeldBleiben = true, FeldBreite = 770});
                }

                // The works council checkboxes are written as a pair, either 1 and 0 or 0 and 1.
                // When Betriebsrat is null, or when there are no company data, neither checkbox is
                // added.
                if (_unternehmensdaten != null)
                {
                    if (_unternehmensdaten.Betriebsrat != null)
                    {
                        if (_unternehmensdaten.Betriebsrat == true)
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KBetriebsratJa", 1) {Checkbox = true});
                            _variablenListe.Add(new BT_DruckVarWert("KBetriebsratNein", 0) {Checkbox = true});
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KBetriebsratJa", 0) {Checkbox = true});
                            _variablenListe.Add(new BT_DruckVarWert("KBetriebsratNein", 1) {Checkbox = true});
                        }
                    }

                    // The collective agreement and minimum wage texts fall back to wide fillable
                    // fields (1670) in two cases: when the text is blank, and, in the else branch,
                    // when there are no company data.
                    if (!string.IsNullOrWhiteSpace(_unternehmensdaten.TarifvertragName))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaTarifVertrag", _unternehmensdaten.TarifvertragName));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaTarifVertrag", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }

                    if (!string.IsNullOrWhiteSpace(_unternehmensdaten.MindestlohnText))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaErklaerungMindestlohn", _unternehmensdaten.MindestlohnText));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaErklaerungMindestlohn", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("FirmaTarifVertrag", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    _variablenListe.Add(new BT_DruckVarWert("FirmaErklaerungMindestlohn", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                // The list is attached before the block is added. From here on the block holds
                // this list, and _variante and _variablenListe are reassigned for the next block.
                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);
                #endregion AG_Untern

                // AG_WGesp prints the further participants of the employer consultation as one
                // comma-separated text. No participants, or only participants that cannot be
                // found, give an empty fillable field.
                _variante = new BT_DruckInfo("AG_WGesp");
                _variante.VariantenNrInReport = 1001;
                _variablenListe = new List<BT_DruckVarWert>();
                string tName = "";
                if (_beratungsAg != null && _beratungsAg.WeitereGespraechsTeilnehmer != null)
                {
                    foreach (var item in _beratungsAg.WeitereGespraechsTeilnehmer)
                    {
                        BT_Partner p2 = Daten.GetPartner(item.PartnerID);

                        // Only found participants with a non-empty Name are added, each after a
                        // ", " separator once the text is non-empty.
                        if (p2 != null && !String.IsNullOrEmpty(p2.Name))
                        {
                            if (tName.Length > 0)
                            {
                                tName = tName + ", ";
                            }
                            // The printed text is NamensString(true), while the filter above tests
                            // Name. For example, two found participants whose name strings are "X"
                            // and "Y" give "X, Y".
                            tName = tName + p2.NamensString(true);
                        }
                    }
                }

                // A whitespace-only result counts as empty here, as it does for the other text
                // fields.
                if (string.IsNullOrWhiteSpace(tName))
                {
                    _variablenListe.Add(new BT_DruckVarWert("WeitereTN", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("WeitereTN", tName));
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);

                // AG_Anlass records whether the employer needs comprehensive advice and which
                // information was used.
                _variante = new BT_DruckInfo("AG_Anlass");
                _variante.VariantenNrInReport = 1002;
                _variablenListe = new List<BT_DruckVarWert>();
                // The list is attached before any value is added, so the Adds below reach the
                // block through the shared reference and no assignment is needed at the end.
                _variante.VariablenListe = _variablenListe;
                if (_beratungsAg != null && _beratungsAg.BeratungVorkenntnisKunde != null)
                {
                    BT_BeratungVorkenntnisKunde vorkenntnisKunde = _beratungsAg.BeratungVorkenntnisKunde;

                    // BenoetigtUmfassendeBeratung has three states. True ticks A015_Frage2_ja,
                    // false adds it unticked, and null adds it unticked but fillable under the
                    // explicit field name BBogen_A015_Frage2_ja_AG.
                    if (vorkenntnisKunde.BenoetigtUmfassendeBeratung == true)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 1) { Checkbox = true });
                    } else if (vorkenntnisKunde.BenoetigtUmfassendeBeratung == false)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) { Checkbox = true });
                    } else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BBogen_A015_Frage2_ja_AG" });
                    }
                    
                    if (!string.IsNullOrWhiteSpace(vorkenntnisKunde.VerwendeteInformation))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_V3", vorkenntnisKunde.VerwendeteInformation));
                    }
                    else
                    {
                        // The explicit FeldName ends in _AG. The employee page adds the same
                        // variable name A015_V3 with a FeldName ending in _AN, so the two form
                        // fields carry different names.
                        _variablenListe.Add(new BT_DruckVarWert("A015_V3", "") { FormularfeldBleiben = true, FeldBreite=1670, FeldName = "BBogen_A015_V3_AG" });
                    }
                } else
                {
                    // Without a consultation or a prior-knowledge record, both fields are added
                    // fillable under the same explicit field names used above.
                    _variablenListe.Add(new BT_DruckVarWert("A015_V3", "") { FormularfeldBleiben = true, FeldBreite = 1670, FeldName = "BBogen_A015_V3_AG" });
                    _variablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BBogen_A015_Frage2_ja_AG" });
                }
                
                m_variantenListe.Add(_variante);


                // AG_Besch prints the employee counts and is the first block to carry the shared
                // footer; every later employer block sets it as well.
                _variante = new BT_DruckInfo("AG_Besch");
                _variante.VariantenNrInReport = 1003;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.FussBaustein = _fussBaustein;


                if (_unternehmensdaten != null)
                {
                    if (_unternehmensdaten.AnzahlHaupterwerb != null)
                    {
                        // N0 formats with group separators and no decimals in the current culture.
                        // For example, 1234 prints as "1.234" under a German culture and "1,234"
                        // under an English one, and values with a fraction are rounded.
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlHaupterwerb", _unternehmensdaten.AnzahlHaupterwerb.Value.ToString("N0")));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlHaupterwerb", "") {FormularfeldBleiben = true, FeldBreite = 420});
                    }

                    if (_unternehmensdaten.AnzahlUeberBbgGrv != null)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlBBG", _unternehmensdaten.AnzahlUeberBbgGrv.Value.ToString("N0")));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlBBG", "") {FormularfeldBleiben = true, FeldBreite = 390});
                    }

                    if (_unternehmensdaten.AnzahlFamilienangehoerige != null)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlFamilie", _unternehmensdaten.AnzahlFamilienangehoerige.Value.ToString("N0")));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlFamilie", "") {FormularfeldBleiben = true, FeldBreite = 380});
                    }

                    if (_unternehmensdaten.AnzahlGeschaeftsfuehrer != null)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlGF", _unternehmensdaten.AnzahlGeschaeftsfuehrer.Value.ToString("N0")));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlGF", "") {FormularfeldBleiben = true, FeldBreite = 330});
                    }

                    // AnzahlSonstigerArbeitnehmer prints into the field named AnzahlZweitesDV. Its
                    // empty fallback has the wide width 1670, unlike the other counts.
                    if (_unternehmensdaten.AnzahlSonstigerArbeitnehmer != null)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlZweitesDV", _unternehmensdaten.AnzahlSonstigerArbeitnehmer.Value.ToString("N0")));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AnzahlZweitesDV", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }
                }
                else
                {
                    // With no company data, all five count fields are added empty and fillable, so
                    // the block offers the same fields as when every count is missing.
                    _variablenListe.Add(new BT_DruckVarWert("AnzahlHaupterwerb", "") {FormularfeldBleiben = true, FeldBreite = 420});
                    _variablenListe.Add(new BT_DruckVarWert("AnzahlBBG", "") {FormularfeldBleiben = true, FeldBreite = 390});
                    _variablenListe.Add(new BT_DruckVarWert("AnzahlFamilie", "") {FormularfeldBleiben = true, FeldBreite = 370});
                    _variablenListe.Add(new BT_DruckVarWert("AnzahlGF", "") {FormularfeldBleiben = true, FeldBreite = 330});
                    _variablenListe.Add(new BT_DruckVarWert("AnzahlZweitesDV", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);

                // AG_VWL prints the employer's VWL contribution and the VwlAzubis amount, each
                // with two decimals.
                _variante = new BT_DruckInfo("AG_VWL");
                _variante.VariantenNrInReport = 1004;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.FussBaustein = _fussBaustein;
                // VWL vom AG
                if (_unternehmensdaten != null)
                {
                    if (_unternehmensdaten.VwlArbeitgeberBeitrag != null)
                    {
                        // N2 prints two decimals with group separators in the current culture. For
                        // example, 26.5 prints as "26,50" under a German culture.
                        _variablenListe.Add(new BT_DruckVarWert("VWL_AG", _unternehmensdaten.VwlArbeitgeberBeitrag.Value.ToString("N2")));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VWL_AG", "") {FormularfeldBleiben = true, FeldBreite = 660});
                    }

                    if (_unternehmensdaten.VwlAzubis != null)
                    {
                        // VwlAzubis fills the field named VWL_Abweichend, with the same format and
                        // fallback as the employer amount.
                        _variablenListe.Add(new BT_DruckVarWert("VWL_Abweichend", _unternehmensdaten.VwlAzubis.Value.ToString("N2")));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VWL_Abweichend", "") {FormularfeldBleiben = true, FeldBreite = 660});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("VWL_AG", "") {FormularfeldBleiben = true, FeldBreite = 660});
                    _variablenListe.Add(new BT_DruckVarWert("VWL_Abweichend", "") {FormularfeldBleiben = true, FeldBreite = 660});
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);

                // AG_Flukt turns the fluctuation rate into three mutually exclusive checkboxes.
                _variante = new BT_DruckInfo("AG_Flukt");
                _variante.VariantenNrInReport = 1005;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.FussBaustein = _fussBaustein;
                int flukt10 = 0;
                int flukt10bis25 = 0;
                int flukt25 = 0;
                if (_unternehmensdaten != null)
                {
                    // The rate falls into exactly one band: below 10, from 10 to below 25, or 25
                    // and above. For example, 10 ticks KFluktuationUnter25 and 25 ticks
                    // KFluktuationUeber25. All three boxes are written together, one at 1 and two
                    // at 0.
                    if (_unternehmensdaten.Fluktuationsrate != null)
                    {
                        if (_unternehmensdaten.Fluktuationsrate < 10)
                        {
                            flukt10 = 1;
                        }
                        else if (_unternehmensdaten.Fluktuationsrate < 25)
                        {
                            flukt10bis25 = 1;
                        }
                        else
                        {
                            flukt25 = 1;
                        }

                        _variablenListe.Add(new BT_DruckVarWert("KFluktuationUnter10", flukt10) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KFluktuationUnter25", flukt10bis25) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KFluktuationUeber25", flukt25) {Checkbox = true});
                    }
                    else
                    {
                        // An unknown rate adds all three boxes at 0 and fillable, the same result
                        // as having no company data.
                        _variablenListe.Add(new BT_DruckVarWert("KFluktuationUnter10", 0) {FormularfeldBleiben = true, Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KFluktuationUnter25", 0) {FormularfeldBleiben = true, Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KFluktuationUeber25", 0) {FormularfeldBleiben = true, Checkbox = true});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KFluktuationUnter10", 0) {FormularfeldBleiben = true, Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KFluktuationUnter25", 0) {FormularfeldBleiben = true, Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KFluktuationUeber25", 0) {FormularfeldBleiben = true, Checkbox = true});
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);


                // AG_Sonder marks which special payments the company makes and names the Sonstige
                // one.
                _variante = new BT_DruckInfo("AG_Sonder");
                _variante.VariantenNrInReport = 1006;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.FussBaustein = _fussBaustein;
                int sonder1 = 0;
                int sonder2 = 0;
                int sonder3 = 0;
                int sonder4 = 0;
                string sonderName = "";
                if (_unternehmensdaten != null && _unternehmensdaten.Sonderzahlung != null)
                {
                    // Entries with a null ArtId, or of a kind not listed, are ignored. Repeated
                    // kinds set the same flag again, and with several Sonstige entries the name of
                    // the last one is kept.
                    foreach (var item in _unternehmensdaten.Sonderzahlung)
                    {
                        if (item.ArtId != null)
                        {
                            switch (item.ArtId)
                            {
                                case BT_ST_Sonderzahlung.Urlaubsgeld:
                                    sonder1 = 1;
                                    break;
                                case BT_ST_Sonderzahlung.Weihnachtsgeld:
                                    sonder2 = 1;
                                    break;
                                case BT_ST_Sonderzahlung.Tantiemen:
                                    sonder3 = 1;
                                    break;
                                case BT_ST_Sonderzahlung.Sonstige:
                                    sonder4 = 1;
                                    sonderName = item.Name;
                                    break;
                            }
                        }
                    }

                    // Ticked kinds are added as plain checkboxes, and unticked ones as fillable
                    // zeros.
                    if (sonder1 == 1)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KSonderZUrlaub", sonder1) {Checkbox = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KSonderZUrlaub", sonder1) {Checkbox = true, FormularfeldBleiben = true});
                    }

                    if (sonder2 == 1)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KSonderZWeihnacht", sonder2) {Checkbox = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KSonderZWeihnacht", sonder2) {Checkbox = true, FormularfeldBleiben = true});
                    }

                    if (sonder3 == 1)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KSonderZTantieme", sonder3) {Checkbox = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KSonderZTantieme", sonder3) {Checkbox = true, FormularfeldBleiben = true});
                    }

                    if (sonder4 == 1)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KSonderZSonst", sonder4) {Checkbox = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KSonderZSonst", sonder4) {Checkbox = true, FormularfeldBleiben = true});
                    }

                    // The Sonstige name is printed when present. A blank name, including the case
                    // of no Sonstige entry at all, gives a fillable field.
                    if (string.IsNullOrWhiteSpace(sonderName))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("SonderzahlungSonst", "") {FeldBreite = 690, FormularfeldBleiben = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("SonderzahlungSonst", sonderName));
                    }
                }
                else
                {
                    // Without company data, or without a special payment list, only
                    // SonderzahlungSonst is added; the four checkboxes are absent from the block.
                    _variablenListe.Add(new BT_DruckVarWert("SonderzahlungSonst", "") {FormularfeldBleiben = true, FeldBreite = 690});
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);

                _variante = new BT_DruckInfo("AG_BesBav");
                _variante.VariantenNrInReport = 1007;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.FussBaustein = _fussBaustein;

                // KBisherigeGesellschaftJa is added only when BavVorhanden is true. False, null or
                // missing company data leave this block's list empty.
                if (_unternehmensdaten != null)
                {
                    if (_unternehmensdaten.BavVorhanden == true)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftJa", 1) {Checkbox = true});
                    }
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);


                // AG_Wunsch gathers the employer's wishes from the product features of _elProdHv
                // and _hvProd and from the wishes recorded in _beratungsAg.
                _variante = new BT_DruckInfo("AG_Wunsch");
                _variante.VariantenNrInReport = 1008;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variante.FussBaustein = _fussBaustein;
                // Exactly one of KWunschKundeUebRendite and KWunschKundeKonservativ is added, at
                // 1. An investment bonus, a fund-linked product, IstDaxRente or a concept tariff
                // on _elProdHv selects the first.
                if (_elProdHv.HatInvestBonus() || _elProdHv.IstFondsgebunden() || _elProdHv.IstDaxRente() || _elProdHv.IstKonzeptTarif())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeUebRendite", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeKonservativ", 1) {Checkbox = true});
                }

                if (_beratungsAg != null)
                {
                    // Each wish test takes the first wish of the given kind and ticks its box only
                    // when Zustimmung is true; a missing kind, or false or null consent, adds
                    // nothing. This expects Wunsch to be non-null whenever _beratungsAg exists.
                    IEnumerable<BT_Wunsch> wunsch = _beratungsAg.Wunsch.Where(_p => _p.ArtId == BT_ST_Wunsch.DoppelInvest);
                    if (wunsch != null && wunsch.Count() > 0)
                    {
                        if (wunsch.FirstOrDefault().Zustimmung == true)
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KWunschKundeUebKonservativUndRendite", 1) {Checkbox = true});
                        }
                    }
                }

                if (_beratungsAg != null)
                {
                    IEnumerable<BT_Wunsch> wunsch = _beratungsAg.Wunsch.Where(_p => _p.ArtId == BT_ST_Wunsch.Tarifvertrag);
                    if (wunsch != null && wunsch.Count() > 0)
                    {
                        if (wunsch.FirstOrDefault().Zustimmung == true)
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KWunschKundeTarifvertraglich", 1) {Checkbox = true});
                        }
                    }
                }

                // This box follows a priority order. First, an existing bAV that converts VWL or
                // special payments ticks it. Otherwise, when company data exist, a positive
                // employer VWL contribution or any special payment entry ticks it. Only without
                // company data does the recorded UmwandlungVwlSonderzahlung wish decide, so
                // whenever company data exist that wish is not consulted.
                if (_beratungsAg != null && _beratungsAg.BestehendeBav != null && (_beratungsAg.BestehendeBav.UmwandlungVwlInBav == true || _beratungsAg.BestehendeBav.UmwandlungSonderzahlungInBav == true))
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeVWLoderSonderzahlung", 1) {Checkbox = true});
                }
                else if (_unternehmensdaten != null)
                {
                    // ?? 0 treats a missing contribution as zero, so null and 0 both fail the > 0
                    // test. For example, 0.01 ticks the box.
                    if ((_unternehmensdaten.VwlArbeitgeberBeitrag ?? 0) > 0)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KWunschKundeVWLoderSonderzahlung", 1) {Checkbox = true});
                    }
                    else if (_unternehmensdaten != null && _unternehmensdaten.Sonderzahlung != null && _unternehmensdaten.Sonderzahlung.Count() > 0)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KWunschKundeVWLoderSonderzahlung", 1) {Checkbox = true});
                    }
                }
                else if (_beratungsAg != null)
                {
                    IEnumerable<BT_Wunsch> wunsch = _beratungsAg.Wunsch.Where(_p => _p.ArtId == BT_ST_Wunsch.UmwandlungVwlSonderzahlung);
                    if (wunsch != null && wunsch.Count() > 0)
                    {
                        if (wunsch.FirstOrDefault().Zustimmung == true)
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KWunschKundeVWLoderSonderzahlung", 1) {Checkbox = true});
                        }
                    }
                }

                // The Sonderzahlungskonzept wish with consent ticks
                // KWunschKundeHoehererBeitragsaufwand; without consent nothing is added.
                if (_beratungsAg != null)
                {
                    IEnumerable<BT_Wunsch> wunsch = _beratungsAg.Wunsch.Where(_p => _p.ArtId == BT_ST_Wunsch.Sonderzahlungskonzept);
                    if (wunsch != null && wunsch.Count() > 0)
                    {
                        if (wunsch.FirstOrDefault().Zustimmung == true)
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KWunschKundeHoehererBeitragsaufwand", 1) {Checkbox = true});
                        }
                    }
                }

                // Death cover is wished when the elementary product carries the Risiko attribute,
                // or when IstNCR or IstN holds.
                if (_elProdHv.Produktattribut.Contains(BT_ST_Produktattribut.Risiko) || _elProdHv.IstNCR() || _elProdHv.IstN())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeAbsicherungTod", 1) {Checkbox = true});
                }

                // The BU wish is ticked for IBU, SBU or SGU elementary products, or when
                // HatBoderR(_vp) holds for the main product.
                if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSbu() || _hvProd.HatBoderR(_vp) || _elProdHv.IstSgu())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeAbsicherungBU", 1) {Checkbox = true});
                }

                // All three financing boxes are added, with exactly one at 1. A product that is
                // neither employer-financed nor mixed counts as salary conversion.
                if (_hvProd.IstArbeitgeberfinanzierteBav())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeAGFinanziert", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeMischfinanzierung", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeEntgeltumwandlung", 0) {Checkbox = true});
                }
                else if (_hvProd.IstMischfinanzierteBav())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeAGFinanziert", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeMischfinanzierung", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeEntgeltumwandlung", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeAGFinanziert", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeMischfinanzierung", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeEntgeltumwandlung", 1) {Checkbox = true});
                }

                // The Gespraechsbereitschaft wish with consent ticks KWunschKundeGespraech.
                if (_beratungsAg != null)
                {
                    IEnumerable<BT_Wunsch> wunsch = _beratungsAg.Wunsch.Where(_p => _p.ArtId == BT_ST_Wunsch.Gespraechsbereitschaft);
                    if (wunsch != null && wunsch.Count() > 0)
                    {
                        if (wunsch.FirstOrDefault().Zustimmung == true)
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KWunschKundeGespraech", 1) {Checkbox = true});
                        }
                    }
                }

                if (_beratungsAg != null)
                {
                    // Only the first wish of kind Weitere is printed, into weitererWunsch1.
                    // weitererWunsch2 and weitererWunsch3 below are added empty and fillable in
                    // every case.
                    BT_Wunsch tWunsch = _beratungsAg.Wunsch.Where(_p => _p.ArtId == BT_ST_Wunsch.Weitere).FirstOrDefault();
                    if (tWunsch != null && !string.IsNullOrWhiteSpace(tWunsch.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("weitererWunsch1", tWunsch.Beschreibung));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("weitererWunsch1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("weitererWunsch1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variablenListe.Add(new BT_DruckVarWert("weitererWunsch2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variablenListe.Add(new BT_DruckVarWert("weitererWunsch3", "") {FormularfeldBleiben = true, FeldBreite = 1670});

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);

                // AG_Ergeb states the advised implementation route, the kinds of provision and
                // commitment, the tariff features and the provider. Most of its checkboxes are
                // added only when ticked.
                _variante = new BT_DruckInfo("AG_Ergeb");
                _variante.VariantenNrInReport = 1009;
                _variablenListe = new List<BT_DruckVarWert>();

                // At most one route box is ticked, tested in this order. Direct insurance also
                // covers liquidation insurance and IstVervielfaeltigung, and a product that
                // matches none of the five adds no route box.
                if (_hvProd.IstDirektversicherung() || _hvProd.IstLiquidationsversicherung() || _hvProd.IstVervielfaeltigung())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungDV", 1) {Checkbox = true});
                }
                else if (_hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungPK", 1) {Checkbox = true});
                }
                else if (_hvProd.IstPensionsfonds())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungPF", 1) {Checkbox = true});
                }
                else if (_hvProd.IstUnterstuetzungskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungUK", 1) {Checkbox = true});
                }
                else if (_hvProd.IstPensionszusage())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungPZ", 1) {Checkbox = true});
                }

                // Age provision is ticked for pension tariffs and for capital life insurance
                // alike.
                if (_hvProd.IstRententarif() || _hvProd.IstKapitalLebensversicherung())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_VersorgungAlter", 1) {Checkbox = true});
                }

                // The BU provision box uses the same condition as K_TarifBU further down.
                if (_hvProd.HatBoderR(_vp) || _elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_VersorgungBU", 1) {Checkbox = true});
                }

                // For pension, IBU, SBU or SGU main products, the death box is ticked only for a
                // pension tariff whose TarifEndung(_elProdHv, 1) is 5 or 6; any other kind of main
                // product ticks it unconditionally. For example, a pension tariff with ending 3
                // adds nothing, an SBU product adds nothing, and a product of none of the four
                // kinds adds it.
                if (_hvProd.IstRententarif() || _hvProd.IstIbu() || _hvProd.IstSbu() || _hvProd.IstSgu())
                {
                    if ((TarifEndung(_elProdHv, 1) == 5 || TarifEndung(_elProdHv, 1) == 6) && _hvProd.IstRententarif())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("K_VersorgungTod", 1) {Checkbox = true});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_VersorgungTod", 1) {Checkbox = true});
                }

                // The commitment-type boxes are tested independently, so more than one can be
                // ticked if the product reports several.
                if (_hvProd.HatLeistungszusage())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_ZusageLZ", 1) {Checkbox = true});
                }

                if (_hvProd.HatBzml())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_ZusageBZML", 1) {Checkbox = true});
                }

                if (_hvProd.HatBolz())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_ZusageBLZ", 1) {Checkbox = true});
                }

                if (_hvProd.HatBoderR(_vp) || _elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_TarifBU", 1) {Checkbox = true});
                }

                if (_elProdHv.IstDoppelInvestOderInvestGarant())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_TarifOptimumDoppelInvest", 1) {Checkbox = true});
                }

                // The outer conditions are complementary. A concept tariff, IstDaxRente or an
                // investment bonus can tick only K_TarifInvestKonzept, and any other product can
                // tick only K_TarifKonventionell. Either box also needs IstKonventionell.
                if (_elProdHv.IstKonzeptTarif() || _elProdHv.IstDaxRente() || _elProdHv.HatInvestBonus())
                {
                    if (_elProdHv.IstKonventionell())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("K_TarifInvestKonzept", 1) {Checkbox = true});
                    }
                }

                if (!_elProdHv.IstKonzeptTarif() && !_elProdHv.IstDaxRente() && !_elProdHv.HatInvestBonus())
                {
                    if (_elProdHv.IstKonventionell())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("K_TarifKonventionell", 1) {Checkbox = true});
                    }
                }

                // The provider name follows the route: Pensionskasse and Unterstuetzungskasse have
                // fixed names, and every other product chooses between two names by IstNbl.
                // Anbieter2 is added empty and fillable in every case.
                if (_hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("Anbieter1", "NÜRNBERGER Pensionskasse AG"));
                }
                else if (_hvProd.IstUnterstuetzungskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("Anbieter1", "NÜRNBERGER überbetriebliche Versorgungskasse e. V."));
                }
                else
                {
                    if (_hvProd.IstNbl())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Anbieter1", "NÜRNBERGER Beamten Lebensversicherung AG"));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Anbieter1", "NÜRNBERGER Lebensversicherung AG"));
                    }
                }

                _variablenListe.Add(new BT_DruckVarWert("Anbieter2", "") {FormularfeldBleiben = true, FeldBreite = 1070});

                // The Dynamik and ComfortBU boxes are added only when ticked here, whereas
                // AN_Ergeb writes them as 1 or 0.
                if (_elProdHv.HatDynamik())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_TarifMitDynamik", 1) {Checkbox = true});
                }

                if (_hvProd.HatBuzC(_vp) || _elProdHv.IstComfortBU())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_TarifMitComfortBU", 1) {Checkbox = true});
                }

                // For a group tariff, the level text comes from BT_EnumToString.Gruppentarif of
                // _hvProd.Variante. An individual tariff gets a narrow fillable level field (290)
                // instead.
                if (m_lebenDruck.GruppenTarif(_hvProd))
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_TarifGruppentarif", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("Gruppentarifstufe", BT_EnumToString.Gruppentarif(_hvProd.Variante)));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_TarifEinzeltarif", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("Gruppentarifstufe", "") {FormularfeldBleiben = true, FeldBreite = 290});
                }

                _variante.VariablenListe = _variablenListe;
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);

                // AG_Grund lists the reasons for the recommendation: first fixed checkboxes from
                // the route and the company data, then per-recommendation reasons from
                // _beratungsAg.
                _variante = new BT_DruckInfo("AG_Grund");
                _variante.VariantenNrInReport = 1010;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.FussBaustein = _fussBaustein;
                // Reasons 7 and 8 are ticked for direct insurance or Pensionskasse. The insolvency
                // note below uses the same condition, and the special payment reason additionally
                // covers Pensionszusage.
                if (_hvProd.IstDirektversicherung() || _hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWeitererGrundEmpf7", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWeitererGrundEmpf8", 1) {Checkbox = true});
                }

                if (_hvProd.IstDirektversicherung() || _hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKeineBeitraegeInsolvenz", 1) {Checkbox = true});
                }

                if (_hvProd.IstDirektversicherung())
                {
                    // KPensionskasseNichtEmpfohlen is ticked only for direct insurance.
                    _variablenListe.Add(new BT_DruckVarWert("KPensionskasseNichtEmpfohlen", 1) {Checkbox = true});
                }

                if (_hvProd.IstDirektversicherung() || _hvProd.IstPensionskasse() || _hvProd.IstPensionszusage())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KSonderzahlungenInBav", 1) {Checkbox = true});
                }

                // A fluctuation rate of 25 or more ticks KKeineUKKeinePK, the same threshold that
                // ticks KFluktuationUeber25 in AG_Flukt. For example, 24.9 does not tick it.
                if (_unternehmensdaten != null)
                {
                    if (_unternehmensdaten.Fluktuationsrate != null)
                    {
                        if (_unternehmensdaten.Fluktuationsrate >= 25)
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KKeineUKKeinePK", 1) {Checkbox = true});
                        }
                    }
                }

                if (_unternehmensdaten != null)
                {
                    // As in AG_Wunsch, a null VWL contribution counts as zero, so only a positive
                    // amount ticks KEinzahlungVWL.
                    if ((_unternehmensdaten.VwlArbeitgeberBeitrag ?? 0) > 0)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KEinzahlungVWL", 1) {Checkbox = true});
                    }
                }

                if (_hvProd.IstUnterstuetzungskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KZuwendungUK", 1) {Checkbox = true});
                }

                _empfehlungen = _beratungsAg == null ? null : _beratungsAg.Empfehlung;
                // Each non-null recommendation adds its own set of the three free-text reasons, in
                // recommendation order. Two recommendations therefore put
                // weitereGruendeEmpfehlung1 to 3 into the list twice, while null entries add
                // nothing.
                if (_empfehlungen != null && _empfehlungen.Count() > 0)
                {
                    foreach (var item in _empfehlungen)
                    {
                        if (item != null)
                        {
                            // Reason 2 is ticked once for each recommendation that holds the
                            // Haftung reason with Zustimmung true, so the checkbox can appear more
                            // than once.
                            if (item.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Haftung_ist_steuerlich_keine_Charakteristik_der_bAV) != null)
                            {
                                if (item.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Haftung_ist_steuerlich_keine_Charakteristik_der_bAV).Zustimmung == true)
                                {
                                    _variablenListe.Add(new BT_DruckVarWert("KWeitererGrundEmpf2", 1) {Checkbox = true});
                                }
                            }

                            // Variable_01 to Variable_03 map to weitereGruendeEmpfehlung1 to 3. A
                            // missing reason or a blank Beschreibung gives a fillable line.
                            if (item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_01) != null && !string.IsNullOrWhiteSpace(item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_01).Beschreibung))
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung1", item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_01).Beschreibung));
                            }
                            else
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                            }

                            if (item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_02) != null && !string.IsNullOrWhiteSpace(item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_02).Beschreibung))
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung2", item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_02).Beschreibung));
                            }
                            else
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                            }

                            if (item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_03) != null && !string.IsNullOrWhiteSpace(item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_03).Beschreibung))
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung3", item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_03).Beschreibung));
                            }
                            else
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung3", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                            }
                        }
                    }
                }
                else
                {
                    // Without recommendations, the three reason lines are added empty and
                    // fillable, and KWeitererGrundEmpf2 is not added.
                    _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    _variablenListe.Add(new BT_DruckVarWert("weitereGruendeEmpfehlung3", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }


                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);


                // AG_Bespro prints the discussed special points and further notes taken from the
                // recommendations.
                _variante = new BT_DruckInfo("AG_Bespro");
                _variante.VariantenNrInReport = 1011;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.FussBaustein = _fussBaustein;
                // With recommendations present, Besonderheit 8 and 9 are added only at 1, for
                // agreeing explanations, so when none agrees neither box is in the list. With no
                // recommendations, both are added at 0 and fillable.
                if (_empfehlungen != null && _empfehlungen.Count() > 0)
                {
                    foreach (var item in _empfehlungen)
                    {
                        if (item!=null)
                        {
                            if (item.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Oekonomische_und_bilanzielle_Grunde_gegen_Entgeltumwandlung) != null)
                            {
                                if (item.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Oekonomische_und_bilanzielle_Grunde_gegen_Entgeltumwandlung).Zustimmung == true)
                                {
                                    _variablenListe.Add(new BT_DruckVarWert("KBesonderheit8", 1) {Checkbox = true});
                                }
                            }

                            if (item.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.BHT_GHE) != null)
                            {
                                if (item.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.BHT_GHE).Zustimmung == true)
                                {
                                    _variablenListe.Add(new BT_DruckVarWert("KBesonderheit9", 1) {Checkbox = true});
                                }
                            }
                        }
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBesonderheit8", 0) {Checkbox = true, FormularfeldBleiben = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBesonderheit9", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                // weitererHinweis1 comes from Variable_00 and weitererHinweis3 from Variable_04,
                // while weitererHinweis2 is empty and fillable. Each non-null recommendation adds
                // its own three entries.
                if (_empfehlungen != null && _empfehlungen.Count() > 0)
                {
                    foreach (var item in _empfehlungen)
                    {
                        if (item != null)
                        {
                            if (item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_00) != null && !string.IsNullOrWhiteSpace(item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_00).Beschreibung))
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitererHinweis1", item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_00).Beschreibung));
                            }
                            else
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitererHinweis1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                            }

                            _variablenListe.Add(new BT_DruckVarWert("weitererHinweis2", "") {FormularfeldBleiben = true, FeldBreite = 1670});

                            if (item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_04) != null && !string.IsNullOrWhiteSpace(item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_04).Beschreibung))
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitererHinweis3", item.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_04).Beschreibung));
                            }
                            else
                            {
                                _variablenListe.Add(new BT_DruckVarWert("weitererHinweis3", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                            }
                        }
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("weitererHinweis1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    _variablenListe.Add(new BT_DruckVarWert("weitererHinweis2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    _variablenListe.Add(new BT_DruckVarWert("weitererHinweis3", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);


                // AG_Entsc1 records the employer's decision on the recommendation, based on the
                // reasons stored in _beratungsAg.
                _variante = new BT_DruckInfo("AG_Entsc1");
                _variante.VariantenNrInReport = 1012;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                // The list is taken from the new block, so the Adds go straight into it and
                // nothing is assigned back. The BT_DruckInfo constructor must supply a list for
                // this to work.
                _variablenListe = _variante.VariablenListe;
                
                // kundeBavGegen marks acceptance of the recommendation and later ticks
                // KKundenentscheidungFuer. kundeBavVon marks any contra reason or filled decision
                // text and later ticks KKundenentscheidungGegen.
                bool kundeBavVon = false;
                bool kundeBavGegen = false;

                // Count() == 1 needs exactly one matching recommendation. No match, or two
                // recommendations both marked accepted, leave kundeBavGegen false.
                IEnumerable<BT_Empfehlung> empfehlung = _beratungsAg == null ? null : _beratungsAg.Empfehlung.Where(_p => _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_hat_die_Empfehlung_akzeptiert) != null && _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_hat_die_Empfehlung_akzeptiert).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    kundeBavGegen = true;
                }

                empfehlung = _beratungsAg == null ? null : _beratungsAg.Empfehlung.Where(_p => _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_ueberlaesst_Empfehlung) != null && _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_ueberlaesst_Empfehlung).Zustimmung == true);
                // Each contra checkbox has three outcomes: 1 when exactly one recommendation
                // carries that reason with Zustimmung true, a plain 0 when acceptance was recorded
                // instead, and a fillable 0 when neither is known.
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9a", 1) {Checkbox = true});
                    kundeBavVon = true;
                }
                else if (kundeBavGegen)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9a", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9a", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                empfehlung = _beratungsAg == null ? null : _beratungsAg.Empfehlung.Where(_p => _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_lehnt_Empfehlung_ab) != null && _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_lehnt_Empfehlung_ab).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9b", 1) {Checkbox = true});
                    kundeBavVon = true;
                }
                else if (kundeBavGegen)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9b", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9b", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                empfehlung = _beratungsAg == null ? null : _beratungsAg.Empfehlung.Where(_p => _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Die_Kunden_ueberzeugt_abzuwarten) != null && _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Die_Kunden_ueberzeugt_abzuwarten).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9c", 1) {Checkbox = true});
                    kundeBavVon = true;
                }
                else if (kundeBavGegen)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9c", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9c", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                empfehlung = _beratungsAg == null ? null : _beratungsAg.Empfehlung.Where(_p => _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_lehnt_Rente_ab) != null && _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_lehnt_Rente_ab).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANEntscheidungGegenRente", 1) {Checkbox = true});
                    kundeBavVon = true;
                }
                else if (kundeBavGegen)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANEntscheidungGegenRente", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANEntscheidungGegenRente", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                // Here only the presence of the acceptance reason counts, not its Zustimmung. Its
                // Beschreibung fills Entscheidung1 and sets kundeBavVon, unless acceptance was
                // recorded, which gives a plain empty field. A blank text without acceptance gives
                // a fillable field.
                empfehlung = _beratungsAg == null ? null : _beratungsAg.Empfehlung.Where(_p => _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_hat_die_Empfehlung_akzeptiert) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_hat_die_Empfehlung_akzeptiert);
                    if (kundeBavGegen)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", ""));
                    }
                    else if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", g.Beschreibung));
                        kundeBavVon = true;
                    }
                }
                else
                {
                    if (kundeBavGegen)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", ""));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                }


                // Unlike Entscheidung1, a present reason with blank text stays fillable even after
                // acceptance. Acceptance gives a plain empty field only when the reason is absent.
                empfehlung = _beratungsAg == null ? null : _beratungsAg.Empfehlung.Where(_p => _p.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_angenommen_Paragraph7_Absatz7_Verordnung) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_angenommen_Paragraph7_Absatz7_Verordnung);
                    if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung2", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung2", g.Beschreibung));
                        kundeBavVon = true;
                    }
                }
                else
                {
                    if (kundeBavGegen)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung2", ""));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung2", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                }


                // Entscheidung3 follows the same rules as Entscheidung2, applied to the
                // declined-advice reason.
                empfehlung = _beratungsAg == null ? null : _beratungsAg.Empfehlung.Where(_p => _p.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_abgelehnt_Par7Abs7VVG) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_abgelehnt_Par7Abs7VVG);
                    if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung3", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung3", g.Beschreibung));
                        kundeBavVon = true;
                    }
                }
                else
                {
                    if (kundeBavGegen)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung3", ""));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung3", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                }

                // Acceptance is tested first for KKundenentscheidungFuer, and kundeBavVon is
                // tested first for KKundenentscheidungGegen. So when both flags are set, both
                // boxes are 1; with neither flag, both are fillable zeros.
                if (kundeBavGegen)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungFuer", 1) {Checkbox = true});
                }
                else if (kundeBavVon)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungFuer", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungFuer", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                if (kundeBavVon)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungGegen", 1) {Checkbox = true});
                }
                else if (kundeBavGegen)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungGegen", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungGegen", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);


                // AG_Vorgeh records how the new bAV is to be regulated and how the employees will
                // be informed.
                _variante = new BT_DruckInfo("AG_Vorgeh");
                _variante.VariantenNrInReport = 1013;
                _variablenListe = new List<BT_DruckVarWert>();
                _variante.FussBaustein = _fussBaustein;

                // A null regulation list adds no regulation box, and an empty list adds all four
                // as fillable zeros. Otherwise each box is 1 or 0 by membership. For example, a
                // list holding only Betriebsvereinbarung gives 0, 0, 1, 0 for Einzel, Versorgung,
                // Betrieb and Tarifvertrag.
                if (_beratungsAg != null && _beratungsAg.RegelungNeueBav != null)
                {
                    if (_beratungsAg.RegelungNeueBav.Count == 0)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KRegelungEinzel", 0) {Checkbox = true, FormularfeldBleiben = true});
                        _variablenListe.Add(new BT_DruckVarWert("KRegelungVersorgung", 0) {Checkbox = true, FormularfeldBleiben = true});
                        _variablenListe.Add(new BT_DruckVarWert("KRegelungBetrieb", 0) {Checkbox = true, FormularfeldBleiben = true});
                        _variablenListe.Add(new BT_DruckVarWert("KRegelungTarifvertrag", 0) {Checkbox = true, FormularfeldBleiben = true});
                    }
                    else
                    {
                        if (_beratungsAg.RegelungNeueBav.Any(x => x.Equals(BT_ST_RegelungBav.Einzelzusage)))
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KRegelungEinzel", 1) {Checkbox = true});
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KRegelungEinzel", 0) {Checkbox = true});
                        }

                        if (_beratungsAg.RegelungNeueBav.Any(x => x.Equals(BT_ST_RegelungBav.Versorgungszusage)))
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KRegelungVersorgung", 1) {Checkbox = true});
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KRegelungVersorgung", 0) {Checkbox = true});
                        }

                        if (_beratungsAg.RegelungNeueBav.Any(x => x.Equals(BT_ST_RegelungBav.Betriebsvereinbarung)))
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KRegelungBetrieb", 1) {Checkbox = true});
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KRegelungBetrieb", 0) {Checkbox = true});
                        }

                        if (_beratungsAg.RegelungNeueBav.Any(x => x.Equals(BT_ST_RegelungBav.Tarifvertrag)))
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KRegelungTarifvertrag", 1) {Checkbox = true});
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KRegelungTarifvertrag", 0) {Checkbox = true});
                        }
                    }
                }

                if (_beratungsAg != null && _beratungsAg.InformationArbeitnehmer != null)
                {
                    // Each information entry ticks its channel box, with Sonstiges mapped to
                    // KInfoGespraech. Channels not listed add nothing, and a kind listed twice
                    // adds its box twice.
                    foreach (var item in _beratungsAg.InformationArbeitnehmer)
                    {
                        if (item.ArtId != null)
                        {
                            switch (item.ArtId)
                            {
                                case BT_ST_InformationArbeitnehmer.Brief:
                                    _variablenListe.Add(new BT_DruckVarWert("KInfoSchriftlich", 1) {Checkbox = true});
                                    break;
                                case BT_ST_InformationArbeitnehmer.Betriebsversammlung:
                                    _variablenListe.Add(new BT_DruckVarWert("KInfoPraesentation", 1) {Checkbox = true});
                                    break;
                                case BT_ST_InformationArbeitnehmer.Sonstiges:
                                    _variablenListe.Add(new BT_DruckVarWert("KInfoGespraech", 1) {Checkbox = true});
                                    break;
                            }
                        }
                    }
                }

                // The agreed procedure prints into VereinbarungVorgehen. The two following lines
                // are added empty and fillable in every case.
                if (_beratungsAg != null && !string.IsNullOrWhiteSpace(_beratungsAg.WeitereVereinbarungen))
                {
                    _variablenListe.Add(new BT_DruckVarWert("VereinbarungVorgehen", _beratungsAg.WeitereVereinbarungen));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("VereinbarungVorgehen", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variablenListe.Add(new BT_DruckVarWert("VereinbarungVorgehen2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variablenListe.Add(new BT_DruckVarWert("VereinbarungVorgehen3", "") {FormularfeldBleiben = true, FeldBreite = 1670});

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);


                // AG_Hinwei prints the intermediary's notes into AGHinwVerm, or a fillable field
                // when they are blank. AGHinwVerm2 and AGHinwVerm3 are added empty and fillable in
                // every case.
                _variante = new BT_DruckInfo("AG_Hinwei");
                _variante.VariantenNrInReport = 1014;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variablenListe = _variante.VariablenListe;
                if (_beratungsAg != null && !string.IsNullOrWhiteSpace(_beratungsAg.Hinweise))
                {
                    _variablenListe.Add(new BT_DruckVarWert("AGHinwVerm", _beratungsAg.Hinweise));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("AGHinwVerm", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variablenListe.Add(new BT_DruckVarWert("AGHinwVerm2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variablenListe.Add(new BT_DruckVarWert("AGHinwVerm3", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);


                _variante = new BT_DruckInfo("AG_OrtDau");
                _variante.VariantenNrInReport = 1015;
                _variante.Abstand = BT_BausteinAbstand.Mehr;
                _variablenListe = _variante.VariablenListe;
                // The time span joins begin and end, both formatted HH:mm, with " - " only after a
                // begin time. For example, 09:00 and 10:30 give "09:00 - 10:30", an end alone
                // gives "10:30", and a begin alone gives "09:00 - ".
                StringBuilder gespraechDauer = new StringBuilder();

                if (_beratungsAg != null)
                {
                    if (_beratungsAg.GespraechBeginn_DateTime != null)
                    {
                        gespraechDauer.Append(_beratungsAg.GespraechBeginn_DateTime.Value.ToString("HH:mm"));
                    }

                    if (!string.IsNullOrEmpty(gespraechDauer.ToString()))
                    {
                        gespraechDauer.Append(" - ");
                    }

                    if (_beratungsAg.GespraechEnde_DateTime != null)
                    {
                        gespraechDauer.Append(_beratungsAg.GespraechEnde_DateTime.Value.ToString("HH:mm"));
                    }
                }

                if (string.IsNullOrWhiteSpace(gespraechDauer.ToString()))
                {
                    _variablenListe.Add(new BT_DruckVarWert("AGDauer", "") {FormularfeldBleiben = true, FeldBreite = 1070});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("AGDauer", gespraechDauer.ToString()));
                }

                // The place selection is matched by case-sensitive substring: "Vermittler" first,
                // then "Kunden" or "Arbeitgeber". These two matches set the checkbox pair and
                // leave AGOrtGespraech plain empty. Other selections, or no selection, fall back
                // to the free text OrtDerBeratung or a fillable field, and add no place checkbox.
                if (_beratungsAg != null && !string.IsNullOrWhiteSpace(_beratungsAg.OrtDerBeratungAuswahl))
                {
                    if (_beratungsAg.OrtDerBeratungAuswahl.Contains("Vermittler"))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechVermittlerAG", 1) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitgeberAG", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("AGOrtGespraech", ""));
                    }
                    else if (_beratungsAg.OrtDerBeratungAuswahl.Contains("Kunden") || _beratungsAg.OrtDerBeratungAuswahl.Contains("Arbeitgeber"))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechVermittlerAG", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitgeberAG", 1) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("AGOrtGespraech", ""));
                    }
                    else if (_beratungsAg != null && !string.IsNullOrWhiteSpace(_beratungsAg.OrtDerBeratung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AGOrtGespraech", _beratungsAg.OrtDerBeratung));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AGOrtGespraech", "") {FormularfeldBleiben = true, FeldBreite = 1070});
                    }
                }
                else if (_beratungsAg != null && !string.IsNullOrWhiteSpace(_beratungsAg.OrtDerBeratung))
                {
                    _variablenListe.Add(new BT_DruckVarWert("AGOrtGespraech", _beratungsAg.OrtDerBeratung));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("AGOrtGespraech", "") {FormularfeldBleiben = true, FeldBreite = 1070});
                }

                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);


                // AG_Anlage ticks the annexes handed over to the employer; each KBA871 box is
                // written as 1 or 0.
                _variante = new BT_DruckInfo("AG_Anlage");
                _variante.VariantenNrInReport = 1016;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variablenListe = _variante.VariablenListe;

                if (_unternehmensdaten != null && _unternehmensdaten.BavVorhanden == true)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_001", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_001", 0) {Checkbox = true});
                }

                // Annex 002 is ticked for salary conversion or mixed financing, and annexes 003 to
                // 007 are ticked for the matching implementation route of _hvProd.
                if (_hvProd.IstEntgeltumwandlungBav() || _hvProd.IstMischfinanzierteBav())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_002", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_002", 0) {Checkbox = true});
                }

                if (_hvProd.IstDirektversicherung())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_003", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_003", 0) {Checkbox = true});
                }

                if (_hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_004", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_004", 0) {Checkbox = true});
                }

                if (_hvProd.IstUnterstuetzungskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_005", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_005", 0) {Checkbox = true});
                }

                if (_hvProd.IstPensionszusage())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_006", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_006", 0) {Checkbox = true});
                }

                if (_hvProd.IstPensionsfonds())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_007", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_007", 0) {Checkbox = true});
                }

                _variablenListe.Add(new BT_DruckVarWert("KBA871_001", 0) {Checkbox = true});

                // AusgabeBA871_008 receives _beratungsAg as it is, possibly null, and alone
                // decides annex 008.
                if (AusgabeBA871_008(_beratungsAg))
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_008", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA871_008", 0) {Checkbox = true});
                }

                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);


                // AG_Unters closes the employer pages with place and date, the intermediary's
                // details and the two signature fields.
                _varianteErweitert = new BT_DruckInfoErweitert("AG_Unters");
                _varianteErweitert.VariantenNrInReport = 1017;
                _varianteErweitert.Abstand = BT_BausteinAbstand.VielMehr;


                _variablenListe = new List<BT_DruckVarWert>();
                // The employer consultation is passed as the second argument. The employee page
                // passes _beratung as the first argument and null as the second.
                _variablenListe.Add(new BT_DruckVarWert("Ort", LiefereBeratungsOrtUndDatum(null, _beratungsAg)));

                StringBuilder vermittlerName = new StringBuilder();
                // Only the first entry of Daten.GetVermittler() is printed. An empty list adds all
                // six intermediary fields empty and fillable in the else branch.
                List<BT_Partner> _vermittler = Daten.GetVermittler();
                BT_Partner _vermittler1 = null;
                if (_vermittler.Count > 0)
                {
                    _vermittler1 = _vermittler[0];
                }

                if (_vermittler1 != null)
                {
                    if (!string.IsNullOrEmpty(_vermittler1.EMail()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermMail", _vermittler1.EMail()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermMail", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }

                    if (!string.IsNullOrEmpty(_vermittler1.Telefon_geschaeftlich()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermTel", _vermittler1.Telefon_geschaeftlich()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermTel", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }


                    if (!String.IsNullOrEmpty(_vermittler1.PLZMitOrt()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermOrt", _vermittler1.PLZMitOrt()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermOrt", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }


                    if (!String.IsNullOrEmpty(_vermittler1.StrasseMitHausnummer()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermStr", _vermittler1.StrasseMitHausnummer()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermStr", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }

                    // The agent number is read from the first entry of Daten.Vermittler, a
                    // separate collection from the GetVermittler() list that supplies the other
                    // fields.
                    if (string.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().VermittlernummerVU))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermAgtNr", "") {FeldBreite = 800, FormularfeldBleiben = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermAgtNr", Daten.Vermittler.FirstOrDefault().VermittlernummerVU));
                    }

                    // Name and Namenszusatz3 are appended with no separator. Namenszusatz1 and
                    // Namenszusatz2 then follow, each after ", ", when not blank. For example,
                    // Name "M", Namenszusatz3 "X" and Namenszusatz1 "Y" give "MX, Y".
                    vermittlerName.Append(_vermittler1.Name);
                    vermittlerName.Append(_vermittler1.Namenszusatz3);

                    if (!string.IsNullOrWhiteSpace(_vermittler1.Namenszusatz1))
                    {
                        vermittlerName.Append(", ");
                        vermittlerName.Append(_vermittler1.Namenszusatz1);
                    }

                    if (!string.IsNullOrWhiteSpace(_vermittler1.Namenszusatz2))
                    {
                        vermittlerName.Append(", ");
                        vermittlerName.Append(_vermittler1.Namenszusatz2);
                    }

                    if (!string.IsNullOrWhiteSpace(vermittlerName.ToString()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermName", vermittlerName.ToString()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermName", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("VermMail", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermAgtNr", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermTel", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermOrt", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermStr", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermName", "") {FormularfeldBleiben = true, FeldBreite = 800});
                }

                // The signature fields carry no value, only a FeldQuickInfo text naming who signs.
                _variablenListe.Add(new BT_DruckVarWert("BA871_UnterschriftArbeitgeber") {FeldQuickInfo = "Kunde/Arbeitgeber"});
                _variablenListe.Add(new BT_DruckVarWert("BA871_UnterschriftBerater") {FeldQuickInfo = "Vermitter"});

                _varianteErweitert.VariablenListe = _variablenListe;
                _varianteErweitert.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_varianteErweitert);
            }
            else
            {
                // From here on, the recommendations come from _beratung. When it is null, every
                // recommendation-based field below takes its fallback.
                _empfehlungen = _beratung == null ? null : _beratung.Empfehlung;


                #region AN_DatAn
                // AN_DatAN opens the employee pages on a new page, with the personal data of _vp
                // and the further participants of _beratung.
                _variante = new BT_DruckInfo("AN_DatAN");
                _variante.VariantenNrInReport = 2;
                _variante.BausteinAufNeuerSeite = true;
                _variablenListe = new List<BT_DruckVarWert>();

                // When _vp is null, the else branch adds each personal text field empty and
                // fillable, and all gender and position checkboxes at 0.
                if (_vp != null)
                {
                    if (string.IsNullOrWhiteSpace(_vp.Name))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnName", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnName", _vp.Name));
                    }

                    if (string.IsNullOrWhiteSpace(_vp.Vorname))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnVorname", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnVorname", _vp.Vorname));
                    }

                    if (string.IsNullOrWhiteSpace(_vp.Titel))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnTitel", "") {FormularfeldBleiben = true, FeldBreite = 400});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnTitel", _vp.Titel));
                    }

                    // A known birth date prints as dd.MM.yyyy with literal dots, the same format
                    // as the founding date on the employer page.
                    if (_vp.Geburtsdatum_DateTime != null)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnGebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnGebdat", "") {FormularfeldBleiben = true, FeldBreite = 365});
                    }

                    // The marital status text comes from BT_EnumToString.Familienstand with true
                    // as second argument. A blank mapping gives a fillable field.
                    if (string.IsNullOrWhiteSpace(BT_EnumToString.Familienstand(_vp.Familienstand, true)))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnFamstand", "") {FormularfeldBleiben = true, FeldBreite = 365});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnFamstand", BT_EnumToString.Familienstand(_vp.Familienstand, true)));
                    }

                    // Only Maennlich_1 ticks KMaennlich; every other value, including an unset
                    // one, ticks KWeiblich.
                    if (_vp.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KMaennlich", 1) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KWeiblich", 0) {Checkbox = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KMaennlich", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KWeiblich", 1) {Checkbox = true});
                    }

                    // The four position checkboxes are added together, one at 1, only when
                    // StellungImBetrieb is one of the four listed values. A null Berufstaetigkeit,
                    // a null position or any other value adds none of them.
                    if (_vp.Berufstaetigkeit != null)
                    {
                        if (_vp.Berufstaetigkeit.StellungImBetrieb != null)
                        {
                            switch (_vp.Berufstaetigkeit.StellungImBetrieb)
                            {
                                case BT_ST_StellungImBetrieb.Angestellter:
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungArbeitnehmer", 1) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeteiligt", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeherrschenderGGF", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungBeherrschenderGGF", 0) {Checkbox = true});
                                    break;
                                case BT_ST_StellungImBetrieb.Gesellschafter__nicht_beteiligt:
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungArbeitnehmer", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeteiligt", 1) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeherrschenderGGF", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungBeherrschenderGGF", 0) {Checkbox = true});
                                    break;
                                case BT_ST_StellungImBetrieb.BeherrschenderGesellschafterGeschaeftsfuehrer:
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungArbeitnehmer", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeteiligt", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeherrschenderGGF", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungBeherrschenderGGF", 1) {Checkbox = true});
                                    break;
                                case BT_ST_StellungImBetrieb.NichtBeherrschenderGesellschafterGeschaeftsfuehrer:
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungArbeitnehmer", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeteiligt", 0) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeherrschenderGGF", 1) {Checkbox = true});
                                    _variablenListe.Add(new BT_DruckVarWert("KStellungBeherrschenderGGF", 0) {Checkbox = true});
                                    break;
                            }
                        }
                    }

                    if (_vp.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_vp.Berufstaetigkeit.Beruf))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnBeruf", _vp.Berufstaetigkeit.Beruf));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnBeruf", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }

                    // With a household record, the child count prints through ToString, so a count
                    // of 0 prints "0" rather than a fillable field.
                    if (_vp.Haushalt != null)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnAnzKind", _vp.Haushalt.AnzahlKinder.ToString()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnAnzKind", "") {FormularfeldBleiben = true, FeldBreite = 365});
                    }

                    // When the mapped nationality text contains "sonstige", the free text
                    // SonstigeStaatsangehoerigkeit is printed instead, or a fillable field when it
                    // is null. Otherwise the mapped text itself is printed.
                    if (string.IsNullOrWhiteSpace(_vp.Staatsangehoerigkeit.ToString()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnNation", "") {FeldBreite = 800, FormularfeldBleiben = true});
                    }
                    else if (BT_EnumToString.Staatsangehoerigkeit(_vp.Staatsangehoerigkeit).Contains("sonstige"))
                    {
                        if (_vp.SonstigeStaatsangehoerigkeit != null)
                        {
                            _variablenListe.Add(new BT_DruckVarWert("VnNation", _vp.SonstigeStaatsangehoerigkeit));
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("VnNation", "") {FeldBreite = 800, FormularfeldBleiben = true});
                        }
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnNation", BT_EnumToString.Staatsangehoerigkeit(_vp.Staatsangehoerigkeit)));
                    }

                    // The children's ages are free text from the household record and fall back to
                    // a fillable field.
                    if (_vp.Haushalt != null && !string.IsNullOrWhiteSpace(_vp.Haushalt.AlterDerKinder))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnAltKind", _vp.Haushalt.AlterDerKinder));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VnAltKind", "") {FormularfeldBleiben = true, FeldBreite = 365});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("VnName", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VnVorname", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VnTitel", "") {FormularfeldBleiben = true, FeldBreite = 400});
                    // With no insured person the birth date uses the same name VnGebdat as the
                    // filled case above.
                    _variablenListe.Add(new BT_DruckVarWert("VnGebdat", "") {FormularfeldBleiben = true, FeldBreite = 365});
                    _variablenListe.Add(new BT_DruckVarWert("VnFamstand", "") {FormularfeldBleiben = true, FeldBreite = 365});
                    _variablenListe.Add(new BT_DruckVarWert("VnNation", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VnBeruf", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    _variablenListe.Add(new BT_DruckVarWert("VnAnzKind", "") {FormularfeldBleiben = true, FeldBreite = 365});
                    _variablenListe.Add(new BT_DruckVarWert("VnAltKind", "") {FormularfeldBleiben = true, FeldBreite = 365});
                    _variablenListe.Add(new BT_DruckVarWert("KMaennlich", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWeiblich", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KStellungArbeitnehmer", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeteiligt", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KStellungNichtBeherrschenderGGF", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KStellungBeherrschenderGGF", 0) {Checkbox = true});
                }

                // tName is declared anew in this branch and filled from _beratung rather than
                // _beratungsAg.
                string tName = "";
                if (_beratung != null && _beratung.WeitereGespraechsTeilnehmer != null)
                {
                    foreach (var item in _beratung.WeitereGespraechsTeilnehmer)
                    {
                        BT_Partner p2 = Daten.GetPartner(item.PartnerID);

                        // Here the participant filter tests NamensString itself rather than Name.
                        // As on the employer page, found participants are added after a ", "
                        // separator once the text is non-empty.
                        if (p2 != null && !String.IsNullOrEmpty(p2.NamensString(true)))
                        {
                            if (tName.Length > 0)
                            {
                                tName = tName + ", ";
                            }
                            tName = tName + p2.NamensString(true);
                        }
                    }
                }

                if (string.IsNullOrWhiteSpace(tName))
                {
                    _variablenListe.Add(new BT_DruckVarWert("WeitereTN", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("WeitereTN", tName));
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);
                #endregion AN_DatAn

                #region AN_DatAG
                // AN_DatAG prints the employer's name together with the collective agreement and
                // the contractual binding.
                _variante = new BT_DruckInfo("AN_DatAG");
                _variante.VariantenNrInReport = 3;
                _variablenListe = new List<BT_DruckVarWert>();

                // Without an employer partner the company name stays fillable.
                if (_partner == null || string.IsNullOrWhiteSpace(_partner.GetNameLang()))
                {
                    _variablenListe.Add(new BT_DruckVarWert("FirmaName", "") {FeldBreite = 1670, FormularfeldBleiben = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("FirmaName", _partner.GetNameLang()));
                }

                // Company data are reloaded from _vp for this page, replacing the value derived
                // from the first employer of VersichertePerson at the start. Later blocks in this
                // branch do not read _unternehmensdaten.
                _unternehmensdaten = _vp.GetUnternehmensdaten();
                if (_unternehmensdaten != null)
                {
                    if (!string.IsNullOrWhiteSpace(_unternehmensdaten.TarifvertragName))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaTarifVertrag", _unternehmensdaten.TarifvertragName));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("FirmaTarifVertrag", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }

                    // ArbeitsvertraglicheBindung fills AGOrientierungArbeitsvertrag. Both texts
                    // fall back to wide fillable fields, also when there are no company data.
                    if (!string.IsNullOrWhiteSpace(_unternehmensdaten.ArbeitsvertraglicheBindung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AGOrientierungArbeitsvertrag", _unternehmensdaten.ArbeitsvertraglicheBindung));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("AGOrientierungArbeitsvertrag", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("FirmaTarifVertrag", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    _variablenListe.Add(new BT_DruckVarWert("AGOrientierungArbeitsvertrag", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);
                #endregion AN_DatAG

                #region AN_Anlass
                // AN_Anlass repeats the route, provision, commitment and tariff-type checkboxes
                // and the provider fields of AG_Ergeb, with the same field names and conditions,
                // followed by the further requirements.
                _variante = new BT_DruckInfo("AN_Anlass");
                _variante.VariantenNrInReport = 4;
                _variablenListe = new List<BT_DruckVarWert>();

                if (_hvProd.IstDirektversicherung() || _hvProd.IstLiquidationsversicherung() || _hvProd.IstVervielfaeltigung())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungDV", 1) {Checkbox = true});
                }
                else if (_hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungPK", 1) {Checkbox = true});
                }
                else if (_hvProd.IstPensionsfonds())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungPF", 1) {Checkbox = true});
                }
                else if (_hvProd.IstUnterstuetzungskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungUK", 1) {Checkbox = true});
                }
                else if (_hvProd.IstPensionszusage())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_DurchfuehrungPZ", 1) {Checkbox = true});
                }

                if (_hvProd.IstRententarif() || _hvProd.IstKapitalLebensversicherung())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_VersorgungAlter", 1) {Checkbox = true});
                }

                if (_hvProd.HatBoderR(_vp) || _elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_VersorgungBU", 1) {Checkbox = true});
                }

                if (_hvProd.IstRententarif() || _hvProd.IstIbu() || _hvProd.IstSbu() || _hvProd.IstSgu())
                {
                    if ((TarifEndung(_elProdHv, 1) == 5 || TarifEndung(_elProdHv, 1) == 6) && _hvProd.IstRententarif())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("K_VersorgungTod", 1) {Checkbox = true});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_VersorgungTod", 1) {Checkbox = true});
                }

                if (_hvProd.HatLeistungszusage())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_ZusageLZ", 1) {Checkbox = true});
                }

                if (_hvProd.HatBzml())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_ZusageBZML", 1) {Checkbox = true});
                }

                if (_hvProd.HatBolz())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_ZusageBLZ", 1) {Checkbox = true});
                }

                if (_hvProd.HatBoderR(_vp) || _elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_TarifBU", 1) {Checkbox = true});
                }

                if (_elProdHv.IstDoppelInvestOderInvestGarant())
                {
                    _variablenListe.Add(new BT_DruckVarWert("K_TarifOptimumDoppelInvest", 1) {Checkbox = true});
                }

                if (_elProdHv.IstKonzeptTarif() || _elProdHv.IstDaxRente() || _elProdHv.HatInvestBonus())
                {
                    if (_elProdHv.IstKonventionell())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("K_TarifInvestKonzept", 1) {Checkbox = true});
                    }
                }

                if (!_elProdHv.IstKonzeptTarif() && !_elProdHv.IstDaxRente() && !_elProdHv.HatInvestBonus())
                {
                    if (_elProdHv.IstKonventionell())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("K_TarifKonventionell", 1) {Checkbox = true});
                    }
                }


                if (_hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("Anbieter1", "NÜRNBERGER Pensionskasse AG"));
                }
                else if (_hvProd.IstUnterstuetzungskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("Anbieter1", "NÜRNBERGER überbetriebliche Versorgungskasse e. V."));
                }
                else
                {
                    if (_hvProd.IstNbl())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Anbieter1", "NÜRNBERGER Beamten Lebensversicherung AG"));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Anbieter1", "NÜRNBERGER Lebensversicherung AG"));
                    }
                }

                _variablenListe.Add(new BT_DruckVarWert("Anbieter2", "") {FormularfeldBleiben = true, FeldBreite = 1070});

                // The further-requirements text comes from the employer consultation _beratungsAg,
                // even on this employee page. Its first Weitere wish fills weitereVorgaben1.
                if (_beratungsAg != null)
                {
                    BT_Wunsch wunsch = _beratungsAg.Wunsch.Where(x => x.ArtId == BT_ST_Wunsch.Weitere).FirstOrDefault();
                    if (wunsch != null && !string.IsNullOrWhiteSpace(wunsch.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("weitereVorgaben1", wunsch.Beschreibung));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("weitereVorgaben1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("weitereVorgaben1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variablenListe.Add(new BT_DruckVarWert("weitereVorgaben2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variablenListe.Add(new BT_DruckVarWert("weitereVorgaben3", "") {FormularfeldBleiben = true, FeldBreite = 1670});

                _variante.VariablenListe = _variablenListe;
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Anlass

                #region AN_Sachku
                // AN_Sachku records the employee's prior knowledge and the information used.
                _variante = new BT_DruckInfo("AN_Sachku");
                _variante.VariantenNrInReport = 5;
                _variablenListe = new List<BT_DruckVarWert>();
                // The list is attached before filling, as in AG_Anlass, so the Adds below reach
                // the block.
                _variante.VariablenListe = _variablenListe;
                if (_beratung != null && _beratung.BeratungVorkenntnisKunde != null)
                {
                    BT_BeratungVorkenntnisKunde vorkenntnisKunde = _beratung.BeratungVorkenntnisKunde;

                    // Each of the three questions has three states: true adds 1, false adds 0, and
                    // null adds nothing for that question. This differs from AG_Anlass, where null
                    // gives a fillable field.
                    if (vorkenntnisKunde.BenoetigtUmfassendeBeratung == true)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage1_ja", 1) { Checkbox = true });
                    } else if (vorkenntnisKunde.BenoetigtUmfassendeBeratung == false)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage1_ja", 0) { Checkbox = true });
                    }

                    if(vorkenntnisKunde.VertrautAufgrundBeruf == true)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 1) { Checkbox = true });
                    } else if (vorkenntnisKunde.VertrautAufgrundBeruf == false)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) { Checkbox = true });
                    }
                    

                    if(vorkenntnisKunde.DurchSpezialistenAufgeklaert == true)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage3_ja", 1) { Checkbox = true });
                    } else if(vorkenntnisKunde.DurchSpezialistenAufgeklaert == false)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_Frage3_ja", 0) { Checkbox = true });
                    }


                    // The information used prints into A015_V3, or falls back to a fillable field
                    // named BBogen_A015_V3_AN.
                    if (!string.IsNullOrWhiteSpace(vorkenntnisKunde.VerwendeteInformation))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_V3", vorkenntnisKunde.VerwendeteInformation));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("A015_V3", "") { FormularfeldBleiben = true, FeldBreite= 1610, FeldName = "BBogen_A015_V3_AN" });
                    }
                } else
                {
                    // Without a consultation or a prior-knowledge record, the block adds fillable
                    // A015_V1, A015_V2 and A015_V3, plus fillable Frage1 and Frage2 with _AN field
                    // names. A015_Frage3_ja is not added in this case.
                    _variablenListe.Add(new BT_DruckVarWert("A015_V1", "") { FormularfeldBleiben = true, FeldBreite = 1220 });
                    _variablenListe.Add(new BT_DruckVarWert("A015_V2", "") { FormularfeldBleiben = true, FeldBreite = 370 });
                    _variablenListe.Add(new BT_DruckVarWert("A015_V3", "") { FormularfeldBleiben = true, FeldBreite = 1610, FeldName = "BBogen_A015_V3_AN" });
                    _variablenListe.Add(new BT_DruckVarWert("A015_Frage1_ja", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BBogen_A015_Frage1_ja_AN" });
                    _variablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BBogen_A015_Frage2_ja_AN" });
                }
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Sachku

                #region AN_Bedarf
                // AN_Bedarf states how the needs analysis was handled.
                _variante = new BT_DruckInfo("AN_Bedarf");
                _variante.VariantenNrInReport = 6;
                _variablenListe = new List<BT_DruckVarWert>();

                // The cases are tested in priority order: not wanted, carried out separately,
                // carried out through the insurance check, wanted per
                // IstBedarfanalyseGewuenscht(_vp), and otherwise unknown. Every known case writes
                // all four boxes with exactly one at 1, and the unknown case writes four fillable
                // zeros.
                if (AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.NichtGewuenscht == true)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNachfolgend", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNichtGewuenscht", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseSeparatDurchgefuehrt", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseVersicherungsCheck", 0) {Checkbox = true});
                    // The justification text BedarfsanalyseBegruendung is printed only in the
                    // not-wanted and wanted cases. The other cases leave BedarfText fillable.
                    if (string.IsNullOrWhiteSpace(AnalysePartnerDatenKunde.BedarfsanalyseBegruendung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("BedarfText", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("BedarfText", AnalysePartnerDatenKunde.BedarfsanalyseBegruendung));
                    }
                }
                else if (AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.SeparatDurchgefuehrt == true)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNachfolgend", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNichtGewuenscht", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseSeparatDurchgefuehrt", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseVersicherungsCheck", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("BedarfText", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                }
                else if (AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck == true)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNachfolgend", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNichtGewuenscht", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseSeparatDurchgefuehrt", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseVersicherungsCheck", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("BedarfText", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                }
                else if (BT_BedarfsanalyseAuswahlInfo.IstBedarfanalyseGewuenscht(_vp))
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNachfolgend", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNichtGewuenscht", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseSeparatDurchgefuehrt", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseVersicherungsCheck", 0) {Checkbox = true});
                    if (string.IsNullOrWhiteSpace(AnalysePartnerDatenKunde.BedarfsanalyseBegruendung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("BedarfText", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("BedarfText", AnalysePartnerDatenKunde.BedarfsanalyseBegruendung));
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNachfolgend", 0) {Checkbox = true, FormularfeldBleiben = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseNichtGewuenscht", 0) {Checkbox = true, FormularfeldBleiben = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseSeparatDurchgefuehrt", 0) {Checkbox = true, FormularfeldBleiben = true});
                    _variablenListe.Add(new BT_DruckVarWert("KBAnalyseVersicherungsCheck", 0) {Checkbox = true, FormularfeldBleiben = true});
                    _variablenListe.Add(new BT_DruckVarWert("BedarfText", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                }

                // BedarfText2 is added empty and fillable in every case, as a second writing line.
                _variablenListe.Add(new BT_DruckVarWert("BedarfText2", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                _variante.FussBaustein = _fussBaustein;
                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);
                #endregion AN_Bedarf

                #region AN_Wunsch
                // AN_Wunsch derives the employee's wishes from product features alone; no recorded
                // wish is read.
                _variante = new BT_DruckInfo("AN_Wunsch");
                _variante.VariantenNrInReport = 7;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variablenListe = new List<BT_DruckVarWert>();

                // Unlike AG_Wunsch, both the return box and the conservative box are written, one
                // at 1 and one at 0.
                if (_elProdHv.HatInvestBonus() || _elProdHv.IstFondsgebunden() || _elProdHv.IstDaxRente() || _elProdHv.IstKonzeptTarif())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeRendite", 1) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeKonservativ", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeRendite", 0) {Checkbox = true});
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeKonservativ", 1) {Checkbox = true});
                }


                // KWunschKundeAlter and KWunschKundeKapital both follow IstRententarif of the
                // elementary product, so they are ticked together or not at all.
                if (_elProdHv.IstRententarif())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeAlter", 1) {Checkbox = true});
                }

                if (_elProdHv.IstRententarif())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeKapital", 1) {Checkbox = true});
                }

                if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _hvProd.HatBoderR(_vp) || _elProdHv.IstSgu())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeBU", 1) {Checkbox = true});
                }

                // The death wish needs the Risiko or Hinterbliebenenorientierte_Leistungen
                // attribute. Unlike AG_Wunsch, IstNCR and IstN are not tested.
                if (_elProdHv.Produktattribut.Contains(BT_ST_Produktattribut.Risiko) || _elProdHv.Produktattribut.Contains(BT_ST_Produktattribut.Hinterbliebenenorientierte_Leistungen))
                {
                    _variablenListe.Add(new BT_DruckVarWert("KWunschKundeTod", 1) {Checkbox = true});
                }

                _variante.VariablenListe = _variablenListe;
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Wunsch

                #region AN_Ergeb
                // AN_Ergeb prints the advised product as text (benefits, provider, route and
                // commitment type) plus the Dynamik and ComfortBU boxes.
                _variante = new BT_DruckInfo("AN_Ergeb");
                _variante.VariantenNrInReport = 8;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variablenListe = new List<BT_DruckVarWert>();

                #region Beitragsbefreiung
                // The Rente text starts from GetWerbename(_hvProd, true, true) and appends labels
                // for the contribution waiver and the BU pension, with HatBaz picking the wording.
                // For example, with HatBaz, a waiver and a BU pension, the text ends in ",
                // Beitragsbefreiung bei Erwerbsausfall, Erwerbsausfall-Rente".
                string rente = GetWerbename(_hvProd, true, true);

                if (_hvProd.HatBaz())
                {
                    // Either waiver variant, Bp or B, adds the waiver label, and adds it only
                    // once.
                    if (_hvProd.GetBeitragsbefreiungBp(_vp) != null || _hvProd.GetBeitragsbefreiungB(_vp) != null)
                    {
                        rente = rente + ", Beitragsbefreiung bei Erwerbsausfall";
                    }

                    if (_hvProd.HatBuzRente(_vp))
                    {
                        rente = rente + ", Erwerbsausfall-Rente";
                    }
                }
                else
                {
                    if (_hvProd.GetBeitragsbefreiungBp(_vp) != null || _hvProd.GetBeitragsbefreiungB(_vp) != null)
                    {
                        rente = rente + ", BU-Beitragsbefreiung (Comfort-Schutz)";
                    }

                    if (_hvProd.HatBuzRente(_vp))
                    {
                        rente = rente + ", BU-Rente (Comfort-Schutz)";
                    }
                }
                // The Rente text is added in every case, even when it holds only the GetWerbename
                // part.
                _variablenListe.Add(new BT_DruckVarWert("Rente", rente));
                #endregion Beitragsbefreiung

                // This is the same provider choice as in AG_Ergeb, but the value goes into the
                // field Anbieter instead of Anbieter1.
                if (_hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("Anbieter", "NÜRNBERGER Pensionskasse AG"));
                }
                else if (_hvProd.IstUnterstuetzungskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("Anbieter", "NÜRNBERGER überbetriebliche Versorgungskasse e. V."));
                }
                else
                {
                    if (_hvProd.IstNbl())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Anbieter", "NÜRNBERGER Beamten Lebensversicherung AG"));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Anbieter", "NÜRNBERGER Lebensversicherung AG"));
                    }
                }

                // Route and commitment type print as text in every case, from
                // BT_EnumToString.Durchfuehrungsweg and m_lebenDruck.LiefereVariableBT000_100_A15.
                _variablenListe.Add(new BT_DruckVarWert("Durchfuehrungsweg", BT_EnumToString.Durchfuehrungsweg(_hvProd.GetDurchfuehrungsweg())));
                _variablenListe.Add(new BT_DruckVarWert("Zusageart", m_lebenDruck.LiefereVariableBT000_100_A15(_hvProd)));

                // Dynamik and ComfortBU are written as 1 or 0 here, using the same conditions as
                // the ticked-only boxes in AG_Ergeb.
                if (_elProdHv.HatDynamik())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBeratungDynamik", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBeratungDynamik", 0) {Checkbox = true});
                }

                if (_hvProd.HatBuzC(_vp) || _elProdHv.IstComfortBU())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBeratungComfortBU", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBeratungComfortBU", 0) {Checkbox = true});
                }

                _variante.VariablenListe = _variablenListe;
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Ergeb

                #region AN_Grund1
                // AN_Grund1 sets no variables; only its spacing and footer are configured.
                _variante = new BT_DruckInfo("AN_Grund1");
                _variante.VariantenNrInReport = 10;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Grund1

                #region AN_Grund2
                _variante = new BT_DruckInfo("AN_Grund2");
                _variante.VariantenNrInReport = 11;
                _variante.Abstand = BT_BausteinAbstand.Kurz;
                // The list is taken from the block, as in AG_Entsc1, so the Adds below need no
                // assignment back.
                _variablenListe = _variante.VariablenListe;

                // KGrundKapital is ticked when exactly one recommendation holds the agreed
                // Kunde_moechte_keine_stabilen_und_gesicherten_Renten reason, and otherwise when
                // the main product is a pension tariff. It is never added at 0.
                IEnumerable<BT_Empfehlung> empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_moechte_keine_stabilen_und_gesicherten_Renten) != null && _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_moechte_keine_stabilen_und_gesicherten_Renten).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KGrundKapital", 1) {Checkbox = true});
                }
                else
                {
                    if (_hvProd.IstRententarif())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KGrundKapital", 1) {Checkbox = true});
                    }
                }


                // KGrundBU follows the same pattern. It is ticked for exactly one agreed
                // BU-refusal reason, and otherwise when HatBuzC(_vp) holds for the main product or
                // IstComfortBU holds for the elementary product.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_lehnt_Zusatz_BU_ab_und_vertraut_auf_die_Evrador) != null && _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_lehnt_Zusatz_BU_ab_und_vertraut_auf_die_Evrador).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KGrundBU", 1) {Checkbox = true});
                }
                else
                {
                    if (_hvProd.HatBuzC(_vp) || _elProdHv.IstComfortBU())
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KGrundBU", 1) {Checkbox = true});
                    }
                }

                // KGrundFondsguthaben depends only on whether _elProdHv is a
                // BT_ArbeitskraftAbsicherung at run time.
                if (_elProdHv is BT_ArbeitskraftAbsicherung)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KGrundFondsguthaben", 1) {Checkbox = true});
                }

                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Grund2

                #region AN_Grund3
                _variante = new BT_DruckInfo("AN_Grund3");
                _variante.VariantenNrInReport = 12;

                _variante.Abstand = BT_BausteinAbstand.Kurz;

                _variablenListe = new List<BT_DruckVarWert>();


                // Empfohlen1 and Empfohlen2 come from Variable_01 and Variable_02 and need exactly
                // one recommendation holding the reason. For example, two recommendations with
                // Variable_01 leave Empfohlen1 fillable. Empfohlen3 is added empty and fillable in
                // every case.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_01) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_01);
                    if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Empfohlen1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Empfohlen1", g.Beschreibung));
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("Empfohlen1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }


                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_02) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_02);
                    if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Empfohlen2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Empfohlen2", g.Beschreibung));
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("Empfohlen2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variablenListe.Add(new BT_DruckVarWert("Empfohlen3", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variante.FussBaustein = _fussBaustein;
                _variante.VariablenListe = _variablenListe;
                m_variantenListe.Add(_variante);
                #endregion AN_Grund3

                #region AN_Grund4
                // AN_Grund4, like AN_Grund1, carries no variables.
                _variante = new BT_DruckInfo("AN_Grund4");
                _variante.VariantenNrInReport = 13;
                _variante.Abstand = BT_BausteinAbstand.Kurz;
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Grund4

                #region AN_Beson1
                _variante = new BT_DruckInfo("AN_Beson1");
                _variante.VariantenNrInReport = 50;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;

                _variablenListe = _variante.VariablenListe;

                // Each KANPkt8 box is added only at 1, when exactly one recommendation holds the
                // agreed explanation. Boxes that do not apply are absent from the list.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Werbungskosten_erlaeutert) != null && _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Werbungskosten_erlaeutert).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt8e", 1) {Checkbox = true});
                }

                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Kunden_duerfen_staatliche_Beitragszulage_erhalten) != null && _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Kunden_duerfen_staatliche_Beitragszulage_erhalten).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt8f", 1) {Checkbox = true});
                }

                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Hinweis_Steuerfreiheit_bei_Anlage_Nachgelagerte_Besteuerung) != null && _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Hinweis_Steuerfreiheit_bei_Anlage_Nachgelagerte_Besteuerung).Zustimmung == true);
                // KANPkt8g also ticks for fund-linked products, IstDaxRente or concept tariffs
                // when no explanation was recorded.
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt8g", 1) {Checkbox = true});
                }
                else if (_elProdHv.IstFondsgebunden() || _elProdHv.IstDaxRente() || _elProdHv.IstKonzeptTarif())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt8g", 1) {Checkbox = true});
                }

                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Hinweis_Steuerfreiheit_bei_Auszahlung_Nachgelagerte_Besteuerung) != null && _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Hinweis_Steuerfreiheit_bei_Auszahlung_Nachgelagerte_Besteuerung).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt8h", 1) {Checkbox = true});
                }

                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Hinweis_bei_nicht_vorhandenem_Dynamik_Baustein_wirtschaftliche_Nachteile_inflationsanpassung) != null && _p.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.Hinweis_bei_nicht_vorhandenem_Dynamik_Baustein_wirtschaftliche_Nachteile_inflationsanpassung).Zustimmung == true);
                // KANPkt8i also ticks whenever the elementary product has no Dynamik.
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt8i", 1) {Checkbox = true});
                }
                else
                {
                    if (_elProdHv.HatDynamik() == false)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KANPkt8i", 1) {Checkbox = true});
                    }
                }

                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Beson1

                #region AN_Beson2
                _variante = new BT_DruckInfo("AN_Beson2");
                _variante.VariantenNrInReport = 51;
                _variante.Abstand = BT_BausteinAbstand.Kurz;
                _variablenListe = _variante.VariablenListe;

                // Besprochen1 comes from Variable_00 under the same exactly-one rule. Besprochen2
                // and Besprochen3 are added empty and fillable in every case.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_00) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Variable_00);
                    if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Besprochen1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Besprochen1", g.Beschreibung));
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("Besprochen1", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variablenListe.Add(new BT_DruckVarWert("Besprochen2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variablenListe.Add(new BT_DruckVarWert("Besprochen3", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Beson2

                #region AN_Ergaen
                // AN_Ergaen notes whether an existing insurance is to end.
                _variante = new BT_DruckInfo("AN_Ergaen");
                _variante.VariantenNrInReport = 60;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variablenListe = _variante.VariablenListe;
                // KANBA870_007 is ticked when the ending record exists and
                // SollVersicherungWeiterbestehen is not true, so false and null both tick it.
                // Without the record nothing is added.
                if (_beratung != null && _beratung.BeratungBeendigungVersicherung != null)
                {
                    if (_beratung.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen != true)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KANBA870_007", 1) {Checkbox = true});
                    }
                }

                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Ergaen

                #region AN_Entsc1
                // AN_Entsc1 records the employee's decision from the reasons stored in _beratung;
                // its list comes from the block itself.
                _variante = new BT_DruckInfo("AN_Entsc1");
                _variante.VariantenNrInReport = 70;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variablenListe = _variante.VariablenListe;

                // _gegenKunde marks acceptance and later ticks KKundenentscheidungFuer. _vonKunde
                // marks any contra reason or filled decision text and later ticks
                // KKundenentscheidungGegen.
                bool _vonKunde = false;
                bool _gegenKunde = false;
                // As on the employer page, the acceptance flag needs the reason with
                // Zustimmung == true.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_hat_die_Empfehlung_akzeptiert) != null && _p.GetGrundProAusEmpfehlung(BT_ST_GrundPro.Kunde_hat_die_Empfehlung_akzeptiert).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _gegenKunde = true;
                }

                // The contra boxes have the same three outcomes as on the employer page: 1 for
                // exactly one agreeing recommendation, a plain 0 after acceptance, and a fillable
                // 0 otherwise.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_ueberlaesst_Empfehlung) != null && _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_ueberlaesst_Empfehlung).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9a", 1) {Checkbox = true});
                    _vonKunde = true;
                }
                else if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9a", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9a", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                // KANPkt9b reads Kunde_lehnt_Entgeltumwandlung_ab here, while the employer page
                // fills the same field name from Kunde_lehnt_Empfehlung_ab.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_lehnt_Entgeltumwandlung_ab) != null && _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_lehnt_Entgeltumwandlung_ab).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9b", 1) {Checkbox = true});
                    _vonKunde = true;
                }
                else if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9b", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9b", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Die_Kunden_ueberzeugt_abzuwarten) != null && _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Die_Kunden_ueberzeugt_abzuwarten).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9c", 1) {Checkbox = true});
                    _vonKunde = true;
                }
                else if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9c", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANPkt9c", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_lehnt_Rente_ab) != null && _p.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Kunde_lehnt_Rente_ab).Zustimmung == true);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANEntscheidungGegenRente", 1) {Checkbox = true});
                    _vonKunde = true;
                }
                else if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANEntscheidungGegenRente", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANEntscheidungGegenRente", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANEntscheidungGegenRente", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KANEntscheidungGegenRente", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                // Entscheidung1 reads Rat_von_Vermittler_angenommen here, rather than the
                // acceptance reason used on the employer page. A present reason with blank text
                // stays fillable, and acceptance gives a plain empty field only when the reason is
                // absent.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_angenommen) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_angenommen);
                    if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", g.Beschreibung));
                        _vonKunde = true;
                    }
                }
                else if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", ""));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("Entscheidung1", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                }

                // Entscheidung2 and Entscheidung3 use the same reasons and the same rules as on
                // the employer page.
                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_angenommen_Paragraph7_Absatz7_Verordnung) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_angenommen_Paragraph7_Absatz7_Verordnung);
                    if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung2", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung2", g.Beschreibung));
                        _vonKunde = true;
                    }
                }
                else if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("Entscheidung2", ""));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("Entscheidung2", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                }

                empfehlung = _beratung == null ? null : _beratung.Empfehlung.Where(_p => _p.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_abgelehnt_Par7Abs7VVG) != null);
                if (empfehlung != null && empfehlung.Count() == 1)
                {
                    BT_Grund g = empfehlung.FirstOrDefault().GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Rat_von_Vermittler_abgelehnt_Par7Abs7VVG);
                    if (string.IsNullOrWhiteSpace(g.Beschreibung))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung3", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("Entscheidung3", g.Beschreibung));
                        _vonKunde = true;
                    }
                }
                else if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("Entscheidung3", ""));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("Entscheidung3", "") {FormularfeldBleiben = true, FeldBreite = 1610});
                }


                // As on the employer page, the acceptance flag and the contra flag decide the two
                // boxes separately, so both can be 1. With neither flag set, both boxes are
                // fillable zeros.
                if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungFuer", 1) {Checkbox = true});
                }
                else if (_vonKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungFuer", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungFuer", 0) {Checkbox = true, FormularfeldBleiben = true});
                }

                if (_vonKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungGegen", 1) {Checkbox = true});
                }
                else if (_gegenKunde)
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungGegen", 0) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KKundenentscheidungGegen", 0) {Checkbox = true, FormularfeldBleiben = true});
                }



                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Entsc1

                #region AN_Hinwei
                // AN_Hinwei prints the intermediary's notes. HinwVerm2 is added empty and fillable
                // in every case.
                _variante = new BT_DruckInfo("AN_Hinwei");
                _variante.VariantenNrInReport = 80;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variablenListe = _variante.VariablenListe;
                if (_beratung != null && !string.IsNullOrWhiteSpace(_beratung.Hinweise))
                {
                    _variablenListe.Add(new BT_DruckVarWert("HinwVerm", _beratung.Hinweise));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("HinwVerm", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                }

                _variablenListe.Add(new BT_DruckVarWert("HinwVerm2", "") {FormularfeldBleiben = true, FeldBreite = 1670});
                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Hinwei

                #region AN_OrtDau
                _variante = new BT_DruckInfo("AN_OrtDau");
                _variante.VariantenNrInReport = 81;
                _variante.Abstand = BT_BausteinAbstand.Mehr;
                _variablenListe = _variante.VariablenListe;
                // The time span is built exactly as in AG_OrtDau, from the times stored in
                // _beratung, and goes into the field Dauer.
                StringBuilder gespraechDauer = new StringBuilder();
                if (_beratung != null)
                {
                    if (_beratung.GespraechBeginn_DateTime != null)
                    {
                        gespraechDauer.Append(_beratung.GespraechBeginn_DateTime.Value.ToString("HH:mm"));
                    }

                    if (!string.IsNullOrEmpty(gespraechDauer.ToString()))
                    {
                        gespraechDauer.Append(" - ");
                    }

                    if (_beratung.GespraechEnde_DateTime != null)
                    {
                        gespraechDauer.Append(_beratung.GespraechEnde_DateTime.Value.ToString("HH:mm"));
                    }
                }

                if (string.IsNullOrWhiteSpace(gespraechDauer.ToString()))
                {
                    _variablenListe.Add(new BT_DruckVarWert("Dauer", "") {FormularfeldBleiben = true, FeldBreite = 1070});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("Dauer", gespraechDauer.ToString()));
                }

                // The place boxes match the substrings "Vermittler", "SchluesselBeimKunden",
                // "Arbeitnehmer" and "Freie", in this order. "Freie" writes all three boxes at 0,
                // and a selection that matches none adds no box.
                if (_beratung != null && !string.IsNullOrWhiteSpace(_beratung.OrtDerBeratungAuswahl))
                {
                    if (_beratung.OrtDerBeratungAuswahl.Contains("Vermittler"))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechVermittler", 1) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitgeber", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitnehmer", 0) {Checkbox = true});
                    }
                    else if (_beratung.OrtDerBeratungAuswahl.Contains("SchluesselBeimKunden"))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechVermittler", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitgeber", 1) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitnehmer", 0) {Checkbox = true});
                    }
                    else if (_beratung.OrtDerBeratungAuswahl.Contains("Arbeitnehmer"))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechVermittler", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitgeber", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitnehmer", 1) {Checkbox = true});
                    }
                    else if (_beratung.OrtDerBeratungAuswahl.Contains("Freie"))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechVermittler", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitgeber", 0) {Checkbox = true});
                        _variablenListe.Add(new BT_DruckVarWert("KOrtGespraechArbeitnehmer", 0) {Checkbox = true});
                    }
                }

                // Unlike the employer page, the free text OrtGespraech is decided independently of
                // the selection, so it can appear together with a ticked place box.
                if (_beratung != null && !string.IsNullOrWhiteSpace(_beratung.OrtDerBeratung))
                {
                    _variablenListe.Add(new BT_DruckVarWert("OrtGespraech", _beratung.OrtDerBeratung));
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("OrtGespraech", "") {FormularfeldBleiben = true, FeldBreite = 1070});
                }

                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_OrtDau

                #region AN_Anlage
                // AN_Anlage ticks the annexes handed to the employee; each KBA870 box is written
                // as 1 or 0.
                _variante = new BT_DruckInfo("AN_Anlage");
                _variante.VariantenNrInReport = 85;
                _variante.Abstand = BT_BausteinAbstand.VielMehr;
                _variablenListe = _variante.VariablenListe;

                // Annex 001 follows IstBedarfanalyseGewuenscht(_vp) alone, not the not-wanted or
                // separate-analysis flags tested in AN_Bedarf.
                if (BT_BedarfsanalyseAuswahlInfo.IstBedarfanalyseGewuenscht(_vp))
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_001", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_001", 0) {Checkbox = true});
                }

                if (_hvProd.IstDirektversicherung())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_002", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_002", 0) {Checkbox = true});
                }

                if (_hvProd.IstPensionskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_003", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_003", 0) {Checkbox = true});
                }

                if (_hvProd.IstUnterstuetzungskasse())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_004", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_004", 0) {Checkbox = true});
                }

                if (_hvProd.IstPensionszusage())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_005", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_005", 0) {Checkbox = true});
                }

                if (_hvProd.IstPensionsfonds())
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_006", 1) {Checkbox = true});
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_006", 0) {Checkbox = true});
                }

                // Annex 007 uses the same rule as KANBA870_007 in AN_Ergaen, but is written at 0
                // when it does not apply, including when there is no ending record.
                if (_beratung != null && _beratung.BeratungBeendigungVersicherung != null)
                {
                    if (_beratung.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen != true)
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KBA870_007", 1) {Checkbox = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("KBA870_007", 0) {Checkbox = true});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("KBA870_007", 0) {Checkbox = true});
                }

                _variante.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_variante);
                #endregion AN_Anlage

                #region AN_Unters
                // AN_Unters mirrors AG_Unters with the employee's signature field and the same
                // intermediary fields and fallbacks.
                _varianteErweitert = new BT_DruckInfoErweitert("AN_Unters");

                _varianteErweitert.VariantenNrInReport = 90;
                _varianteErweitert.Abstand = BT_BausteinAbstand.VielMehr;


                _variablenListe = new List<BT_DruckVarWert>();
                // The employee consultation is passed as the first argument and null as the
                // second, the reverse of AG_Unters.
                _variablenListe.Add(new BT_DruckVarWert("Ort", LiefereBeratungsOrtUndDatum(_beratung, null)));
                StringBuilder vermittlerName = new StringBuilder();
                List<BT_Partner> _vermittler = Daten.GetVermittler();
                BT_Partner _vermittler1 = null;
                if (_vermittler.Count > 0)
                {
                    _vermittler1 = _vermittler[0];
                }

                // This is the same fallback as in AG_Unters: an empty GetVermittler() list adds
                // all six intermediary fields empty and fillable.
                if (_vermittler1 != null)
                {
                    if (!string.IsNullOrEmpty(_vermittler1.EMail()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermMail", _vermittler1.EMail()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermMail", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }

                    if (!string.IsNullOrEmpty(_vermittler1.Telefon_geschaeftlich()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermTel", _vermittler1.Telefon_geschaeftlich()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermTel", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }

                    if (!String.IsNullOrEmpty(_vermittler1.PLZMitOrt()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermOrt", _vermittler1.PLZMitOrt()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermOrt", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }

                    if (!String.IsNullOrEmpty(_vermittler1.StrasseMitHausnummer()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermStr", _vermittler1.StrasseMitHausnummer()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermStr", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }

                    // As on the employer page, the agent number comes from the first entry of
                    // Daten.Vermittler, not from _vermittler1.
                    if (string.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().VermittlernummerVU))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermAgtNr", "") {FeldBreite = 800, FormularfeldBleiben = true});
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermAgtNr", Daten.Vermittler.FirstOrDefault().VermittlernummerVU));
                    }

                    // The name is built as in AG_Unters: Name directly followed by Namenszusatz3,
                    // then Namenszusatz1 and Namenszusatz2 each after ", " when not blank.
                    vermittlerName.Append(_vermittler1.Name);
                    vermittlerName.Append(_vermittler1.Namenszusatz3);

                    if (!string.IsNullOrWhiteSpace(_vermittler1.Namenszusatz1))
                    {
                        vermittlerName.Append(", ");
                        vermittlerName.Append(_vermittler1.Namenszusatz1);
                    }

                    if (!string.IsNullOrWhiteSpace(_vermittler1.Namenszusatz2))
                    {
                        vermittlerName.Append(", ");
                        vermittlerName.Append(_vermittler1.Namenszusatz2);
                    }

                    if (!string.IsNullOrWhiteSpace(vermittlerName.ToString()))
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermName", vermittlerName.ToString()));
                    }
                    else
                    {
                        _variablenListe.Add(new BT_DruckVarWert("VermName", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    }
                }
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("VermMail", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermAgtNr", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermTel", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermOrt", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermStr", "") {FormularfeldBleiben = true, FeldBreite = 800});
                    _variablenListe.Add(new BT_DruckVarWert("VermName", "") {FormularfeldBleiben = true, FeldBreite = 800});
                }


                // As in AG_Unters, the signature fields carry no value, only a FeldQuickInfo text
                // naming who signs.
                _variablenListe.Add(new BT_DruckVarWert("BA870_UnterschriftArbeitnehmer") {FeldQuickInfo = "Kunde/Arbeitnehmer"});
                _variablenListe.Add(new BT_DruckVarWert("BA870_UnterschriftBerater") {FeldQuickInfo = "Vermittler"});


                _varianteErweitert.VariablenListe = _variablenListe;
                _varianteErweitert.FussBaustein = _fussBaustein;
                m_variantenListe.Add(_varianteErweitert);
                #endregion AN_Unters
            }
        }


    }
}
