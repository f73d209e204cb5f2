/*
 * Builds the capture-field tree for one partner by creating BT_ErfassungsfeldInfo descriptors and
 * attaching them, directly or through row and expander groups, to the given parent info. Which
 * fields appear, and whether they are mandatory, display-only or flagged with warnings, depends on
 * the product mix of TAA/Antrag, on instance flags such as istleben, istkrank, istbav and
 * istZulagenRente, and on whether the request comes from the customer calculator. Each field is
 * bound to a model object through AddTo with getter and optional setter delegates, and a shared
 * local value (pruefung) is passed as the extra value argument where needed. Conditions keyed by
 * field Schluessel are added to the parent so that other fields' values can switch visibility and
 * the Pflichtfeld flag. The method also writes to the model: missing phone connections are created
 * and added to the partner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Management.Instrumentation;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        #region Methoden

        /// <summary>
        /// Appends the partner's additional capture fields to _elternInfo and returns nothing.
        /// _pruefen enables the phone and birthplace plausibility warnings. _istKundendatenModul
        /// forces the occupational status block and the tax ID field to appear and marks the tax ID
        /// for update. Every section reads _elternInfo, so a null parent would fail at the first
        /// AddTo or AddBedingung.
        /// </summary>
        public void AddPersonZusatzErfassungsfeldInfo(BT_Partner _partner, BT_ErfassungsfeldInfo _elternInfo, BT_ST_Sparte _sparte, Boolean _pruefen = false, Boolean _istKundendatenModul = false)
        {
            // Lower and upper bounds for both dioptre fields in the glasses block, giving an
            // accepted range of -999 to 999. These two variables are read nowhere else.
            Int32 KV_IGEL_MIN_HOEHE = -999;
            Int32 KV_IGEL_MAX_HOEHE = 999;

            // This call comes before any of the product-type flags (istleben, istkrank, istbav and
            // the others) are read below, so it must stay first.
            getVersicherungstype(_sparte);
            // This value is derived from the life products of TAA, not from _partner, so it is the
            // same for every partner processed in one request. It suppresses birthplace, birth
            // country, company entry, personnel number and several bAV fields. It also lets a
            // legal person get the founding date under bAV.
            var personIstUnterstuetzungskasse = TAA.GetLebenProdukte().Any(lp => lp.IstAuslagerungPensionszusage());
            var infoNurFuerAntragsteller = false;

            // On the customer calculator, any partner who is not the policyholder later gets the
            // NurAnzeige flag on its phone and e-mail fields, which makes them display-only.
            if (TAA.IstKundenrechner() && !TAA.IstVersicherungsnehmer(_partner))
            {
                infoNurFuerAntragsteller = true;
            }

            #region Telefonnummer(n)

            // Looks up the partner's first phone connection (index 0). If there is none, a new
            // connection is created and appended to _partner.Kommunikationsverbindung. The type
            // selector bound below therefore always has an object to read and write. This changes
            // the model even when the row is not shown.
            BT_Kommunikationsverbindung kommunikationsverbindung = GetTelefonKommunikationsverbindung(_partner, 0);
            if (kommunikationsverbindung == null)
            {
                kommunikationsverbindung = new BT_Kommunikationsverbindung();
                // A legal person starts with the business phone type and anyone else with Privat.
                // The second phone follows a different rule further down.
                kommunikationsverbindung.ArtID = _partner is BT_JuristischePerson ? BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20 : BT_ST_Kommunikationstyp.Privat;
                _partner.Kommunikationsverbindung.Add(kommunikationsverbindung);

            }

            // This row groups the type selector and the number for phone 1. It is attached to the
            // parent only off the customer calculator; on the calculator the number field goes
            // straight under _elternInfo and the row stays detached.
            var kommunikationsverbindungInfo = new BT_ErfassungsfeldInfo<string>()
                         {
                             Schluessel = "ZeileTelefontypnummer1",
                             AnzeigeText = "Telefon 1",
                             Typ = BT_Typ.String1ZuN
                         };
            DatenpaareFuerFeldlaenge4Hinzufuegen(kommunikationsverbindungInfo);

            if (Antrag.IstBrilleVersicherung())
            {
                kommunikationsverbindungInfo.AnzeigeText = "Telefon";
            }

            if (!Antrag.IstKundenrechner()) kommunikationsverbindungInfo.AddTo(_elternInfo);

            var efiListeGueltigeTelefonnummerenKK = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "Auswahl",
                    AuswahlListe = BT_Auswahllisten.Telefonnummertyp(_partner),
                    Uid = "kundeTelefonTyp"
                };

            // The type selector is bound to the connection object through GetWertTelefonnummerObj,
            // while the number itself is bound to the partner through GetWertPersonObj. Type and
            // number therefore live on different objects.
            if (!Antrag.IstKundenrechner()) efiListeGueltigeTelefonnummerenKK.AddTo(kommunikationsverbindungInfo, kommunikationsverbindung, this.GetWertTelefonnummerObj);


            var telefonInfo = new BT_ErfassungsfeldInfo<string>()
                                  {
                                      Schluessel = "Telefon",
                                      AnzeigeText = "Telefon 1",
                                      Uid = "kundeTelefon1",
                                      Typ = BT_Typ.String,
                                      Max = "15"
                                  };

            // pruefung is reused throughout the method as the extra value argument for AddTo and
            // is reassigned before each section that uses it. Nothing in the phone 1 section sets
            // it.
            string pruefung = string.Empty;
            // The number check runs only when _pruefen is set. A failed check adds a KON_06
            // warning but still adds the field, so the user sees the flagged value rather than
            // losing it.
            if (_pruefen)
            {
                if (!prueftTelefonnummer(_partner.Telefon1()))
                {
                    telefonInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KON_06, "Die Telefonnummer ist möglicherweise falsch."));
                }
            }

            // On the customer calculator, phone 1 is shown as a mandatory landline field directly
            // under the parent. Otherwise it is nested into the row built above.
            if (Antrag.IstKundenrechner())
            {
                telefonInfo.AnzeigeText = "Telefon Festnetz";
                telefonInfo.PflichtFeld = true;

                if (!String.IsNullOrEmpty(pruefung)) telefonInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);
                else telefonInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj, this.SetWertPersonObj);
                if (infoNurFuerAntragsteller) telefonInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            else
            {
                if (!String.IsNullOrEmpty(pruefung)) telefonInfo.AddTo(kommunikationsverbindungInfo, _partner, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);
                else telefonInfo.AddTo(kommunikationsverbindungInfo, _partner, this.GetWertPersonObj, this.SetWertPersonObj);
            }

            // Glasses insurance offers only a single phone, which is also why the label of phone 1
            // was shortened to "Telefon" above.
            if (!Antrag.IstBrilleVersicherung())
            {
                // Index 1 selects the second phone connection. A missing one is created as private
                // mobile on the customer calculator and as business everywhere else, then appended
                // to the partner like the first.
                kommunikationsverbindung = GetTelefonKommunikationsverbindung(_partner, 1);
                if (kommunikationsverbindung == null)
                {
                    kommunikationsverbindung = new BT_Kommunikationsverbindung();
                    kommunikationsverbindung.ArtID = Antrag.IstKundenrechner() ? BT_ST_Kommunikationstyp.TelefonnummerMobilPrivat_31 : BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20;
                    _partner.Kommunikationsverbindung.Add(kommunikationsverbindung);
                }

                var kommunikationsverbindungInfoH = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "ZeileTelefontypnummer2",
                    AnzeigeText = "Telefon 2",
                    Typ = BT_Typ.String1ZuN
                };
                if (!Antrag.IstKundenrechner()) kommunikationsverbindungInfoH.AddTo(_elternInfo);

                var kommunikationsverbindungInfoZ = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "Auswahl",
                    AuswahlListe = BT_Auswahllisten.Telefonnummertyp(_partner),
                    Uid = "kundeTelefonTyp2"
                };
                kommunikationsverbindungInfoZ.AddTo(kommunikationsverbindungInfoH, kommunikationsverbindung, this.GetWertTelefonnummerObj);


                var telefontypInfo = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "Telefon",
                    AnzeigeText = "Telefon 2",
                    Uid = "kundeTelefon2",
                    Typ = BT_Typ.String,
                    Max = "15"
                };

                pruefung = "";
                // In the health case, when the partner is not the policyholder and its second
                // number is still empty, the policyholder's Telefon2 becomes the value argument.
                // For example, an insured child with no second number gets the parent
                // policyholder's number there. If no policyholder person exists, pruefung stays
                // empty.
                if (this.istkrank && !this.TAA.IstVersicherungsnehmer(_partner as BT_Person) && string.IsNullOrEmpty(kommunikationsverbindung.Kommunikationsadresse))
                {
                    BT_Partner partner = TAA.GetVersicherungsnehmerAlsPerson();
                    if (partner != null) pruefung = partner.Telefon2();
                }

                if (_pruefen)
                {
                    if (!prueftTelefonnummer(_partner.Telefon2()))
                    {
                        telefontypInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KON_06, "Die Telefonnummer ist möglicherweise falsch."));
                    }
                }

                // On the customer calculator this field is relabelled as mobile, and its key
                // changes from "Telefon" to "Mobil", so the getter and setter see a different key
                // than on the other path.
                if (Antrag.IstKundenrechner())
                {
                    telefontypInfo.AnzeigeText = "Telefon Mobil";
                    telefontypInfo.Schluessel = "Mobil";
                    if (!String.IsNullOrEmpty(pruefung)) telefontypInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);
                    else telefontypInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj, this.SetWertPersonObj);

                    if (infoNurFuerAntragsteller) telefontypInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                else
                {
                    if (!String.IsNullOrEmpty(pruefung)) telefontypInfo.AddTo(kommunikationsverbindungInfoH, _partner, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);
                    else telefontypInfo.AddTo(kommunikationsverbindungInfoH, _partner, this.GetWertPersonObj, this.SetWertPersonObj);
                }
            }

            #endregion

            #region EMail-Adresse

            // The length limit is read from the Kommunikationsadresse member of
            // BT_Kommunikationsverbindung, so the field and the stored address share one maximum.
            var emailInfo = new BT_ErfassungsfeldInfo<string>()
                                {
                                    Schluessel = "EMail",
                                    Max = GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung)),
                                    AnzeigeText = "E-Mail",
                                    Uid = "kundeEmail",
                                };

            DatenpaareFuerFeldlaenge6Hinzufuegen(emailInfo);

            pruefung = "";
            // The format check runs only for a non-empty address and, unlike the phone check, does
            // not depend on _pruefen. An empty address gets no warning here even where the field
            // is mandatory.
            if (!String.IsNullOrEmpty(_partner.EMail()))
            {
                if (!IstEmailAdresseGueltig(_partner.EMail()))
                {
                    emailInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KON_06, Basis.Properties.Resource.FehlerEmailadresseFalsch));
                }
            }

            // On the customer calculator the e-mail is mandatory and uses a longer label. A repeat
            // field follows for confirmation.
            if (TAA.IstKundenrechner())
            {
                emailInfo.PflichtFeld = true;
                emailInfo.AnzeigeText = "E-Mail-Adresse";
            }

            // pruefung was just reset, so an empty string is passed as the value argument.
            emailInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);

            if (infoNurFuerAntragsteller) emailInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            #endregion

            #region EMail-Adresse wiederholen

            // The confirmation field exists only on the customer calculator, where e-mail is
            // mandatory.
            if (TAA.IstKundenrechner())
            {
                var emailInfoW = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "EMailWiederholen",
                    Max = GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung)),
                    AnzeigeText = "E-Mail-Adresse wiederholen",
                    PflichtFeld = true
                };
                DatenpaareFuerFeldlaenge6Hinzufuegen(emailInfoW);

                pruefung = "";

                // Both conditions require a non-null value and are joined with Und. The
                // AddUpdateNoetig rule built from them then covers both keys in uiSchluesselId, so
                // it fires only once both addresses have been entered.
                List<BT_EfiBedingung> bedingungsliste = new List<BT_EfiBedingung>
                {
                    new BT_EfiBedingung(emailInfoW.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich,null), 
                    new BT_EfiBedingung(emailInfo.Schluessel , BT_Zugriff.Wert, BT_Vergleich.Ungleich,null)
                };
                List<string> uiSchluesselId = new List<string> { emailInfo.Schluessel, emailInfoW.Schluessel };

                BT_DMSchnittstelleErweiterungen.AddBedingung(_elternInfo,
                        BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und, bedingungsliste, uiSchluesselId));

                emailInfoW.AddTo(_elternInfo, _partner, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);

                if (infoNurFuerAntragsteller) emailInfoW.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                // The texts are compared only when both are non-null, and only after both fields
                // have gone through AddTo. A blank repeat field therefore triggers no mismatch
                // warning, while for example two different non-empty addresses add the warning to
                // the repeat field.
                if (BT_DMSchnittstelleErweiterungen.WertText(emailInfo) != null && BT_DMSchnittstelleErweiterungen.WertText(emailInfoW) != null && (BT_DMSchnittstelleErweiterungen.WertText(emailInfo) != BT_DMSchnittstelleErweiterungen.WertText(emailInfoW)))
                {
                    emailInfoW.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung,
                                                                                                BT_ST_Meldung.KON_06,
                                                                                                Basis.Properties.Resource.FehlerEMailWiederholungFalsch));

                }
            }
            #endregion

            // At most one of these casts drives the following blocks. The natural-person block
            // needs person, and the legal-person branch needs partnerJur. A partner that is
            // neither gets neither block.
            var person = _partner as BT_Person;
            var partnerJur = _partner as BT_JuristischePerson;
            // hauptVertrag is set only inside the natural-person block and stays null otherwise.
            // It is read by the birth date and occupational status logic.
            BT_Elementarprodukt hauptVertrag = null;

            #region Felder Für Kunden / Alle Neuanträge

            if (person != null)
            {
                #region Freie Eingabe Staatsangehörigkeit

                // Glasses insurance skips every nationality-related field.
                if (!Antrag.IstBrilleVersicherung())
                {
                    // The nationality selector is left out once technical data holds a key of
                    // PartnerID plus "StaatsangehoerigkeitPruefung". For a partner ID "P7" the key
                    // checked is "P7StaatsangehoerigkeitPruefung".
                    if (!TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "StaatsangehoerigkeitPruefung"))
                    {
                        var staatsangehoerigkeitInfo = new BT_ErfassungsfeldInfo<string>()
                        {
                            Schluessel = "Staatsangehoerigkeit",
                            PflichtFeld = true,
                            AuswahlListe = BT_LandInfo.NationalitaetenListe,
                            AnzeigeText = "Staatsangehörigkeit",
                            Uid = "kundeStaatsangehoerigkeit"
                        };
                        DatenpaareFuerFeldlaenge6Hinzufuegen(staatsangehoerigkeitInfo);

                        // Deutschland_D is passed as the value argument of the nationality
                        // selector.
                        pruefung = BT_ST_Laenderkennzeichen.Deutschland_D.ToString();
                        staatsangehoerigkeitInfo.AddTo(_elternInfo, person, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);
                    }

                    // The free-text nationality is offered only off the customer calculator. It is
                    // display-only unless the stored nationality is LDS_1.
                    if (!TAA.IstKundenrechner())
                    {
                        var staatsangehoerigkeitsfreitextInfo = new BT_ErfassungsfeldInfo<string>()
                        {
                            Schluessel = "SonstigeStaatsangehoerigkeit",
                            AnzeigeText = "Ihre Staatsangehörigkeit",
                            Max = GetMaxFeldlaenge("SonstigeStaatsangehoerigkeit", typeof (BT_Person))

                        };
                        DatenpaareFuerFeldlaenge6Hinzufuegen(staatsangehoerigkeitsfreitextInfo);

                        staatsangehoerigkeitsfreitextInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);

                        if (person.Staatsangehoerigkeit != BT_ST_Laenderkennzeichen.LDS_1)
                        {
                            staatsangehoerigkeitsfreitextInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }

                        // The condition keeps the free-text field tied to the selector, so any
                        // selection other than LDS_1 hides it again without calling its setter.
                        _elternInfo.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("Staatsangehoerigkeit", BT_Vergleich.Ungleich, BT_ST_Laenderkennzeichen.LDS_1.ToString(), "SonstigeStaatsangehoerigkeit"));
                    }

                    // The "in Deutschland seit" date applies to health applications outside the
                    // customer calculator.
                    if (this.istkrank && !Antrag.IstKundenrechner())
                    {
                        var staatsangehoerigkeitDatumInfo = BT_ErfassungsfeldFabrik.InfoDatumPflicht("InDeutschlandSeit", "in Deutschland seit");

                        // A German or not-yet-chosen nationality makes the date display-only. The
                        // condition below handles later changes of the selector.
                        if ((person.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Deutschland_D) || person.Staatsangehoerigkeit == null)
                        {
                            staatsangehoerigkeitDatumInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }

                        staatsangehoerigkeitDatumInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);

                        _elternInfo.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("Staatsangehoerigkeit", BT_Vergleich.Gleich, BT_ST_Laenderkennzeichen.Deutschland_D.ToString(), "InDeutschlandSeit"));
                    }

                    if (this.istkrank && !Antrag.IstKundenrechner())
                    {
                        // Residence permit fields are added by a separate helper under the same
                        // two conditions as the date above.
                        this.AddAufenthaltserlaubnisErfassungsfeldInfo(person, _elternInfo);
                    }
                }

                #endregion

                // This is the first life elementary product flagged as main insurance, or null
                // when there is none. It decides the minor-age error text and the Pflegerente case
                // in the occupational status block.
                hauptVertrag = TAA.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);

                #region Geburtsdatum

                // The birth date and the block below are built only off the customer calculator.
                if (!Antrag.IstKundenrechner())
                {
                    var geburtsdatumInfo = new BT_ErfassungsfeldInfo<DateTime?>()
                    {
                        Schluessel = "Geburtsdatum",
                        PflichtFeld = true,
                        AnzeigeText = "Geburtsdatum",
                    };

                    // Only the policyholder gets an upper bound of today minus 18 years. A
                    // policyholder who turns 18 tomorrow has a birth date one day after Max and
                    // fails the check.
                    if (TAA.IstVersicherungsnehmer(_partner))
                    {
                        geburtsdatumInfo.Max = DateTime.Today.Date.AddYears(-18);

                        // With a Leistungsdepot main contract the error names the applicant;
                        // otherwise it names the policyholder. The age rule itself is the same in
                        // both cases.
                        if (hauptVertrag != null && hauptVertrag.IstLeistungsdepot())
                        {
                            geburtsdatumInfo.MaxFehlerText = "Der Antragsteller muss volljährig sein.";
                        }
                        else
                        {
                            geburtsdatumInfo.MaxFehlerText = "Der Versicherungsnehmer muss volljährig sein.";
                        }
                    }

                    // A technical data key of PartnerID plus "Geburtsdatum" locks the field to
                    // display-only.
                    if (TechnischeDaten.HatEintragMitSchluessel(_partner.PartnerID + "Geburtsdatum") && !Antrag.IstBrilleVersicherung() && !Antrag.IstKundenrechner())
                    {
                        geburtsdatumInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }

                    #region Sonderbehandlung für GD(gebrochene Daten), falls Geburtsdatum nicht geändert werden soll

                    if (Antrag.IstKundenrechner() && person.Geburtsdatum_DateTime != null)
                    {
                        var tabelle = ErzeugeTabelle("GebDat", "GebDat", "");
                        tabelle.KindInfos.Add(ErzeugeTabellenzeile(0, "Geburtsdatum", person.Geburtsdatum_DateTime.Value.ToShortDateString()));

                        // GD in Elterninfo packen.
                        _elternInfo.Add(tabelle);
                    }
                    else
                    // Darstellung als normale Tabelle
                    {
                        geburtsdatumInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);
                    }
                    #endregion


                    // Button zum aufrufen von ÄndereEingaben();
                    if (this.Antrag.IstKundenrechner())
                    {
                        var buttonzeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                        buttonzeile.Typ = BT_Typ.Oberpunkt;

                        var optionButton = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("EingabenAendern", "Geburtsdatum ändern");
                        optionButton.AddDatenPaar("RufeTab", "Angebot");
                        optionButton.AddDatenPaar("ButtonAlsLink", "true");

                        optionButton.PflichtFeld = false;
                        optionButton.Typ = BT_Typ.Art1NurInfo;
                        optionButton.Kennzeichen = BT_Kennzeichen.VorschauOhnePruefung;
                        optionButton.Wert = false;

                        buttonzeile.Add(optionButton);

                        buttonzeile.AddTo(_elternInfo);
                    }
                }

                #endregion

              
                #region Brillengestellnummer Rechte Brille

                // The glasses fields are shown only for the person whose PartnerID matches the
                // first insured person of the first health product of the first sales product.
                if (Antrag.IstBrilleVersicherung() && person.PartnerID == TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().VersichertePerson.FirstOrDefault().PartnerID )
                {
                    var anfrageprodukt4TextInfo = new BT_ErfassungsfeldInfo<string>()
                    {
                        Schluessel = "Brillengestellnummer",
                        PflichtFeld = true,
                        AnzeigeText = "Brillengestellnummer",
                        Max = "30",
                    };
                    anfrageprodukt4TextInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);

                    #endregion

                    #region Dioptrienbereich Rechte Brille

                    // Right-eye dioptres use a nullable decimal limited to the -999 to 999 range
                    // declared at the top.
                    var anfrageprodukt4FzTypInfo = new BT_ErfassungsfeldInfo<decimal?>()
                    {
                        Schluessel = "DioptrienRechts",
                        PflichtFeld = true,
                        AnzeigeText = "Dioptrien Rechts",
                        Min = KV_IGEL_MIN_HOEHE,
                        Max = KV_IGEL_MAX_HOEHE,
                        Typ = BT_Typ.NumerischZuN,
                    };
                    anfrageprodukt4FzTypInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);

                    #endregion

                    #region Dioptrienbereich Linke Brille

                    // Left-eye dioptres use the same range and settings as the right eye.
                    var anfrageprodukt4SchlNrInfo = new BT_ErfassungsfeldInfo<decimal?>()
                    {
                        Schluessel = "DioptrienLinks",
                        PflichtFeld = true,
                        AnzeigeText = "Dioptrien Links",
                        Min = KV_IGEL_MIN_HOEHE,
                        Max = KV_IGEL_MAX_HOEHE,
                        Typ = BT_Typ.NumerischZuN,
                    };


                    anfrageprodukt4SchlNrInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);
                    #endregion
                }

                // All remaining natural-person fields are skipped for glasses insurance and on the
                // customer calculator.
                if (!Antrag.IstBrilleVersicherung() && (!Antrag.IstKundenrechner()))
                {
                    #region Familienstand des Kunden

                    // Life cases show the marital status unless it is already set and
                    // HatRiesterOderBasis is true. Health cases show it only with a full insurance
                    // or NPV product. For example, a life case with no stored status always shows
                    // the field.
                    if ((istleben && !(person.Familienstand != null && TAA.HatRiesterOderBasis()))
                        || (istkrank && TAA.GetKrankenProdukte().Any(kp => kp.IstVollversicherung() || kp.HatNPV())))
                    {
                        var familienstandInfo = new BT_ErfassungsfeldInfo<string>()
                                                    {
                                                        Schluessel = "Familienstand",
                                                        PflichtFeld = true,
                                                        AuswahlListe = BT_FamilienstandInfo.ListeVorgabeFamilienstand().ToList(),
                                                        AnzeigeText = "Familienstand",
                                                        Uid = "kundeFamilienstand"
                                                    };

                        #region Lebenspartner

                        // With bAV, the choices are narrowed to those allowed by the person's wage
                        // tax class. A hint explains the restriction once a tax class is stored.
                        if (Daten.HatBav())
                        {
                            familienstandInfo.AuswahlListe = BT_Auswahllisten.FamilienstaendeGemaessLohnsteuerklasse(person);
                            if (person.Einkommenssteuer != null && person.Einkommenssteuer.Lohnsteuerklasse != null)
                            {
                                familienstandInfo.AddHinweis(Basis.Properties.Resource.HinweisFamilienstandEingeschraenkt);
                            }
                        }

                        #endregion

                        #region Hat Partner-Vn-Beziehung für es gilt Partner == Vn

                        // A partner relation of kind VN_00 makes Verheiratet_2 the value argument;
                        // otherwise null is passed.
                        var temp = person.Partnerbeziehung.Any(pb => pb.Art != null && (BT_STE_PartnerbeziehungBasis)pb.Art.Wert == BT_STE_PartnerbeziehungBasis.VN_00);
                        if (temp)
                        {
                            pruefung = BT_ST_Familienstand.Verheiratet_2.ToString();
                        }
                        else
                        {
                            pruefung = null;
                        }

                        #endregion

                        familienstandInfo.AddTo(_elternInfo, person,
                                                       this.GetWertPersonObj, pruefung, this.SetWertPersonObj);
                    }

                    #endregion

                    #region Geburtsort

                    // The birthplace is shown for the first insured person of an NPV health
                    // product. In life cases it is shown unless IstBieneMaja applies and the
                    // person is a child. Under bAV it is shown unless
                    // personIstUnterstuetzungskasse is true.
                    if (Antrag.GetKrankenProdukte().Any(p => p.HatNPV() && p.PersonIstErsteVP(person.PartnerID))
                        || (istleben && (!Antrag.GetLebenProdukte().Any(lp => lp.IstBieneMaja()) || !person.IstKind(Antrag)))
                        || (istbav && !personIstUnterstuetzungskasse))
                    {
                        BT_ErfassungsfeldInfo<string> GeburtsortInfo = new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "Geburtsort",
                            PflichtFeld = true,
                            AnzeigeText = "Geburtsort",
                            Uid = "kundeGeburtsort",
                            Max = GetMaxFeldlaenge("Geburtsort", typeof(BT_Person)),
                            UpdateNoetig = true,
                        };

                        pruefung = "";
                        // Under bAV with an Unterstuetzungskasse product, the birthplace stays on
                        // the form but becomes optional.
                        if (istbav)
                        {
                            if (Antrag.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse()))
                            {
                                GeburtsortInfo.PflichtFeld = false;
                            }
                        }
                        // With _pruefen set, any digit in a non-empty birthplace adds a warning.
                        // For example, "Ort 12" is flagged, while "Ort" is not.
                        if (!string.IsNullOrEmpty(person.Geburtsort) & _pruefen)
                        {
                            if (person.Geburtsort.Any(g => char.IsDigit(g)))
                            {
                                GeburtsortInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KON_06, "Bitte geben Sie keine Ziffern ein."));
                            }
                        }
                        GeburtsortInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);

                        // The deviating birth name is added outside life cases only, under the
                        // same conditions as the birthplace.
                        if (!istleben)
                        {
                            var geburtsnameInfo = new BT_ErfassungsfeldInfo<string>
                            {
                                Schluessel = "Geburtsname",
                                AnzeigeText = "Abweichender Geburtsname",
                                Max = GetMaxFeldlaenge("Geburtsname", typeof(BT_Person)),
                            };

                            geburtsnameInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);
                        }
                    }

                    // The birth country is required in life cases, except for children under an
                    // IstBieneMaja product and except when personIstUnterstuetzungskasse is true.
                    // Deutschland_D is passed as the value argument.
                    if (istleben)
                    {
                        if (!(Antrag.GetLebenProdukte().Any(lp => lp.IstBieneMaja()) && person.IstKind(this.Antrag)))
                        {
                            if (!(personIstUnterstuetzungskasse))
                            {
                                var geburtslandInfo = new BT_ErfassungsfeldInfo<string>();
                                geburtslandInfo.Schluessel = "Geburtsland";
                                geburtslandInfo.PflichtFeld = true;
                                geburtslandInfo.AuswahlListe = BT_LandInfo.GetLaenderKuerzelUndNamen();
                                geburtslandInfo.AnzeigeText = "Geburtsland";
                                geburtslandInfo.Uid = "kundeGeburtsland";

                                pruefung = BT_ST_Laenderkennzeichen.Deutschland_D.ToString();
                                geburtslandInfo.AddTo(_elternInfo, person, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);
                            }
                        }
                    }

                    #endregion

                    #region Felder die von UK in Deckung gefüllt werden

                    // This is the first bAV life product, or null.
                    var produkt = TAA.GetLebenProdukte().FirstOrDefault(lp => lp.IstBav());

                    // The company entry date is shown under bAV only for a person who is first
                    // insured person of a life product, and only when
                    // personIstUnterstuetzungskasse is false.
                    if (istbav && TAA.GetLebenProdukte().Any(lp => lp.PersonIstErsteVP(person.PartnerID)) && !personIstUnterstuetzungskasse)
                    {
                        var betriebseintrittInfo = new BT_ErfassungsfeldInfo<DateTime?>
                        {
                            Schluessel = "Betriebseintritt",
                            AnzeigeText = "Betriebseintritt",
                        };

                        betriebseintrittInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);

                        // A recorded company exit date gives the entry date the PKZ_4_Sonderfall
                        // flag. Without one, the entry date is display-only.
                        if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Betriebsaustritt_DateTime != null)
                        {
                            betriebseintrittInfo.AddKennzeichen(BT_Kennzeichen.PKZ_4_Sonderfall);
                        }
                        else
                        {
                            betriebseintrittInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }

                        // For a Pensionszusage, the company position choices are derived from the
                        // bAV Durchfuehrungsweg and the person.
                        if (produkt.IstPensionszusage())
                        {
                            var einheitlichekundenArt = new BT_ErfassungsfeldInfo<string>()
                                                                    {
                                                                        Schluessel = "BetrieblicheStellung",
                                                                        AnzeigeText = "Betriebliche Stellung",
                                                                        AuswahlListe = BT_StellungImBetriebInfo.AuswahlEintraege(produkt.BAV.Durchfuehrungsweg, person).ToList(),
                                                                        PflichtFeld = true
                                                                    };

                            einheitlichekundenArt.AddTo(_elternInfo, person, this.GetWertPersonObj);
                        }
                    }

                    #endregion

                    #region Berufsstand

                    BT_ErfassungsfeldInfo<string> eingabeBeruf = null;
                    // Outside health, the occupation field comes from BerufEfiHinzufuegen. In
                    // health cases, KvBeruf is built here instead.
                    if (!this.istkrank)
                    {
                        // The occupation is (re)offered when no job data or job title exists, or
                        // when neither technical data key PartnerID plus "Beruf" nor PartnerID
                        // plus "BerufPruefung" is present.
                        if (person.Berufstaetigkeit == null || string.IsNullOrEmpty(person.Berufstaetigkeit.Beruf) || (!TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "Beruf") && !TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "BerufPruefung")))
                        {
                            #region Ohne Beruf

                            // A person stored as UnbeschaeftigerNicht_14 gets "ohne Beruf" as the
                            // value argument; everyone else gets an empty string.
                            pruefung = person.Berufstaetigkeit != null && (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14) ? "ohne Beruf" : "";

                            bool zeigeHinweisForDeckung = false;
                            BerufEfiHinzufuegen(_elternInfo, person, this.TAA.Verkaufsprodukt.FirstOrDefault(), this.AktuellerBenutzer, pruefung, zeigeHinweisForDeckung, _pruefen, false, null);

                            #endregion
                        }
                    }
                    else
                    {
                        // Persons counted as children at the start date of the first sales product
                        // get no health occupation field.
                        if (!istKindBeiKranken(person, Antrag.Verkaufsprodukt.FirstOrDefault().Beginn_DateTime))
                        {
                            #region Kranken

                            // KvBeruf carries the data pair SucheKVBeruf and the KV_Beruf type.
                            // Its length limit comes from the Beruf member of BT_Berufstaetigkeit.
                            eingabeBeruf = new BT_ErfassungsfeldInfo<string> { Schluessel = "KvBeruf", PflichtFeld = true, AnzeigeText = "Ausgeübte Tätigkeit", Uid = "kundeAusgeuebteTaetigkeit", Max = GetMaxFeldlaenge("Beruf", typeof(BT_Berufstaetigkeit)), Typ = BT_Typ.KV_Beruf, DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "SucheKVBeruf", Wert = null }, }, };

                            pruefung = person.Berufstaetigkeit != null && (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14) ? "ohne Beruf" : "";

                            string kvBeruf = person.GetKVBeruf();

                            // PKZ_4_Sonderfall is set only when the person is first insured person
                            // of a supplementary or full health product, a KV occupation is stored
                            // and the technical data key PartnerID plus "Beruf" exists.
                            if (TAA.GetKrankenProdukte().Any(kp => kp.PersonIstErsteVP(person.PartnerID) && (kp.IstZusatzversicherung() || kp.IstVollversicherung())) && !string.IsNullOrEmpty(kvBeruf) && TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "Beruf"))
                            {
                                eingabeBeruf.AddKennzeichen(BT_Kennzeichen.PKZ_4_Sonderfall);
                            }

                            eingabeBeruf.AddTo(_elternInfo, person, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);

                            #endregion
                        }
                    }

                    // The occupational status block runs in the customer-data module. It also runs
                    // for health non-children. In life cases it runs when
                    // personIstUnterstuetzungskasse is false, or the bAV product is neither
                    // Pensionszusage nor Pensionskasse, and additionally neither technical data
                    // key "Stellung" nor "StellungPruefung" exists for the person.
                    if (_istKundendatenModul || (istkrank && !istKindBeiKranken(person, Antrag.Verkaufsprodukt.FirstOrDefault().Beginn_DateTime)) || (istleben && ((!personIstUnterstuetzungskasse || (produkt != null && !produkt.IstPensionszusage() && !produkt.IstPensionskasse())) && (!TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "Stellung") && !TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "StellungPruefung")))))
                    {
                        var hatzusaetzlicheBe = false;
                        var hatPflegeversicherung = TAA.GetKrankenProdukte().Any(kp => kp.IstPflegeversicherung());
                        // Life outside bAV uses the key "Berufsstand"; bAV and health use
                        // "StellungBeruf". Every condition below refers to this same key.
                        var berufsstandSchluessel = istleben && !istbav ? "Berufsstand" : "StellungBeruf";
                        // No status selection is added when any life product is an
                        // Unterstuetzungskasse or Direktversicherung. The free text and the
                        // conditions below are still keyed on berufsstandSchluessel.
                        if (!(TAA.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse() || lp.IstDirektversicherung())))
                        {
                            // The list is chosen in this order: the unified life list for life
                            // outside bAV, Stellungen for bAV, and the care list or the plain KV
                            // list for health, depending on whether a Pflegeversicherung product
                            // exists.
                            var einheitlichekundenArt = new BT_ErfassungsfeldInfo<string>()
                            {
                                Schluessel = berufsstandSchluessel,
                                PflichtFeld = true,
                                AuswahlListe = istleben && !istbav ? BT_BerufsstandInfo.EinheitlicheListeLeben().ToList() : istbav ? BT_BerufsstandInfo.Stellungen : hatPflegeversicherung ? BT_BerufsstandInfo.StellungenKVPflege : BT_BerufsstandInfo.StellungenKV,
                                AnzeigeText = istleben && !istbav ? "Berufsstand" : "Berufliche Stellung",

                            };
                            if (this.istkrank)
                            {
                                // With a Beihilfe product, the list is replaced. A policyholder
                                // who is not insured, but has a minor insured person with a
                                // SonstigerVerwandter_12 relation to them, gets the VN list. Other
                                // policyholders get the customer list, and non-policyholders get
                                // the partner list.
                                if (TAA.GetKrankenProdukte().Any(kp => kp.IstBeihilfe()))
                                {
                                    einheitlichekundenArt.AuswahlListe = TAA.IstVersicherungsnehmer(person) ?
                                        (!this.GetVersichertePersonen().Any(vp => vp.PartnerID == person.PartnerID) &&
                                        this.GetVersichertePersonen().Any(vp => (BT_PersonErweiterungen.IstMinderjaehrig(vp) ? vp.HatPartnerbeziehung(new BT_Partnerbeziehung() { Art = BT_EnumPartnerbeziehungBasis.SonstigerVerwandter_12, PartnerID = person.PartnerID }) : false))
                                            ? BT_BerufsstandInfo.StellungenKVBeihilfeVN : BT_BerufsstandInfo.StellungenKVBeihilfeKunde) :
                                        BT_BerufsstandInfo.StellungenKVBeihilfePartner;
                                }
                            }

                            // PKZ_4_Sonderfall is set for a health first insured person with a
                            // technical data key "Stellung" outside module GMZ. It is also set for
                            // a self-employed person with Riester/Basis, a Pflegerente main
                            // contract or a work-capacity cover.
                            if ((this.istkrank && TAA.Modulname != Modul.GMZ.ToString() && TAA.GetKrankenProdukte().Any(kp => kp.PersonIstErsteVP(person.PartnerID) && (kp.IstZusatzversicherung() || kp.IstVollversicherung())) && TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "Stellung"))
                                || (person.IstSelbststaendig() && (TAA.HatRiesterOderBasis() || (hauptVertrag != null && hauptVertrag.IstPflegeRente()) || TAA.GetLebenProdukte().Any(lp => lp.HatArbeitskraftAbsicherungen(person)))))
                            {
                                einheitlichekundenArt.AddKennzeichen(BT_Kennzeichen.PKZ_4_Sonderfall);
                            }

                            if (istkrank)
                            {
                                // In module KFZ, an empty stored status removes the
                                // PKZ_4_Sonderfall flag again, even if it was set just above.
                                if (TAA.Modulname == Modul.KFZ.ToString() && string.IsNullOrEmpty(person.GetBerufsstand()))
                                {
                                    einheitlichekundenArt.RemoveKennzeichen(BT_Kennzeichen.PKZ_4_Sonderfall);
                                }
                            }
                            if (Antrag.GetKrankenProdukte().Any(kp => kp.HatTA()))
                            {
                                // The first matching tariff wins in the order TA6, TA13, TA26,
                                // TA52, then plain TA. For example, products with TA13 and TA52
                                // give "TA13". For a person stored as UBS_1, the text stays empty
                                // and no warning is added.
                                var tatext = person.GetBerufsstand() != BT_STE_StellungImBerufBasis.UBS_1.ToString() ?
                                    (Antrag.GetKrankenProdukte().Any(kp => kp.HatTA6()) ?
                                    "TA6" : (Antrag.GetKrankenProdukte().Any(kp => kp.HatTA13()) ?
                                    "TA13" : (Antrag.GetKrankenProdukte().Any(kp => kp.HatTA26()) ?
                                    "TA26" : (Antrag.GetKrankenProdukte().Any(kp => kp.HatTA52()) ?
                                    "TA52" : "TA")))) : "";

                                if (tatext != "")
                                {
                                    einheitlichekundenArt.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KON_06, "Der Abschluss von Tarif " + tatext + " ist nur für Arbeitnehmer möglich."));
                                }
                            }

                            einheitlichekundenArt.AddTo(_elternInfo, person, this.GetWertPersonObj);
                            // Records that the status selection was added, so the health "ohne
                            // Beruf" condition below can compare against it.
                            hatzusaetzlicheBe = true;

                            if (TAA.GetKrankenProdukte().Any(kp => kp.IstPflegeversicherung()))
                            {
                                // UpdateNoetig is set on the selection after it has been attached,
                                // only when a Pflegeversicherung product exists.
                                einheitlichekundenArt.UpdateNoetig = true;
                            }
                        }

                        // The free text is required and visible only for status Sonstiges_99;
                        // otherwise it is optional and locked. The rule keys on the same
                        // Schluessel as the selection above.
                        var hatFreitext = BT_BasisEfiFactory.BerufsstandSonstigesFreitextEfi;

                        if (person.Berufstaetigkeit == null ||
                            person.Berufstaetigkeit.StellungImBeruf != BT_EnumStellungImBerufBasis.Sonstiges_99)
                        {
                            hatFreitext.PflichtFeld = false;
                            hatFreitext.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }

                        hatFreitext.AddTo(_elternInfo, person, this.GetWertPersonObj);

                        _elternInfo.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld(berufsstandSchluessel,
                                BT_Vergleich.Gleich, BT_EnumStellungImBerufBasis.Sonstiges_99.Wert.ToString(),
                                new[] { BT_BasisEfiFactory.BerufsstandSonstigesFreitextEfi.Schluessel }));

                        // "Selbstständig seit" appears in every non-health case. In health cases
                        // it appears with a full insurance product, or with care insurance when
                        // the stored status is Selbststaendiger_04 or Freiberufler_05.
                        if (!istkrank || (TAA.GetKrankenProdukte().Any(kp => kp.IstVollversicherung()) || (hatPflegeversicherung && (person.Berufstaetigkeit != null && (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 || person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05)))))
                        {
                            var selbststaendigSeitInfo = new BT_ErfassungsfeldInfo<DateTime?>()
                            {
                                Schluessel = "SelbststaendigSeit",
                                AnzeigeText = "Selbstständig seit",
                                Kennzeichen = BT_Kennzeichen.NurAnzeige
                            };
                            // With a known birth date, the start of self-employment may not lie
                            // before it. A date one day before birth fails with the resource error
                            // text.
                            if (person.Geburtsdatum_DateTime != null)
                            {
                                selbststaendigSeitInfo.Min = person.Geburtsdatum_DateTime;
                                selbststaendigSeitInfo.MinFehlerText = Basis.Properties.Resource.FehlerDatumNichtVorGebDat;
                            }

                            // With care insurance, the display-only flag is cleared so the date is
                            // editable. Otherwise, a self-employed person with a stored date gets
                            // PKZ_4_Sonderfall. In every other case the field stays display-only.
                            if (hatPflegeversicherung)
                            {
                                selbststaendigSeitInfo.Kennzeichen = null;
                            }
                            else if (person.IstSelbststaendig() && person.Berufstaetigkeit != null)
                            {
                                if (person.Berufstaetigkeit.SelbststaendigSeit_DateTime != null)
                                {
                                    selbststaendigSeitInfo.Kennzeichen = BT_Kennzeichen.PKZ_4_Sonderfall;
                                }
                            }

                            selbststaendigSeitInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);

                            if (hatPflegeversicherung)
                            {
                                // Care insurance also brings in the employee count field.
                                this.AddAnzahlMitarbeiterEfi(person, _elternInfo, false, false);
                            }


                            // Without long-term care insurance, the date is shown and made
                            // optional for the self-employed kinds 04, 53, 54, 05 and 12, and is
                            // mandatory otherwise. The rule keys on the same Schluessel as the
                            // selection above.
                            if (!hatPflegeversicherung)
                            {
                                // Starts with Selbststaendiger_04 and then ORs in the other
                                // self-employed statuses, all on berufsstandSchluessel, so a
                                // single rule covers every listed status.
                                var bedingungSelbststaendigseit =
                                    BT_BedingungFabrik.DelUnsichtbar(berufsstandSchluessel, BT_Vergleich.Gleich,
                                        BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString(),
                                        "SelbststaendigSeit");

                                bedingungSelbststaendigseit.AddBedingungen(BT_Verknuepfung.Oder,
                                    new BT_EfiBedingung(berufsstandSchluessel, BT_Zugriff.Wert,
                                        BT_Vergleich.Gleich,
                                        BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53.Wert.
                                            ToString()),
                                    new BT_EfiBedingung(berufsstandSchluessel, BT_Zugriff.Wert,
                                        BT_Vergleich.Gleich,
                                        BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54.Wert.
                                            ToString()),
                                    new BT_EfiBedingung(berufsstandSchluessel, BT_Zugriff.Wert,
                                        BT_Vergleich.Gleich,
                                        BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString()),
                                    new BT_EfiBedingung(berufsstandSchluessel, BT_Zugriff.Wert,
                                        BT_Vergleich.Gleich,
                                        BT_EnumStellungImBerufBasis.FreierMitarbeiter_12.Wert.ToString())
                                );
                                bedingungSelbststaendigseit.AnweisungenTrue.Add(
                                    new BT_Anweisung("SelbststaendigSeit", BT_Zugriff.Kennzeichen,
                                                    BT_Methode.Subtrahieren,
                                                    BT_Kennzeichen.Pflichtfeld));
                                bedingungSelbststaendigseit.AnweisungenFalse.Add(
                                    new BT_Anweisung("SelbststaendigSeit", BT_Zugriff.Kennzeichen,
                                                    BT_Methode.Addieren,
                                                    BT_Kennzeichen.Pflichtfeld));
                                _elternInfo.AddBedingung(bedingungSelbststaendigseit);
                            }
                        }

                        // Berufsstand(sub) für KV
                        List<BT_EfiBedingung> bedingungsliste = new List<BT_EfiBedingung> { };

                        if (istkrank)
                        {
                            if (hatzusaetzlicheBe)
                            {
                                bedingungsliste.Add(new BT_EfiBedingung(berufsstandSchluessel, BT_Zugriff.Wert,
                                                                        BT_Vergleich.Gleich,
                                                                        BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14
                                                                            .Wert.ToString()));
                            }

                            // When the condition is true, BrancheSonstige is set to "sonstige
                            // privatpersonen". When it is false, both KvBeruf and BrancheSonstige
                            // are set to an empty string, so leaving the unemployed status clears
                            // the derived texts.
                            var bedingungOhneBeruf = BT_BedingungFabrik.Wert(BT_Verknuepfung.Und,
                                bedingungsliste, "KvBeruf",
                                new[] { new Tuple<string, object>(null, "ohne Beruf") });
                            bedingungOhneBeruf.AnweisungenFalse.Add(new BT_Anweisung("KvBeruf", BT_Zugriff.Wert,
                                                                        BT_Methode.Zuweisen, ""));

                            bedingungOhneBeruf.AnweisungenTrue.Add(new BT_Anweisung("BrancheSonstige",
                                                                       BT_Zugriff.Wert,
                                                                       BT_Methode.Zuweisen,
                                                                       "sonstige privatpersonen"));

                            bedingungOhneBeruf.AnweisungenFalse.Add(new BT_Anweisung("BrancheSonstige",
                                                                       BT_Zugriff.Wert,
                                                                       BT_Methode.Zuweisen, ""));

                            _elternInfo.AddBedingung(bedingungOhneBeruf);
                        }
                        bedingungsliste.Clear();



                        // Berufsstand(sub) für KV
                        if (istkrank)
                        {
                            // Full health insurance adds the separate self-employment fields.
                            if (TAA.GetKrankenProdukte().Any(kp => kp.IstVollversicherung()))
                            {
                                AddSelbststaendigErfassungsfeldInfo(person, _elternInfo);
                            }
                        }
                    }

                    #endregion

                    #region Branche für Alle Versicherten

                    // Because && binds tighter than ||, this reads as a bAV non-child, or a health
                    // person who is not a child at the start of the first sales product.
                    if (!person.IstKind(this.Antrag) && istbav || ((istkrank) && (!istKindBeiKranken(person, Antrag.Verkaufsprodukt.FirstOrDefault().Beginn_DateTime))))
                    {
                        var brancheOberbegriff = ErstelleBrancheOberbegriffEfi();

                        // The sector upper term is always display-only here and gets Sonstige_9900
                        // as the value argument.
                        pruefung = BT_EnumBerufsBrancheBasis.Sonstige_9900.Wert.ToString();
                        brancheOberbegriff.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        brancheOberbegriff.AddTo(_elternInfo, person, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);

                        // A stored sector other than Sonstige_9900 brings in the specific-sector
                        // field. Sonstige_9900 brings in a free-text field instead. With no sector
                        // stored, neither is added.
                        if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Branche != null)
                        {
                            if (person.Berufstaetigkeit.Branche != BT_EnumBerufsBrancheBasis.Sonstige_9900)
                            {
                                var brancheSpeziellInfo = ErstelleBrancheSpeziellEfi(brancheOberbegriff);

                                brancheSpeziellInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);
                            }
                            else
                            {
                                var brancheFreitextInfo = new BT_ErfassungsfeldInfo<string>
                                {
                                    Schluessel = "BrancheSonstige",
                                    AnzeigeText = "Branche / Dienststelle",
                                    Uid = "brancheKunde",
                                    Max = GetMaxFeldlaenge("SonstigeBranche", typeof(BT_BerufstaetigkeitErweiterung)),
                                    StandardWert = string.Empty
                                };
                                pruefung = string.Empty;
                                brancheFreitextInfo.AddTo(_elternInfo, person, this.GetWertPersonObj, pruefung, this.SetWertPersonObj);
                            }
                        }
                    }

                    #endregion

                    #region Verwandtschaftsgrad im Versicherungsfall

                    // The relationship to the applicant is asked only for non-policyholders
                    // outside bAV, and only when istVerwandtschaftgradZwingend requires it.
                    if (!TAA.IstVersicherungsnehmer(person) && !istbav && istVerwandtschaftgradZwingend(this.Antrag, person))
                    {
                        var verwandtschaftsgradInfo = new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "Verwandtschaftsgrad",
                            AnzeigeText = "Verhältnis zum Antragsteller",
                            AuswahlListe = person.IstKind(Antrag) ? BT_Auswahllisten.PartnerbeziehungzuVnKinder() : BT_Auswahllisten.PartnerbeziehungzuVnVersorger(),
                            PflichtFeld = true,
                            UpdateNoetig = true
                        };

                        verwandtschaftsgradInfo.AddTo(_elternInfo, person, this.GetWertPartnerBeziehungZuVnObj);

                        // A minor whose relation to the policyholder is anything other than
                        // Kind_03 gets a hint instead of a blocking error.
                        if (person.Partnerbeziehung.Any(pb => pb != null && pb.PartnerID == this.VersicherungsNehmer.PartnerID &&
                            pb.Art != BT_EnumPartnerbeziehungBasis.Kind_03) && BT_PersonErweiterungen.IstMinderjaehrig(person))
                        {
                            verwandtschaftsgradInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.KON_06, Basis.Properties.Resource.HinweisNichtVertretbareBeziehung));
                        }

                        var verwandtschaftsgradFreitextInfo = new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "sonstigeBeziehung",
                            AnzeigeText = "",
                        };

                        // This is the first relation whose target partner is the policyholder. The
                        // free text is display-only unless that relation is Sonstiges_10.
                        var bt_partnerbeziehung = person.Partnerbeziehung.FirstOrDefault(pb => TAA.IstVersicherungsnehmer(TAA.GetPartner(pb)));
                        if (bt_partnerbeziehung == null || bt_partnerbeziehung.Art != BT_EnumPartnerbeziehungBasis.Sonstiges_10)
                        {
                            verwandtschaftsgradFreitextInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }

                        verwandtschaftsgradFreitextInfo.AddTo(_elternInfo, person, this.GetWertPartnerBeziehungZuVnObj);

                        // Choosing Sonstiges_10 in the selector makes the free-text relation field
                        // visible again.
                        _elternInfo.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("Verwandtschaftsgrad", BT_Vergleich.Gleich, BT_EnumPartnerbeziehungBasis.Sonstiges_10.Wert.ToString(), "sonstigeBeziehung"));
                    }

                    #endregion

                    #region Steueridentifikationsnummer

                    // The tax ID is asked for Zulagenrente, Basisrente, any health case and the
                    // customer-data module.
                    if (istZulagenRente || istBasisRente || istkrank || _istKundendatenModul)
                    {
                        var steueridentifikationsnummerInfo = BT_BasisEfiFactory.Steueridentifikationsnummer;
                        // A non-empty tax ID that fails PruefenSteueridnummer adds a warning, sets
                        // Max to "11" and makes the parent group expanded so the warning is
                        // visible. An empty tax ID is not checked.
                        if (!string.IsNullOrEmpty(person.Steueridentifikationsnummer) && !PruefenSteueridnummer(person.Steueridentifikationsnummer))
                        {
                            steueridentifikationsnummerInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.B_0, Basis.Properties.Resource.FehlerSteueridentifikationsnummerFehlt));
                            steueridentifikationsnummerInfo.Max = "11";
                            setAufklappenKennzeichenFuerElternInfo(_elternInfo);
                        }

                        // In the customer-data module the tax ID field is marked for update.
                        if (_istKundendatenModul)
                        {
                            steueridentifikationsnummerInfo.UpdateNoetig = true;
                        }

                        steueridentifikationsnummerInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);
                    }

                    #endregion

                    #region Sozialversicherungsnummer (KV)

                    if (istkrank)
                    {
                        // The social security number is required only for persons insured under an
                        // NPV health product.
                        if (TAA.GetKrankenProdukte().Any(kp => kp.HatNPV() && kp.VersichertePerson.Any(vp => vp.PartnerID == person.PartnerID)))
                        {
                            var sozialversicherungsnummerInfo = BT_ErfassungsfeldFabrik.InfoStringPflicht("Sozialversicherungsnummer", "Sozialversicherungsnummer");
                            sozialversicherungsnummerInfo.Max = GetMaxFeldlaenge("Sozialversicherungsnummer", typeof(BT_Person));

                            // The check takes number, birth date and gender and returns "OK" on
                            // success; any other result is the message text shown as a warning,
                            // and it also expands the parent.
                            var prefuefung = pruefenSozialversicherungsnummer(person.Sozialversicherungsnummer, person.Geburtsdatum_DateTime, person.Geschlecht);
                            if (prefuefung != "OK")
                            {
                                sozialversicherungsnummerInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KON_06, prefuefung));
                                setAufklappenKennzeichenFuerElternInfo(_elternInfo);
                            }

                            // For civil servants and candidates (IstStellungImBerufBeamter,
                            // IstAnwaerter) the number stays on the form but becomes optional.
                            if (person.IstStellungImBerufBeamter() || person.IstAnwaerter())
                            {
                                sozialversicherungsnummerInfo.PflichtFeld = false;
                            }

                            sozialversicherungsnummerInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);
                        }
                    }
                    #endregion

                    #region Personalnummer

                    // The personnel number is added under bAV when personIstUnterstuetzungskasse
                    // is false, except inside the group with key "GruppeAnschriftMVPBav".
                    if (istbav && !personIstUnterstuetzungskasse && (_elternInfo == null || _elternInfo.Schluessel != "GruppeAnschriftMVPBav"))
                    {
                        var personalnummerInfo = new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "Personalnummer",
                            AnzeigeText = "Personalnummer",
                            Max = GetMaxFeldlaenge("Personalnummer", typeof(BT_Berufstaetigkeit))
                        };

                        personalnummerInfo.AddTo(_elternInfo, person, this.GetWertPersonObj);
                    }

                    #endregion
                }
            }

            #endregion

            #region Felder für juristische Personen

            else if (partnerJur != null && (!istbav || personIstUnterstuetzungskasse))
            {
                #region Gründungsdatum

                // A legal person reaches this branch only outside bAV or when
                // personIstUnterstuetzungskasse is true. It gets just the optional founding date.
                var gruendungsdatumInfo = new BT_ErfassungsfeldInfo<DateTime?>()
                {
                    Schluessel = "ArbeitgeberGruendungsdatum",
                    AnzeigeText = "Gründungsdatum"
                };
                gruendungsdatumInfo.AddTo(_elternInfo, partnerJur, this.GetWertPersonObj);

                #endregion
            }

            #endregion

            #region Felder für Angebot

            // The offer fields below skip glasses insurance and the customer calculator.
            if (!Antrag.IstBrilleVersicherung() && !Antrag.IstKundenrechner())
            {
                // Existing-customer fields are shown to bAV cases, the policyholder and the
                // customer-data module. An employer of the insured person under a support fund
                // gets the Raldator variant, everyone else the standard one.
                if ((istbav || TAA.IstVersicherungsnehmer(_partner)) || _istKundendatenModul)
                {
                    #region Bewegungsdaten Alter Arbeitgeber

                    var firstProdukt = TAA.GetErstesLebenProdultVonTAA();
                    // The alternative existing-customer variant applies only when the first life
                    // product is an Unterstuetzungskasse and _partner is one of the employers of
                    // that product's main insured person.
                    if (firstProdukt != null && firstProdukt.IstUnterstuetzungskasse() && this.TAA.GetArbeitgeber(firstProdukt.GetHauptVersicherung().VersichertePerson.PartnerID).Contains(_partner))
                    {
                        if (firstProdukt.IstUnterstuetzungskasse())
                        {
                            #region erster Abschnitt der Anfragedaten

                            var anlegenAltArbeitgInfo = new BT_ErfassungsfeldInfo<bool?>()
                            {
                                Schluessel = "KundeRaldator",
                                AnzeigeText = "Bereits Kunde der RALDATOR",
                                Uid = "bereitsKundeRALDATOR"
                            };
                            anlegenAltArbeitgInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj);

                            var telvalixsbitgliedsInfo = new BT_ErfassungsfeldInfo<string>()
                            {
                                Schluessel = "VertragNrRaldator",
                                AnzeigeText = "RALDATOR Mitgliedsnummer",
                                Uid = "telvalixerVertragsnummer",
                                Max = "7"
                            };

                            var additionalPartnerData = _partner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                            // The membership number stays display-only unless the partner's first
                            // BT_BavAntragsdaten entry says BereitsRaldatorKunde is true. A
                            // missing entry counts as false.
                            if (additionalPartnerData == null || additionalPartnerData.BereitsRaldatorKunde != true)
                            {
                                telvalixsbitgliedsInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                            }

                            telvalixsbitgliedsInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj);

                            // Setting the customer checkbox to true removes the hidden state of
                            // the membership number field.
                            _elternInfo.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("KundeRaldator", BT_Vergleich.Gleich, true, "VertragNrRaldator"));

                            #endregion
                        }
                    }
                    else if (!personIstUnterstuetzungskasse || TAA.IstVersicherungsnehmer(_partner))
                    {
                        #region Bestandskunde

                        // The standard existing-customer checkbox is used outside the alternative
                        // case when personIstUnterstuetzungskasse is false or the partner is the
                        // policyholder.
                        var anlegenAltArbeitgInfo = new BT_ErfassungsfeldInfo<bool?>()
                        {
                            Schluessel = "KundeTelvalixer",
                            Uid = "bereitsKundeCynorex",
                            AnzeigeText = "Bereits Kunde der IXNOVIOER"
                        };
                        anlegenAltArbeitgInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj);

                        var telvalixsbitgliedsInfo = new BT_ErfassungsfeldInfo<string>()
                        {
                            Schluessel = "VertragNrTelvalixer",
                            AnzeigeText = "IXNOVIOER Vertragsnummer",
                            Uid = "telvalixerVertragsnummer",
                            Max = GetMaxFeldlaenge("Vertragsnummer", typeof(BT_Partner))
                        };

                        pruefung = "";
                        // The contract number stays display-only until BereitsKunde is true. A
                        // null value counts as not yet a customer.
                        if (_partner.BereitsKunde != true)
                        {
                            telvalixsbitgliedsInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }

                        telvalixsbitgliedsInfo.AddTo(_elternInfo, _partner, this.GetWertPersonObj);

                        // Ticking the checkbox shows the contract number field, mirroring the
                        // alternative variant above.
                        _elternInfo.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("KundeTelvalixer", BT_Vergleich.Gleich, true, "VertragNrTelvalixer"));

                        #endregion
                    }
                    #endregion

                    #region Anbieterwechsel (ZR)

                    if (istZulagenRente)
                    {
                        // The provider-change checkbox is bound to the application itself. The
                        // three detail fields below are bound to the first BT_AnbieterWechsel
                        // entry instead.
                        BT_ErfassungsfeldFabrik.InfoBool("Anbieterwechsel", "Anbieterwechsel").AddTo(_elternInfo, Antrag, GetWertTAAObj);
                        
                        // wechsel is null until a provider change record exists. Each detail field
                        // is then display-only and is bound to null.
                        var wechsel = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AnbieterWechsel>().FirstOrDefault();
                        var nameDesAltenAnbietersInfo = BT_ErfassungsfeldFabrik.InfoString("NameDesAlterenAnbieters", "von");
                        nameDesAltenAnbietersInfo.Max = GetMaxFeldlaenge("Name", typeof(BT_Versicherungsunternehmen));

                        if (wechsel == null)
                        {
                            nameDesAltenAnbietersInfo.AddKennzeichen( BT_Kennzeichen.NurAnzeige);
                        }
                       
                        nameDesAltenAnbietersInfo.AddTo(_elternInfo, wechsel, GetWertAnbieterwechselObj);

                        var alteVerstragsnummerInfo = BT_ErfassungsfeldFabrik.InfoString("AlteVertragsnummer", "Vertragsnummer");
                        alteVerstragsnummerInfo.Max = GetMaxFeldlaenge("Versicherungsscheinnummer", typeof(BT_Vertragsnummer));
                        
                        if (wechsel == null)
                        {
                            alteVerstragsnummerInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }
                       
                        alteVerstragsnummerInfo.AddTo(_elternInfo, wechsel, GetWertAnbieterwechselObj);

                        var hatKuendigungsschreibenInfo = BT_ErfassungsfeldFabrik.InfoBool("HatKuendigungsschreiben", "Kopie des Kündigungsschreibens liegt bei" );
                        
                        if (wechsel == null)
                        {
                            hatKuendigungsschreibenInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }
                        
                        hatKuendigungsschreibenInfo.AddTo(_elternInfo, wechsel, GetWertAnbieterwechselObj);

                        // A false checkbox hides all three detail fields without calling their
                        // setters.
                        _elternInfo.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("Anbieterwechsel",BT_Vergleich.Gleich, false, "NameDesAlterenAnbieters", "AlteVertragsnummer", "HatKuendigungsschreiben"));
                    }
                    #endregion

                    #region Wirtschaftlich Berechtigter

                    // The beneficial owner is asked for natural persons outside bAV and health. It
                    // is also asked whenever a Pensionszusage product carries the attribute
                    // LVU_6_NEU_BERECHTIGT.
                    if ((!istbav && !istkrank && _partner is BT_Person) || TAA.GetLebenProdukte().Any(lp => lp.IstPensionszusage() && lp.FirmenProdukt != null && lp.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.LVU_6_NEU_BERECHTIGT)))
                    {
                        List<BT_AuswahlEintrag<string>> berechtigteListe = new List<BT_AuswahlEintrag<string>>();

                        // Zulagenrente offers only VN. A Leistungsdepot offers VN and PP. bAV
                        // offers VP and PP. Every other case uses the shared
                        // WirtschaftlichBerechtigt list.
                        if (istZulagenRente)
                        {
                            berechtigteListe.Add(new BT_AuswahlEintrag<string>("VN", "Versicherungsnehmer"));
                        }
                        else
                        {
                            if (TAA.GetLebenElementarProdukte().Any(ep => ep.IstLeistungsdepot()))
                            {
                                berechtigteListe.Add(new BT_AuswahlEintrag<string>("VN", "Antragsteller"));
                                berechtigteListe.Add(new BT_AuswahlEintrag<string>("PP", "andere natürliche Person"));
                            }
                            else if (istbav)
                            {
                                berechtigteListe.Add(new BT_AuswahlEintrag<string>("VP", "versicherte Person"));
                                berechtigteListe.Add(new BT_AuswahlEintrag<string>("PP", "sonstige Privatperson"));

                            }
                            else
                            {
                                berechtigteListe = BT_Auswahllisten.WirtschaftlichBerechtigt;
                            }
                        }

                        var wirtschaftlichBerechtigterInfo = new BT_ErfassungsfeldInfo<string>()
                        {
                            Schluessel = "Berechtigter",
                            AuswahlListe = berechtigteListe,
                            AnzeigeText = "Wirtschaftl. Berechtigter",
                            UpdateNoetig = true,
                            Uid = "wirtschaftlichBerechtiger",
                            PflichtFeld = true
                        };

                        wirtschaftlichBerechtigterInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.KON_06, "Wirtschaftlich berechtigt ist derjenige, in dessen Eigentum oder unter dessen Kontrolle der Vertragspartner letztlich steht."));

                        // "VN" is passed as the value argument only when the list contains a VN
                        // entry. For example, Zulagenrente passes "VN", while bAV (VP, PP) passes
                        // null.
                        wirtschaftlichBerechtigterInfo.AddTo(_elternInfo, TAA, this.GetWertTAAObj, berechtigteListe.Any(e => e.Schluessel == "VN") ? "VN" : null, this.SetWertTAAObj);
                    }

                    #endregion

                    #region FATCA

                    // FATCA tax liability fields need a natural person; legal persons skip them
                    // even when FATCA is required.
                    if (BT_Basis.IstFatcaErforderlich(this.Antrag) && person != null)
                    {
                        AddSteuerpflichtErfassungsfeldInfo(person, _elternInfo);
                    }
                    #endregion

                }
            }

            #endregion

            #region Angabe des ErziehungsobLeitenden (KV)

            // The guardianship checkbox appears for health policyholders as soon as any insured
            // person counts as a child.
            if (this.istkrank)
            {
                if (TAA.IstVersicherungsnehmer(person))
                {
                    if (this.GetVersichertePersonen().Any(p => p.IstKind(this.Antrag)))
                    {
                        // The checkbox is preset to true and is mandatory. On the customer
                        // calculator it is shown but cannot be changed.
                        var istErziehungsberechtigt = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("IstErziehungsberechtigt", "Antragsteller ist erziehungsberechtigt für alle mitversicherten Kinder", true);

                        istErziehungsberechtigt.PflichtFeld = true;

                        if (this.TAA.IstKundenrechner())
                        {
                            istErziehungsberechtigt.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }
                        istErziehungsberechtigt.AddTo(_elternInfo, person, this.GetWertIstErziehungsberechtigtObj, this.SetWertIstErziehungsberechtigtObj);
                    }
                }
            }
            #endregion

            #region Geldwäscheverdacht / PEP

            // PEP and asset origin fields apply to a life policyholder outside bAV, and under bAV
            // to a natural person insured under a life elementary product.
            if ((TAA.IstVersicherungsnehmer(_partner) && istleben && !istbav) || ((istbav && (person != null) && (TAA.GetLebenElementarProdukte().Any(lep => lep.IstVersichertePerson(person))))))
            {
                // The PEP checkbox itself is left out when any life product is an
                // Unterstuetzungskasse or Pensionskasse. The origin fields are still added.
                if (!TAA.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse() || lp.IstPensionskasse()))
                {
                    var pepInfo = BT_ErfassungsfeldFabrik.InfoBool("EinePersionHatPep", "Eine am Vertrag beteiligte Person hat einen PEP-Status");
                    pepInfo.Typ = BT_Typ.Art9NurInfoMitExpander;
                    pepInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.KON_06, "Eine politisch exponierte Person ist eine natürliche Person, die ein wichtiges Amt ausübt (oder ausgeübt hat), ein unmittelbares Familienmitglied oder eine ihr bekanntermaßen nahe stehende Person."));
                    pepInfo.AddTo(_elternInfo, TAA, this.GetWertTAAObj);
                }

                var herkunftinfo = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("VermoegensHerkunft", "Woher stammen die Vermögenswerte, die für den Vertrag eingesetzt werden?",
                                                                                        BT_Auswahllisten.ListeHerkunftDerVermoegenswerte);
                
                // If istMittelHerkunftZwingend does not make the origin mandatory, it is
                // display-only except for Pensionszusage or Wertkonto products.
                if (!istMittelHerkunftZwingend(Antrag))
                {
                    if (!TAA.GetLebenProdukte().Any(lp => (lp.IstPensionszusage() || lp.IstWertkonto())))
                    {
                        herkunftinfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);      
                    }
                }
                
                herkunftinfo.AddTo(_elternInfo, TAA, this.GetWertTAAObj);

                var herkunftsinfosonstige = BT_ErfassungsfeldFabrik.InfoStringPflicht("SonsitgeVermoegensHerkunft", "");

                // The "other origin" free text is editable only when the application has
                // PersonMitPEP true and the origin sonstige; any other combination makes it
                // display-only.
                if ((Antrag.PersonMitPEP != true) || (Antrag.HerkunftVermoegenswerte != BT_ST_HerkunftVermoegenswerte.sonstige))
                {
                    herkunftsinfosonstige.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                herkunftsinfosonstige.AddTo(_elternInfo, TAA, this.GetWertTAAObj);

                if (!istMittelHerkunftZwingend(Antrag))
                {
                    // Without a mandatory origin, the origin selection is hidden while the PEP
                    // checkbox is not true.
                    _elternInfo.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("EinePersionHatPep", BT_Vergleich.Ungleich, true, "VermoegensHerkunft"));
                }
                
                // Hides the free text whenever the origin is not sonstige. Without a mandatory
                // origin, a PEP flag other than true is ORed in, so both must match to show it.
                var listeBedingung =
                    BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(
                        "VermoegensHerkunft", BT_Vergleich.Ungleich, BT_ST_HerkunftVermoegenswerte.sonstige.ToString(),
                        "SonsitgeVermoegensHerkunft");
                
                if (!istMittelHerkunftZwingend(Antrag))
                {
                    listeBedingung.AddBedingungen(BT_Verknuepfung.Oder,
                                              new BT_EfiBedingung("EinePersionHatPep", BT_Zugriff.Wert,
                                                                  BT_Vergleich.Ungleich, true));
                }
                
                _elternInfo.AddBedingung(listeBedingung);
            }
            #endregion

            #region Recherche-Fragen (AA)

            // Research questions apply to a bAV insured person without a reinsurance product, or
            // to the policyholder outside bAV. Because && binds tighter than ||, these are the two
            // alternatives.
            if (istRechercheFrageErforderlich(Antrag))
            {
                // AA-Recherche für alle Personen
                if (istbav && (person != null) &&
                    (TAA.GetLebenElementarProdukte().Any(lep => lep.IstVersichertePerson(person))) && !(TAA.GetLebenProdukte().Any(lp => lp.IstRueckdeckungsversicherungMitUk() || lp.IstRueckdeckungsversicherungOhneUk())) ||
                    (!istbav && (person != null) && (TAA.IstVersicherungsnehmer(person))))
                {
                    addRechercheFragenZurMittelherkunft(_elternInfo, _partner, istbav);
                }
            }

            #endregion

            #region zusätzliche Angaben zur Krankenversicherung

            // Extra health questions are asked only in life cases.
            if (istleben)
            {
                // This block applies only to a person partner insured under a health product
                // carrying one of these tariffs.
                if (person != null && TAA.GetKrankenProdukte().Any(kp => (kp.HatTA6() || kp.HatTS6() || kp.HatTG6() || kp.HatPEG() || kp.HatSG1()) && kp.VersichertePerson.Any(vp => vp.PartnerID == person.PartnerID)))
                {

                    // All fields of this block go into an expander attached to the parent, so
                    // their conditions are added to the expander, not to _elternInfo.
                    var expanderTG6nfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderTG6", "Zusätzliche Angaben zu Tarif TG6");

                    // With a PEG or SG1 product the expander gets a general health label instead
                    // of the TG6 one.
                    if (TAA.GetKrankenProdukte().Any(kp => kp.HatPEG() || kp.HatSG1()))
                    {
                        expanderTG6nfo.AnzeigeText = "Zusätzliche Angaben zur Krankenversicherung";
                    }
                    _elternInfo.Add(expanderTG6nfo);

                    // The question names the insured child when an IstBieneMaja product exists and
                    // the person is a child; otherwise it addresses the applicant.
                    var krankverInfo = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("TypderKrankenversicherung",  TAA.GetLebenProdukte().Any(lp => lp.IstBieneMaja()) && person.IstKind(this.Antrag) ? "Wie ist das versicherte Kind krankenversichert?" : "Wie sind Sie krankenversichert?" ,
                        new List<BT_AuswahlEintrag<string>>()
                            {
                                new BT_AuswahlEintrag<string>(Basis.BT_Enumerationen.BT_Krankenkassetyp.Zalrorix.ToString(),"gesetzlich" ),
                                new BT_AuswahlEintrag<string>(Basis.BT_Enumerationen.BT_Krankenkassetyp.Pkv.ToString(),"privat"),
                            });
                    krankverInfo.Typ = BT_Typ.Art6AuswahllisteMitDatentyp;
                    // An existing private insurance marked as insured adds a warning to the type
                    // selection but does not block it.
                    if (person.PrivateKrankenversicherung != null)
                    {
                        if (person.PrivateKrankenversicherung.Versichert == true)
                        {
                            krankverInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KON_06,
                                                                    "Nicht erlaubt für privat Versicherte."));
                        }
                    }
                    krankverInfo.AddTo(expanderTG6nfo, person, this.GetWertPersonObj);
                    // Choosing the private type sets UpdateNoetig for the type selection.
                    expanderTG6nfo.AddBedingung(BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und,
                            new List<BT_EfiBedingung>
                                {
                                    new BT_EfiBedingung("TypderKrankenversicherung", BT_Zugriff.Wert,BT_Vergleich.Gleich, Basis.BT_Enumerationen.BT_Krankenkassetyp.Pkv.ToString()),
                                }, "TypderKrankenversicherung"));

                    // The statutory insurer field is display-only while the person has no
                    // statutory insurance record.
                    var zusatzTG6ZalrorixEfi = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("GesetzlicheKrankenkasse", "Wo", BT_ZalrorixInfo.Liste());
                    if (person.GesetzlicheKrankenversicherung == null)
                    {
                        zusatzTG6ZalrorixEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                    zusatzTG6ZalrorixEfi.AddTo(expanderTG6nfo, person, this.GetWertPersonObj);
                    // When the type equals the statutory entry, the Pflichtfeld flag of the
                    // statutory insurer field is subtracted; otherwise it is added.
                    var bedingungGesetzlichkrankenkasse = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("TypderKrankenversicherung", BT_Vergleich.Gleich, Basis.BT_Enumerationen.BT_Krankenkassetyp.Zalrorix.ToString(), "GesetzlicheKrankenkasse");
                    bedingungGesetzlichkrankenkasse.AnweisungenTrue.Add(new BT_Anweisung("GesetzlicheKrankenkasse", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Pflichtfeld));
                    bedingungGesetzlichkrankenkasse.AnweisungenFalse.Add(new BT_Anweisung("GesetzlicheKrankenkasse", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Pflichtfeld));
                    expanderTG6nfo.AddBedingung(bedingungGesetzlichkrankenkasse);

                    // The private insurer field mirrors the statutory one: display-only while no
                    // private record exists, with Pflichtfeld subtracted when the private type is
                    // selected and added otherwise.
                    var zusatzTG6PkvEfi = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("PrivateKrankenkasse", "Wo", BT_PkvInfo.Liste());
                    if (person.PrivateKrankenversicherung == null)
                    {
                        zusatzTG6PkvEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                    zusatzTG6PkvEfi.AddTo(expanderTG6nfo, person, this.GetWertPersonObj);
                    var bedingungPrivatKrankenkasse = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("TypderKrankenversicherung", BT_Vergleich.Gleich, Basis.BT_Enumerationen.BT_Krankenkassetyp.Pkv.ToString(), "PrivateKrankenkasse");
                    bedingungPrivatKrankenkasse.AnweisungenTrue.Add(new BT_Anweisung("PrivateKrankenkasse", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Pflichtfeld));
                    bedingungPrivatKrankenkasse.AnweisungenFalse.Add(new BT_Anweisung("PrivateKrankenkasse", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Pflichtfeld));
                    expanderTG6nfo.AddBedingung(bedingungPrivatKrankenkasse);
                    // Any IstBieneMaja product also asks for the member's name, bound through its
                    // own getter.
                    if (Antrag.GetLebenProdukte().Any(lp => lp.IstBieneMaja()))
                    {
                        //Mitgliedsname
                        var mitgliedsnameEfi = BT_ErfassungsfeldFabrik.InfoStringPflicht("NamedesMitglieds", "Name des Mitglieds");
                        mitgliedsnameEfi.AddTo(expanderTG6nfo, person, this.GetWertNamedesMitgliedsObj);
                    }
                }
            }


            #endregion
        }


        #endregion
    }
}
