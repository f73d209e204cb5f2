/*
 * Copies the value of one captured form field into an insurance application, and the field's key
 * decides which part of the application receives it. After the null and skip checks, one
 * account-holder key is handled ahead of the switch. The switch then maps each known key to
 * application properties, partner data, intermediary and branch records, or keyed entries in the
 * technical data. Keys without a case, and "FormDerAushaendigung", go to BT_BasisOF.SetWertAntrag,
 * so this method layers its own handling over that general handler. Some cases read values that
 * other keys set earlier, so the order in which fields arrive changes the outcome.
 */
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken.Datenbank;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using System.Linq;

namespace SYRIVO.Net.BL.AntragOF
{
    using System;

    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Static and returns nothing; its only effect is the mutation of Antrag, so callers see
        /// the result only by reading the application afterwards. A null field info or a null
        /// application makes the call a no-op.
        /// </summary>
        private static void SetWertAntrag(BT_ErfassungsfeldInfo ErfassungsfeldInfo, BT_Antrag Antrag)
        {
            if (ErfassungsfeldInfo == null)
            {
                return;
            }

            if (Antrag == null)
            {
                return;
            }

            // Fields that carry this flag are dropped before any key is examined. Neither the
            // cases below nor the general handler in the default branch ever see them.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(ErfassungsfeldInfo))
            {
                return;
            }

            // This key is handled before the switch. No case label below matches it, so control
            // also falls to the default branch afterwards, and the same field is passed to
            // BT_BasisOF.SetWertAntrag as well.
            if (ErfassungsfeldInfo.Schluessel == "VNistKontoinhaber")
            {
                // A null answer leaves the payer untouched; only an explicit true or false
                // reassigns it.
                var nistKontoinhaber = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                if (nistKontoinhaber != null)
                {
                    if (nistKontoinhaber.Value)
                    {
                        // The payer is created on demand, or only its PartnerID is overwritten. An
                        // existing BT_Beitragszahler therefore keeps its other data when it is
                        // switched to the policyholder's partner ID.
                        if (Antrag.Beitragszahler == null)
                        {
                            Antrag.Beitragszahler = new BT_Beitragszahler { PartnerID = Antrag.GetVersicherungsnehmer().PartnerID };
                        }
                        else
                        {
                            Antrag.Beitragszahler.PartnerID = Antrag.GetVersicherungsnehmer().PartnerID;
                        }
                    }
                    else
                    {
                        // When the policyholder is not the account holder, a separate person with
                        // the fixed ID "Beitragszahler" is added if none exists yet, and the payer
                        // points at it.
                        if (!Antrag.Partner.OfType<BT_Person>().Any(p => p.PartnerID == "Beitragszahler"))
                        {
                            // The Any check stops repeated false answers from adding a second
                            // person with the same ID. A person added earlier stays in Partner
                            // when the answer later flips to true.
                            Antrag.Partner.Add(new BT_Person { PartnerID = "Beitragszahler" });
                        }
                        if (Antrag.Beitragszahler == null)
                        {
                            Antrag.Beitragszahler = new BT_Beitragszahler { PartnerID = "Beitragszahler" };
                        }
                        else
                        {
                            Antrag.Beitragszahler.PartnerID = "Beitragszahler";
                        }
                    }
                }
            }

            switch (ErfassungsfeldInfo.Schluessel)
            {
                case "Datenschutzerklaerung":
                    {
                        // A null text leaves DatenschutzerklaerungKenntnisnahme as it was. Any
                        // non-null text is parsed with GetEnumAusText, and the result is assigned
                        // as it comes back.
                        string DSText = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                        if (DSText != null)
                        {
                            var dSKenntnisnahme = DSText.GetEnumAusText<BT_ST_DatenschutzerklaerungKenntnisnahme>();
                            Antrag.DatenschutzerklaerungKenntnisnahme = dSKenntnisnahme;
                        }
                    }

                    break;
                case "EinwilligungDatenuebermittlung":
                    // The WertBool result is assigned directly here and in the similar cases for
                    // ZulageberechtigungPflegetarif and FlyerAusgehaendigt. An unanswered field
                    // therefore resets the property to null, whereas the cases that test for null
                    // first keep the previous value.
                    Antrag.EinwilligungSteuerlicheDatenuebermittlung = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    break;
                case "ZulageberechtigungPflegetarif":
                    Antrag.ZulageberechtigungPflegetarif = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    break;
                // Both key spellings run the same code. The answer is stored in
                // EntbindungSchweigepflicht. A false answer also clears EinwilligungDatenschutz
                // and ErklaerungTodesfall, so consents entered under an earlier true answer do not
                // survive.
                case "NeseeEinwilligungserklaerungDatenschutz":
                case "NseeEinwilligungserklaerungDatenschutz":
                    bool? widerspruch = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);

                    if (widerspruch != null)
                    {
                        Antrag.EntbindungSchweigepflicht = widerspruch;

                        if (widerspruch == false)
                        {
                            Antrag.EinwilligungDatenschutz = null;
                            Antrag.ErklaerungTodesfall = null;
                        }
                    }
                    break;
                case "FlyerAusgehaendigt":
                    Antrag.ZusaetzlicheInformationenAusgehaendigt = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    break;

                case "EinwilligungserklaerungDatenschutzGesundheitsdaten":
                    {
                        string wert = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                        if (wert != null)
                        {
                            // The consent is stored only while EntbindungSchweigepflicht is
                            // already true. If that key has not been processed yet, or was
                            // answered false or left null, the value is discarded and not kept for
                            // later. The field order therefore decides whether this consent lands
                            // in the application.
                            if (Antrag.EntbindungSchweigepflicht == true)
                            {
                                BT_ST_Widerspruchsmoeglichkeit? erklaerung = wert.GetEnumAusText<BT_ST_Widerspruchsmoeglichkeit>();
                                Antrag.EinwilligungDatenschutz = erklaerung;
                            }
                        }
                    }

                    break;
                case "EinwilligungserklaerungDatenschutzTodesfall":
                    {
                        string wert = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                        if (wert != null)
                        {
                            // Same gate as the health-data consent: without a prior true
                            // EntbindungSchweigepflicht, the parsed value never reaches
                            // ErklaerungTodesfall.
                            if (Antrag.EntbindungSchweigepflicht == true)
                            {
                                BT_ST_Widerspruchsmoeglichkeit? erklaerung = wert.GetEnumAusText<BT_ST_Widerspruchsmoeglichkeit>();
                                Antrag.ErklaerungTodesfall = erklaerung;
                            }
                        }
                    }

                    break;
                case "Selbstausgefuellt":
                    // Unlike the direct assignments above, a null answer keeps whatever
                    // GesundheitsfragenSelbstAusgefuellt held before.
                    bool? Selbstausgefuellt = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    if (Selbstausgefuellt != null)
                    {
                        Antrag.GesundheitsfragenSelbstAusgefuellt = Selbstausgefuellt;
                    }

                    break;
                case "zusaetzlichBeiblaetter":
                    bool? BeiblatterVerwendet = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    if (BeiblatterVerwendet != null)
                    {
                        Antrag.BeiblaetterVerwendet = BeiblatterVerwendet;
                    }
                    break;

                case "FormDerAushaendigung":
                    // This key is handed entirely to the general handler, exactly as in the
                    // default branch.
                    BT_BasisOF.SetWertAntrag(ErfassungsfeldInfo, Antrag);
                    break;

                case "Verbraucherinformation":
                    // A null answer changes nothing. False resets BedingungUebergabeform to
                    // KeineAngabe_00. True moves KeineAngabe_00 to zurKenntnisverschickt. True
                    // with uebergebenUndErlaeutert keeps that form. True with any other form
                    // leaves it unchanged. Example: with the form at KeineAngabe_00, a true answer
                    // and IstBrilleVersicherung true, the technical data gets
                    // "VerbraucherinformationJaNeinAufTrue" = "true" and the form becomes
                    // zurKenntnisverschickt.
                    var zurkenntnis = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    if (zurkenntnis != null)
                    {
                        if (zurkenntnis == false)
                        {
                            Antrag.BedingungUebergabeform = BT_ST_BedingungUebergabeform.KeineAngabe_00;
                        }
                        else if (Antrag.BedingungUebergabeform == BT_ST_BedingungUebergabeform.KeineAngabe_00)
                        {
                            if (Antrag.IstBrilleVersicherung())
                            {
                                Antrag.GetTechnischeDaten()
                                    .SetzeWertZuSchluessel("VerbraucherinformationJaNeinAufTrue", "true");
                            }

                            Antrag.BedingungUebergabeform = BT_ST_BedingungUebergabeform.zurKenntnisverschickt;
                        }
                        else if (
                            Antrag.IstBrilleVersicherung()
                            && Antrag.BedingungUebergabeform
                            == BT_ST_BedingungUebergabeform.uebergebenUndErlaeutert)
                        {
                            // Here the existing form is kept, and only the technical marker is
                            // written, and only when IstBrilleVersicherung is true.
                            Antrag.GetTechnischeDaten().SetzeWertZuSchluessel("VerbraucherinformationJaNeinAufTrue", "true");
                        }
                    }
                    break;

                case "VerbraucherinformationSonstige":
                    // Assigned directly, so a null text clears any earlier free-text delivery
                    // form.
                    Antrag.SonstigeUebergabeform = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                    break;
                case "EinwilligungInformationsanfrage":
                    // The same answer lands in one of two properties. When IstKundenrechner is
                    // true it sets WerbungErwuenscht, otherwise EinwilligungInformationsanfrage.
                    // The property not chosen is left untouched.
                    if (Antrag.IstKundenrechner())
                    {
                        Antrag.WerbungErwuenscht = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    }
                    else
                    {
                        Antrag.EinwilligungInformationsanfrage = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    }

                    break;
                case "KontaktTelefon":
                    Antrag.TelefonwerbungErwuenscht = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);

