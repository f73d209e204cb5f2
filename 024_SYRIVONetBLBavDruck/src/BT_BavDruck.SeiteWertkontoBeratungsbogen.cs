/*
 * Assembles the print blocks of a value-account consultation form and appends them in order to
 * m_variantenListe. The first requested document ID picks one of two variants. The employer
 * variant gets company, staff, existing-account, wishes, tariff and explanation groups, plus a
 * date block. Every other ID gets a single explanation group and, when the ID is the employee one,
 * a statutory block. Data comes from the employer partner record, its company data and two
 * consultation objects. A missing value becomes an empty variable flagged FormularfeldBleiben with
 * a width, and "TabDaten" elements gather row-deletion calls before they are attached to their
 * group.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using SYRIVO.Net.BL.BasisDruck;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Reads the inherited state Kunde, VersichertePerson, Daten, _vp and _hvProd, and only
        /// appends to m_variantenListe. It returns nothing, so the order of the Add calls and
        /// m_lebenDruck calls below is the order in which blocks end up in the list. Moving a call
        /// moves its block relative to the others.
        /// </summary>
        private void SeiteWertkontoBeratungsbogen()
        {

            // The first employer found via TAA for the customer's partner ID, or null if there is
            // none. Only the company address and contact section tests it for null. The company
            // data below comes from a separate lookup, so either one can be present without the
            // other.
            SYRIVO.Net.DM.Bipro.Partner.BT_Partner         _arbeitgeberAntrag           = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
            // The employer is looked up again, this time by the insured person's partner ID, to
            // get the company data from the consultation. If no employer is found, the company
            // data stays null.
            var _arbeitgeberBeratungPartner = Daten.GetArbeitgeber(VersichertePerson.PartnerID).FirstOrDefault();
            // Company data is only fetched when a partner was found. A null here makes the
            // tariff-binding field a placeholder, leaves both counts placeholders in the staff
            // group, and drops the works-council and minimum-wage checkbox variables entirely.
            SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Unternehmensdaten _arbeitgeberBeratung         = (_arbeitgeberBeratungPartner == null) ? null : _arbeitgeberBeratungPartner.GetUnternehmensdaten();
            // OfType also yields derived types, so the explicit "is" test keeps the employer
            // value-account consultation out of this variable. Beratung is therefore a different
            // entry, or null. It feeds the statutory block, the non-employer explanation group and
            // the signature block.
            SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung           Beratung                     = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung>().FirstOrDefault(x => !(x is SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeberWertkonto));
            // The first employer value-account consultation, or null. Nearly every employer group
            // below tests it for null before reading from it. A null therefore yields unchecked or
            // empty groups rather than an exception in those places.
            SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeberWertkonto BeratungArbeitber            = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeberWertkonto>().FirstOrDefault();
            // Starts out as the recommendations of the employer consultation and is used by the
            // employer explanation group. The non-employer branch overwrites it with the
            // recommendations of Beratung before using it.
            SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Empfehlung> Empfehlung                  = (BeratungArbeitber == null) ? null : BeratungArbeitber.Empfehlung;
            /*########   Erstellen der Bausteinen    ########*/
            /*Fusstext*/
            SYRIVO.Net.DM.Druck.BT_DruckInfo fuss = m_lebenDruck.AnhaengenBausteinBT000_300_Fusszeile(BavProdukt(), true);
            /*Logo*/
            SYRIVO.Net.BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, true, false, false, false);
            /*Kopf*/
            m_lebenDruck.AnhaengenBausteinBT000_300_A000(BavProdukt(), null);

            // Declared as BT_DruckInfo but built as a group. Its only variable is Gespraech, whose
            // text depends on which document was requested.
            SYRIVO.Net.DM.Druck.BT_DruckInfo _article = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_AW00"){ VariantenNrInReport = 8090, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
            //Fall Arbeitgebergespräch
            string Dok = Daten.Dokumentanforderung.First().DokumentID.First();
            // Compares against the enum member name with ordinal, case-sensitive string equality.
            // Any ID other than the employer one, including the employee ID and unknown IDs, falls
            // into the else branch and gets the employee conversation text.
            if (Dok.Equals(SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID.WertkontoBeratungsbogenArbeitgeber.ToString()))
            {
                _article.VariablenListe.Add(new BT_DruckVarWert("Gespraech", "Arbeitgebergespräch"));
            }
            else
            {
                _article.VariablenListe.Add(new BT_DruckVarWert("Gespraech", "Arbeitnehmergespräch"));
            }
            m_variantenListe.Add(_article);


            // A block added with no variables. Only its position between the conversation header
            // and the person pages is set here.
            _article = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_3_A001") { VariantenNrInReport = 2500 };
            m_variantenListe.Add(_article);

            /*VP-Seite*/
            m_lebenDruck.AnhaengenBausteinBT000_300_A002(_vp, fuss, "", false, true);

            /*Beratuer*/
            m_lebenDruck.AnhaengenBausteinBT000_300_A2(_vp, fuss, false, false, 0);

            /*Vermittlungshinweis*/
            m_lebenDruck.AnhaengenBausteinBT000_300_A014(BeratungArbeitber, fuss);


            // The consultation-place block. It always gets exactly one OrtGespraech variable, from
            // whichever branch below applies.
            _article = new SYRIVO.Net.DM.Druck.BT_DruckInfo("10_3_A1W") { VariantenNrInReport = 8100, FussBaustein = fuss };
            // A null consultation, or a selection that is null or whitespace only, skips straight
            // to the empty placeholder of width 1330.
            if (BeratungArbeitber != null && !String.IsNullOrWhiteSpace(BeratungArbeitber.OrtDerBeratungAuswahl))
            {
                // Contains is case-sensitive and the checks run in order. A selection of "Termin
                // beim Vermittler" prints "Beim Vermittler". A selection containing both words
                // also prints "Beim Vermittler". A lowercase "kunden" matches neither word and
                // falls through to the free-text value.
                if (BeratungArbeitber.OrtDerBeratungAuswahl.Contains("Vermittler"))
                {
                    _article.VariablenListe.Add(new BT_DruckVarWert("OrtGespraech", "Beim Vermittler"));
                }
                else if (BeratungArbeitber.OrtDerBeratungAuswahl.Contains("Kunden"))
                {
                    _article.VariablenListe.Add(new BT_DruckVarWert("OrtGespraech", "Beim Kunden"));
                }
                else
                {
                    // Falls back to OrtDerBeratung, a different property from the selection just
                    // tested. The printed text may therefore be empty even though a selection
                    // exists.
                    _article.VariablenListe.Add(new BT_DruckVarWert("OrtGespraech", BeratungArbeitber.OrtDerBeratung));
                }
            }
            else
            {
                _article.VariablenListe.Add(new BT_DruckVarWert("OrtGespraech", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
            }
            m_variantenListe.Add(_article);

            // The statutory block appears only for the employee document ID. The employer ID and
            // any unknown ID skip it.
            if (Dok.Equals(SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID.WertkontoBeratungsbogenArbeitnehmer.ToString()))
            {
                /* Gesetzliches */
                m_lebenDruck.AnhaengenBausteinBT000_300_A003(BavProdukt(), fuss, Beratung, false);
            }
            // Appended for every document ID, after the optional statutory block.
            m_lebenDruck.AnhaengenBausteinBT000_300_A015(_hvProd, BeratungArbeitber, fuss);


            // The whole employer section up to the matching else runs only for the employer ID.
            // The else branch handles every other ID with the single explanation group.
            if (Dok.Equals(SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID.WertkontoBeratungsbogenArbeitgeber.ToString()))
            {
                /* Arbeitgeberdaten */
                SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A2W") { VariantenNrInReport = 8110, FussBaustein = fuss };
                // Both flags are combined with a bitwise OR, so the "TabDaten" element carries
                // both options at once.
                SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert _bloch = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("TabDaten") { ZusatzInfo = BT_BausteinZusatzInfo.ServerVariableErsetzen | BT_BausteinZusatzInfo.DruckblockErweitern };

                if (_arbeitgeberBeratung != null)
                {

                    // A three-state nullable bool. True checks Ja and clears Nein, false does the
                    // reverse, and null adds neither variable, so the form receives no value for
                    // either box.
                    if (_arbeitgeberBeratung.Betriebsrat.HasValue)
                    {
                        if (_arbeitgeberBeratung.Betriebsrat == true)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KBetriebsratJa", 1) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KBetriebsratNein", 0) { Checkbox = true });
                        }
                        else
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KBetriebsratJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KBetriebsratNein", 1) { Checkbox = true });
                        }
                    }
                    // Each known answer, yes or no, registers AddDeleteZeile(9, 2). An unknown
                    // answer instead adds an empty tariff-name placeholder and registers
                    // AddDeleteZeile(11, 1). Yes is the only case in which TarifvertragName is
                    // printed.
                    if (_arbeitgeberBeratung.Tarifvertrag.HasValue)
                    {
                        if (_arbeitgeberBeratung.Tarifvertrag == true)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KFirmenTarifanbindungJa", 1) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KFirmenTarifanbindungNein", 0) { Checkbox = true });
                            // TarifvertragName is passed as it is. An empty name gives an empty
                            // field without the FormularfeldBleiben flag.
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmentarifbindungText", _arbeitgeberBeratung.TarifvertragName));
                            _bloch.AddDeleteZeile(9, 2);
                        }
                        else
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KFirmenTarifanbindungJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KFirmenTarifanbindungNein", 1) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmentarifbindungText", ""));
                            _bloch.AddDeleteZeile(9, 2);
                        }
                    }
                    else
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmentarifbindungText", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                        _bloch.AddDeleteZeile(11, 1);
                    }
                    // Same three-state pattern as the works-council question. No variable is added
                    // when the value is unknown.
                    if (_arbeitgeberBeratung.Mindestlohn.HasValue)
                    {
                        if (_arbeitgeberBeratung.Mindestlohn == true)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KMindestlohnJa", 1) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KMindestlohnNein", 0) { Checkbox = true });
                        }
                        else
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KMindestlohnJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KMindestlohnNein", 1) { Checkbox = true });
                        }
                    }
                }
                else
                {
                    // Without company data, only the tariff-name placeholder and the (11, 1) row
                    // deletion are registered. This matches the unknown-tariff case above.
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmentarifbindungText", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _bloch.AddDeleteZeile(11, 1);
                }

                // The company address and contact block needs the partner record found at the top.
                // Without it, every company field becomes a placeholder in the else branch further
                // down.
                if (_arbeitgeberAntrag != null)
                {
                    // Only the first contact person is used. A null list and an empty list both
                    // leave _ansprechpartner null, and the check calls FirstOrDefault again before
                    // assigning it.
                    List<SYRIVO.Net.DM.Bipro.Partner.BT_Person> Ansprechpartner    = Daten.GetAnsprechpartner(_arbeitgeberAntrag.PartnerID);
                    SYRIVO.Net.DM.Bipro.Partner.BT_Person       _ansprechpartner   = null;
                    if (Ansprechpartner != null && Ansprechpartner.FirstOrDefault() != null)
                    {
                        _ansprechpartner = Ansprechpartner.FirstOrDefault();
                    }
                    // The contact's function is fetched separately by the employer's partner ID.
                    // It also decides which row deletion is registered further down.
                    string _ansprechpartnerFunktion = Daten.GetAnsprechpartnerFunktion(_arbeitgeberAntrag.PartnerID);

                    // A blank long name gives a placeholder of width 480. Otherwise GetNameLang is
                    // called a second time to supply the value.
                    if (String.IsNullOrWhiteSpace(_arbeitgeberAntrag.GetNameLang()))
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 480, FormularfeldBleiben = true });
                    }
                    else
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenname", _arbeitgeberAntrag.GetNameLang()));
                    }
                    if (String.IsNullOrWhiteSpace(_arbeitgeberAntrag.StrasseMitHausnummer()))
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    }
                    else
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenstrasse", _arbeitgeberAntrag.StrasseMitHausnummer()));
                    }
                    // The Count check short-circuits, so FirstOrDefault is only dereferenced when
                    // at least one address exists. FirmenPLZ is filled from the Postfach property
                    // of the first address.
                    if (_arbeitgeberAntrag.Anschrift.Count() == 0 || String.IsNullOrWhiteSpace(_arbeitgeberAntrag.Anschrift.FirstOrDefault().Postfach))
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmenPLZ", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    }
                    else
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmenPLZ", _arbeitgeberAntrag.Anschrift.FirstOrDefault().Postfach));
                    }
                    // Same guard as above. Firmenort is taken from the Ort of the first address
                    // only.
                    if (_arbeitgeberAntrag.Anschrift.Count() == 0 || String.IsNullOrWhiteSpace(_arbeitgeberAntrag.Anschrift.FirstOrDefault().Ort))
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    }
                    else
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenort", _arbeitgeberAntrag.Anschrift.FirstOrDefault().Ort));
                    }
                    // Only the Name of the first contact person is printed. No other contact
                    // fields are used.
                    if (_ansprechpartner == null)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenansprechpartner", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    }
                    else
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenansprechpartner", _ansprechpartner.Name));

                    }
                    // A blank function registers AddDeleteZeile(6, 1). A present function
                    // registers AddDeleteZeile(4, 2). The empty-employer branch also uses (6, 1),
                    // so missing function data and a missing employer register the same deletion.
                    if (String.IsNullOrWhiteSpace(_ansprechpartnerFunktion))
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmenAFunktion", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                        _bloch.AddDeleteZeile(6, 1);
                    }
                    else
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmenAFunktion", _ansprechpartnerFunktion));
                        _bloch.AddDeleteZeile(4, 2);
                    }
                    // The phone field becomes a placeholder only when both Telefon1 and Telefon2
                    // are blank. If either one has text, the display string is built below.
                    if (string.IsNullOrWhiteSpace(_arbeitgeberAntrag.Telefon1()) && string.IsNullOrWhiteSpace(_arbeitgeberAntrag.Telefon2()))
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmentelefon", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    }
                    else
                    {
                        // Keeps only communication entries of the four listed kinds, in their
                        // stored order. The code below reads this array by position, pairing index
                        // 0 with Telefon1 and index 1 with Telefon2.
                        var TelVE = _arbeitgeberAntrag.Kommunikationsverbindung.Where(k => k.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.Telefon || k.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.TelefonnummerMobil_30 || k.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.Telefax_40 || k.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20).ToArray();
                        String TelAnzeige = "";
                        if (!string.IsNullOrWhiteSpace(_arbeitgeberAntrag.Telefon1()))
                        {
                            // A number whose matching entry is a fax is left out, so a fax-only
                            // first entry leaves TelAnzeige empty at this point.
                            if (TelVE[0].ArtID != SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.Telefax_40)
                            {
                                TelAnzeige = _arbeitgeberAntrag.Telefon1();
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(_arbeitgeberAntrag.Telefon2()))
                        {
                            if (TelVE[1].ArtID != SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.Telefax_40)
                            {
                                // The separator is added only when something is already in
                                // TelAnzeige. With Telefon1 "111" and Telefon2 "222", both
                                // non-fax, the result is "111 / 222". If the first entry is a fax,
                                // the result is just "222".
                                if (!string.IsNullOrWhiteSpace(TelAnzeige) && !string.IsNullOrWhiteSpace(_arbeitgeberAntrag.Telefon2()))
                                {
                                    TelAnzeige += " / ";
                                }
                                TelAnzeige += _arbeitgeberAntrag.Telefon2();
                            }
                        }
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmentelefon", TelAnzeige));
                    }
                    // Whenever an employer record exists, these two variables are appended as
                    // empty placeholders of width 480, whatever the earlier tariff branch
                    // produced.
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenland", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmentarifbindungText", "") { FormularfeldBleiben = true, FeldBreite = 480 });

                    // EMail is called a second time to supply the value when it is not blank.
                    if (string.IsNullOrWhiteSpace(_arbeitgeberAntrag.EMail()))
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenmail", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    }
                    else
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenmail", _arbeitgeberAntrag.EMail()));
                    }

                    // Founding date and sector are only added for legal persons. Any other kind of
                    // employer record gets neither variable here.
                    if (_arbeitgeberAntrag is SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson)
                    {
                        SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson _juristischePerson = _arbeitgeberAntrag as SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson;
                        if (_juristischePerson.Gruendungsdatum_DateTime.HasValue)
                        {
                            // The nullable value is cast after its HasValue check. The custom
                            // format prints day, month and four-digit year separated by literal
                            // dots.
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmengruendung", ((DateTime)_juristischePerson.Gruendungsdatum_DateTime).ToString("dd.MM.yyyy")));
                        }
                        else
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmengruendung", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                        }
                        // The sector comes from the separately looked-up company data, not from
                        // the partner record, so it needs its own null test.
                        if (_arbeitgeberBeratung == null || String.IsNullOrWhiteSpace(_arbeitgeberBeratung.Branche))
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenbranche", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                        }
                        else
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenbranche", _arbeitgeberBeratung.Branche));
                        }
                    }

                }
                else
                {
                    // With no employer record, every company field, including sector and founding
                    // date, becomes a 480-wide placeholder.
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenmail", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmenPLZ", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenland", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmentelefon", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenbranche", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmengruendung", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenansprechpartner", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmenAFunktion", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("FirmentarifbindungText", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                    // The same (6, 1) deletion as the blank-function case. Together with the
                    // earlier (11, 1) from the missing company data, this is what _bloch receives
                    // when nothing is known.
                    _bloch.AddDeleteZeile(6, 1);
                }
                // _bloch is attached only now, after every deletion call above. Attaching it
                // earlier in this section would still hold the same object, but the group must be
                // complete before it is added to the list.
                _articleGruppe.AddGruppeelemente(_bloch);
                m_variantenListe.Add(_articleGruppe);

                /* Personaldaten */
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A3W") { VariantenNrInReport = 8120, FussBaustein = fuss };

                // The staff-data variables are collected in a separate list and assigned to the
                // group at the end. The assignment replaces whatever VariablenListe the group held
                // until then.
                List<BT_DruckVarWert> DruckVarWerte = new List<BT_DruckVarWert>();

                if (_arbeitgeberBeratung != null)
                {

                    // "N0" formats the value with group separators from the current culture and no
                    // decimal places. An unknown count becomes an 830-wide placeholder instead.
                    if (_arbeitgeberBeratung.AnzahlHaupterwerb != null)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("AnzahlHaupterwerb", _arbeitgeberBeratung.AnzahlHaupterwerb.Value.ToString("N0")));
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("AnzahlHaupterwerb", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                    }

                    if (_arbeitgeberBeratung.AnzahlUeberBbgGrv != null)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("AnzahlBBG", _arbeitgeberBeratung.AnzahlUeberBbgGrv.Value.ToString("N0")));
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("AnzahlBBG", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                    }

                    if (_arbeitgeberBeratung.AnzahlGeschaeftsfuehrer != null)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("AnzahlGF", _arbeitgeberBeratung.AnzahlGeschaeftsfuehrer.Value.ToString("N0")));
                    }
                    else
                    {
                        DruckVarWerte.Add((new BT_DruckVarWert("AnzahlGF", "") { FormularfeldBleiben = true, FeldBreite = 830 }));
                    }

                    if (_arbeitgeberBeratung.AnzahlSonstigerArbeitnehmer != null)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("AnzahlZweitesDV", _arbeitgeberBeratung.AnzahlSonstigerArbeitnehmer.Value.ToString("N0")));
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("AnzahlZweitesDV", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                    }
                }
                else
                {
                    DruckVarWerte.Add(new BT_DruckVarWert("AnzahlHaupterwerb", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                    DruckVarWerte.Add(new BT_DruckVarWert("AnzahlBBG", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                    DruckVarWerte.Add(new BT_DruckVarWert("AnzahlGF", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                    DruckVarWerte.Add(new BT_DruckVarWert("AnzahlZweitesDV", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                }

                // The three staff-turnover boxes are exclusive. A rate of 9 checks
                // KFluktuationUnter10, 12 checks KFluktuationUnter25, and 25 or more checks
                // KFluktuationUeber25, because each test is a strict less-than.
                if (_arbeitgeberBeratung != null && _arbeitgeberBeratung.Fluktuationsrate != null)
                {
                    int Zustimm1 = 0, Zustimm2 = 0, Zustimm3 = 0;
                    if (_arbeitgeberBeratung.Fluktuationsrate < 10)
                    {
                        Zustimm1 = 1;
                    }
                    else
                    {
                        if (_arbeitgeberBeratung.Fluktuationsrate < 25)
                        {
                            Zustimm2 = 1;
                        }
                        else
                        {
                            Zustimm3 = 1;
                        }
                    }
                    DruckVarWerte.Add(new BT_DruckVarWert("KFluktuationUnter10", Zustimm1) { Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("KFluktuationUnter25", Zustimm2) { Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("KFluktuationUeber25", Zustimm3) { Checkbox = true });
                }
                else
                {
                    // With no rate, or no company data at all, all three boxes are added unchecked
                    // and flagged FormularfeldBleiben.
                    DruckVarWerte.Add(new BT_DruckVarWert("KFluktuationUnter10", 0) { FormularfeldBleiben = true, Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("KFluktuationUnter25", 0) { FormularfeldBleiben = true, Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("KFluktuationUeber25", 0) { FormularfeldBleiben = true, Checkbox = true });
                }
                // One flag per special-payment kind, starting at 0. SonderSonst holds the
                // free-text name for the "other" kind.
                int Sonder1 = 0, Sonder2 = 0, Sonder3 = 0, Sonder4 = 0, Sonder5 = 0;
                string SonderSonst = "";
                if (_arbeitgeberBeratung != null && _arbeitgeberBeratung.Sonderzahlung != null)
                {
                    // Flags are only ever set to 1, so duplicates of a kind do nothing extra. When
                    // several "other" entries exist, the name of the last one wins. Kinds outside
                    // the five cases are ignored.
                    foreach (var sonderzahlung in _arbeitgeberBeratung.Sonderzahlung)
                    {
                        switch (sonderzahlung.ArtId)
                        {
                            case SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Sonderzahlung.Urlaubsgeld:
                                Sonder1 = 1;
                                break;
                            case SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Sonderzahlung.Weihnachtsgeld:
                                Sonder2 = 1;
                                break;
                            case SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Sonderzahlung.Keine:
                                Sonder3 = 1;
                                break;
                            case SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Sonderzahlung.Tantiemen:
                                Sonder4 = 1;
                                break;
                            case SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Sonderzahlung.Sonstige:
                                Sonder5 = 1;
                                SonderSonst = sonderzahlung.Name;
                                break;
                            default:
                                break;
                        }
                    }
                    // A checked box is added plainly. An unchecked box is added with
                    // FormularfeldBleiben as well. The five blocks below repeat this pattern for
                    // each flag.
                    if (Sonder1 == 1)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZUrlaub", Sonder1) { Checkbox = true });
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZUrlaub", Sonder1) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    if (Sonder2 == 1)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZWeihnacht", Sonder2) { Checkbox = true });
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZWeihnacht", Sonder2) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    if (Sonder3 == 1)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZKeine", Sonder3) { Checkbox = true });
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZKeine", Sonder3) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    if (Sonder4 == 1)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZTantieme", Sonder4) { Checkbox = true });
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZTantieme", Sonder4) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    if (Sonder5 == 1)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZSonst", Sonder5) { Checkbox = true });
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KSonderZSonst", Sonder5) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    // A blank or missing "other" name gives a 470-wide placeholder, even when the
                    // "other" flag itself was set.
                    if (String.IsNullOrWhiteSpace(SonderSonst))
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("SonderzahlungSonst", "") { FeldBreite = 470, FormularfeldBleiben = true });
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("SonderzahlungSonst", SonderSonst));
                    }
                }
                else
                {
                    // Without special-payment data, only the free-text placeholder is added. None
                    // of the five checkbox variables exists in that case.
                    DruckVarWerte.Add(new BT_DruckVarWert("SonderzahlungSonst", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                }

                // Same three-state handling as the company questions. The insurer name is only
                // printed for a yes answer, and an unknown answer adds a single 1680-wide
                // placeholder with no checkbox variables.
                if (BeratungArbeitber != null && BeratungArbeitber.BestehendeBav != null)
                {
                    if (BeratungArbeitber.BestehendeBav.GruppenVertragVorhanden.HasValue)
                    {
                        if (BeratungArbeitber.BestehendeBav.GruppenVertragVorhanden == true)
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KBisherigeGesellschaftJa", 1) { Checkbox = true });
                            DruckVarWerte.Add(new BT_DruckVarWert("KBisherigeGesellschaftNein", 0) { Checkbox = true });
                            DruckVarWerte.Add(new BT_DruckVarWert("BisherigeGesellschaft", BeratungArbeitber.BestehendeBav.GruppenVertragBei));
                        }
                        else
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KBisherigeGesellschaftJa", 0) { Checkbox = true });
                            DruckVarWerte.Add(new BT_DruckVarWert("KBisherigeGesellschaftNein", 1) { Checkbox = true });
                            DruckVarWerte.Add(new BT_DruckVarWert("BisherigeGesellschaft", ""));
                        }
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("BisherigeGesellschaft", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
                    }
                }
                else
                {
                    DruckVarWerte.Add(new BT_DruckVarWert("BisherigeGesellschaft", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
                }
                // Replaces the group's own list with the collected variables. It must come after
                // all the Adds above and before the group is appended.
                _articleGruppe.VariablenListe = DruckVarWerte;
                m_variantenListe.Add(_articleGruppe);

                // Fresh list and fresh "TabDaten" element, because the previous _bloch is already
                // attached to the company group. Reusing it would mix row deletions between the
                // two groups.
                DruckVarWerte = new List<BT_DruckVarWert>();
                _bloch = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("TabDaten") { ZusatzInfo = BT_BausteinZusatzInfo.ServerVariableErsetzen | BT_BausteinZusatzInfo.DruckblockErweitern };

                /* Bisheriges Wertkonto */
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A4W") { VariantenNrInReport = 8130, FussBaustein = fuss };
                // The mere presence of an existing-account object checks Ja. None of its fields
                // has to be filled for that.
                if (BeratungArbeitber != null && BeratungArbeitber.BestehendesWertkonto != null)
                {
                    DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungWertkontoJa", 1) { Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungWertkontoNein", 0) { Checkbox = true });

                    // A comparison on a nullable bool. A null value matches neither branch, so no
                    // part-time-retirement variables are added at all.
                    if (BeratungArbeitber.BestehendesWertkonto.VereinbarungAltersteilzeit == true)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungAlterJa", 1) { Checkbox = true });
                        DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungAlterNein", 0) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungArbeitber.BestehendesWertkonto.VereinbarungAltersteilzeit == false)
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungAlterJa", 0) { Checkbox = true });
                            DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungAlterNein", 1) { Checkbox = true });
                        }
                    }

                    // Format as above. A missing agreement date becomes an 830-wide placeholder.
                    if (BeratungArbeitber.BestehendesWertkonto.DatumVereinbarung_DateTime.HasValue)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("VereinbarungSeit", ((DateTime)BeratungArbeitber.BestehendesWertkonto.DatumVereinbarung_DateTime).ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("VereinbarungSeit", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                    }

                    if (String.IsNullOrWhiteSpace(BeratungArbeitber.BestehendesWertkonto.ArtRueckdeckung))
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("RueckdeckungDurch", "") { FeldBreite = 830, FormularfeldBleiben = true });
                    }
                    else
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("RueckdeckungDurch", BeratungArbeitber.BestehendesWertkonto.ArtRueckdeckung));
                    }
                    if (BeratungArbeitber != null && BeratungArbeitber.BestehendesWertkonto != null )
                    {
                        // Requires a value above zero. A count of 0, like null, yields the
                        // 830-wide placeholder rather than "0".
                        if (BeratungArbeitber.BestehendesWertkonto.AnzahlMitarbeiter != null && BeratungArbeitber.BestehendesWertkonto.AnzahlMitarbeiter > 0)
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("AnzahlMA_WK", ((BeratungArbeitber.BestehendesWertkonto.AnzahlMitarbeiter.HasValue) ? BeratungArbeitber.BestehendesWertkonto.AnzahlMitarbeiter.Value : 0).ToString("N0")));
                        }
                        else
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("AnzahlMA_WK", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                        }

                        /*  Die übernehmenden Arbeitnehmer wurden informiert. */
                        var Form = "";
                        // Form stays empty unless the information object exists. The blank check
                        // below therefore covers a missing object, a null Form and a whitespace
                        // Form alike.
                        if (BeratungArbeitber.BestehendesWertkonto.InformationArbeitnehmer != null)
                        {
                            Form = BeratungArbeitber.BestehendesWertkonto.InformationArbeitnehmer.Form;
                        }
                        // A blank form registers AddDeleteZeile(5, 1), a present one
                        // AddDeleteZeile(3, 2). The no-account branch further down uses (5, 1) as
                        // well.
                        if (String.IsNullOrWhiteSpace(Form))
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("FormInformation", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                            _bloch.AddDeleteZeile(5, 1);
                        }
                        else
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("FormInformation", Form));
                            _bloch.AddDeleteZeile(3, 2);
                        }
                    }                    
                    else
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("AnzahlMA_WK", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                            DruckVarWerte.Add(new BT_DruckVarWert("FormInformation", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                            _bloch.AddDeleteZeile(5, 1);
                        }
               
                }
                else
                {
                    // No existing account: Nein is checked and both part-time boxes are unchecked.
                    // The text fields are added empty, without FormularfeldBleiben or width.
                    DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungWertkontoJa", 0) { Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungWertkontoNein", 1) { Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungAlterJa", 0) { Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("KVereinbarungAlterNein", 0) { Checkbox = true });
                    DruckVarWerte.Add(new BT_DruckVarWert("VereinbarungSeit", ""));
                    DruckVarWerte.Add(new BT_DruckVarWert("AnzahlMA_WK", ""));
                    DruckVarWerte.Add(new BT_DruckVarWert("RueckdeckungDurch", ""));
                    DruckVarWerte.Add(new BT_DruckVarWert("FormInformation", ""));
                    _bloch.AddDeleteZeile(5, 1);

                }
                // Attaches this group's "TabDaten" element and then replaces the variable list.
                // The two calls act on separate parts of the group.
                _articleGruppe.AddGruppeelemente(_bloch);
                _articleGruppe.VariablenListe = DruckVarWerte;
                m_variantenListe.Add(_articleGruppe);

                // Reused by each of the six wish groups. Every group assigns a fresh query before
                // reading it.
                IEnumerable<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Wunsch> BeratungWunsch = null;

                /* Wünsche  */
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A5Wa") { VariantenNrInReport = 8140, FussBaustein = fuss };
                // Where is lazy, so Count and FirstOrDefault each enumerate the wishes again. Only
                // the first wish of the kind decides: true checks Ja, false checks Nein, and a
                // null Zustimmung adds nothing. Every wish group is appended even when it has no
                // variables.
                if (BeratungArbeitber != null)
                {
                    BeratungWunsch = BeratungArbeitber.Wunsch.Where(_p => _p.ArtId == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Wunsch.BehalteBestehendesWertkonto);
                    if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == true)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KBestehendesKontoJa", 1) { Checkbox = true });
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KBestehendesKontoNein", 0) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == false)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KBestehendesKontoJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KBestehendesKontoNein", 1) { Checkbox = true });
                        }
                    }
                }

                m_variantenListe.Add(_articleGruppe);

                // The employer-contribution wish, handled exactly like the one above.
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A5Wb") { VariantenNrInReport = 8141, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                if (BeratungArbeitber != null)
                {
                    BeratungWunsch = BeratungArbeitber.Wunsch.Where(_p => _p.ArtId == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Wunsch.BeitragsbeteiligungAgVb);
                    if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == true)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KMitAGJa", 1) { Checkbox = true });
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KMitAGNein", 0) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == false)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KMitAGJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KMitAGNein", 1) { Checkbox = true });
                        }
                    }
                }
                m_variantenListe.Add(_articleGruppe);

                // The spouse-pension wish. A null consultation leaves this group without
                // variables.
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A5Wc") { VariantenNrInReport = 8142, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                if (BeratungArbeitber != null)
                {
                    BeratungWunsch = BeratungArbeitber.Wunsch.Where(_p => _p.ArtId == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Wunsch.EhebestimmteRente);
                    if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == true)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEherRenteJa", 1) { Checkbox = true });
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEherRenteNein", 0) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == false)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEherRenteJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEherRenteNein", 1) { Checkbox = true });
                        }
                    }
                }                
                m_variantenListe.Add(_articleGruppe);

                // The review wish. The answer is read from the first matching wish only.
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A5Wd") { VariantenNrInReport = 8143, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                if (BeratungArbeitber != null)
                {
                    BeratungWunsch = BeratungArbeitber.Wunsch.Where(_p => _p.ArtId == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Wunsch.Ueberpruefung);
                    if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == true)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KUeberpruefungJa", 1) { Checkbox = true });
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KUeberpruefungNein", 0) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == false)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KUeberpruefungJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KUeberpruefungNein", 1) { Checkbox = true });
                        }
                    }
                }                
                m_variantenListe.Add(_articleGruppe);

                // Selects wishes of kind SubjectiveAnspruechVeraenderung but prints them as the
                // KEinfuehrungWertkonto boxes.
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A5We") { VariantenNrInReport = 8144, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                if (BeratungArbeitber != null)
                {
                    BeratungWunsch = BeratungArbeitber.Wunsch.Where(_p => _p.ArtId == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Wunsch.SubjectiveAnspruechVeraenderung);
                    if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == true)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEinfuehrungWertkontoJa", 1) { Checkbox = true });
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEinfuehrungWertkontoNein", 0) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == false)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEinfuehrungWertkontoJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEinfuehrungWertkontoNein", 1) { Checkbox = true });
                        }
                    }
                }                
                m_variantenListe.Add(_articleGruppe);

                // The reinsurance wish, the last of the six wish groups.
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A5Wf") { VariantenNrInReport = 8145, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                if (BeratungArbeitber != null)
                {
                    BeratungWunsch = BeratungArbeitber.Wunsch.Where(_p => _p.ArtId == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Wunsch.Rueckdeckung);
                    if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == true)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KRueckdeckungJa", 1) { Checkbox = true });
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KRueckdeckungNein", 0) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungWunsch != null && BeratungWunsch.Count() > 0 && BeratungWunsch.FirstOrDefault().Zustimmung == false)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KRueckdeckungJa", 0) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KRueckdeckungNein", 1) { Checkbox = true });
                        }
                    }
                }                
                m_variantenListe.Add(_articleGruppe);


                /* Tarifdaten */
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A6Wa") { VariantenNrInReport = 8150, FussBaustein = fuss };
                // Each saving type present checks its box with value 1. Absent types add no
                // variable at all, so there are no explicit unchecked values here. Unknown types
                // fall to the default case.
                if (BeratungArbeitber != null && BeratungArbeitber.ArtDesAnsparens != null)
                {
                    foreach (var Anspar in BeratungArbeitber.ArtDesAnsparens)
                    {
                        switch (Anspar)
                        {
                            case BT_ST_ArtDesAnsparens.Entgeltumwandlung:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenLaufendesGehalt", 1) { Checkbox = true });
                                break;
                            case BT_ST_ArtDesAnsparens.Tantiemen:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenTantiemen", 1) { Checkbox = true });
                                break;
                            case BT_ST_ArtDesAnsparens.Sonderzahlungen:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenSonderzahlungen", 1) { Checkbox = true });
                                break;
                            case BT_ST_ArtDesAnsparens.Urlaubstage:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenUrlaubstage", 1) { Checkbox = true });
                                break;
                            case BT_ST_ArtDesAnsparens.Ueberstunden:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenUeberstunden", 1) { Checkbox = true });
                                break;
                            case BT_ST_ArtDesAnsparens.Arbeitgeberzuschuss:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenAGZuschuss", 1) { Checkbox = true });
                                break;
                            default:
                                break;
                        }
                    }
                }                
                m_variantenListe.Add(_articleGruppe);

                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A6Wb") { VariantenNrInReport = 8151, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                // Same pattern for payment frequencies. Frequencies outside the five cases are
                // ignored.
                if (BeratungArbeitber != null && BeratungArbeitber.Zahlweisen != null)
                {
                    foreach (var Zahlweise in BeratungArbeitber.Zahlweisen)
                    {
                        switch (Zahlweise)
                        {
                            case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenEinmalig", 1) { Checkbox = true });
                                break;
                            case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatstakt:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenMonatlich", 1) { Checkbox = true });
                                break;
                            case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenHalb", 1) { Checkbox = true });
                                break;
                            case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenViertel", 1) { Checkbox = true });
                                break;
                            case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1:
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KAnsparenJaehrlich", 1) { Checkbox = true });
                                break;
                            default:
                                break;
                        }
                    }
                }
                m_variantenListe.Add(_articleGruppe);

                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A6Wc") { VariantenNrInReport = 8152, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                if (BeratungArbeitber != null)
                {
                    // Only one withdrawal box is ever set, with priority sabbatical, then early
                    // retirement, then transfer to company pension. If all three flags are true,
                    // only KEntsparenFreieZeit is added.
                    if (BeratungArbeitber.EntsparenSabbatical == true)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEntsparenFreieZeit", 1) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungArbeitber.EntsparenVorzeitigerRuhestand == true)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEntsparenRuhestand", 1) { Checkbox = true });
                        }
                        else
                        {
                            if (BeratungArbeitber.UebertragungBAV == true)
                            {
                                _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KEntsparenBav", 1) { Checkbox = true });
                            }
                        }
                    }
                }
                m_variantenListe.Add(_articleGruppe);                

                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A6Wd") { VariantenNrInReport = 8153, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                if (BeratungArbeitber != null)
                {
                    // The Nein variable is added before Ja here. A null value adds neither.
                    if (BeratungArbeitber.BestehendeVereinbarungBezuschussen == true)
                    {
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KZuschussAGWKontoNein", 0) { Checkbox = true });
                        _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KZuschussAGWKontoJa", 1) { Checkbox = true });
                    }
                    else
                    {
                        if (BeratungArbeitber.BestehendeVereinbarungBezuschussen == false)
                        {
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KZuschussAGWKontoNein", 1) { Checkbox = true });
                            _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("KZuschussAGWKontoJa", 0) { Checkbox = true });
                        }
                    }
                }                
                m_variantenListe.Add(_articleGruppe);

                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A6We") { VariantenNrInReport = 8154, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };
                // Falls back to "Einzeltarif" when Variante is null or prints as whitespace.
                // BavElementarProdukt is called up to three times in this check and assignment.
                if (BavElementarProdukt().Variante == null || String.IsNullOrWhiteSpace(BavElementarProdukt().Variante.ToString()))
                {
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Tarifstufe", "Einzeltarif"));
                }
                else
                {
                    _articleGruppe.VariablenListe.Add(new BT_DruckVarWert("Tarifstufe", BavElementarProdukt().Variante.ToString()));
                }
                m_variantenListe.Add(_articleGruppe);

                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A6Wf") { VariantenNrInReport = 8155, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel };

                DruckVarWerte = new List<BT_DruckVarWert>();
                // A null collection leaves the group with an empty list. An empty collection adds
                // all three boxes unchecked and flagged FormularfeldBleiben. Otherwise each box is
                // 1 or 0 depending on whether its value occurs anywhere in the collection.
                if (BeratungArbeitber != null && BeratungArbeitber.RegelungNeueBav != null)
                {
                    if (BeratungArbeitber.RegelungNeueBav.Count == 0)
                    {
                        DruckVarWerte.Add(new BT_DruckVarWert("KRegelungEinzel", 0) { Checkbox = true, FormularfeldBleiben = true });
                        DruckVarWerte.Add(new BT_DruckVarWert("KRegelungVersorgung", 0) { Checkbox = true, FormularfeldBleiben = true });
                        DruckVarWerte.Add(new BT_DruckVarWert("KRegelungBetrieb", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    else
                    {
                        if (BeratungArbeitber.RegelungNeueBav.Any(x => x.Equals(BT_ST_RegelungBav.Einzelzusage)))
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KRegelungEinzel", 1) { Checkbox = true });
                        }
                        else
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KRegelungEinzel", 0) { Checkbox = true });
                        }

                        if (BeratungArbeitber.RegelungNeueBav.Any(x => x.Equals(BT_ST_RegelungBav.InVersorgungerstehend)))
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KRegelungVersorgung", 1) { Checkbox = true });
                        }
                        else
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KRegelungVersorgung", 0) { Checkbox = true });
                        }

                        if (BeratungArbeitber.RegelungNeueBav.Any(x => x.Equals(BT_ST_RegelungBav.BetriebsvereinbarungINursprung)))
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KRegelungBetrieb", 1) { Checkbox = true });
                        }
                        else
                        {
                            DruckVarWerte.Add(new BT_DruckVarWert("KRegelungBetrieb", 0) { Checkbox = true });
                        }
                    }
                }
                _articleGruppe.VariablenListe = DruckVarWerte;
                m_variantenListe.Add(_articleGruppe);

                /* Versicherungsnachweisdaten */
                _articleGruppe = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A7W") { VariantenNrInReport = 8160, FussBaustein = fuss };
                DruckVarWerte = new List<BT_DruckVarWert>();

                // Every non-null recommendation is scanned for each explanation kind. Each kind is
                // looked up twice, once for the null test and once for Zustimmung. Only agreed
                // explanations add a checked box. Two recommendations agreeing on the same kind
                // add that variable twice.
                if (Empfehlung != null && Empfehlung.Count() > 0)
                {
                    foreach (var emp in Empfehlung)
                    {
                        if (emp != null)
                        {
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dGesParagr) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dGesParagr).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KEinzelheitenWertkonto", 1) { Checkbox = true });
                                }
                            }

                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dInsolvenz) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dInsolvenz).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KInsolvenzpflichtig", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dSvLabsEr) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dSvLabsEr).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KSVLuft", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dGebO) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dGebO).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KGebuehrenordnung", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dStoerfall) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dStoerfall).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KStoerfall", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dBilaAusw) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dBilaAusw).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KBilanzielleAuswirkung", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dGesetzlVorg) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dGesetzlVorg).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KGesetzlicheVorgaben", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dWeHaltbk) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dWeHaltbk).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KWerterhaltung", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dKostenKaPl) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dKostenKaPl).Zustimmung == true)
                                {
                                    DruckVarWerte.Add(new BT_DruckVarWert("KKostenKapitalanlage", 1) { Checkbox = true });
                                }
                            }
                        }
                    }
                }

                // The two remark lines are always empty 1680-wide placeholders, whatever the
                // recommendations contain.
                DruckVarWerte.Add(new BT_DruckVarWert("Besonderheit1", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
                DruckVarWerte.Add(new BT_DruckVarWert("Besonderheit2", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
                _articleGruppe.VariablenListe = DruckVarWerte;
                m_variantenListe.Add(_articleGruppe);
            }
            else
            {
                //Antrag
                Empfehlung = (Beratung == null) ? null : Beratung.Empfehlung;
                // Used for every non-employer document ID. Empfehlung was just switched to the
                // recommendations of Beratung, and this group is created with the same
                // VariantenNrInReport value as the employer explanation group.
                SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen _articleGruppeAntrag = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A7WA") { VariantenNrInReport = 8160, FussBaustein = fuss };

                // Same scan as in the employer branch, over a different set of explanation kinds.
                // Each agreed kind adds a checked box, and only non-null recommendations are read.
                if (Empfehlung != null && Empfehlung.Count() > 0)
                {
                    foreach (var emp in Empfehlung)
                    {
                        if (emp != null)
                        {
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dRahmenbedWk) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dRahmenbedWk).Zustimmung == true)
                                {
                                    _articleGruppeAntrag.VariablenListe.Add(new BT_DruckVarWert("KRahmenWertkonto", 1) { Checkbox = true });
                                }
                            }

                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dGleichbeh) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dGleichbeh).Zustimmung == true)
                                {
                                    _articleGruppeAntrag.VariablenListe.Add(new BT_DruckVarWert("KWertkontoFrei", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dAuswirkungen) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dAuswirkungen).Zustimmung == true)
                                {
                                    _articleGruppeAntrag.VariablenListe.Add(new BT_DruckVarWert("KWertkontoAuswirkungen", 1) { Checkbox = true });
                                }
                            }
                            // dStoerfall is checked in both branches but maps to KStoerfall there
                            // and to KEndeStoerfall here.
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dStoerfall) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dStoerfall).Zustimmung == true)
                                {
                                    _articleGruppeAntrag.VariablenListe.Add(new BT_DruckVarWert("KEndeStoerfall", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dKapitaluebert) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dKapitaluebert).Zustimmung == true)
                                {
                                    _articleGruppeAntrag.VariablenListe.Add(new BT_DruckVarWert("KWertkontoUebertrag", 1) { Checkbox = true });
                                }
                            }
                            if (emp.GetErlaeuterungAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.dKapVererb) != null)
                            {
                                if (emp.GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung.dKapVererb).Zustimmung == true)
                                {
                                    _articleGruppeAntrag.VariablenListe.Add(new BT_DruckVarWert("KWertkontoVererbung", 1) { Checkbox = true });
                                }
                            }
                        }
                    }
                }

                // The employee remark lines are always empty placeholders, like the employer ones.
                _articleGruppeAntrag.VariablenListe.Add(new BT_DruckVarWert("BesonderheitAN1", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
                _articleGruppeAntrag.VariablenListe.Add(new BT_DruckVarWert("BesonderheitAN2", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
                m_variantenListe.Add(_articleGruppeAntrag);
            }
            /*Adresspublikation*/
            m_lebenDruck.AnhaengenBausteinBT000_300_A010(BavProdukt(), fuss, null, false, false);

            // The date block exists only in the employer variant and uses no spacing before it.
            if (Dok.Equals(SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID.WertkontoBeratungsbogenArbeitgeber.ToString()))
            {
                /* Hinweise/Einschreibedatum */
                SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen _articleGruppeHinweise = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("10_3_A8W") { VariantenNrInReport = 8170, FussBaustein = fuss, Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.KeinAbstand };
                // Today's date with no time part, built from the year, month and day of
                // DateTime.Now. It is the fallback whenever no trust-agreement date is known.
                DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                if (BeratungArbeitber != null)
                {
                    // A stored trust-agreement date takes priority over today's date. A null
                    // consultation also falls back to today.
                    if (BeratungArbeitber.DatumTreuhandvertrag_DateTime.HasValue)
                    {
                        _articleGruppeHinweise.VariablenListe.Add(new BT_DruckVarWert("AngDat", ((DateTime)BeratungArbeitber.DatumTreuhandvertrag_DateTime).ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        _articleGruppeHinweise.VariablenListe.Add(new BT_DruckVarWert("AngDat", today.ToString("dd.MM.yyyy")));
                    }
                }
                else
                {
                    _articleGruppeHinweise.VariablenListe.Add(new BT_DruckVarWert("AngDat", today.ToString("dd.MM.yyyy")));
                }
                m_variantenListe.Add(_articleGruppeHinweise);
            }

            // Appended for every document ID, after the optional date block.
            m_lebenDruck.AnhaengenBausteinBT000_300_A011(BavProdukt(), fuss);

            // The signature block receives the employer value-account consultation in the employer
            // variant and the general consultation otherwise. Either one may be null.
            if (Dok.Equals(SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID.WertkontoBeratungsbogenArbeitgeber.ToString()))
            {
                /*Unterschriften*/
                m_lebenDruck.AnhaengenBausteinBT000_300_A012(BavProdukt(), BeratungArbeitber, fuss);
            }
            else
            {
                /*Unterschriften*/
                m_lebenDruck.AnhaengenBausteinBT000_300_A012(BavProdukt(), Beratung, fuss);
            }
        }        
    }
}
