/*
 * Copies the value of one entry-form field into a BiPRO partner object, choosing the target
 * property by the field's key string. SetWertPerson takes a field info, the partner and an
 * optional product building block, and the switch maps each key to one or a few properties of the
 * partner. Many keys apply only when the partner is a BT_Person; the employer and company keys
 * apply only when it is a BT_JuristischePerson. Nested objects such as the address, the job data,
 * the tax data, the risk data and the BAV application data are created on first write and reused
 * after that. Compound fields recurse into their child field infos. Any exception is rethrown
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Risikopruefung = SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Weist eine Erfassungsfeldinformation eine Eigenschaft des Personenobjektes zu.
        /// </summary>
        public static void SetWertPerson(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Partner _partner, BT_Produktbaustein _produktBaustein = null)
        {
            // The whole dispatch runs inside one try block. A failure in any case, including a
            // cast or a missing nested object, reaches the catch below and goes back to the
            // caller, so partial writes made before the failure stay on the partner.
            try
            {
                // Nothing is written when there is no field, no partner, or when the field carries
                // the marker checked by IstSetterNichtAufrufen. The Branche cases set that marker
                // on a sibling field with SetGeschwisterInfoSetterNichtAufrufen, and this check is
                // where such a marked field is then skipped.
                if (_erfassungsfeldInfo == null || _partner == null || BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo))
                    return;

                // The partner can also be another partner type, such as the BT_JuristischePerson
                // used by the employer cases, and then person is null. Most person-only cases test
                // for this and skip the field instead of failing.
                BT_Person person = _partner as BT_Person;

                // Keys are matched exactly, including case. A key that matches no case falls
                // through the switch, so the partner is left unchanged and no error is raised.
                switch (_erfassungsfeldInfo.Schluessel)
                {
                    #region Kundendaten
                    // Sets the salutation and derives the gender from the same text. Only the
                    // female salutation key gives Weiblich_2; any other text gives Maennlich_1.
                    case "Anrede":
                        {
                            // WertText returns null when the field has no text value, and the null
                            // checks throughout this method use that to leave existing data alone.
                            var wert = (_erfassungsfeldInfo.WertText());
                            if (wert != null)
                                 _partner.SetAnrede(wert);
                            // Gender is only derived for natural persons and only once a
                            // salutation exists on the partner, which is either the one just set
                            // or an earlier one.
                            if (person != null)
                            {
                                if (_partner.Anrede != null)
                                    person.Geschlecht = wert != BT_ST_Anredeschluessel.Frau_2.ToString() ? BT_ST_Geschlecht.Maennlich_1 : BT_ST_Geschlecht.Weiblich_2;
                            }
                        }
                        break;
                    // A title longer than the maximum length of the Titel property on BT_Person is
                    // dropped and the previous title stays in place. No truncation or error
                    // happens.
                    case "Titel":
                        {
                            if (person == null)
                                break;
                            string titeltext = _erfassungsfeldInfo.WertText();
                            if (titeltext == null)
                                break;
                            // Count() here is the LINQ count of the string's characters, so it
                            // gives the same number as Length. Example: "Prof. Dr." gives 9, which
                            // is then compared with the model's limit.
                            int titelLaenge = titeltext.Count();
                            if (titelLaenge > GetMaxFeldLaenge("Titel", typeof(BT_Person)))
                                break;
                            // WertText is read a second time here. The length check above was made
                            // on the first reading.
                            person.Titel = _erfassungsfeldInfo.WertText();
                        }
                        break;
                    // The name check runs only for non-null text. A null value passes through and
                    // clears Name, unlike the address fields, which ignore null.
                    case "Nachname":
                    case "NachnameSterbegeldberechtigt":
                        {
                            string nachnameText = _erfassungsfeldInfo.WertText();
                            if (nachnameText != null)
                            {
                                int nachnameLaenge = nachnameText.Count();
                                // The limit comes from the Name property of BT_Partner, not from
                                // the person type, because the surname is stored on the base
                                // partner object. When the name is too long, the break leaves the
                                // block and the old name stays.
                                if (nachnameLaenge > GetMaxFeldLaenge("Name", typeof(BT_Partner)))
                                    break;
                            }
                            _partner.Name = nachnameText;
                        }
                        break;
                    case "NameFirma":
                        // The company name goes through SetNameLang on the partner without a type
                        // check, so it works for both persons and legal entities.
                        _partner.SetNameLang(_erfassungsfeldInfo.WertText());
                        break;
                    // The first name is written as is, with no length check and no null filter, so
                    // an empty field clears an existing first name.
                    case "Vorname":
                    case "VornameSterbegeldberechtigt":
                        if (person == null)
                            break;
                        person.Vorname = _erfassungsfeldInfo.WertText();
                        break;
                    // The enum value is parsed from the text, and then the salutation is set to
                    // match the gender. Only Weiblich_2 maps to Frau_2; every other gender text
                    // maps to Herr_1. This is the reverse of the derivation in the Anrede case.
                    case "Geschlecht":
                        {
                            if (person == null)
                                break;
                            string geschlechtText = _erfassungsfeldInfo.WertText();
                            if (geschlechtText == null)
                                break;
                            person.Geschlecht = BT_DatenAllgemein.GetEnumAusText<BT_ST_Geschlecht>(_erfassungsfeldInfo.WertText());
                            person.Anrede = (geschlechtText == BT_ST_Geschlecht.Weiblich_2.ToString() ? BT_ST_Anredeschluessel.Frau_2 : BT_ST_Anredeschluessel.Herr_1);
                        }
                        break;
                    #endregion

                    #region Kundenanschrift
                    // All address fields work on the first entry of the partner's address list.
                    // When the list is empty, a new private address is created with Deutschland as
                    // its default country, and the value is put into that address as it is
                    // created.
                    case "Strasse":
                        {
                            var strasse = _erfassungsfeldInfo.WertText();
                            if (strasse == null)
                                break;
                            int strasseLaenge = strasse.Count();
                            // The length limit comes from the Strasse property of
                            // BT_Partneranschrift. A street that is too long is ignored, so no
                            // address is created just because of it.
                            if (strasseLaenge > GetMaxFeldLaenge("Strasse", typeof(BT_Partneranschrift)))
                                break;
                            // Count < 1 means the list is empty. Otherwise FirstOrDefault always
                            // finds an entry here, so the assignment in the else branch has a
                            // target.
                            if (_partner.Anschrift.Count < 1)
                            {
                                _partner.Anschrift.Add(new BT_Partneranschrift()
                                {
                                    Adresstyp = BT_ST_Adresstyp.privat,
                                    Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                                    Strasse = strasse
                                });
                            }
                            else
                                _partner.Anschrift.FirstOrDefault().Strasse = strasse;
                            break;
                        }
                    // Works like the street case, with its own length limit taken from the
                    // Hausnummer property of BT_Partneranschrift.
                    case "Hausnummer":
                        {
                            var hausnummer = _erfassungsfeldInfo.WertText();
                            if (hausnummer == null)
                                break;
                            int hausnummerLaenge = hausnummer.Count();
                            if (hausnummerLaenge > GetMaxFeldLaenge("Hausnummer", typeof(BT_Partneranschrift)))
                                break;
                            if (_partner.Anschrift.Count < 1)
                            {
                                _partner.Anschrift.Add(new BT_Partneranschrift()
                                {
                                    Adresstyp = BT_ST_Adresstyp.privat,
                                    Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                                    Hausnummer = hausnummer
                                });
                            }
                            else
                                _partner.Anschrift.FirstOrDefault().Hausnummer = hausnummer;
                            break;
                        }
                    // Unlike the other address fields, a new address here gets no default country,
                    // because SetLand sets the country right afterwards.
                    case "Laenderkuerzel":
                        {
                            var landkuerzel = _erfassungsfeldInfo.WertText();
                            if (landkuerzel == null)
                                break;
                            if (_partner.Anschrift.Count < 1)
                            {
                                _partner.Anschrift.Add(new BT_Partneranschrift()
                                {
                                    Adresstyp = BT_ST_Adresstyp.privat,
                                });
                            }
                            // The country is set whether or not the address was just created. The
                            // steps after this only clear dependent data.
                            _partner.Anschrift.FirstOrDefault().SetLand(landkuerzel);
                            // Falls das Land auf nicht Deutschland gesetzt wird, dann InDeutschlandAnsaessigSeit-Eintrag (falls vorhanden) löschen
                            if (landkuerzel == BT_ST_Laenderkennzeichen.Deutschland_D.ToString())
                                break;
                            // Clearing the date requires a natural person and a date that is
                            // currently set. Each break ends the case early without further
                            // changes.
                            if (person == null)
                                break;
                            if (person.InDeutschlandAnsaessigSeit_DateTime == null)
                                break;
                            person.InDeutschlandAnsaessigSeit_DateTime = null;
                            break;
                        }
                    // The postcode is not checked against a length limit, unlike the street, house
                    // number and city. Any non-null text is stored.
                    case "PLZ":
                        {
                            var plz = _erfassungsfeldInfo.WertText();
                            if (plz == null)
                                break;
                            if (_partner.Anschrift.Count < 1)
                            {
                                _partner.Anschrift.Add(new BT_Partneranschrift()
                                {
                                    Adresstyp = BT_ST_Adresstyp.privat,
                                    Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                                    Postleitzahl = plz
                                });
                            }
                            else
                                _partner.Anschrift.FirstOrDefault().Postleitzahl = plz;
                            break;
                        }
                    // Uses the same pattern as the street case, with the limit read from the Ort
                    // property of BT_Partneranschrift.
                    case "Ort":
                        {
                            var ort = _erfassungsfeldInfo.WertText();
                            if (ort == null)
                                break;
                            int ortLaenge = ort.Count();
                            if (ortLaenge > GetMaxFeldLaenge("Ort", typeof(BT_Partneranschrift)))
                                break;
                            if (_partner.Anschrift.Count < 1)
                            {
                                _partner.Anschrift.Add(new BT_Partneranschrift()
                                {
                                    Adresstyp = BT_ST_Adresstyp.privat,
                                    Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                                    Ort = ort
                                });
                            }
                            else
                                _partner.Anschrift.FirstOrDefault().Ort = ort;
                            break;
                        }
                    // The state is always stored on the person, even when it is null.
                    case "Bundesland":
                        if (person == null)
                            break;
                        string bundesland = _erfassungsfeldInfo.WertText();
                        person.SetBundeslandWohnortArbeitsstaette(bundesland);
                        // Bei Änderung der Bundesland-Auswahlliste, werden nachfolgend noch die abhängigen Felder (z.B. Kirchensteuersatz) aktualisiert.
                        if (!_erfassungsfeldInfo.IstAktualisiert())
                            break;
                        // Derives the church tax rate from the state that was just stored, so it
                        // has to run after SetBundeslandWohnortArbeitsstaette.
                        SetKirchensteuersatzAbhaenigVonBundesland(person);
                        break;
                    #endregion

                    #region Bankdaten
                    // Stores whether church tax is owed and then recomputes the rate straight
                    // away. Unlike the Bundesland case, this step does not depend on
                    // IstAktualisiert.
                    case "Kirchensteuer":
                        {
                            bool? keSt = _erfassungsfeldInfo.WertBool();
                            person.SetKirchensteuerPflicht(keSt);
                            SetKirchensteuersatzAbhaenigVonBundesland(person);
                        }
                        break;
                    // The decimal value is passed on even when it is null. How null is handled is
                    // left to SetZalrorixBeitragssatz.
                    case "ZalrorixBeitragssatz":
                        {
                            if (person == null)
                                break;
                            person.SetZalrorixBeitragssatz(_erfassungsfeldInfo.WertDezimal());
                        }
                        break;
                    // Same as the contribution-rate case, but for the additional contribution as a
                    // percentage.
                    case "ZalrorixZusatzBeitrag":
                        {
                            if (person == null)
                                break;
                            person.SetZalrorixZusatzBeitragProzent(_erfassungsfeldInfo.WertDezimal());
                        }
                        break;
                    #endregion

                    #region Kundenkommunikation
                    // Telephone, fax and mobile ignore a null value, so an empty field does not
                    // clear a number that is already stored.
                    case "Telefon":
                        {
                            var telefon = _erfassungsfeldInfo.WertText();
                            if (telefon == null)
                                break;
                            _partner.SetTelefonPrivat(telefon);
                        }
                        break;
                    // Both numbered telephone rows are handled by the shared helper
                    // SetTelefontypnummer, which receives the whole field info and not just its
                    // text.
                    case "ZeileTelefontypnummer1":
                    case "ZeileTelefontypnummer2":
                        SetTelefontypnummer(_partner, _erfassungsfeldInfo);
                        break;
                    case "Telefax":
                        {
                            var telefax = _erfassungsfeldInfo.WertText();
                            if (telefax == null)
                                break;
                             _partner.SetFax(telefax);

                        }
                        break;
                    case "Mobil":
                        {
                            var telefon = _erfassungsfeldInfo.WertText();
                            if (telefon == null)
                                break;
                            _partner.SetTelefonMobil(telefon);
                        }
                        break;
                    // Three different email fields all write the same partner email through
                    // SetEMail. Whichever of them is processed last decides the stored value, and
                    // a null value is passed on.
                    case "EMail":
                    case "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden":
                    case "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden":
                        var email = _erfassungsfeldInfo.WertText();
                        _partner.SetEMail(email);
                        break;
                    // The CC address has its own setter, so it does not overwrite the main email.
                    case "EmailAdresseCcAngebotVerschluesselnSenden":
                        var emailCc = _erfassungsfeldInfo.WertText();
                        _partner.SetEMailCc(emailCc);
                        break;
                    // The recipient address and the intermediary address for the VVG documents
                    // share SetEMailfuerVVG, so the later of the two fields wins.
                    case "EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG":
                    case "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG":
                        var emailVvg = _erfassungsfeldInfo.WertText();
                        _partner.SetEMailfuerVVG(emailVvg);
                        break;
                    #endregion

                    #region KundenPersönlicheDaten
                    // Changing the nationality resets the data that depends on it: the other
                    // nationality, the resident-in-Germany date, and on an existing risk check
                    // also the residence end date and the work permit.
                    case "Staatsangehoerigkeit":
                    case "StaatsangehoerigkeitdesBerechtigters":
                        {
                            var land = _erfassungsfeldInfo.WertText();
                            if (person == null || land == null)
                                break;
                            // The country code text is turned into the enum by
                            // BT_LandInfo.LaenderKuerzelToEnum.
                            person.Staatsangehoerigkeit = BT_LandInfo.LaenderKuerzelToEnum(land);
                            person.SonstigeStaatsangehoerigkeit = null;
                            person.InDeutschlandAnsaessigSeit_DateTime = null;
                            // Only the first BT_Risikopruefung entry in the additional partner
                            // data is reset. When there is none, nothing is created, because the
                            // break leaves the case.
                            BT_Risikopruefung risikopruefung = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                            if (risikopruefung == null)
                                break;
                            risikopruefung.AufenthaltBis_DateTime = null;
                            risikopruefung.Arbeitsgenehmigung = null;
                        }
                        break;
                    // Two list entries are commands rather than nationalities. "eingegebenen
                    // Begriff beibehalten" leaves the value unchanged, and "neue
                    // Staatsangehörigkeit eingeben" stores an empty string so that a new value can
                    // be typed in. Any other text is stored as the nationality.
                    case "SonstigeStaatsangehoerigkeit":
                    case "SonstigeStaatsangehoerigkeitCombobox":
                        string sonstigeStaatsangehoerigkeit = _erfassungsfeldInfo.WertText();
                        if (person == null || sonstigeStaatsangehoerigkeit == null || sonstigeStaatsangehoerigkeit == "eingegebenen Begriff beibehalten")
                            break;
                        if (sonstigeStaatsangehoerigkeit == "neue Staatsangehörigkeit eingeben")
                            person.SonstigeStaatsangehoerigkeit = string.Empty;
                        else
                            person.SonstigeStaatsangehoerigkeit = sonstigeStaatsangehoerigkeit;
                        break;
                    // The date is handed to SetGeburtsdatum as text. ToString on the DateTime?
                    // gives the value's string in the current culture.
                    case "Geburtsdatum":
                    case "GeburtsdatumSterbegeldberechtigt":
                        {
                            var geburtsdatum = _erfassungsfeldInfo.WertDatum();
                            if (person == null || geburtsdatum == null)
                                break;
                            person.SetGeburtsdatum(geburtsdatum.ToString());
                        }
                        break;
                    #endregion

                    #region Risikodaten
                    // The frame number goes into the first BT_Partnerdaten entry of the additional
                    // partner data. When there is none, a new entry is added. Its value is read
                    // without a null check, so an empty field clears it.
                    case "Brillengestellnummer":
                        {
                            if (person == null)
                                break;
                            // Count() > 0 scans the filtered list; the second OfType call then
                            // takes its first element, which is the same entry.
                            if (person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                                person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().Brillengestellnummer = _erfassungsfeldInfo.WertText();
                            else
                                person.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten() { Brillengestellnummer = _erfassungsfeldInfo.WertText()});
                        }
                        break;
                    // The left and right dioptre fields both create BT_Gesundheitsdaten on first
                    // write. The second field then writes into that same object, so the two sides
                    // end up together.
                    case "DioptrienLinks":
                        {
                            if (person == null)
                                break;
                            var dioptrienLinks = _erfassungsfeldInfo.WertDezimal();
                            if (dioptrienLinks == null)
                                break;
                            // When health data already exist, only the left value is changed and
                            // the other health values are kept.
                            if (person.Gesundheitsdaten != null)
                                person.Gesundheitsdaten.DioptrienLinks = dioptrienLinks;
                            else
                                person.Gesundheitsdaten = new BT_Gesundheitsdaten() { DioptrienLinks = dioptrienLinks };
                        }
                        break;
                    case "DioptrienRechts":
                        {
                            if (person == null)
                                break;
                            var dioptrienRechts = _erfassungsfeldInfo.WertDezimal();
                            if (dioptrienRechts == null)
                                break;
                            if (person.Gesundheitsdaten != null)
                                person.Gesundheitsdaten.DioptrienRechts = dioptrienRechts;
                            else
                                person.Gesundheitsdaten = new BT_Gesundheitsdaten() { DioptrienRechts = dioptrienRechts };
                        }
                        break;
                    // The birth name is only written for non-null text, while Geburtsort just
                    // below is written as is and can be cleared.
                    case "Geburtsname":
                        {
                            string geburtsName = _erfassungsfeldInfo.WertText();
                            if (person == null || geburtsName == null)
                                break;
                            person.Geburtsname = geburtsName;
                        }
                        break;
                    case "Geburtsort":
                    case "GeburtsortBerechtigter":
                        if (person == null)
                            break;
                        person.Geburtsort = _erfassungsfeldInfo.WertText();
                        break;
                    // The birth country takes a country code, as nationality does, and converts it
                    // with LaenderKuerzelToEnum.
                    case "Geburtsland":
                    case "GeburtslandBerechtigter":
                        {
                            string geburtsland = _erfassungsfeldInfo.WertText();
                            if (person == null || geburtsland == null)
                                break;
                            person.Geburtsland = BT_LandInfo.LaenderKuerzelToEnum(_erfassungsfeldInfo.WertText());
                        }
                        break;
                    // A document type is added only while the person has no ID document yet, so
                    // only one document is kept. A later change of type does not replace the
                    // existing document's type.
                    case "Ausweistyp":
                        {
                            string text = _erfassungsfeldInfo.WertText();
                            if (text == null || person == null || person.Ausweis.Count >= 1)
                                break;
                            // GetEnumAusText can return null for text it cannot map. In that case
                            // no document is created.
                            var ausweistyp = BT_DatenAllgemein.GetEnumAusText<BT_ST_Ausweistyp>(text);
                            if (ausweistyp == null)
                                break;
                            person.Ausweis.Add(new BT_Ausweis() { Ausweistyp = ausweistyp });
                        }
                        break;
                    // Number, issuing authority and expiry all write to the first ID document.
                    // They only take effect once the Ausweistyp field has created that document,
                    // so the type field has to be processed first.
                    case "Ausweisnummer":
                        {
                            string text = _erfassungsfeldInfo.WertText();
                            var bt_ausweis = (person != null ? person.Ausweis.FirstOrDefault() : null);
                            if (bt_ausweis == null || text == null)
                                break;
                            bt_ausweis.Ausweisnummer = text;
                        }
                        break;
                    case "AusweisBehoerde":
                        {
                            string text = _erfassungsfeldInfo.WertText();
                            var bt_ausweis = (person != null ? person.Ausweis.FirstOrDefault() : null);
                            if (bt_ausweis == null || text == null)
                                break;
                            bt_ausweis.AusstellendeBehoerde = text;
                        }
                        break;
                    case "AusweisGueltigBis":
                        {
                            DateTime? datum = _erfassungsfeldInfo.WertDatum();
                            var bt_ausweis = (person != null ? person.Ausweis.FirstOrDefault() : null);
                            if (bt_ausweis == null || datum == null)
                                break;
                            bt_ausweis.GueltigBis_DateTime = datum;
                        }
                        break;
                    // The three money-laundering flags share one BT_BavAntragsdaten entry in the
                    // additional partner data. The first flag that has a value creates that entry,
                    // and later flags reuse it.
                    case "L300_002":
                        {
                            bool? l3002_besteht = _erfassungsfeldInfo.WertBool();
                            if (l3002_besteht == null)
                                break;
                            var bavAntragsdaten = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                            if (bavAntragsdaten == null)
                            {
                                bavAntragsdaten = new BT_BavAntragsdaten();
                                _partner.ZusaetzlichePartnerdaten.Add(bavAntragsdaten);
                            }
                            bavAntragsdaten.GeldwaescheFormularL300_002 = l3002_besteht;
                        }
                        break;
                    // Works like the L300_002 case and writes the register flag into the same
                    // shared application data.
                    case "GeldwaescheRegister":
                        {
                            bool? besteht = _erfassungsfeldInfo.WertBool();
                            if (besteht == null)
                                break;
                            var bavAntragsdaten = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                            if (bavAntragsdaten == null)
                            {
                                bavAntragsdaten = new BT_BavAntragsdaten();
                                _partner.ZusaetzlichePartnerdaten.Add(bavAntragsdaten);
                            }
                            bavAntragsdaten.GeldwaescheRegister = besteht;
                        }
                        break;
                    // Works like the L300_002 case and writes the founding-documents flag into the
                    // same shared application data.
                    case "GeldwaescheGruendungsdokumenten":
                        {
                            bool? besteht = _erfassungsfeldInfo.WertBool();
                            if (besteht == null)
                                break;
                            var bavAntragsdaten = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                            if (bavAntragsdaten == null)
                            {
                                bavAntragsdaten = new BT_BavAntragsdaten();
                                _partner.ZusaetzlichePartnerdaten.Add(bavAntragsdaten);
                            }
                            bavAntragsdaten.GeldwaescheGruendungsdokumente = besteht;
                        }
                        break;
                    #endregion

                    #region Risikodaten
                    // An empty string is filtered out here as well as null, so an empty field
                    // keeps the current marital status. BT_FamilienstandInfo.FuelleBiPro maps the
                    // text onto the person.
                    case "Familienstand":
                        {
                            var familienstand = _erfassungsfeldInfo.WertText();
                            if (person == null || familienstand == null || familienstand.Length <= 0)
                                break;
                            BT_FamilienstandInfo.FuelleBiPro(familienstand, person);
                        }
                        break;
                    // The household object is created even when the value is null. true sets
                    // Alleinerziehend_03. false or null turns Alleinerziehend_03 back into
                    // Familie_04 and leaves every other household type unchanged.
                    case "AlleinerziehendJN":
                        {
                            var alleinerziehend = _erfassungsfeldInfo.WertBool();
                            if (person == null)
                                break;
                            if (person.Haushalt == null)
                                person.Haushalt = new BT_Haushalt();
                            if (alleinerziehend == true)
                                person.Haushalt.Haushaltsart = BT_EnumHaushaltsartBasis.Alleinerziehend_03;
                            else if (person.Haushalt.Haushaltsart == BT_EnumHaushaltsartBasis.Alleinerziehend_03)
                                person.Haushalt.Haushaltsart = BT_EnumHaushaltsartBasis.Familie_04;
                        }
                        break;

                    // SetStellungImBeruf receives the raw text, and the mapping to the model is
                    // done there.
                    case "StellungBeruf":
                        {
                            var stellungImBeruf = _erfassungsfeldInfo.WertText();
                            if (stellungImBeruf == null || person == null)
                                break;
                            person.SetStellungImBeruf(stellungImBeruf);
                        }
                        break;
                    // BT_BerufsstandInfo.FuelleBipro maps the selected text onto the person's job
                    // data.
                    case "Berufsstand":
                        {
                            var berufsstand = _erfassungsfeldInfo.WertText();
                            if (berufsstand == null || person == null)
                                break;
                            BT_BerufsstandInfo.FuelleBipro(berufsstand, person);
                            break;
                        }
                    case "BerufsstandSonstigesFreitext":
                        person.Berufstaetigkeit.BerufsstandSonstiges = _erfassungsfeldInfo.WertText();
                        break;
                    // The job data are created only when a date is present. Example: a null date
                    // leaves a person without Berufstaetigkeit unchanged.
                    case "SelbststaendigSeit":
                        {
                            var selbststaendigSeitDatum = _erfassungsfeldInfo.WertDatum();
                            if (selbststaendigSeitDatum == null)
                                break;
                            if (person != null && person.Berufstaetigkeit == null)
                                person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                            if (person == null)
                                break;
                            person.Berufstaetigkeit.SelbststaendigSeit_DateTime = selbststaendigSeitDatum;
                        }
                        break;
                    // The job title either starts a new BT_Berufstaetigkeit or overwrites the
                    // title on the existing one. The other job fields stay as they are.
                    case "Beruf":
                        {
                            var beruf = _erfassungsfeldInfo.WertText();
                            if (person == null || beruf == null)
                                break;
                            if (person.Berufstaetigkeit == null)
                            {
                                person.Berufstaetigkeit = new BT_Berufstaetigkeit()
                                {
                                    Beruf = beruf
                                };
                            }
                            else
                                person.Berufstaetigkeit.Beruf = beruf;
                        }
                        break;
                    // Works like the Beruf case: a non-null entry date is written to new or
                    // existing job data.
                    case "Betriebseintritt":
                        {
                            var betriebseintrittsdatum = _erfassungsfeldInfo.WertDatum();
                            if (person == null || betriebseintrittsdatum == null)
                                break;
                            if (person.Berufstaetigkeit == null)
                            {
                                person.Berufstaetigkeit = new BT_Berufstaetigkeit()
                                {
                                    Betriebseintritt_DateTime = betriebseintrittsdatum
                                };
                            }
                            else
                                person.Berufstaetigkeit.Betriebseintritt_DateTime = betriebseintrittsdatum;
                        }
                        break;
                    // Whether the product is a pension commitment or an outsourced pension
                    // commitment is passed to BT_StellungImBetriebInfo.FuelleBipro together with
                    // the position text.
                    case "BetrieblicheStellung":
                        {
                          string stellungImBetrieb = _erfassungsfeldInfo.WertText();

                          bool AssistDichNScreening_BAdVW_Produkt = false;
                            BT_Produkt produkt = _produktBaustein as BT_Produkt;
                          if ((produkt != null && produkt.IstAuslagerungPensionszusage()) || produkt.IstPensionszusage())
                              AssistDichNScreening_BAdVW_Produkt = true;

                            BT_StellungImBetriebInfo.FuelleBipro(stellungImBetrieb, person, AssistDichNScreening_BAdVW_Produkt);
                        }
                        break;
                    case "BrancheOberbegriff":
                    case "BrancheSpeziell":
                    case "BrancheSonstige":
                        // When the main industry field has changed, the specific industry sibling
                        // is marked so that the setter is not called for it, before the main value
                        // is applied below.
                        if ( _erfassungsfeldInfo.Schluessel.Equals("BrancheOberbegriff") &&  _erfassungsfeldInfo.IstAktualisiert())
                        {
                            _erfassungsfeldInfo.SetGeschwisterInfoSetterNichtAufrufen("BrancheSpeziell");
                        }
                        BT_Person bT_Person = _partner as BT_Person;
                        if (_erfassungsfeldInfo.WertText() == null)
                            break;
                        // Job data are created for all three industry keys once a text value is
                        // present.
                        if (bT_Person.Berufstaetigkeit == null)
                            bT_Person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                        BT_EnumBerufsBrancheBasis branche;
                        // The free-text industry is stored on the job data extension, which is
                        // created when needed, and the case ends there, so Branche is not touched.
                        if ( _erfassungsfeldInfo.Schluessel == "BrancheSonstige")
                        {
                            if (bT_Person.Berufstaetigkeit.Erweiterung == null)
                                bT_Person.Berufstaetigkeit.Erweiterung = new BT_BerufstaetigkeitErweiterung();
                            (bT_Person.Berufstaetigkeit.Erweiterung as BT_BerufstaetigkeitErweiterung).SonstigeBranche = _erfassungsfeldInfo.WertText();
                            break;
                        }
                        else
                            branche = (BT_EnumBerufsBrancheBasis) BT_EnumBerufsBrancheBasis.GetEnumItem(_erfassungsfeldInfo.WertText());
                        // For the main and the specific industry, the text is looked up with
                        // GetEnumItem and the result replaces the industry, so whichever of the
                        // two is processed last decides the stored value.
                        bT_Person.Berufstaetigkeit.Branche = branche;
                        break;
                    // The tax ID, tax number and social security number are each written only for
                    // non-null text, so an empty field keeps the stored value.
                    case "SteuerID":
                        {
                            var wertSteuerID = _erfassungsfeldInfo.WertText();
                            if (person == null || wertSteuerID == null)
                                break;
                            person.Steueridentifikationsnummer = wertSteuerID;
                        }
                        break;
                    case "Steuernummer":
                        {
                            var wertSteuernummer = _erfassungsfeldInfo.WertText();
                            if (person == null || wertSteuernummer == null)
                                break;
                            person.Steuernummer = wertSteuernummer;
                        }
                        break;
                    case "Sozialversicherungsnummer":
                        {
                            var wertSozialversicherungsnummer = _erfassungsfeldInfo.WertText();
                            if (person == null || wertSozialversicherungsnummer == null)
                                break;
                            person.Sozialversicherungsnummer = wertSozialversicherungsnummer;
                        }
                        break;
                    // The staff number is written into the existing job data. When there are none,
                    // a new BT_Berufstaetigkeit is created that holds only this number. A null
                    // value is passed on in both paths.
                    case "Personalnummer":
                        {
                            var wertPersonalnummer = _erfassungsfeldInfo.WertText();
                            if (person != null && person.Berufstaetigkeit != null)
                            {
                                person.Berufstaetigkeit.Personalnummer = wertPersonalnummer;
                                break;
                            }
                            if (person.Berufstaetigkeit != null)
                                break;
                            person.Berufstaetigkeit = new BT_Berufstaetigkeit()
                            {
                                Personalnummer = wertPersonalnummer
                            };
                        }
                        break;
                    // SetBezuegealsBeamter is only called with a real true or false value.
                    case "AusschliesslichBezuegealsBeamter":
                        {
                            var beamter = _erfassungsfeldInfo.WertBool();
                            if (person == null || beamter == null)
                                break;
                            person.SetBezuegealsBeamter(beamter);
                        }
                        break;
                    #endregion

                    #region Konvertierungsdaten
                    // null leaves the customer flag unchanged. false also clears all stored
                    // contract numbers, so they cannot stay behind on a non-customer.
                    case "KundeEvrador":
                        {
                            var isKunde = _erfassungsfeldInfo.WertBool();
                            if (isKunde != null)
                                _partner.BereitsKunde = isKunde;
                            if (isKunde == false)
                                _partner.Vertragsnummer.Clear();
                        }
                        break;
                    // A contract number is only accepted for a partner already marked as an
                    // existing customer, so KundeEvrador has to be processed before this field.
                    case "VertragNrEvrador":
                        {
                            var vertragsnummer = _erfassungsfeldInfo.WertText();
                            if (vertragsnummer == null)
                                break;
                            if (_partner.BereitsKunde != true)
                                break;
                            BT_List<string> vNummern = _partner.Vertragsnummer;
                            if (vNummern == null)
                                vNummern = new BT_List<string>();
                            // The list holds at most the current number. Example: the list holds
                            // "A" and the input is "B", so the list becomes "B". With input "A"
                            // the list stays as it is.
                            if (!vNummern.Contains(vertragsnummer))
                            {
                                vNummern.Clear();
                                vNummern.Add(vertragsnummer);
                            }

                            // Writing the list back also covers the case where a new list was
                            // created because Vertragsnummer was null.
                            _partner.Vertragsnummer = vNummern;
                            break;
                        }
                    // The ID comes from GetEnumItem with an as cast, so text that does not map
                    // stores a null ID. The group contract object is created here if it is
                    // missing.
                    case "Gruppenvertragspartner":
                        {
                            var gruppenvertragspartner = _erfassungsfeldInfo.WertText();

                            if (gruppenvertragspartner == null)
                                break;
                            var gruppenvertragspartnerErw = BT_EnumGruppenvertragspartnerErweitert.GetEnumItem(gruppenvertragspartner) as BT_EnumGruppenvertragspartnerErweitert;
                            if (_partner.Gruppenvertragspartner == null)
                                _partner.Gruppenvertragspartner = new BT_Gruppenvertragspartner();
                            _partner.Gruppenvertragspartner.ID = gruppenvertragspartnerErw;
                            break;
                        }
                    // The number field is read as a whole number and stored as its string form.
                    // Both number fields are ignored until a group contract partner exists, so the
                    // Gruppenvertragspartner field has to come first.
                    case "Gruppenvertragsnummer":
                    case "SonstigeGruppenvertragsnummer":
                        {
                            var gruppenvertragsnummer = _erfassungsfeldInfo.WertZahl();
                            if (gruppenvertragsnummer == null || _partner.Gruppenvertragspartner == null)
                                break;
                            _partner.Gruppenvertragspartner.Gruppenvertragsnummer = gruppenvertragsnummer.ToString();
                        }
                        break;
                    // Follows the same rule as the number: without a group contract object the
                    // member number is dropped.
                    case "GruppenvertragMitgliedsnummer":
                        {
                            var gruppenvertragMitgliedsnummer = _erfassungsfeldInfo.WertText();
                            if (gruppenvertragMitgliedsnummer == null || _partner.Gruppenvertragspartner == null)
                                break;
                            _partner.Gruppenvertragspartner.Mitgliedsnummer = gruppenvertragMitgliedsnummer;
                        }
                        break;
                    case "GruppenvertragspartnerBeziehung":
                        {
                            var wert = _erfassungsfeldInfo.WertText();
                        }
                        break;
                    // Bank connections whose type is Auszahlungskonto Schaden or higher count as
                    // separate payout accounts. false adds one such entry if none exists yet. true
                    // and null remove all of them.
                    case "AuszahlungskontoIdentischJN":
                        {
                            bool? identisch = _erfassungsfeldInfo.WertBool();
                            if (identisch == false)
                            {
                                // The check compares the enum with >=, so it relies on the order
                                // of the BT_ST_TypDerBankverbindung values and not only on the one
                                // named value.
                                if (!_partner.Bankverbindung.Any(bv => bv.Bankverbindung != null && bv.Bankverbindung>=BT_ST_TypDerBankverbindung.AuszahlungskontoSchaden_02))
                                    _partner.Bankverbindung.Add(new BT_Bankverbindung() { Bankverbindung = BT_ST_TypDerBankverbindung.AuszahlungskontoSchaden_02 });
                            }
                            else
                                _partner.Bankverbindung.RemoveAll(bv => bv.Bankverbindung != null && bv.Bankverbindung >= BT_ST_TypDerBankverbindung.AuszahlungskontoSchaden_02);
                        }
                        break;
                    #endregion

                    #region Arbeitgeber
                    // Employer fields only apply when the partner itself is the legal entity. For
                    // a company pension fund product the name goes through
                    // BT_ArbeitgeberInfo.FuelleBipro; otherwise it is stored with SetNameLang.
                    case "ArbeitgeberName":
                        {
                            var juristischePersonAG = _partner as BT_JuristischePerson;
                            if (juristischePersonAG == null)
                                break;
                            string wertArbeitgeberName = _erfassungsfeldInfo.WertText();
                            BT_Produkt prod = _produktBaustein as BT_Produkt;
                            if (prod != null && prod.IstPensionskasseMitarbeiter())
                            {
                                BT_ArbeitgeberInfo.FuelleBipro(wertArbeitgeberName, _partner);
                            }
                            else
                                juristischePersonAG.SetNameLang(wertArbeitgeberName);
                        }
                        break;
                    // The department is written as is, including null.
                    case "ArbeitgeberAbteilung":
                        {

                            BT_JuristischePerson juristischePersonAbteilung = _partner as BT_JuristischePerson;
                            if (juristischePersonAbteilung == null)
                                break;
                                juristischePersonAbteilung.Abteilung = _erfassungsfeldInfo.WertText();
                        }
                        break;
                    // The legal form is parsed from the text with GetEnumAusText and replaces the
                    // current value, even when the parsed result is null.
                    case "ArbeitgeberRechtsform":
                        {
                            var juristischePersonRechtsform = _partner as BT_JuristischePerson;
                            if (juristischePersonRechtsform == null)
                                break;
                            juristischePersonRechtsform.Rechtsform = BT_DatenAllgemein.GetEnumAusText<BT_ST_Rechtsform>(_erfassungsfeldInfo.WertText());
                        }
                        break;
                    // The founding date is written as is, so an empty field clears it.
                    case "ArbeitgeberGruendungsdatum":
                        {
                            var juristischePersonGruendungsdatum = _partner as BT_JuristischePerson;
                            if (juristischePersonGruendungsdatum == null )
                                break;
                            juristischePersonGruendungsdatum.Gruendungsdatum_DateTime = _erfassungsfeldInfo.WertDatum();
                        }
                        break;
                    #endregion

                    #region Pooling von mehreren Erfassungsfeldern
                    // These compound rows have no value of their own. Each child field is applied
                    // to the same partner, one after another in the order of KindInfos. No product
                    // building block is passed, so the JahresNettoEinkommen cases skip those
                    // children and ArbeitgeberName always uses SetNameLang.
                    case "StrasseHausnummer":
                    case "PlzOrt":
                    case "LandPlzOrt":
                    case "AnredeTitel":
                    case "ZeileTaetigkeit":
                    case "ZeileStrasseHausnummerSterbegeldberechtigt":
                    case "ZeileLandPlzOrtSterbegeldberechtigt":
                    case "ZeileAnredeTitelSterbegeldberechtigt":
                        foreach (BT_ErfassungsfeldInfo kind in _erfassungsfeldInfo.KindInfos)
                            SetWertPerson(kind, _partner);
                        break;
                    #endregion

                    #region ohne Bipro-Übertragung

                    // The residence date is written as is, so a null value clears it.
                    case "InDeutschlandSeit":
                        {
                            var datum = _erfassungsfeldInfo.WertDatum();
                            if (person == null)
                                break;
                            person.InDeutschlandAnsaessigSeit_DateTime = datum;
                        }
                        break;
                    // Uses the first risk check or creates one together with an empty work permit.
                    // When the permit flag is false, the permit's expiry date is cleared as well.
                    case "HatAufenthaltsgenehmigung":
                        {
                            var hatAufenthaltsgenehmigung = _erfassungsfeldInfo.WertBool();
                            if (person == null || hatAufenthaltsgenehmigung == null)
                                break;
                            var risikopruefung = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                            if (risikopruefung == null)
                            {
                                risikopruefung = new BT_Risikopruefung { Arbeitsgenehmigung = new BT_Arbeitsgenehmigung() };
                                person.ZusaetzlichePartnerdaten.Add(risikopruefung);
                            }
                            else if (risikopruefung.Arbeitsgenehmigung == null)
                                risikopruefung.Arbeitsgenehmigung = new BT_Arbeitsgenehmigung();
                            risikopruefung.Arbeitsgenehmigung.GueltigeArbeitsgenehmigung = hatAufenthaltsgenehmigung;

                            if (hatAufenthaltsgenehmigung != false)
                                break;
                            risikopruefung.Arbeitsgenehmigung.GueltigBis_DateTime = null;
                        } break;
                    // A work permit created here starts with GueltigeArbeitsgenehmigung set to
                    // true. The value "unbegrenzt" clears the expiry date; any other text only
                    // makes sure that the objects exist.
                    case "GueltigkeitDerArbeitsgenehmigung":
                        {
                            var gueltigkeitDerArbeitsgenehmigung = _erfassungsfeldInfo.WertText();
                            if (person == null || gueltigkeitDerArbeitsgenehmigung == null)
                                break;
                            var risikopruefung = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                            if (risikopruefung == null)
                            {
                                risikopruefung = new BT_Risikopruefung { Arbeitsgenehmigung = new BT_Arbeitsgenehmigung() };
                                person.ZusaetzlichePartnerdaten.Add(risikopruefung);
                            }
                            else if (risikopruefung.Arbeitsgenehmigung == null)
                                risikopruefung.Arbeitsgenehmigung = new BT_Arbeitsgenehmigung { GueltigeArbeitsgenehmigung = true };
                            if (gueltigkeitDerArbeitsgenehmigung != "unbegrenzt")
                                break;
                            risikopruefung.Arbeitsgenehmigung.GueltigBis_DateTime = null;
                        }
                        break;
                    // Stores the permit expiry date and creates the risk check and the permit the
                    // same way as the case above.
                    case "ArbeitsgenehmigungGueltigBis":
                        {
                            var arbeitsgenehmigungGueltigBisDatum = _erfassungsfeldInfo.WertDatum();
                            if (person == null || arbeitsgenehmigungGueltigBisDatum == null)
                                break;
                            var risikopruefung = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                            if (risikopruefung == null)
                            {
                                risikopruefung = new BT_Risikopruefung { Arbeitsgenehmigung = new BT_Arbeitsgenehmigung() };
                                person.ZusaetzlichePartnerdaten.Add(risikopruefung);
                            }
                            else if (risikopruefung.Arbeitsgenehmigung == null)
                                risikopruefung.Arbeitsgenehmigung = new BT_Arbeitsgenehmigung { GueltigeArbeitsgenehmigung = true };
                            risikopruefung.Arbeitsgenehmigung.GueltigBis_DateTime = arbeitsgenehmigungGueltigBisDatum;
                        } break;
                    // The residence end date goes onto the risk check itself and not onto the work
                    // permit.
                    case "DauerDesAufenthalts":
                        {
                            var aufenthaltsgenehmigungBisDatum = _erfassungsfeldInfo.WertDatum();
                            if (person == null || aufenthaltsgenehmigungBisDatum == null)
                                break;
                            var risikopruefung = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                            if (risikopruefung == null)
                            {
                                risikopruefung = new BT_Risikopruefung { Arbeitsgenehmigung = new BT_Arbeitsgenehmigung() };
                                person.ZusaetzlichePartnerdaten.Add(risikopruefung);
                            }
                            risikopruefung.AufenthaltBis_DateTime = aufenthaltsgenehmigungBisDatum;
                        } break;
                    // "unbegrenzt" is stored as DateTime.MinValue in the residence end date,
                    // because a null there means that no date is set. Any other text leaves the
                    // date unchanged.
                    case "LangeDesAufenthalts":
                        {
                            var dauerDesAufenthalts = _erfassungsfeldInfo.WertText();
                            if (person == null || dauerDesAufenthalts == null)
                                break;
                            var risikopruefung = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                            if (risikopruefung == null)
                            {
                                risikopruefung = new BT_Risikopruefung { Arbeitsgenehmigung = new BT_Arbeitsgenehmigung() };
                                person.ZusaetzlichePartnerdaten.Add(risikopruefung);
                            }
                            if (dauerDesAufenthalts != "unbegrenzt")
                                break;
                            risikopruefung.AufenthaltBis_DateTime = DateTime.MinValue;
                        }
                        break;
                    // Only "unbegrenzt" has an effect. It sets the person's permit expiry to the
                    // date part of DateTime.MaxValue, which stands for no end.
                    case "TypDerArbeitsgenehmigung":
                        {
                            var typ = _erfassungsfeldInfo.WertText();
                            if (person == null || typ != "unbegrenzt")
                                break;
                            person.ArbeitsgenehmigungGueltigBis_DateTime = DateTime.MaxValue.Date;
                        }
                        break;
                    // Writes the date onto the person and not onto the risk check, as the non-life
                    // cases above do. A null date clears it.
                    case "DauerDesAufenthaltsLeben":
                        {
                            var datum = _erfassungsfeldInfo.WertDatum();
                            if (person == null)
                                break;
                            person.ArbeitsgenehmigungGueltigBis_DateTime = datum;
                        }
                        break;
                    // The ErlernterBeruf through Mittelherkunft job cases all use ?? with an
                    // assignment, which creates BT_Berufstaetigkeit once and stores it on the
                    // person before writing.
                    case "ErlernterBeruf":
                        {
                            var beruf = _erfassungsfeldInfo.WertText();
                            if (person == null || beruf == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.ErlernterBeruf = beruf;
                        }
                        break;
                    case "HatGewerbeanmeldung":
                        {
                            bool? hat = _erfassungsfeldInfo.WertBool();
                            if (person == null || hat == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.Gewerbeanmeldung = hat;
                        }
                        break;
                    case "GewerbeanmeldungSeit":
                        {
                            var gewerbeanmeldungSeit = _erfassungsfeldInfo.WertDatum();
                            if (person == null || gewerbeanmeldungSeit == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.GewerbeanmeldungSeit_DateTime = gewerbeanmeldungSeit;
                        }
                        break;
                    // The text is parsed into BT_ST_StellungImBetrieb. This is a different
                    // property from the one filled by the BetrieblicheStellung case.
                    case "AusuebungDerTaetigkeit":
                        {
                            var text = _erfassungsfeldInfo.WertText();
                            if (person == null || text == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.StellungImBetrieb = BT_DatenAllgemein.GetEnumAusText<BT_ST_StellungImBetrieb>(text);
                        }
                        break;
                    case "WeiterfuehrungDesBetriebs":
                        {
                            bool? wert = _erfassungsfeldInfo.WertBool();
                            if (person == null || wert == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.WeiterfuehrungDesBetriebsBeiBU = wert;
                        }
                        break;
                    case "AnzahlderMitarbeiter":
                        {
                            var anzahl = _erfassungsfeldInfo.WertZahl();
                            if (person == null || anzahl == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.Mitarbeiteranzahl = anzahl;
                        }
                        break;
                    case "InDenGeschaeftsraeumen":
                        {
                            var anteil = _erfassungsfeldInfo.WertDezimal();
                            if (person == null || anteil == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.AnteilGeschaeftsraeume = anteil;
                        }
                        break;
                    case "ImAussendienst":
                        {
                            var anteil = _erfassungsfeldInfo.WertDezimal();
                            if (person == null || anteil == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.AnteilAussendienst = anteil;
                        }
                        break;
                    // Both income fields write the same gross annual income on the first
                    // BT_Einkommen, so whichever is processed last decides the value.
                    case "EinkuenfteImLetztenJahr":
                    case "ErwartetesEinkommen":
                        {
                            var wert = _erfassungsfeldInfo.WertDezimal();
                            if (person == null || wert == null)
                                break;
                            // A new income object is only added to the list when the list was
                            // empty. Otherwise it would be added beside the existing first entry.
                            var bt_einkommen = (person.Einkommen.FirstOrDefault() ?? new BT_Einkommen());
                            bt_einkommen.Bruttojahreseinkommen = wert;
                            if (person.Einkommen.Count == 0)
                                person.Einkommen.Add(bt_einkommen);
                        }
                        break;
                    // With existing BAV data, the flag is updated, and any value other than true
                    // removes the member number. Without them, new data are added that hold only
                    // the flag.
                    case "KundeRaldator":
                        {
                            var zusatzdaten = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                            var bereitsKunde = _erfassungsfeldInfo.WertBool();
                            if (zusatzdaten != null)
                            {
                                zusatzdaten.BereitsRaldatorKunde = bereitsKunde;
                                if (bereitsKunde != true)
                                    zusatzdaten.RaldatorMitgliedsnummer = null;
                            }
                            else
                                _partner.ZusaetzlichePartnerdaten.Add(new BT_BavAntragsdaten { BereitsRaldatorKunde = bereitsKunde });
                        }
                        break;
                    // A member number entered without existing BAV data creates them with the
                    // customer flag already set to true.
                    case "VertragNrRaldator":
                        {
                            var zusatzdaten = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                            var mitgliedsnummer = _erfassungsfeldInfo.WertText();
                            if (zusatzdaten != null)
                                zusatzdaten.RaldatorMitgliedsnummer = mitgliedsnummer;
                            else
                                _partner.ZusaetzlichePartnerdaten.Add(new BT_BavAntragsdaten { BereitsRaldatorKunde = true, RaldatorMitgliedsnummer = mitgliedsnummer });
                        }
                        break;
                    // Unlike the compound rows above, this group passes the product building block
                    // on to its children.
                    case "ExpanderTG6":
                        foreach (BT_ErfassungsfeldInfo kind in _erfassungsfeldInfo.KindInfos)
                            SetWertPerson(kind, _partner, _produktBaustein);
                        break;
                    // Switching the health insurance type creates a new insurance object of the
                    // chosen kind, takes over the insured-since date from the other kind and
                    // removes the other kind. Example: a private policy insured since a given date
                    // becomes a statutory one with the same date.
                    case "TypderKrankenversicherung":
                        {
                            var typ = _erfassungsfeldInfo.WertText();
                            if (person == null || typ == null)
                                break;
                            if (typ == BT_Enumerationen.BT_Krankenkassetyp.Zalrorix.ToString())
                            {
                                // The statutory object is replaced and not updated, so the fund
                                // name stored on an earlier statutory object is lost.
                                person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung() { GesetzlichVersichert = true };
                                if (person.PrivateKrankenversicherung != null)
                                    person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime = person.PrivateKrankenversicherung.VersichertSeit_DateTime;
                                person.PrivateKrankenversicherung = null;
                            }
                            else if (typ == BT_Enumerationen.BT_Krankenkassetyp.Pkv.ToString())
                            {
                                // The same applies here: an earlier private insurer name is
                                // dropped when the type is selected again.
                                person.PrivateKrankenversicherung = new BT_PrivateKrankenversicherung() { Versichert = true };
                                if (person.GesetzlicheKrankenversicherung != null)
                                    person.PrivateKrankenversicherung.VersichertSeit_DateTime = person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime;
                                person.GesetzlicheKrankenversicherung = null;
                            }
                        }
                        break;
                    // The fund name creates the statutory insurance object if needed but does not
                    // remove a private one. The type field above is what keeps only one kind.
                    case "GesetzlicheKrankenkasse":
                        {
                            var zalrorixName = _erfassungsfeldInfo.WertText();
                            if (person == null || zalrorixName == null)
                                break;
                            if (person.GesetzlicheKrankenversicherung == null)
                                person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                            person.GesetzlicheKrankenversicherung.ZalrorixName = zalrorixName;
                        }
                        break;
                    case "PrivateKrankenkasse":
                        {
                            var pkvName = _erfassungsfeldInfo.WertText();
                            if (person == null || pkvName == null)
                                break;
                            if (person.PrivateKrankenversicherung == null)
                                person.PrivateKrankenversicherung = new BT_PrivateKrankenversicherung();
                            person.PrivateKrankenversicherung.PkvName = pkvName;
                        }
                        break;
                    // The date goes to the statutory insurance when there is one, otherwise to the
                    // private one. When neither exists, the date is dropped.
                    case "KvVersichertdatumSeit":
                        {
                            var datum = _erfassungsfeldInfo.WertDatum();
                            if (person == null || datum == null)
                                break;
                            if (person.GesetzlicheKrankenversicherung != null)
                                person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime = datum;
                            else if (person.PrivateKrankenversicherung != null)
                                person.PrivateKrankenversicherung.VersichertSeit_DateTime = datum;
                        }
                        break;
                    // The three net-income fields need the product's start date as the reference
                    // year, so without a product building block they are skipped.
                    case "JahresNettoEinkommenLaufendesJahr":
                        {
                            if (person == null || _produktBaustein == null)
                                break;
                            person.SetAktuellesEinkommenNettoJahr(_produktBaustein.Beginn_DateTime, _erfassungsfeldInfo.WertDezimal());
                        }
                        break;
                    case "JahresNettoEinkommenVorjahr":
                        {
                            if (person == null || _produktBaustein == null)
                                break;
                            person.SetVorjahresEinkommenNettoJahr(_produktBaustein.Beginn_DateTime, _erfassungsfeldInfo.WertDezimal());
                        }
                        break;
                    case "JahresNettoEinkommenVorVorjahr":
                        {
                            if (person == null || _produktBaustein == null)
                                break;
                            person.SetVorVorjahresEinkommenNettoJahr(_produktBaustein.Beginn_DateTime, _erfassungsfeldInfo.WertDezimal());
                        }
                        break;
                    // The tax object is created on first use. true removes all foreign tax data.
                    // false adds one empty foreign entry so that the country and number fields
                    // have a row. null only stores the flag.
                    case "SteuerpflichtInDeutschland":
                        {
                            bool? b = _erfassungsfeldInfo.WertBool();
                            BT_Besteuerung besteuerung = _partner.Besteuerung ?? (_partner.Besteuerung = new BT_Besteuerung());
                            besteuerung.SteuerpflichtNurInD = b;
                            if (b == true) // steuerpflichtig nur in D
                            {
                                besteuerung.SteuerdatenImAusland.Clear();
                                besteuerung.SteuerpflichtImAusland = null;
                            }
                            else if (b == false && besteuerung.SteuerdatenImAusland.Count == 0)
                                besteuerung.SteuerdatenImAusland.Add(new BT_SteuerdatenImAusland());
                        }
                        break;
                    // Stores the free-text answer about foreign tax liability, including null.
                    case "AngabeSteuerpflichtInAusland":
                        {
                            string wert = _erfassungsfeldInfo.WertText();
                            BT_Besteuerung besteuerung = _partner.Besteuerung ?? (_partner.Besteuerung = new BT_Besteuerung());
                            besteuerung.SteuerpflichtImAusland = wert;
                        }
                        break;
                    // The three numbered pairs address the foreign tax entries at positions 0, 1
                    // and 2. They expect Besteuerung to exist already, which is done by
                    // SteuerpflichtInDeutschland or AngabeSteuerpflichtInAusland.
                    case "StaatderSteueransaessigkeit1":
                        {
                            BT_SteuerdatenImAusland sdia = _partner.Besteuerung.SteuerdatenImAusland.FirstOrDefault();
                            // The entry is created before the text is checked, so an empty field
                            // still leaves an empty first entry behind.
                            if (sdia == null)
                            {
                                sdia = new BT_SteuerdatenImAusland();
                                _partner.Besteuerung.SteuerdatenImAusland.Add(sdia);
                            }
                            string text = _erfassungsfeldInfo.WertText();
                            if (string.IsNullOrEmpty(text))
                                break;
                            sdia.Land = BT_LandInfo.LaenderKuerzelToEnum(text);
                        }
                        break;
                    case "SteuernummerImAusland1":
                        {
                            BT_SteuerdatenImAusland sdia = _partner.Besteuerung.SteuerdatenImAusland.FirstOrDefault();
                            if (sdia == null)
                            {
                                sdia = new BT_SteuerdatenImAusland();
                                _partner.Besteuerung.SteuerdatenImAusland.Add(sdia);
                            }
                            var text = _erfassungsfeldInfo.WertText();
                            if (string.IsNullOrEmpty(text))
                                break;
                            sdia.Steuernummer = text;
                        }
                        break;
                    // When fewer than two entries exist, a new one is appended at the end. It only
                    // becomes entry 2 when entry 1 already exists, which makes the order in which
                    // the numbered fields are processed matter.
                    case "StaatderSteueransaessigkeit2":
                        {
                            BT_SteuerdatenImAusland sdia;
                            if (_partner.Besteuerung.SteuerdatenImAusland.Count > 1)
                                sdia = _partner.Besteuerung.SteuerdatenImAusland.ElementAt(1);
                            else
                            {
                                sdia = new BT_SteuerdatenImAusland();
                                _partner.Besteuerung.SteuerdatenImAusland.Add(sdia);
                            }
                            string text = _erfassungsfeldInfo.WertText();
                            if (string.IsNullOrEmpty(text))
                                break;
                            sdia.Land = BT_LandInfo.LaenderKuerzelToEnum(text);
                        }
                        break;
                    case "SteuernummerImAusland2":
                        {
                            BT_SteuerdatenImAusland sdia;
                            if (_partner.Besteuerung.SteuerdatenImAusland.Count > 1)
                                sdia = _partner.Besteuerung.SteuerdatenImAusland.ElementAt(1);
                            else
                            {
                                sdia = new BT_SteuerdatenImAusland();
                                _partner.Besteuerung.SteuerdatenImAusland.Add(sdia);
                            }
                            var text = _erfassungsfeldInfo.WertText();
                            if (string.IsNullOrEmpty(text))
                                break;
                            sdia.Steuernummer = text;
                        }
                        break;
                    // Follows the same rule for position 2: the appended entry lines up only when
                    // two entries already exist.
                    case "StaatderSteueransaessigkeit3":
                        {
                            BT_SteuerdatenImAusland sdia;
                            if (_partner.Besteuerung.SteuerdatenImAusland.Count > 2)
                                sdia = _partner.Besteuerung.SteuerdatenImAusland.ElementAt(2);
                            else
                            {
                                sdia = new BT_SteuerdatenImAusland();
                                _partner.Besteuerung.SteuerdatenImAusland.Add(sdia);
                            }
                            string text = _erfassungsfeldInfo.WertText();
                            if (string.IsNullOrEmpty(text))
                                break;
                            sdia.Land = BT_LandInfo.LaenderKuerzelToEnum(text);
                        }
                        break;
                    case "SteuernummerImAusland3":
                        {
                            BT_SteuerdatenImAusland sdia;
                            if (_partner.Besteuerung.SteuerdatenImAusland.Count > 2)
                                sdia = _partner.Besteuerung.SteuerdatenImAusland.ElementAt(2);
                            else
                            {
                                sdia = new BT_SteuerdatenImAusland();
                                _partner.Besteuerung.SteuerdatenImAusland.Add(sdia);
                            }
                            var text = _erfassungsfeldInfo.WertText();
                            if (string.IsNullOrEmpty(text))
                                break;
                            sdia.Steuernummer = text;
                        }
                        break;
                    // The four work-incapacity fields share the first BT_Risiko in the additional
                    // partner data and its BT_Arbeitsunfaehigkeit, both created on first write.
                    // Each field sets one property.
                    case "BestehtOderBestandEineAu":
                        {
                            var wert = _erfassungsfeldInfo.WertBool();
                            if (person == null || wert == null)
                                break;
                            var risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                            if (risiko == null)
                            {
                                risiko = new BT_Risiko();
                                person.ZusaetzlichePartnerdaten.Add(risiko);
                            }
                            if (risiko.Arbeitsunfaehigkeit == null)
                                risiko.Arbeitsunfaehigkeit = new BT_Arbeitsunfaehigkeit() { Arbeitsunfaehig = wert };
                            else
                                risiko.Arbeitsunfaehigkeit.Arbeitsunfaehig = wert;
                        }
                        break;
                    case "ArbeitsunfaehigkeitVon":
                        {
                            var wert = _erfassungsfeldInfo.WertDatum();
                            if (person == null || wert == null)
                                break;
                            var risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                            if (risiko == null)
                            {
                                risiko = new BT_Risiko();
                                person.ZusaetzlichePartnerdaten.Add(risiko);
                            }
                            if (risiko.Arbeitsunfaehigkeit == null)
                                risiko.Arbeitsunfaehigkeit = new BT_Arbeitsunfaehigkeit() { Von_DateTime = wert };
                            else
                                risiko.Arbeitsunfaehigkeit.Von_DateTime = wert;
                        }
                        break;
                    case "ArbeitsunfaehigkeitBis":
                        {
                            var wert = _erfassungsfeldInfo.WertDatum();
                            if (person == null || wert == null)
                                break;
                            var risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                            if (risiko == null)
                            {
                                risiko = new BT_Risiko();
                                person.ZusaetzlichePartnerdaten.Add(risiko);
                            }
                            if (risiko.Arbeitsunfaehigkeit == null)
                                risiko.Arbeitsunfaehigkeit = new BT_Arbeitsunfaehigkeit() { Bis_DateTime = wert };
                            else
                                risiko.Arbeitsunfaehigkeit.Bis_DateTime = wert;
                        }
                        break;
                    case "DiagnosefuerAu":
                        {
                            var wert = _erfassungsfeldInfo.WertText();
                            if (person == null || wert == null)
                                break;
                            var risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                            if (risiko == null)
                            {
                                risiko = new BT_Risiko();
                                person.ZusaetzlichePartnerdaten.Add(risiko);
                            }
                            if (risiko.Arbeitsunfaehigkeit == null)
                                risiko.Arbeitsunfaehigkeit = new BT_Arbeitsunfaehigkeit() { Grund = wert };
                            else
                                risiko.Arbeitsunfaehigkeit.Grund = wert;
                        }
                        break;
                    // The marginal tax rate and the assumed tax rate in retirement are passed to
                    // their setters even when they are null.
                    case "SteuersatzAktiv":
                        {
                            var wert = _erfassungsfeldInfo.WertZahl();
                            person.SetGrenzsteuersatz(wert == null ? null : wert);
                        }
                        break;
                    case "SteuersatzRente":
                        {
                            var wert = _erfassungsfeldInfo.WertZahl();
                            person.SetAngenommenerSteuersatzImAlter(wert == null ? null : wert);
                        }
                        break;
                    // The first income entry is created before the value is checked, so a rejected
                    // value can still leave an empty BT_Einkommen on the person.
                    case "MittelherkuftHaushaltsBudget":
                        {
                            var wert = _erfassungsfeldInfo.WertDezimal();
                            if (wert == null)
                                break;
                            var einkommen = person.Einkommen.FirstOrDefault();
                            if (einkommen == null)
                            {
                                einkommen = new BT_Einkommen();
                                person.Einkommen.Add(einkommen);
                            }
                            decimal? wert2 = wert;
                            decimal? maxFeldWert = GetMaxFeldWert("HaushaltsBudget", typeof(BT_Einkommen));
                            // The non-short-circuit & gives true only when both values exist and
                            // the budget does not exceed the maximum. Example: a maximum of 1000
                            // with an input of 1200 skips the assignment, and so does a missing
                            // maximum.
                            if (!(wert2.GetValueOrDefault() <= maxFeldWert.GetValueOrDefault() & wert2.HasValue & maxFeldWert.HasValue))
                                break;
                            einkommen.HaushaltsBudget = wert;
                        }
                        break;
                    // The company description only applies to a legal-entity partner.
                    case "MittelherkuftAngabenZumUnternehmen":
                        {
                            var wert = _erfassungsfeldInfo.WertText();
                            var juristischePerson = _partner as BT_JuristischePerson;
                            if (wert == null || juristischePerson == null)
                                break;
                            juristischePerson.UnternehmensBeschreibung=(wert);
                        }
                        break;
                    case "MittelherkuftAngabenZurTaetigkeit":
                        {
                            var wert = _erfassungsfeldInfo.WertText();
                            if (wert == null || person == null)
                                break;
                            var bt_berufstatigkeit = (person.Berufstaetigkeit ?? (person.Berufstaetigkeit = new BT_Berufstaetigkeit()));
                            bt_berufstatigkeit.BeschreibungTaetigkeit = wert;
                        }
                        break;
                    // The revenue is bounded by the maximum of the Umsatz property and stored in
                    // the BT_Jahresumsatz for the current calendar year, which is created if it is
                    // missing.
                    case "MittelherkuftFirmenumsatzLaufendesJahr":
                        {
                            var wert = _erfassungsfeldInfo.WertDezimal();
                            if (wert == null)
                                break;
                            decimal? wert2 = wert;
                            decimal? maxFeldWert = GetMaxFeldWert("Umsatz", typeof(BT_Jahresumsatz));
                            if (!(wert2.GetValueOrDefault() <= maxFeldWert.GetValueOrDefault() & wert2.HasValue & maxFeldWert.HasValue))
                                break;
                            BT_JuristischePerson juristischePerson = _partner as BT_JuristischePerson;
                            if (juristischePerson == null)
                                break;
                            BT_Jahresumsatz bt_jahresumsatz = juristischePerson.Jahresumsatz.Where(ju => ju.Jahr == DateTime.Today.Year).FirstOrDefault();
                            if (bt_jahresumsatz != null)
                                bt_jahresumsatz.Umsatz = wert;
                            else
                                juristischePerson.Jahresumsatz.Add(new BT_Jahresumsatz() { Umsatz = wert, Jahr = DateTime.Today.Year });
                        }
                        break;
                    // The same rule as above, keyed to the previous calendar year.
                    case "MittelherkuftFirmenumsatzLetztesJahr":
                        {
                            var wert = _erfassungsfeldInfo.WertDezimal();
                            if (wert == null)
                                break;
                            decimal? wert2 = wert;
                            decimal? maxFeldWert = GetMaxFeldWert("Umsatz", typeof(BT_Jahresumsatz));
                            if (!(wert2.GetValueOrDefault() <= maxFeldWert.GetValueOrDefault() & wert2.HasValue & maxFeldWert.HasValue))
                                break;
                            var juristischePerson = _partner as BT_JuristischePerson;
                            if (juristischePerson == null)
                                break;
                            BT_Jahresumsatz bt_jahresumsatz = juristischePerson.Jahresumsatz.Where(ju => ju.Jahr == DateTime.Today.Year - 1).FirstOrDefault();
                            if (bt_jahresumsatz != null)
                                bt_jahresumsatz.Umsatz = wert;
                            else
                                juristischePerson.Jahresumsatz.Add(new BT_Jahresumsatz() { Umsatz = wert, Jahr = DateTime.Today.Year - 1 });
                        }
                        break;
                    // The same rule as above, keyed to the year before the previous one.
                    case "MittelherkuftFirmenumsatzVorletztesJahr":
                        {
                            var wert = _erfassungsfeldInfo.WertDezimal();
                            if (wert == null)
                                break;
                            decimal? wert2 = wert;
                            decimal? maxFeldWert = GetMaxFeldWert("Umsatz", typeof(BT_Jahresumsatz));
                            if (!(wert2.GetValueOrDefault() <= maxFeldWert.GetValueOrDefault() & wert2.HasValue & maxFeldWert.HasValue))
                                break;
                            var juristischePerson = _partner as BT_JuristischePerson;
                            if (juristischePerson == null)
                                break;
                            BT_Jahresumsatz bt_jahresumsatz = juristischePerson.Jahresumsatz.Where(ju => ju.Jahr == DateTime.Today.Year - 2).FirstOrDefault();
                            if (bt_jahresumsatz != null)
                                bt_jahresumsatz.Umsatz = wert;
                            else
                                juristischePerson.Jahresumsatz.Add(new BT_Jahresumsatz() { Umsatz = wert, Jahr = DateTime.Today.Year - 2 });
                        }
                        break;
                    // Unlike ArbeitgeberGruendungsdatum, a null date is ignored here, so the
                    // founding date cannot be cleared through this field.
                    case "MittelherkuftGruendungsdatum":
                        {
                            var wert = _erfassungsfeldInfo.WertDatum();
                            if (wert == null)
                                break;
                            var juristischePerson = _partner as BT_JuristischePerson;
                            if (juristischePerson == null)
                                break;
                            juristischePerson.Gruendungsdatum_DateTime = wert;
                        }
                        break;
                    // The staff count is read as a whole number and only stored for legal-entity
                    // partners.
                    case "MittelherkuftAnzahlDerMitarbeiter":
                        {
                            var wert = _erfassungsfeldInfo.WertZahl();
                            if (wert == null)
                                break;
                            var juristischePerson = _partner as BT_JuristischePerson;
                            if (juristischePerson == null)
                                break;
                            juristischePerson.AnzahlMitarbeiter = wert;
                        }
                        break;
                    #endregion
                }
            }
            catch (Exception)
            {
                // A debugger attached to the process stops here first. The bare throw then passes
                // the original exception on with its stack trace.
                if (Debugger.IsAttached)
                    Debugger.Break();
                throw;
            }
        }
    }
}
