/*
 * Reads the current display value for one partner-related input field, chosen by the field's key
 * string, from a partner object and, for some keys, from the business transaction and the product
 * building block. The partner is cast once to a natural person and its first address is fetched
 * once; then a large switch maps each key to a property, a helper call, an enum member name or a
 * nullable date. Whenever an object on the path is missing the method yields null, both through
 * early returns and through break to the final return null. A few keys also read the parent field
 * description, which tells the method which phone row is meant. A few cases write data as a side
 * effect: they register an empty contact person on the transaction, copy the KV occupation into
 * the learned occupation, or attach a validation message to the field description. The result is
 * typed object, so callers get strings, booleans, numbers, dates or null depending on the key.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Risikopruefung = SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Basisklasse für die Oberflächensteuerung
    /// Enthält Funktionen, die zur Steuerung der Parameter in der Oberflaeche notwendig sind.
    /// Es handelt sich überwiegend um Logik auf den Bipro Objekten.
    /// </summary>
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        #region Abfragen der Daten

        #region IBT_Oberflaechensteuerung Members

        /// <summary>
        /// Diese Funktion liefert alle Werte, die sich auf Partner beziehen.
        /// Verhalten beim Speichern:
        /// Bei den Partnerattributen werden Änderungen direkt auf der Bipro Klasse gemacht, daher sind
        /// hier keine Aktionen notwendig.
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_partner"></param>
        /// <param name="_geschaeftsvorgang"></param>
        /// <param name="_produktBaustein"></param>
        /// <returns></returns>
        public static object GetWertPerson(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Partner _partner,
                                                       BT_Geschaeftsvorgang _geschaeftsvorgang = null, BT_Produktbaustein _produktBaustein = null
                                                      )
        {
            // Both guard clauses turn a missing field description or a missing partner into null
            // before anything else is read. Because of this, every case below may use
            // _erfassungsfeldInfo and _partner without checking them again. The optional
            // transaction and product building block are not checked here; each case that needs
            // them checks them itself.
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }

            if (_partner == null)
            {
                return null;
            }
            
            // The first address is fetched once and shared by all address cases. With no address
            // it is null, and the Strasse, Hausnummer, Laenderkuerzel, PLZ and Ort cases then
            // reach break and so the final null. Only the first entry is ever shown; any further
            // addresses of the partner play no part in this method.
            BT_Partneranschrift partneranschrift = _partner.Anschrift.FirstOrDefault();

            // person is null whenever the partner is not a BT_Person, for example a
            // BT_JuristischePerson. Every case that reads person-only data checks it first and
            // then yields null. As a result, a company partner gives no value for first name,
            // birth data, occupation, identity documents and the like.
            BT_Person person = _partner as BT_Person;

            // Keys are matched as exact, case-sensitive strings. A key with no matching case
            // leaves the switch and reaches return null. Every case ends either in a return or in
            // break. Since nothing but return null follows the switch, break always means "no
            // value for this field".
            switch (_erfassungsfeldInfo.Schluessel)
            {
                #region Mir fehlen noch alle Felder auf der zweiten Planungsseite

                #region Vorversicherte prüfen

                // Yields null unless the transaction is a BT_TAA, the partner is a natural person,
                // and the TAA holds at least one sale product. Only when all three hold is the
                // person's health-product check run against that TAA, and its result is returned
                // boxed as object.
                case "KundeVersichern":

                    BT_TAA tAA = _geschaeftsvorgang as BT_TAA;

                    if (tAA == null)
                    {
                        return null;
                    }

                    if (person == null)
                    {
                        return null;
                    }

                    if (tAA.Verkaufsprodukt.Count > 0)
                    {
                        return person.HatKrankenProdukt(tAA);
                    }
                    else
                    {
                        return null;
                    }

                #endregion  //Ende Vorversicherte prüfen

                #region Anrede
                // This nullable enum, like the other enums below, is returned as its ToString
                // text, which is the member name for a defined value rather than its number. An
                // unset salutation reaches break and so gives null.
                case "Anrede":
                    if (_partner.Anrede.HasValue)
                    {
                        return _partner.Anrede.Value.ToString();
                    }
                    break;

                #endregion Anrede

                #region Titel
                // The title exists only on BT_Person, so a company partner gets null through
                // break.
                case "Titel":
                    if (person != null)
                    {
                        return person.Titel;
                    }
                    break;
                #endregion

                #region Nachname

                //hier gibt es zwei felder, die auf das selbe Partner-Objekt zugreifen
                case "Nachname":
                // Both keys read the same Name property. Name is declared on BT_Partner, so unlike
                // the first name it also gives a value for a company partner.
                case "NachnameSterbegeldberechtigt":
                    return _partner.Name;

                #endregion

                #region Vorname
                case "Vorname":
                // The first name exists only on BT_Person. For a non-person partner both keys
                // therefore break to null.
                case "VornameSterbegeldberechtigt":
                    if (person != null)
                    {
                        return person.Vorname;
                    }
                    break;

                #endregion  //Ende Vorname

                #region Geschlecht
                // Two conditions must hold here: the partner is a person, and the gender is set.
                // If either fails, the case breaks to null; otherwise the enum member name is
                // returned.
                case "Geschlecht":
                    if (person != null)
                    {
                        if (person.Geschlecht.HasValue)
                        {
                            return person.Geschlecht.Value.ToString();
                        }
                    }
                    break;

                #endregion Ende Geschlecht

                #region Strasse
                case "Strasse":
                    if (partneranschrift != null)
                    {
                        return partneranschrift.Strasse;
                    }
                    break;

                #endregion  //Ende Strasse

                #region Hausnummer
                case "Hausnummer":
                    if (partneranschrift != null)
                    {
                        return partneranschrift.Hausnummer;
                    }
                    break;

                #endregion  //Ende Hausnummer

                #region Laenderkuerzel
                // The country is an optional enum on the first address. The member name is
                // returned, not a display text. A missing address or an unset country both give
                // null.
                case "Laenderkuerzel":
                    if (partneranschrift != null)
                    {
                        if (partneranschrift.Land.HasValue)
                        {
                            return partneranschrift.Land.Value.ToString();
                        }
                    }
                    break; ;
                #endregion  //Ende Laenderkuerzel

                #region PLZ
                // The postcode is returned as stored on the first address, without any formatting.
                case "PLZ":
                    if (partneranschrift != null)
                    {
                        return partneranschrift.Postleitzahl;
                    }
                    break;

                #endregion  //Ende PLZ

                #region Ort
                case "Ort":
                    if (partneranschrift != null)
                    {
                        return partneranschrift.Ort;
                    }
                    break;

                #endregion  //Ende Ort

                #region Bundesland
                // Unlike the address cases, this does not read partneranschrift. It asks the
                // person for its Bundesland and returns the result as text, while a company
                // partner gets null.
                case "Bundesland":
                    if (person != null)
                    {
                        return person.GetBundesland().ToString();
                    }
                    break;
                #endregion

                #region Kirchensteuer

                // Returns the person's church-tax result boxed as object; non-persons break to
                // null.
                case "Kirchensteuer":
                    if (person != null)
                        return person.IstKirchensteuerpflichtig();
                    break;
                #endregion

                #region ZALRORIX Beitragssatz
                // This case and the next return null early for non-persons. Otherwise they pass
                // through whatever the person's getter computes, without rounding or formatting.
                case "ZalrorixBeitragssatz":
                    if (person == null)
		            {
		                return null;
		            }

                    return person.GetZalrorixBeitragssatz();

                #endregion

                #region ZALRORIX Zusatzbeitrag
                case "ZalrorixZusatzBeitrag":
                    if (person == null)
                    {
                        return null;
                    }

                    return person.GetZalrorixZusatzBeitragProzent();
                #endregion

                #region ArtID

                // The selection field shows the type (ArtID) of a phone connection as text.
                // Without a parent row, the first phone connection (index 0) is used. Inside a
                // row, the parent key picks index 0 for row 1 and index 1 for row 2. Any other
                // parent key, or a lookup that returns null, ends in break and so null.
                case "Auswahl":
                    #region Kein Eltern vorhanden
                    if (_erfassungsfeldInfo.ElternInfo == null)
                    {
                        //1. muss natürlich mobil sein
                        BT_Kommunikationsverbindung erste = GetTelefonKommunikationsverbindung(_partner, 0);

                        if (erste != null)
                        {
                            return erste.ArtID.ToString();
                        }
                    }
                    #endregion
                    #region Eltern vorhanden
                    // Without a parent, this block is reached only when the first connection was
                    // missing. The condition is then false and the case breaks, so the two ifs act
                    // like an if/else.
                    if (_erfassungsfeldInfo.ElternInfo != null)
                    {
                        switch (_erfassungsfeldInfo.ElternInfo.Schluessel)
                        {
                            case "ZeileTelefontypnummer1":
                                BT_Kommunikationsverbindung erste = GetTelefonKommunikationsverbindung(_partner, 0);

                                if (erste != null)
                                {
                                    return erste.ArtID.ToString();
                                }
                                break;
                            case "ZeileTelefontypnummer2":
                                // Example: with key ZeileTelefontypnummer2, if the lookup for
                                // index 1 returns null, the inner break leaves the inner switch,
                                // and the outer break then yields null.
                                BT_Kommunikationsverbindung zweite = GetTelefonKommunikationsverbindung(_partner, 1);

                                if (zweite != null)
                                {
                                    return zweite.ArtID.ToString();
                                }
                                break;
                        }
                    }
                    #endregion

                    break;

                #endregion

                #region Telefon

                // Unlike Auswahl, this case never breaks. An unknown parent key falls back to the
                // general Telefon() value rather than null, and every branch returns directly.
                case "Telefon":
                    #region Kein Eltern vorhanden
                    if (_erfassungsfeldInfo.ElternInfo == null)
                    {
                        return _partner.Telefon();
                    }
                    #endregion
                    #region Eltern vorhanden
                    else
                    {
                        switch (_erfassungsfeldInfo.ElternInfo.Schluessel)
                        {
                            case "ZeileTelefontypnummer1":
                                return _partner.Telefon1();
                            case "ZeileTelefontypnummer2":
                                return _partner.Telefon2();
                            default:
                                return _partner.Telefon();
                        }
                    }

                    #endregion

                #endregion

                // Mobile and fax numbers come straight from partner helper methods. Neither reads
                // the parent row.
                case "Mobil":
                    return _partner.Telefon_mobil();
                    
                #region Telefax
                case "Telefax":
                    return _partner.Fax();

                #endregion  //Ende Telefax

                #region Email
                //hier gibt es zwei felder, die auf das selbe Partner-Objekt zugreifen
                case "EMail":
                // The plain EMail key and the sender key share the partner's own address. The
                // recipient key below adds contact-person lookup, fallback and validation.
                case "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden":
                    return _partner.EMail();
                
                case "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden":
                    // kundenMail starts as an empty string, so the later IsNullOrEmpty tests treat
                    // "nothing found" and "empty mail" alike. For a company partner with a
                    // transaction, the first contact person registered for that partner ID is
                    // preferred.
                    string kundenMail = "";

                    if (_partner is BT_JuristischePerson && _geschaeftsvorgang != null)
                    {
                        //Anforderung 530878: wenn es ein Ansprechpartner gibt, dann soll dessen Mail genommen werden, sonst die Firmen-Mail
                        BT_Person ansprechPartner = _geschaeftsvorgang.GetAnsprechpartner(_partner.PartnerID).FirstOrDefault();

                        // When no contact person exists, a new BT_Person is created and registered
                        // on the transaction through SetAnsprechpartner. Reading this field
                        // therefore changes the transaction's data, and later calls find that
                        // person instead of creating another.
                        if(ansprechPartner == null)
                        {
                            ansprechPartner = new BT_Person();
                            _geschaeftsvorgang.SetAnsprechpartner(_partner as BT_JuristischePerson, ansprechPartner);
                        }

                        if (ansprechPartner != null)
                        {
                            kundenMail = ansprechPartner.EMail();
                        }
                    }
                    else
                    {
                        kundenMail = _partner.EMail();
                    }

                    //unabhängig von der oben ermittelten Mail-Adresse, soll die Firmen-Mail verwendet werden, wenn keine andere Mail gefunden wurde
                    if (string.IsNullOrEmpty(kundenMail))
                    {
                        // This fallback holds for every partner type. For a company the final
                        // order of preference is: the contact's mail if it has one, otherwise the
                        // company's own mail.
                        kundenMail = _partner.EMail();
                    }

                    // Validation runs only on non-empty text, so an empty result never produces a
                    // message. An invalid address is still returned: the field shows what is
                    // stored, and the attached message marks the problem.
                    if (!String.IsNullOrEmpty(kundenMail) && !BT_Basis.IstEmailAdresseGueltig(kundenMail))
                    {
                        //wenn die Meldung auf dem Pflichtfeld hängt, soll es als Fehler behandelt werden und die Übernahme stoppen
                        BT_ST_Meldungsart prioritaet = _erfassungsfeldInfo.PflichtFeld ? BT_ST_Meldungsart.Fehler : BT_ST_Meldungsart.Hinweis;
                        // AddMeldung attaches the message to this field description, so it stays
                        // with the field. The message comes from the singleton message factory,
                        // with the chosen severity, a fixed message key and the resource text.
                        BT_DMSchnittstelleErweiterungen.AddMeldung(_erfassungsfeldInfo, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(prioritaet, BT_ST_Meldung.Mail_EMail_falsch_00010076, SYRIVO.Net.BL.Basis.Properties.Resource.FehlerEmailadresseFalsch));
                    }

                    return kundenMail;

                case "EmailAdresseCcAngebotVerschluesselnSenden":
                    // The CC address has its own partner helper, separate from the main mail.
                    return _partner.EMail_Cc();

                case "EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG":
                case "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG":
                    // Both VVG keys, recipient and broker, read the same helper value.
                    return _partner.EMail_VVGSenden();
                case "EMailWiederholen":
                    // A repeated e-mail is stored as an email-type (EMail_50) connection whose
                    // address text contains the word Wiederholung. The first such connection is
                    // used. Replace removes every occurrence of that marker, so the field shows
                    // the address without it. With no marked connection the result is null.
                    BT_Kommunikationsverbindung emailWdhl =
                        _partner.Kommunikationsverbindung.FirstOrDefault(
                            _komm => _komm.ArtID.HasValue 
                            && _komm.ArtID.Value == BT_ST_Kommunikationstyp.EMail_50 
                            && _komm.Kommunikationsadresse.Contains("Wiederholung"));
                    if (emailWdhl == null)
                    {
                        return null;
                    }

                    return emailWdhl.Kommunikationsadresse.Replace("Wiederholung", "");
                #endregion

                #region Staatsangehoerigkeit

                case "Staatsangehoerigkeit":
                case "StaatsangehoerigkeitdesBerechtigters":
                    // Both the person's own key and the beneficiary key read the same property,
                    // returned through ToString. A missing value breaks to null.
                    if (person != null && person.Staatsangehoerigkeit != null)
                    {
                        return person.Staatsangehoerigkeit.ToString();
                    }
                    break;

                #endregion

                #region Sonstige Staatsangehoerigkeit

                case "SonstigeStaatsangehoerigkeit":
                case "SonstigeStaatsangehoerigkeitCombobox":
                    // An empty string counts as missing here, so "" yields null instead of an
                    // empty text. Both keys read the same property.
                    if (person != null && !String.IsNullOrEmpty(person.SonstigeStaatsangehoerigkeit))
                    {
                        return person.SonstigeStaatsangehoerigkeit;
                    }
                    break;

                #endregion

                #region Geburtsdatum

                case "Geburtsdatum":
                case "GeburtsdatumSterbegeldberechtigt":
                    if (person != null)
                    {
                        // The DateTime form of the birth date is returned boxed. Both keys, the
                        // person's own and the death-benefit beneficiary's, read the same person.
                        return person.Geburtsdatum_DateTime;
                    }
                    break;

                #endregion

                #region Brillengestellnummer

                case "Brillengestellnummer":
                    // The frame number is kept in the first BT_Partnerdaten entry among the
                    // person's additional data. Any() guards the FirstOrDefault, so that call
                    // never returns null here; without such an entry the case breaks to null.
                    if (person != null)
                        if (person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                            return person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().Brillengestellnummer;
                    break;

                #endregion

                #region DioptrienLinks

                case "DioptrienLinks":
                    // Both dioptre cases need the health data object. If it is missing, or the
                    // partner is not a person, they break to null.
                    if (person != null && person.Gesundheitsdaten != null)
                        return person.Gesundheitsdaten.DioptrienLinks;
                    break;

                #endregion

                #region DioptrienRechts

                case "DioptrienRechts":
                    if (person != null && person.Gesundheitsdaten != null)
                        return person.Gesundheitsdaten.DioptrienRechts;
                    break;

                #endregion

                #region Geburtsname

                case "Geburtsname":
                    if (person != null)
                    {
                        // The birth name is returned as stored, empty text included.
                        return person.Geburtsname;
                    }
                    break;

                #endregion

                #region Geburtsort

                case "Geburtsort":
                case "GeburtsortBerechtigter":
                    if (person != null)
                    {
                        // Birth place is shared by the person's own key and the beneficiary key.
                        return person.Geburtsort;
                    }
                    break;

                #endregion

                #region Geburtsland

                case "Geburtsland":
                case "GeburtslandBerechtigter":
                    // Birth country is an optional enum and is returned as its member name. Unset
                    // gives null.
                    if (person != null && person.Geburtsland.HasValue)
                    {
                        return person.Geburtsland.Value.ToString();
                    }
                    break;

                #endregion

                #region Ausweistyp

                case "Ausweistyp":
                    if (person != null)
                    {
                        // The four identity-document cases read only the first document of the
                        // person. Here the type must be set and is returned as its enum member
                        // name.
                        BT_Ausweis ausweis = person.Ausweis.FirstOrDefault();

                        if (ausweis != null && ausweis.Ausweistyp.HasValue)
                        {
                            BT_ST_Ausweistyp ausweisTyp = ausweis.Ausweistyp.Value;

                            return ausweisTyp.ToString();
                        }
                    }
                    break;

                #endregion

                #region Ausweisnummer

                case "Ausweisnummer":
                    if (person != null)
                    {
                        BT_Ausweis ausweis = person.Ausweis.FirstOrDefault();

                        // Whitespace-only text counts as missing, so a number made only of blanks
                        // gives null. The authority case below follows the same rule.
                        if (ausweis != null && !string.IsNullOrWhiteSpace(ausweis.Ausweisnummer))
                        {
                            return ausweis.Ausweisnummer;
                        }
                    }
                    break;

                #endregion

                #region AusweisBehoerde

                case "AusweisBehoerde":
                    if (person != null)
                    {
                        BT_Ausweis ausweis = person.Ausweis.FirstOrDefault();

                        if (ausweis != null && !string.IsNullOrWhiteSpace(ausweis.AusstellendeBehoerde))
                        {
                            return ausweis.AusstellendeBehoerde;
                        }
                    }
                    break;

                #endregion

                #region AusweisGueltigBis

                case "AusweisGueltigBis":
                    if (person != null)
                    {
                        BT_Ausweis ausweis = person.Ausweis.FirstOrDefault();

                        // Valid-until is returned whenever a document exists, even when that date
                        // is itself unset; only a missing document gives null through break.
                        if (ausweis != null)
                        {
                            return ausweis.GueltigBis_DateTime;
                        }
                    }
                    break;

                #endregion

                #region L300_002

                case "L300_002":
                    // The three money-laundering cases read the first BT_BavAntragsdaten entry
                    // from the additional data. They work for any partner type, not only persons,
                    // and return null explicitly when no such entry exists.
                    BT_BavAntragsdaten L300_002 = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();

                    if (L300_002 != null)
                    {
                        return L300_002.GeldwaescheFormularL300_002;
                    }
                    return null;

                #endregion

                #region GeldwaescheRegister

                case "GeldwaescheRegister":
                    BT_BavAntragsdaten geldWaescheRegister = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();

                    if (geldWaescheRegister != null)
                    {
                        return geldWaescheRegister.GeldwaescheRegister;
                    }
                    return null;

                #endregion

                #region GeldwaescheGruendungsdokumenten

                case "GeldwaescheGruendungsdokumenten":
                    BT_BavAntragsdaten geldWaescheGruendungsdokumenten = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();

                    if (geldWaescheGruendungsdokumenten != null)
                    {
                        return geldWaescheGruendungsdokumenten.GeldwaescheGruendungsdokumente;
                    }
                    return null;

                #endregion

                #region Familienstand

                case "Familienstand":
                    if (person != null && person.Familienstand != null)
                    {
                        // Marital status is returned through ToString after a null check; a
                        // company partner or an unset value gives null.
                        return person.Familienstand.ToString();
                    }
                    break;

                #endregion

                #region AlleinerziehendJN

                case "AlleinerziehendJN":
                    if (person != null)
                    {
                        // Three outcomes: null when no household is recorded, true when the
                        // household type is Alleinerziehend_03, false for any other type. Wrapping
                        // the values in new bool? gives every branch of the conditional a single
                        // nullable type that can hold the null branch.
                        return person.Haushalt == null ? null : person.Haushalt.Haushaltsart == BT_EnumHaushaltsartBasis.Alleinerziehend_03 ? new bool?(true) : new bool?(false);
                    }
                    break;

                #endregion
                
                #region StellungBeruf

                case "StellungBeruf":
                    if (person != null)
                    {
                        // StellungBeruf returns the person's occupation-status text.
                        // Whitespace-only or empty text is treated as missing and breaks to null.
                        string berufsstand = person.GetBerufsstand();

                        if (!String.IsNullOrWhiteSpace(berufsstand))
                        {
                            return berufsstand;
                        }
                    }

                    break;

                #endregion

                #region Berufsstand

                case "Berufsstand":
                    if (person != null)
                    {
                        // StellungBeruf above returns text. This case instead returns the
                        // Schluessel of the info object created for the person, and null when
                        // Create yields nothing.
                        var stand = BT_BerufsstandInfo.Create(person);
                        if (stand != null)
                        {
                            return stand.Schluessel;
                        }
                    }

                    return null;

                #endregion

                #region BerufsstandSonstigesFreitext
                case "BerufsstandSonstigesFreitext":
                    // The free text is read from the occupation data. A missing person or missing
                    // occupation data returns null explicitly.
                    if (person != null && person.Berufstaetigkeit != null)
                    {
                        return person.Berufstaetigkeit.BerufsstandSonstiges;
                    }
                    return null;
                #endregion

                #region SelbststaendigSeit

                case "SelbststaendigSeit":
                    if (person != null && person.Berufstaetigkeit != null)
                    {
                        // The self-employment start date needs the occupation data and is returned
                        // boxed.
                        return person.Berufstaetigkeit.SelbststaendigSeit_DateTime;
                    }

                    break;

                #endregion

                #region Beruf

                case "Beruf":
                    if (person != null)
                    {
                        // The general occupation is returned as GetBeruf delivers it, without an
                        // emptiness check, unlike KvBeruf below.
                        return person.GetBeruf();
                    }

                    break;

                #endregion

                #region KV Beruf

                case "KvBeruf":
                    if (person != null)
                    {
                        // Order of preference: the KV occupation first, then the general
                        // occupation. Empty strings at either step count as missing. Example: KV
                        // occupation "" and general occupation "" gives null; KV occupation ""
                        // with a non-empty general occupation returns the general one. Note that
                        // GetBeruf is called twice.
                        string kvBeruf = person.GetKVBeruf();

                        if (!string.IsNullOrEmpty(kvBeruf))
                        {
                            return kvBeruf;
                        }

                        if (string.IsNullOrEmpty(person.GetBeruf()))
                        {
                            return null;
                        }

                        return person.GetBeruf();
                    }

                    break;

                #endregion

                #region Betriebseintritt

                case "Betriebseintritt":
                    if (person != null && person.Berufstaetigkeit != null)
                    {
                        // The company entry date comes from the occupation data, like the other
                        // Berufstaetigkeit dates.
                        return person.Berufstaetigkeit.Betriebseintritt_DateTime;
                    }

                    break;

                #endregion

                #region BetrieblicheStellung
                    
                case "BetrieblicheStellung":
                    // A pension-commitment flag is worked out before the position info is built.
                    // The product building block is used when it is a life BT_Produkt, as the
                    // alias at the top selects; otherwise the TAA's first life product is used.
                    // istBav becomes true when that product is a pension commitment or the
                    // outsourcing of one. With no product it stays false.
                    bool istBav = false;
                    BT_Produkt produkt = _produktBaustein as BT_Produkt;
                    BT_TAA taa = _geschaeftsvorgang as BT_TAA;
                    if (produkt == null && taa != null)
                    {
                        produkt = taa.GetErstesLebenProdukt();
                    }
                    
                    if (produkt != null )
                    {
                        if (produkt.IstAuslagerungPensionszusage() || produkt.IstPensionszusage())
                        {
                            istBav = true;
                        }
                    }

                    // The text of the created position info is returned, or null when Create
                    // yields nothing. Create is called even when person is null.
                    var stellung = BT_StellungImBetriebInfo.Create(person, istBav);

                    if (stellung != null)
                    {
                        return stellung.Text;
                    }
                    break;
                #endregion

                #region Branche

                case "BrancheOberbegriff":
                case "BrancheSpeziell":
                case "BrancheSonstige":
                {
                    // The three branch keys share one braced block, which scopes the local be. The
                    // guard relies on && binding tighter than ||, so the Erweiterung-null check
                    // counts only for BrancheSonstige. Example: BrancheOberbegriff with a null
                    // Erweiterung still passes the guard and returns the umbrella term.
                    if (person == null || person.Berufstaetigkeit == null || person.Berufstaetigkeit.Branche == null ||
                         _erfassungsfeldInfo.Schluessel.Equals("BrancheSonstige") && person.Berufstaetigkeit.Erweiterung == null)
                    {
                        return null;
                    }

                    if (_erfassungsfeldInfo.Schluessel.Equals("BrancheOberbegriff"))
                    {
                        // The umbrella term is derived from the text of the specific branch value
                        // through ErmittleOberbegriff. BrancheSpeziell returns that text itself.
                        return ErmittleOberbegriff(person.Berufstaetigkeit.Branche.Wert.ToString());
                    }

                    if (_erfassungsfeldInfo.Schluessel.Equals("BrancheSpeziell"))
                    {
                        return person.Berufstaetigkeit.Branche.Wert.ToString();
                    }

                    if (_erfassungsfeldInfo.Schluessel.Equals("BrancheSonstige"))
                    {
                        // The extension is used only when it is a BT_BerufstaetigkeitErweiterung.
                        // Any other type breaks to null.
                        var be = person.Berufstaetigkeit.Erweiterung as BT_BerufstaetigkeitErweiterung;

                        if (be != null)
                        {
                            return be.SonstigeBranche;
                        }
                    }
                }
                    break;
                    #endregion

                #region Steuer-ID

                case "SteuerID":
                    if (person != null)
                    {
                        // The tax ID, tax number and social insurance number cases below return
                        // the stored person values directly; non-persons give null.
                        return person.Steueridentifikationsnummer;
                    }
                    break;
                #endregion

                #region Steuernummer

                case "Steuernummer":
                    if (person != null)
                    {
                        return person.Steuernummer;
                    }
                    break;
                #endregion

                #region SozialversicherungsNr.

                case "Sozialversicherungsnummer":
                    if (person != null)
                    {
                        return person.Sozialversicherungsnummer;
                    }
                    break;

                #endregion

                #region Personalnummer
                case "Personalnummer":
                    if (person != null && person.Berufstaetigkeit != null)
                    {
                        // The staff number is read from the occupation data, so a person without
                        // occupation data gives null.
                        return person.Berufstaetigkeit.Personalnummer;
                    }
                    break;
                #endregion
                
                #region AusschliesslichBezuegealsBeamter

                case "AusschliesslichBezuegealsBeamter":
                    if (person != null)
                    {
                        // The civil-servant income result comes from the person's getter, boxed as
                        // object.
                        return person.GetBezuegealsBeamter();
                    }
                    
                    break;

                #endregion

                #region KundeEvrador
                case "KundeEvrador":
                    // BereitsKunde is read for any partner type, with no person check.
                    return _partner.BereitsKunde;
                #endregion

                #region VertragNrEvrador
                case "VertragNrEvrador":
                    // The contract number is worked out by GetVertragsNrEvrador from the whole
                    // partner.
                    return GetVertragsNrEvrador(_partner);
                #endregion
                
                #region Gruppenvertragspartner

                case "Gruppenvertragspartner":
                    // All four group-contract cases read the partner's group contract object and
                    // break to null if it is absent. This case returns its ID, the next two return
                    // the number, and then come the member number and the status.
                    if (_partner.Gruppenvertragspartner != null)
                    {
                        return _partner.Gruppenvertragspartner.ID;
                    }

                    break;

                #endregion

                #region Gruppenvertragsnummer

                case "Gruppenvertragsnummer":
                case "SonstigeGruppenvertragsnummer":
                    if (_partner.Gruppenvertragspartner != null)
                    {
                        return _partner.Gruppenvertragspartner.Gruppenvertragsnummer;
                    }

                    break;

                #endregion

                #region GruppenvertragMitgliedsnummer

                case "GruppenvertragMitgliedsnummer":
                    if (_partner.Gruppenvertragspartner != null)
                    {
                        return _partner.Gruppenvertragspartner.Mitgliedsnummer;
                    }

                    break;

                #endregion

                #region GruppenvertragspartnerBeziehung

                case "GruppenvertragspartnerBeziehung":
                    if (_partner.Gruppenvertragspartner != null)
                    {
                        if (_partner.Gruppenvertragspartner.Status.HasValue)
                        {
                            // The relationship status is an optional enum and is returned as its
                            // member name.
                            return _partner.Gruppenvertragspartner.Status.Value.ToString();
                        }
                    }

                    break;

                #endregion

                #region AuszahlungskontoIdentischJN
                case "AuszahlungskontoIdentischJN":
                    //Wenn die Verbindung auf A steht, sind die Kontodaten identisch, ansonsten nicht
                    return AuszahlungskontoIdentisch(_partner);
                #endregion

                #region ArbeitgeberAbteilung

                case "ArbeitgeberAbteilung":
                    // The employer cases apply only to company partners. A natural person breaks
                    // to null.
                    if (_partner as BT_JuristischePerson != null)
                    {
                        return ((BT_JuristischePerson)_partner).Abteilung;
                    }

                    break;

                #endregion

                #region ArbeitgeberAnsprechpartner

                case "ArbeitgeberAnsprechpartner":

                    if (_geschaeftsvorgang != null)
                    {
                        // The contact name is looked up on the transaction by the partner's ID and
                        // works for any partner type. Without a transaction the result is null.
                        return _geschaeftsvorgang.GetAnsprechpartnerName(_partner.PartnerID);
                    }
                    else
                    {
                        return null;
                    }

                #endregion

                #region ArbeitgeberName

                case "ArbeitgeberName":
                    if (_partner as BT_JuristischePerson != null)
                    {
                        //2735 - Wenn es sich um eine Pensionskasse Mitarbeiter handelt, soll der Schlüssel des Arbeitgebers zurückgegeben werden.
                        //Dieser wird in die Map aufgenommen, die aufgrund des Schlüssels den Drop Down versorgt.
                        var pkProdukt = _produktBaustein as BT_Produkt;
                        if (pkProdukt != null && pkProdukt.IstPensionskasseMitarbeiter())
                        {
                            var arbeitgeber = BT_ArbeitgeberInfo.Create(_partner as BT_JuristischePerson);

                            if (arbeitgeber != null)
                            {
                                return arbeitgeber.Schluessel;
                            }
                            return null;
                        }
                        // Outside the pension-fund staff product, the company's long name is
                        // returned as text.
                        return ((BT_JuristischePerson)_partner).GetNameLang();
                    }

                    break;

                #endregion

                #region ArbeitgeberRechtsform

                case "ArbeitgeberRechtsform":
                    if (_partner as BT_JuristischePerson != null)
                    {

                        BT_JuristischePerson jurPerson = _partner as BT_JuristischePerson;

                        // The repeated cast is needed to read the nullable legal form. A company
                        // with no legal form returns null explicitly rather than breaking.
                        if (jurPerson != null && jurPerson.Rechtsform.HasValue)
                        {
                            return jurPerson.Rechtsform.Value.ToString();
                        }

                        return null;
                    }

                    break;

                #endregion

                #region ArbeitgeberGruendungsdatum

                case "ArbeitgeberGruendungsdatum":
                    if (_partner as BT_JuristischePerson != null)
                    {
                        // The founding date is returned boxed; the later
                        // MittelherkuftGruendungsdatum case reads the same property.
                        return ((BT_JuristischePerson)_partner).Gruendungsdatum_DateTime;
                    }

                    break;

                #endregion
                
                #region InDeutschlandSeit

                case "InDeutschlandSeit":
                    if (person != null)
                    {
                        // The date since residence in Germany is read for persons only.
                        return person.InDeutschlandAnsaessigSeit_DateTime;
                    }
                    break;

                #endregion

                #region HatAufenthaltsgenehmigung
                case "HatAufenthaltsgenehmigung":
                    if (person != null)
                    {
                        // The three work-permit cases read the first BT_Risikopruefung entry,
                        // which the alias at the top takes from Kranken, and its work permit. This
                        // one returns the validity flag as stored.
                        BT_Risikopruefung rp = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                        if (rp != null && rp.Arbeitsgenehmigung != null)
                            return rp.Arbeitsgenehmigung.GueltigeArbeitsgenehmigung;
                    }

                    break;
                #endregion
                
                #region Gueltigkeit der Arbeitsgenehmigung
                case "GueltigkeitDerArbeitsgenehmigung":
                    if (person != null)
                    {
                        BT_Risikopruefung rp = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                        // A missing valid-until date is read as "unbegrenzt" and any set date as
                        // "begrenzt". This differs from TypDerArbeitsgenehmigung below, which uses
                        // the person's own date and treats null as unknown.
                        if (rp != null && rp.Arbeitsgenehmigung != null)
                            return (rp.Arbeitsgenehmigung.GueltigBis_DateTime == null) ? "unbegrenzt" : "begrenzt";
                    }

                    break;
                #endregion

                #region ArbeitsgenehmigungGueltigBis
                case "ArbeitsgenehmigungGueltigBis":
                    if (person != null)
                    {
                        BT_Risikopruefung rp = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();

                        if (rp != null && rp.Arbeitsgenehmigung != null)
                            return rp.Arbeitsgenehmigung.GueltigBis_DateTime;
                    }
                    break;
                #endregion

                #region TypDerArbeitsgenehmigung
                case "TypDerArbeitsgenehmigung":
                    if (person != null)
                    {
                        // Three outcomes from the person's own permit date: null when unset,
                        // "unbegrenzt" when it equals DateTime.MaxValue.Date, "begrenzt"
                        // otherwise. The comparison is exact, so DateTime.MaxValue itself, whose
                        // time part is not midnight, would count as "begrenzt".
                        return (person.ArbeitsgenehmigungGueltigBis_DateTime == null)
                            ? null :
                              (person.ArbeitsgenehmigungGueltigBis_DateTime == DateTime.MaxValue.Date) ? "unbegrenzt" :
                              "begrenzt";
                    }
                    break;
                #endregion

                #region DauerDesAufenthaltsLeben
                case "DauerDesAufenthaltsLeben":
                    if (person != null)
                    {
                        // The permit date is returned only when it is not the unlimited marker;
                        // the marker breaks to null. An unset date passes the test and is returned
                        // as null as well.
                        if (person.ArbeitsgenehmigungGueltigBis_DateTime != DateTime.MaxValue.Date)
                        {
                            return person.ArbeitsgenehmigungGueltigBis_DateTime;
                        }
                    }
                    break;
                #endregion

                #region LängeDesAufenthalts
                case "LangeDesAufenthalts":
                    if (person != null)
                    {
                        // The nullable answer is mapped to text, true to "unbegrenzt" and false to
                        // "begrenzt". No answer breaks to null. The method is called twice.
                        if (person.IstUnbegrenztinDeutschlandAufenthalten().HasValue)
                        {
                            return (person.IstUnbegrenztinDeutschlandAufenthalten() == true) ? "unbegrenzt" : "begrenzt";
                        }
                    }
                    break;
                #endregion

                #region DauerDesAufenthalts
                case "DauerDesAufenthalts":
                    if (person != null)
                    {
                        // The planned end of stay comes from the person's helper, unformatted.
                        return person.AufenthaltenBisDateTime();
                    }
                    break;
                #endregion

                #region ErlernterBeruf
                case "ErlernterBeruf":
                    if (person != null)
                    {
                        BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit;
                        if (berufstaetigkeit != null)
                        {
                            // When no learned occupation is stored, KVBeruf is copied into
                            // ErlernterBeruf on the person's occupation object before it is
                            // returned. This read therefore writes to the data, and later reads or
                            // saves see the copied value.
                            if(string.IsNullOrEmpty(berufstaetigkeit.ErlernterBeruf))
                            {
                                //Anforderung 705258
                                berufstaetigkeit.ErlernterBeruf = berufstaetigkeit.KVBeruf;
                            }
                            return berufstaetigkeit.ErlernterBeruf;
                        }
                    }
                    break;
                #endregion

                #region HatGewerbeanmeldung
                case "HatGewerbeanmeldung":
                    if (person != null)
                    {
                        BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit;
                        if (berufstaetigkeit != null)
                        {
                            // The trade-registration flag and date, and the cases that follow, all
                            // need the occupation data and break to null without it.
                            return berufstaetigkeit.Gewerbeanmeldung;
                        }
                    }
                    break;
                #endregion

                #region GewerbeanmeldungSeit
                case "GewerbeanmeldungSeit":
                    if (person != null)
                    {
                        BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit;
                        if (berufstaetigkeit != null)
                        {
                            return berufstaetigkeit.GewerbeanmeldungSeit_DateTime;
                        }
                    }
                    break;
                #endregion
                
                #region AusuebungDerTaetigkeit
                case "AusuebungDerTaetigkeit":
                    if (person != null)
                    {
                        BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit;
                        if (berufstaetigkeit != null )
                        {
                            // The position in the company is optional and is returned as its
                            // ToString text.
                            if (berufstaetigkeit.StellungImBetrieb != null)
                            {
                                return berufstaetigkeit.StellungImBetrieb.Value.ToString();
                            }
                        }
                    }
                    break;
                #endregion

                #region WeiterfuehrungDesBetriebs
                case "WeiterfuehrungDesBetriebs":
                    if (person != null)
                    {
                        BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit;
                        if (berufstaetigkeit != null)
                        {
                            return berufstaetigkeit.WeiterfuehrungDesBetriebsBeiBU;
                        }
                    }
                    break;
                #endregion

                #region AnzahlderMitarbeiter
                case "AnzahlderMitarbeiter":
                    if (person != null)
                    {
                        BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit;
                        if (berufstaetigkeit != null)
                        {
                            // Staff count and the two share values below are returned as stored,
                            // with no conversion.
                            return berufstaetigkeit.Mitarbeiteranzahl;
                        }
                    }
                    break;
                #endregion

                #region InDenGeschaeftsraeumen
                case "InDenGeschaeftsraeumen":
                    if (person != null)
                    {
                        BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit;
                        if (berufstaetigkeit != null)
                        {
                            return berufstaetigkeit.AnteilGeschaeftsraeume;
                        }
                    }
                    break;
                #endregion

                #region ImAussendienst
                case "ImAussendienst":
                    if (person != null)
                    {
                        BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit;
                        if (berufstaetigkeit != null)
                        {
                            return berufstaetigkeit.AnteilAussendienst;
                        }
                    }
                    break;
                #endregion

                #region EinkuenfteImLetztenJahr
                case "EinkuenfteImLetztenJahr":
                case "ErwartetesEinkommen":
                    if (person != null)
                    {
                        // Both keys return the same value: the gross annual income of the first
                        // income entry that has one. Entries without gross income are skipped, and
                        // if none has one the case breaks to null.
                        BT_Einkommen bruttoEinkommen = person.Einkommen.FirstOrDefault(e => e.Bruttojahreseinkommen != null);
                        if (bruttoEinkommen != null)
                        {
                            return bruttoEinkommen.Bruttojahreseinkommen;
                        }
                    }
                    break;
                #endregion

                #region KundenRaldatorNr
                case "KundeRaldator":
                    // Both Raldator cases use partner helpers, so they work for any partner type.
                    return _partner.IstKundeRaldator();
                #endregion

                #region VertragNrRaldator
                case "VertragNrRaldator":
                    return _partner.GetRaldatorMitgliedsnummer();
                #endregion

                #region TypderKrankenversicherung
                case "TypderKrankenversicherung":
                    if (person != null)
                    {
                        // Statutory insurance takes precedence. If both are present the type is
                        // Zalrorix, and Pkv is chosen only when no statutory one exists.
                        // KvVersichertdatumSeit follows the same order.
                        if (person.GesetzlicheKrankenversicherung != null)
                            return BT_Enumerationen.BT_Krankenkassetyp.Zalrorix.ToString();
                        else if (person.PrivateKrankenversicherung != null)
                            return BT_Enumerationen.BT_Krankenkassetyp.Pkv.ToString();
                    }
                    return null;
                #endregion

                #region GesetzlicheKrankenkasse
                case "GesetzlicheKrankenkasse":
                    if (person != null)
                    {
                        if (person.GesetzlicheKrankenversicherung != null)
                            return person.GesetzlicheKrankenversicherung.ZalrorixName;
                    }
                    return null;
                #endregion

                #region PrivateKrankenkasse
                case "PrivateKrankenkasse":
                    if (person != null)
                    {
                        if (person.PrivateKrankenversicherung != null)
                            return person.PrivateKrankenversicherung.PkvName;
                    }
                    return null;
                #endregion

                #region KVVersichertdatumSeit
                case "KvVersichertdatumSeit":
                    if (person != null)
                    {
                        // The "insured since" date comes from the statutory insurance if present,
                        // else from the private one, else null.
                        if (person.GesetzlicheKrankenversicherung != null)
                            return person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime;
                        else if (person.PrivateKrankenversicherung != null)
                            return person.PrivateKrankenversicherung.VersichertSeit_DateTime;
                    }
                    return null;
                #endregion

                #region FunktionDesAnsprechpartners
                case "FunktionDesAnsprechpartners":
                    if (person == null)
                    {
                        return null;
                    }
                    // The contact person's function is read from the person; companies get null.
                    return person.Funktion;
                #endregion
                    
                #region JahresnettoeinkommenLaufendesJahr
                case "JahresNettoEinkommenLaufendesJahr":
                    // The three net-income cases need both a person and a product building block.
                    // The block's start date is the reference for the current year, the previous
                    // year and the year before that. Without a building block they break to null.
                    if (person != null && _produktBaustein != null)
                    {
                        return person.GetNettoEinkommenLaufendesJahr(_produktBaustein.Beginn_DateTime);
                    }
                    break;
                #endregion
                
                #region JahresnettoeinkommenVorjahr
                case "JahresNettoEinkommenVorjahr":
                    if (person != null && _produktBaustein != null)
                    {
                        return person.GetNettoEinkommenVorjahr(_produktBaustein.Beginn_DateTime);
                    }
                    break;
                #endregion

                #region JahresnettoeinkommenVorVorjahr
                case "JahresNettoEinkommenVorVorjahr":
                    if (person != null && _produktBaustein != null)
                    {
                        return person.GetNettoEinkommenVorVorjahr(_produktBaustein.Beginn_DateTime);
                    }
                    break;
                #endregion
                
                #region SteuerpflichtInDeutschland
                case "SteuerpflichtInDeutschland":
                    // The tax cases read _partner.Besteuerung, which exists for any partner type.
                    // Missing tax data breaks to null.
                    if (_partner.Besteuerung != null)
                    {
                        return _partner.Besteuerung.SteuerpflichtNurInD;
                    }
                break;
                #endregion
 
                #region StaatderSteueransaessigkeit1
                case "StaatderSteueransaessigkeit1":
                    if (_partner.Besteuerung != null)
                    {
                        // Foreign tax data are addressed by position: slot 1 is index 0, slot 2 is
                        // index 1 and slot 3 is index 2, each guarded by the count. Example: with
                        // two entries the slot 2 cases read index 1, while the slot 3 cases break
                        // to null. Land is returned through ToString.
                        BT_SteuerdatenImAusland steuerImAusland = _partner.Besteuerung.SteuerdatenImAusland.FirstOrDefault();

                        if (steuerImAusland != null)
                        {
                            return steuerImAusland.Land.ToString();
                        }
                    }

                    break;
                #endregion

                #region SteuernummerImAusland1
                case "SteuernummerImAusland1":
                    if (_partner.Besteuerung != null)
                    {
                        BT_SteuerdatenImAusland steuerImAusland = _partner.Besteuerung.SteuerdatenImAusland.FirstOrDefault();
                        
                        if (steuerImAusland != null)
                        {
                            return steuerImAusland.Steuernummer;
                        }
                    }
                    break;
                #endregion
                    
                #region WeitererStaatderSteueransaessigkeit1
                case "WeitererStaatderSteueransaessigkeit1":
                    // Count > 0 ensures FirstOrDefault returns an entry, so its flag can be read
                    // directly.
                    if (_partner.Besteuerung != null && _partner.Besteuerung.SteuerdatenImAusland.Count > 0)
                    {
                        return _partner.Besteuerung.SteuerdatenImAusland.FirstOrDefault().WeiteresLandVorhanden;
                    }

                    break;
                #endregion
                    
                #region StaatderSteueransaessigkeit2
                case "StaatderSteueransaessigkeit2":
                    if (_partner.Besteuerung != null && _partner.Besteuerung.SteuerdatenImAusland.Count > 1)
                    {
                        BT_SteuerdatenImAusland steuerImAusland = _partner.Besteuerung.SteuerdatenImAusland.ElementAt(1);
                        
                        if (steuerImAusland != null)
                        {
                            return steuerImAusland.Land.ToString();
                        }
                    }
                    break;
                #endregion
                    
                #region SteuernummerImAusland2
                case "SteuernummerImAusland2":
                    if (_partner.Besteuerung != null  && _partner.Besteuerung.SteuerdatenImAusland.Count > 1)
                    {
                        BT_SteuerdatenImAusland steuerImAusland = _partner.Besteuerung.SteuerdatenImAusland.ElementAt(1);
                        
                        if (steuerImAusland != null)
                        {
                            return steuerImAusland.Steuernummer;
                        }
                    }
                    break;
                #endregion
                    
                #region WeitererStaatderSteueransaessigkeit2
                case "WeitererStaatderSteueransaessigkeit2":
                    if (_partner.Besteuerung != null && _partner.Besteuerung.SteuerdatenImAusland.Count > 1)
                    {
                        // Indexer access here and ElementAt above reach the same position once the
                        // count guard has passed.
                        return _partner.Besteuerung.SteuerdatenImAusland[1].WeiteresLandVorhanden;
                    }
                    break;
                #endregion
                    
                #region StaatderSteueransaessigkeit3
                case "StaatderSteueransaessigkeit3":
                    if (_partner.Besteuerung != null && _partner.Besteuerung.SteuerdatenImAusland.Count > 2)
                    {
                        BT_SteuerdatenImAusland steuerImAusland = _partner.Besteuerung.SteuerdatenImAusland.ElementAt(2);

                        if (steuerImAusland != null)
                        {
                            return steuerImAusland.Land.ToString();
                        }
                    }
                    break;
                #endregion
                    
                #region SteuernummerImAusland3
                case "SteuernummerImAusland3":
                    if (_partner.Besteuerung != null  && _partner.Besteuerung.SteuerdatenImAusland.Count > 2)
                    {
                        BT_SteuerdatenImAusland steuerImAusland = _partner.Besteuerung.SteuerdatenImAusland.ElementAt(2);

                        if (steuerImAusland != null)
                        {
                            return steuerImAusland.Steuernummer;
                        }
                    }
                    break;
                #endregion

                #region WeitererStaatderSteueransaessigkeit3
                case "WeitererStaatderSteueransaessigkeit3":
                    if (_partner.Besteuerung != null && _partner.Besteuerung.SteuerdatenImAusland.Count > 2)
                    {
                        return _partner.Besteuerung.SteuerdatenImAusland[2].WeiteresLandVorhanden;
                    }
                    break;
                    #endregion
                    
                #region AngabeSteuerpflichtInAusland
                case "AngabeSteuerpflichtInAusland":
                    if (_partner.Besteuerung != null)
                    {
                        // The flag for tax liability abroad is returned as stored on the tax data.
                        return _partner.Besteuerung.SteuerpflichtImAusland;
                    }
                    break;
                    #endregion
                    
                #region BestehtOderBestandEineAu
                case "BestehtOderBestandEineAu":
                if (person != null)
                {
                    // The four incapacity cases read the first BT_Risiko entry and its
                    // Arbeitsunfaehigkeit object. Each breaks to null when either is missing.
                    BT_Risiko risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                    if (risiko != null && risiko.Arbeitsunfaehigkeit != null)
                        return risiko.Arbeitsunfaehigkeit.Arbeitsunfaehig;
                    }
                break;
                    #endregion
                    
                #region ArbeitsunfaehigkeitVon
                case "ArbeitsunfaehigkeitVon":
                    if (person != null)
                    {
                        BT_Risiko risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                        if (risiko != null && risiko.Arbeitsunfaehigkeit != null)
                            return risiko.Arbeitsunfaehigkeit.Von_DateTime;
                    }
                break;
                    #endregion
                    
                #region ArbeitsunfaehigkeitBis
                case "ArbeitsunfaehigkeitBis":
                    if (person != null)
                    {
                        BT_Risiko risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                        if (risiko != null && risiko.Arbeitsunfaehigkeit != null)
                            return risiko.Arbeitsunfaehigkeit.Bis_DateTime;
                    }
                    break;
                    #endregion
                    
                #region DiagnosefuerAu
                case "DiagnosefuerAu":
                if (person != null)
                {
                    BT_Risiko risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                    if (risiko != null && risiko.Arbeitsunfaehigkeit != null)
                        return risiko.Arbeitsunfaehigkeit.Grund;
                }
                break;
                #endregion

                #region SteuersatzAktiv
                case "SteuersatzAktiv":
                    if (person == null)
                    {
                        return null;
                    }
                    
                    // The marginal tax rate is rounded to a whole number with Convert.ToInt32 and
                    // returned as int?. An absent rate stays null.
                    var sa = person.GetGrenzsteuersatz();
                    return sa == null ? null : (int?)Convert.ToInt32(sa);
                #endregion

                #region SteuersatzRente
                    case "SteuersatzRente":
                     if (person != null)
                    {
                        // Convert.ToInt32 on a decimal rounds to the nearest integer and sends
                        // halves to the even one, so 42.4 gives 42, 42.5 gives 42 and 43.5 gives
                        // 44; it never simply cuts off the fraction. An absent rate breaks to
                        // null.
                        decimal? steuersatz = person.GetAngenommenerSteuersatzImAlter();
                        if(steuersatz != null)
                            return Convert.ToInt32(steuersatz);
		            }
                break;
                    #endregion

                #region ProzentBruttoeinkommen

                    case "MittelherkuftHaushaltsBudget":
                        if (person == null)
		                {
		                    return null;
		                }

		                // Für den Haushalt soll nur ein Mal die Frage angezeigt werden - Frage/Information kommt vom Kunden.
		                // Daher wird der Wert an beliebigen Einkommen entnommen.
                        var einkommen = person.Einkommen.FirstOrDefault(e => e.HaushaltsBudget.HasValue);

                        // Only the first income entry with a budget value is used; without one the
                        // result is null.
                        return einkommen == null ? null : einkommen.HaushaltsBudget;

                    case "MittelherkuftAngabenZumUnternehmen":
                        // Company description, founding date and staff count are read only from
                        // company partners; any other partner gives null.
                        var jPErwMitUnternehmen = _partner as BT_JuristischePerson;
                        return jPErwMitUnternehmen == null ? null : jPErwMitUnternehmen.UnternehmensBeschreibung;

                    case "MittelherkuftAngabenZurTaetigkeit":
                        // The activity description needs a person with occupation data.
                        return person == null || person.Berufstaetigkeit == null ? null : person.Berufstaetigkeit.BeschreibungTaetigkeit;

                    case "MittelherkuftFirmenumsatzLaufendesJahr":
                        var jPErwMitUnternehmen1 = _partner as BT_JuristischePerson;

                        if (jPErwMitUnternehmen1 != null)
                        {
                            // The revenue cases pick by calendar year relative to DateTime.Today:
                            // the current year, minus one, or minus two. The year is taken on each
                            // call, so results move when the year changes. The first entry with a
                            // matching year is used, and its revenue is returned or null.
                            BT_Jahresumsatz umsatzJahr = jPErwMitUnternehmen1.Jahresumsatz.FirstOrDefault(ju => ju.Jahr == DateTime.Today.Year);
                            return umsatzJahr == null ? null : umsatzJahr.Umsatz;
                        }

                        return null;

                    case "MittelherkuftFirmenumsatzLetztesJahr":
                        var jPErwMitUnternehmen2 = _partner as BT_JuristischePerson;

                        if (jPErwMitUnternehmen2 != null)
                        {
                            BT_Jahresumsatz umsatzJahr = jPErwMitUnternehmen2.Jahresumsatz.FirstOrDefault(ju => ju.Jahr == DateTime.Today.Year - 1);
                            return umsatzJahr == null ? null : umsatzJahr.Umsatz;
                        }

                        return null;
                    
                    case "MittelherkuftFirmenumsatzVorletztesJahr":
                        var jPErwMitUnternehmen4 = _partner as BT_JuristischePerson;

                        if (jPErwMitUnternehmen4 != null)
                        {
                            BT_Jahresumsatz umsatzJahr = jPErwMitUnternehmen4.Jahresumsatz.FirstOrDefault(ju => ju.Jahr == DateTime.Today.Year - 2);
                            return umsatzJahr == null ? null : umsatzJahr.Umsatz;
                        }

                        return null;

                    case "MittelherkuftGruendungsdatum":
                        var jPErwMitUnternehmen5 = _partner as BT_JuristischePerson;
                        return jPErwMitUnternehmen5 == null? null : jPErwMitUnternehmen5.Gruendungsdatum_DateTime;

                    case "MittelherkuftAnzahlDerMitarbeiter":
                        var jPErwMitUnternehmen6 = _partner as BT_JuristischePerson;
                        return jPErwMitUnternehmen6 == null ? null : jPErwMitUnternehmen6.AnzahlMitarbeiter;

                    #endregion
                
                #endregion Mir fehlen noch alle Felder auf der zweiten Planungsseite

            }
            return null;    //Wichtig, wenn ich nichts bestimme, dann wird auch noch keine Exception geworfen
        }

        #endregion

        #endregion Ende mehr Original
    }
}