                    // Only an explicit false blanks the policyholder's private mobile number, and
                    // it sets it to an empty string rather than null. A null answer keeps the
                    // number.
                    if (Antrag.TelefonwerbungErwuenscht == false)
                    {
                        Antrag.GetVersicherungsnehmer().SetTelefonMobilPrivat("");
                    }

                    break;
                case "KontaktTelefonNr":
                    // A null text leaves the number alone, while an empty string still overwrites
                    // it. The value is read twice, once for the check and once for the assignment.
                    if (BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo) != null)
                    {
                        Antrag.GetVersicherungsnehmer()
                            .SetTelefonMobilPrivat(BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo));
                    }
                    break;
                case "KontaktEmail":
                    Antrag.MailwerbungErwuenscht = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);

                    // Mirrors the phone case: an explicit false empties the e-mail stored for the
                    // advertising consent, and a null answer keeps it.
                    if (Antrag.MailwerbungErwuenscht == false)
                    {
                        Antrag.GetVersicherungsnehmer().SetEMailfuerWerbeeinwilligung("");
                    }

                    break;
                case "KontaktEmailAdresse":
                    var eMailfuerWerbeeinwilligung = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                    if (eMailfuerWerbeeinwilligung != null)
                    {
                        // Every space character is removed before storing, so an address typed
                        // with stray gaps is saved as one contiguous string.
                        Antrag.GetVersicherungsnehmer()
                            .SetEMailfuerWerbeeinwilligung(eMailfuerWerbeeinwilligung.Replace(" ", ""));
                    }
                    break;
                case "EinwilligungSchweigepflicht":
                    // Writes the same property as the privacy keys above. A true answer here
                    // enables the later consent keys, but unlike the false branch above, a false
                    // answer here does not clear consents already stored.
                    bool? EinwilligungSchweigepflicht = BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);
                    if (EinwilligungSchweigepflicht != null)
                    {
                        Antrag.EntbindungSchweigepflicht = EinwilligungSchweigepflicht;
                    }

                    break;
                case "Vermittlernummer":
                    {
                        // Only the first intermediary is used. One is created and appended when
                        // the list is empty, so after this case the list holds at least one entry,
                        // even for a null value.
                        var vermittler = Antrag.Vermittler.FirstOrDefault();
                        if (vermittler == null)
                        {
                            vermittler = new BT_Vermittler();
                            Antrag.Vermittler.Add(vermittler);
                        }

                        var txt = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                        // VermittlernummerVU keeps its old value when the text is null. Betreuung
                        // and Inkasso below, however, receive txt unconditionally whenever branch
                        // data exists.
                        if (txt != null)
                        {
                            vermittler.VermittlernummerVU = txt;
                        }

                        var niederlassungsdaten = vermittler.Niederlassungsdaten;

                        if (niederlassungsdaten != null)
                        {
                            niederlassungsdaten.Betreuung = txt;
                            niederlassungsdaten.Inkasso = txt;
                        }

                        var technischeDatenZuAntrag = Antrag.GetTechnischeDaten();

                        // The GeaendertAbschlussstelle marker exists only for a non-empty number
                        // other than "0". For example, "12345" writes "true", while null, "" or
                        // "0" remove the entry.
                        if (!string.IsNullOrEmpty(txt) && txt != "0")
                        {
                            technischeDatenZuAntrag.SetzeWertZuSchluessel("GeaendertAbschlussstelle", "true");
                        }
                        else
                        {
                            technischeDatenZuAntrag.LoescheEintrag("GeaendertAbschlussstelle");
                        }
                    }
                    break;

                case "Filialnummer":
                        // Like the intermediary number case, this guarantees that a first
                        // intermediary and its branch data exist before the number is read. A null
                        // number still leaves both of them created.
                        var vermittler1 = Antrag.Vermittler.FirstOrDefault();
                        if (vermittler1 == null)
                        {
                            vermittler1 = new BT_Vermittler();
                            Antrag.Vermittler.Add(vermittler1);
                        }

                        if (vermittler1.Niederlassungsdaten == null)
                        {
                            vermittler1.Niederlassungsdaten = new BT_Niederlassungsdaten();
                        }

                        var niederlassungsdaten2 = vermittler1.Niederlassungsdaten;
                        
                        BT_DorberiaFilialen fil;
                        var rowid = BT_DMSchnittstelleErweiterungen.WertZahl(ErfassungsfeldInfo);
                        // Without a number the case stops here. Only the intermediary and branch
                        // data created above remain, and the break leaves the switch from inside
                        // the case.
                        if (rowid == null)
                        {
                            break;
                        }

                        // Stored as the decimal string of the integer, so 42 becomes "42".
                        niederlassungsdaten2.Filialnummer = rowid.Value.ToString();

                        if (!System.Environment.MachineName.Contains("067141A"))
                        {
                            fil = new BT_DorberiaFilialen(rowid.Value.ToString());
                        }
                        else
                        {
                            fil = new BT_DorberiaFilialen
                                      {
                                          Agenturnummer = "658001451",
                                          Ansprechpartner = "Anna Beispiel / Berta Muster",
                                          Art = "Musteroptik GmbH & Co. KG",
                                          Betreuung = "Erika Mustermann",
                                          EMail = "filiale@musteroptik.example",
                                          Fax = "0",
                                          FilialeGefunden = true,
                                          Ort = "Musterstadt",
                                          PLZ = "12345",
                                          Strasse = "Musterstr. 1",
                                          Telefon = "0"
                                      };
                        }
                        

                            // The agent number from the branch record replaces the intermediary
                            // number. Inkasso is derived by replacing each "658001" in it with
                            // "658003", so "658001451" becomes "658003451".
                            vermittler1.VermittlernummerVU = fil.Agenturnummer;
                            if (vermittler1.VermittlernummerVU != null)
                            {
                                niederlassungsdaten2.Inkasso = vermittler1.VermittlernummerVU.Replace("658001", "658003");
                            }

                            // Betreuung is overwritten only when the branch record supplies a
                            // value, so a record without one keeps the earlier assignment.
                            if (fil.Betreuung != null)
                            {
                                niederlassungsdaten2.Betreuung = fil.Betreuung;
                            }

                            // When no branch was found, the intermediary number just copied from
                            // the record is overwritten with "-1" and the application place is
                            // emptied. When a branch was found, the sales partner is rebuilt from
                            // the branch data.
                            if (fil != null && fil.FilialeGefunden)
                            {
                                // A partner with ID "Vertrieb" is looked up in Partnerliste and
                                // its name fields are rewritten. Name and Namenszusatz3 together
                                // carry the fixed name, Namenszusatz2 is cleared, and the branch's
                                // Art is appended to Namenszusatz3 after " c/o ".
                                var vertrieb = Antrag.Partnerliste().OfType<BT_JuristischePerson>().FirstOrDefault(j => j.PartnerID == "Vertrieb");
                                vertrieb.Name = "Musterversicherung Vertriebsg";
                                vertrieb.Namenszusatz3 = "esellschaft mbH";
                                vertrieb.Namenszusatz2 = null;
                                vertrieb.Namenszusatz3 += " c/o " + fil.Art;
                                // Any existing addresses are discarded. The list is replaced by a
                                // single address holding the branch's street, town and postcode.
                                vertrieb.Anschrift = new BT_List<BT_Partneranschrift>
                                                         {
                                                             new BT_Partneranschrift
                                                                 {
                                                                     Strasse = fil.Strasse,
                                                                     Ort = fil.Ort,
                                                                     Postleitzahl = fil.PLZ
                                                                 }
                                                         };
                                // All communication entries are replaced by six. Phone, e-mail and
                                // fax each appear twice, under a business type and a private type,
                                // with the same value.
                                vertrieb.Kommunikationsverbindung = new BT_List<BT_Kommunikationsverbindung>
                                                                        {
                                                                            new BT_Kommunikationsverbindung
                                                                                {
                                                                                    ArtID = BT_ST_Kommunikationstyp
                                                                                        .TelefonnummerGeschaeftlich_20,
                                                                                    Kommunikationsadresse = fil.Telefon
                                                                                },
                                                                            new BT_Kommunikationsverbindung
                                                                                {
                                                                                    ArtID = BT_ST_Kommunikationstyp
                                                                                        .TelefonnummerPrivat_10,
                                                                                    Kommunikationsadresse = fil.Telefon
                                                                                },
                                                                            new BT_Kommunikationsverbindung
                                                                                {
                                                                                    ArtID = BT_ST_Kommunikationstyp
                                                                                        .EMailGeschaeftlich_52,
                                                                                    Kommunikationsadresse = fil.EMail
                                                                                },
                                                                            new BT_Kommunikationsverbindung
                                                                                {
                                                                                    ArtID = BT_ST_Kommunikationstyp
                                                                                        .EMailPrivat_51,
                                                                                    Kommunikationsadresse = fil.EMail
                                                                                },
                                                                            new BT_Kommunikationsverbindung
                                                                                {
                                                                                    ArtID = BT_ST_Kommunikationstyp
                                                                                        .TelefaxGeschaeftlich_42,
                                                                                    Kommunikationsadresse = fil.Fax
                                                                                },
                                                                            new BT_Kommunikationsverbindung
                                                                                {
                                                                                    ArtID =
                                                                                        BT_ST_Kommunikationstyp.TelefaxPrivat_41,
                                                                                    Kommunikationsadresse = fil.Fax
                                                                                },
                                                                        };

                                // The application place follows the branch's town. A later "Ort"
                                // field would overwrite it, and a later branch field would
                                // overwrite that field in turn.
                                Antrag.Antragsort = fil.Ort;
                            }
                            else
                            {
                                vermittler1.VermittlernummerVU = "-1";
                                Antrag.Antragsort = "";
                            }
                    break;

                case "Verkaeufer":
                        {
                            // F Verkäufer
                            var vermittler = Antrag.Vermittler.FirstOrDefault();
                            if (vermittler == null)
                            {
                                vermittler = new BT_Vermittler();
                                Antrag.Vermittler.Add(vermittler);
                            }

                            // A null text leaves the branch data untouched. Otherwise
                            // MitarbeiterNrTemp is set on the existing branch data, or fresh
                            // branch data is created that holds only this value.
                            var txt = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                            if (txt != null)
                            {
                                var niederlassungsdaten = vermittler.Niederlassungsdaten;
                                if (niederlassungsdaten != null)
                                {
                                    niederlassungsdaten.MitarbeiterNrTemp = txt;
                                }
                                else
                                {
                                    vermittler.Niederlassungsdaten = new BT_Niederlassungsdaten { MitarbeiterNrTemp = txt };
                                }
                            }
                        }

                        break;

                case "Antragsnummer":
                        // Direct assignment, so an empty field clears the earlier file reference;
                        // the "Vermerk" free text below behaves the same way.
                        Antrag.AktenzeichenVM = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                        break;
                    case "Vermerk":
                        Antrag.Freitext = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);

                            break;
                case "Aktionsantrag":
                    BT_DMSchnittstelleErweiterungen.WertBool(ErfassungsfeldInfo);

                        break;
                    case "Aktionskennzeichen":
                        // A null value keeps the previous code. Otherwise the decimal is turned
                        // into text with the current culture's formatting, so a value of 12.5 can
                        // come out as "12,5" under a German culture.
                        var txIn = BT_DMSchnittstelleErweiterungen.WertDezimal(ErfassungsfeldInfo);
                        if (txIn != null)
                        {
                            Antrag.Aktionskennzeichen = txIn.ToString();
                        }
                        break;

                        
                case "Vorvertragsnummer":
                        BT_DMSchnittstelleErweiterungen.WertDezimal(ErfassungsfeldInfo);
                        break;
                    case "Ort":
                        Antrag.Antragsort = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                        break;
                    case "Datum":
                        {
                            // The first BT_TechnischeDaten entry among
                            // ZusaetzlicheGeschaeftsvorgangDaten is used, or a new one is
                            // appended, so the markers always have a target.
                            var wertDatum = BT_DMSchnittstelleErweiterungen.WertDatum(ErfassungsfeldInfo);

                            var tdzg = Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();

                            if (tdzg == null)
                            {
                                tdzg = new BT_TechnischeDaten();
                                Antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(tdzg);
                            }

                            // Both markers can be written in one call. Clearing a date that was
                            // already set records "AntragsdatumGeloescht" and
                            // "AntragsdatumGeaendert", each with an empty value.
                            // "AntragsdatumGeaendert" is written even when the new date equals the
                            // old one.
                            if (wertDatum == null)
                            {
                                tdzg.SetzeWertZuSchluessel("AntragsdatumGeloescht", "");
                            }

                            if (Antrag.Antragsdatum_DateTime != null)
                            {
                                tdzg.SetzeWertZuSchluessel("AntragsdatumGeaendert", "");
                            }

                            // The date is read again and assigned, so a null date removes
                            // Antragsdatum_DateTime after the markers above are recorded.
                            Antrag.Antragsdatum_DateTime = BT_DMSchnittstelleErweiterungen.WertDatum(ErfassungsfeldInfo);
                        }

                        break;
                    
                case "FGNameVertrauenskaufmann":
                    string txk = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                    // This case and the two after it all work on the first accompanying slip of
                    // the first intermediary's branch data, so they share one slip whatever its
                    // ArtID. A non-empty name creates the slip as Vertrauensmann when it is
                    // missing and sets Name. An empty name removes the slip, along with any GP
                    // number or commission rate stored on it.
                    var begleitzettel1 = Antrag.Vermittler.OfType<BT_Vermittler>().FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.FirstOrDefault();
                    if (!string.IsNullOrEmpty(txk))
                    {
                        if (begleitzettel1 == null)
                        {
                            begleitzettel1 = new BT_Antragsbegleitschein { ArtID = BT_ST_BegleitscheinArt.Vertrauensmann };
                            Antrag.Vermittler.OfType<BT_Vermittler>().FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.Add(begleitzettel1);

                        }
                        begleitzettel1.Name = txk;
                    }
                    else
                    {
                        if (begleitzettel1 != null)
                        {
                            Antrag.Vermittler.OfType<BT_Vermittler>().FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.Remove(begleitzettel1);

                        }
                    }
                    break;
                case "FGVertrauenskaufmannGPNummer":
                    string gpnummer = BT_DMSchnittstelleErweiterungen.WertText(ErfassungsfeldInfo);
                    var begleitzettel2 = Antrag.Vermittler.OfType<BT_Vermittler>().FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.FirstOrDefault();
                    // The slip is created here even when the GP number is null, and the value is
                    // assigned without a null check, so an empty field clears an earlier GP
                    // number.
                    if (begleitzettel2 == null)
                    {
                        begleitzettel2 = new BT_Antragsbegleitschein { ArtID = BT_ST_BegleitscheinArt.Vertrauensmann };
                        Antrag.Vermittler.OfType<BT_Vermittler>().FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.Add(begleitzettel2);

                    }
                    begleitzettel2.GPNummer = gpnummer;

                    break;
                case "FGVertrauenskaufmannProvisionssatz":
                    int? provisionssatz = BT_DMSchnittstelleErweiterungen.WertZahl(ErfassungsfeldInfo);
                    var begleitzettel3 = Antrag.Vermittler.OfType<BT_Vermittler>().FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.FirstOrDefault();
                    // A slip created here gets ArtID ZuKunde, not Vertrauensmann. Which ArtID a
                    // new slip carries therefore depends on which of these three fields arrives
                    // first.
                    if (begleitzettel3 == null)
                    {
                        begleitzettel3 = new BT_Antragsbegleitschein { ArtID = BT_ST_BegleitscheinArt.ZuKunde };
                        Antrag.Vermittler.OfType<BT_Vermittler>().FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.Add(begleitzettel3);
                    }

                    // Assigned without a null check, so an unanswered field clears an earlier
                    // commission rate.
                    begleitzettel3.Provisionssatz = provisionssatz;
                    break;

                default:
                    // Every key without its own case, including the account-holder key handled
                    // before the switch, ends up in the general handler.
                    BT_BasisOF.SetWertAntrag(ErfassungsfeldInfo, Antrag);
                    break;
            }
        }
    }
}
