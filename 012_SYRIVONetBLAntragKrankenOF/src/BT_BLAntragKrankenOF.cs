/*
 * Builds the field tree for the closing ("Abschluss") tab of the customer calculator for a health
 * insurance application, as one method of a partial class. The returned list holds a single start
 * group, and every section is hung under that group's KindInfos in the order the interface shows
 * them: a review table of customer and SEPA data, a change button, the application documentation,
 * the consumer information, the advertising consent and the final submit button. Confirmation
 * fields are bound to the application object through allgAntragOF, and each field's current value
 * decides which messages are attached and whether the submit button stays locked.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.AntragKranken;

namespace SYRIVO.Net.BL.AntragKrankenOF {
    public partial class BT_BLAntragKrankenOF : BT_BLAntragKranken, IBT_Oberflaechensteuerung {
        #region NEW
        /// <summary>
        /// Erzeugt die Infos die von der Oberfläche für den Reiter Abschluss im Kundenrechner benoetigt werden.
        /// </summary>
        /// <param name="efisAngebot">Die Liste der zusätzlichen Eingabefelder die zwingend zum Angebot gehören.</param>
        /// <param name="efiLeistungBeitrag">Die Angaben zu jeder Versicherung die im Zusammenhang mit dem Abschluss im Kundenrechner immer getätigt werden müssen. Wenn der Parameter null ist wird er nicht eingefügt.</param>
        public List<BT_ErfassungsfeldInfo> GetAbschlussKundenrechnerErfassungsfeldInfo(BT_ST_Sparte _sparte
                , bool _pruefen, List<String> _inhalteVVG
                , List<BT_ErfassungsfeldInfo> efisAngebot = null, List<BT_ErfassungsfeldInfo> efiLeistungBeitrag = null) {
            // Only the start group goes straight into the result list. All further sections are
            // added through its KindInfos, held in kindInfos below, so the caller receives one
            // root element that contains the whole tab.
            var efis = new List<BT_ErfassungsfeldInfo>();
            var efiStartModulGruppe = BT_BasisOF.GetStartModulGruppe();
            // The start group's caption is cleared, so it shows no heading of its own.
            efiStartModulGruppe.AnzeigeText = "";
            efis.Add(efiStartModulGruppe);
            var kindInfos = efiStartModulGruppe.KindInfos;
            // Row counter for the review table. It is passed by ref to ErzeugeTabellenzeilen, so
            // that call can change it.
            var t = 1;

            // The two empty column captions give the review table two columns with no header text.
            var tabelleOhneUeberschrift = ErzeugeTabelle("Abschluss", "Bitte prüfen Sie die Angaben zu Ihrer Versicherung", new[] { "", "" });
            kindInfos.Add(tabelleOhneUeberschrift);

            // allgAntragOF gets the same data and current user as this instance before it builds
            // customer fields or serves as getter and setter below. Without this it would read
            // other state.
            this.allgAntragOF.Daten = this.Daten;
            this.allgAntragOF.AktuellerBenutzer = this.AktuellerBenutzer;
            // The sparte is fixed to Krankenversicherung_020 here, whatever _sparte holds.
            var efAntragKundendatenAntrag = this.allgAntragOF.GetAllgAntragKundendatenErfassungsfeldInfo(BT_ST_Sparte.Krankenversicherung_020, _pruefen, true);
            // The review table contents, the change button, the spacer and efiLeistungBeitrag are
            // added only when the first customer-data element has KindInfos. Otherwise the tab
            // starts straight with the documentation section.
            if (efAntragKundendatenAntrag != null && efAntragKundendatenAntrag[0].KindInfos != null) {
            // A list passed in as efisAngebot belongs to the caller and is appended to in place.
            // After the call it also holds the customer, spacer and SEPA fields.
            if (efisAngebot == null)
                efisAngebot = new List<BT_ErfassungsfeldInfo>();
                if (efAntragKundendatenAntrag != null)
                    efisAngebot.AddRange(efAntragKundendatenAntrag);
                // This single spacer instance is used twice: it separates customer data from SEPA
                // data in the table, and it is added again to kindInfos after the change button.
                var leer = new BT_ErfassungsfeldInfo { Schluessel = "leer", AnzeigeText = "   " };
                efisAngebot.Add(leer);
                // The SEPA fields come after the customer data and the spacer, so the review table
                // lists them in that order.
                var efiAngebot = GetKundenRechnerSepaErfassungsfeldInfo(_pruefen, true);
                if (efiAngebot != null)
                    efisAngebot.AddRange(efiAngebot);
                // Converts every collected field into table rows, starting from the counter t.
                var KindInfos = ErzeugeTabellenzeilen(ref t, efisAngebot);

                tabelleOhneUeberschrift.KindInfos.AddRange(KindInfos);

                // Button row holding the link that leads the user back to edit the entered data.
                var buttonZeileAendern = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                buttonZeileAendern.Typ = BT_Typ.ButtonZeile;
                // The data pairs RufeTab=Antrag and ButtonAlsLink travel with the field to the
                // interface. The field is an optional toggle that starts as false and is shown as
                // a switch.
                var buttonSpeichern = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("EingabenAendern", "Eingaben ändern");
                buttonSpeichern.AddDatenPaar("RufeTab", "Antrag");
                buttonSpeichern.AddDatenPaar("ButtonAlsLink", "true");
                buttonSpeichern.PflichtFeld = false;
                buttonSpeichern.Typ = BT_Typ.Toggle;
                buttonSpeichern.Kennzeichen = BT_Kennzeichen.AlsSchalter;
                buttonSpeichern.Wert = false;
                buttonZeileAendern.Add(buttonSpeichern);
                kindInfos.Add(buttonZeileAendern);

                kindInfos.Add(leer);

                // When efiLeistungBeitrag is null, nothing is inserted here.
                if (efiLeistungBeitrag != null) {
                    kindInfos.AddRange(efiLeistungBeitrag);
                }
            }

            // The documentation group is added flagged as Deaktiviert, as are the notes group and
            // the consumer-information group below.
            var efiAntragsdokuuebernahme = BT_ErfassungsfeldFabrik.InfoOberpunkt("Antragsdokumentation", "Antragsdokumentation");
            efiAntragsdokuuebernahme.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            kindInfos.Add(efiAntragsdokuuebernahme);

            // One-column table whose single row holds the lead-in text before the documentation
            // button.
            var tabelleHinweisDoku1 = ErzeugeTabelle("HinweisDoku1", "", new[] { "" });
            tabelleHinweisDoku1.KindInfos.Add(ErzeugeTabellenzeile(0, new string[] {
                                                                             "Alle Ihre Angaben sowie weitere, relevante Informationen sind für Sie zum Download in der"
                                                                         }));
            efiAntragsdokuuebernahme.Add(tabelleHinweisDoku1);

            // Button row for the documentation PDF. It uses the ButtonDruckenPdf type instead of a
            // toggle.
            var buttonZeileDoku = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile",
                                                                        "ButtonZeileDoku");
            buttonZeileDoku.Typ = BT_Typ.ButtonZeile;

            var buttonAntrag = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonAntrag", "Antragsdokumentation");
            buttonAntrag.AddDatenPaar("ButtonAlsLink", "true");
            buttonAntrag.PflichtFeld = false;
            buttonAntrag.Typ = BT_Typ.ButtonDruckenPdf;
            buttonAntrag.Kennzeichen = BT_Kennzeichen.AlsSchalter;
            buttonAntrag.Wert = false;
            buttonZeileDoku.Add(buttonAntrag);
            efiAntragsdokuuebernahme.Add(buttonZeileDoku);

            // The continuation text "zusammengefasst" is placed in a separate group after the
            // documentation group, so it appears after the button.
            var tabelleHinweisDoku2 = ErzeugeTabelle("HinweisDoku2", "", new[] { "" });
            tabelleHinweisDoku2.KindInfos.Add(ErzeugeTabellenzeile(0, new string[] { "zusammengefasst" }));

            // Nullable bool, so the field can be true, false or not yet answered. It is mandatory
            // and marked as needing an update.
            var pflichtFlyerAnkreuzen = new BT_ErfassungsfeldInfo<bool?>() {
                Schluessel = "FlyerAusgehaendigt", UpdateNoetig = true,
                PflichtFeld = true, AnzeigeText = "Ich habe die Antragsdokumentation gelesen und gespeichert bzw. ausgedruckt.",
                Typ = BT_Typ.Bool
            };

            var allgemeineHinweise1 = BT_ErfassungsfeldFabrik.InfoOberpunkt("nicht zu fassen", "");
            allgemeineHinweise1.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            allgemeineHinweise1.Add(tabelleHinweisDoku2);
            kindInfos.Add(allgemeineHinweise1);
            // AddTo binds the field to TAA, reading through GetWertAntragObj and writing through
            // SetWertAntragObj. WertBool is read only after this step.
            pflichtFlyerAnkreuzen.AddTo(allgemeineHinweise1, TAA, 
                this.allgAntragOF.GetWertAntragObj
                , this.allgAntragOF.SetWertAntragObj
                , false);
            var bConfirmVisited = pflichtFlyerAnkreuzen.WertBool();
            // The three states lead to different results. True adds no message. An explicit false
            // adds an error. A value not yet set (null) adds only a warning.
            if (bConfirmVisited != true) {
                if (bConfirmVisited == false) {
                    pflichtFlyerAnkreuzen.AddMeldung(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.
                                                      Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                                                                            "Bitte bestätigen Sie, dass Sie die Antragsdokumentation gelesen haben."));
                } else {
                    pflichtFlyerAnkreuzen.AddMeldung(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.
                                                      Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                                                                            "Bitte bestätigen Sie, dass Sie die Antragsdokumentation gelesen haben."));
                }
            }
            // Each build sets the application's BedingungUebergabeform to KeineAngabe_00. Calling
            // this method therefore changes Antrag as a side effect.
            this.Antrag.BedingungUebergabeform = BT_ST_BedingungUebergabeform.KeineAngabe_00;

            var hinweisVVG = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderVerbraucherinformationenVVGaushaendigen", "Wichtige Informationen für Sie: Verbraucherinformationen und Vertragsunterlagen");
            hinweisVVG.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            kindInfos.Add(hinweisVVG);

            var buttonZeileVVG = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile",
                                                            "ButtonZeileVVG");
            buttonZeileVVG.Typ = BT_Typ.ButtonZeile;

            // VVG download link. Besides ButtonAlsLink it carries the VVGAusfuehren data pair,
            // which identifies the action to the interface.
            var buttonVVG = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonVVGSonstigesAusfuehren", "Verbraucherinformationen und Vertragsunterlagen");
            buttonVVG.AddDatenPaar("ButtonAlsLink", "true");
            buttonVVG.AddDatenPaar("VVGAusfuehren", "VVGAusfuehren");
            buttonVVG.PflichtFeld = false;
            buttonVVG.Typ = BT_Typ.ButtonDruckenPdf;
            buttonVVG.Kennzeichen = BT_Kennzeichen.AlsSchalter;
            buttonVVG.Wert = false;
            buttonZeileVVG.Add(buttonVVG);
            hinweisVVG.Add(buttonZeileVVG);

            var tabelleHinweisVVG = ErzeugeTabelle("HinweisVVG", "", new[] { "" });
            tabelleHinweisVVG.KindInfos.Add(ErzeugeTabellenzeile(0, new string[] { "Durch Anklicken der Links können Sie die Dokumente, welche die Verbraucherinformationen und Vertragsunterlagen enthalten, herunterladen und ausdrucken. Bitte lesen Sie diese Informationen in Ihrem eigenen Interesse sorgfältig durch." }));
            hinweisVVG.Add(tabelleHinweisVVG);

            // Bold heading "Inhalt" under which the list of included VVG documents is shown.
            var inhaltVVGGruppe = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("Inhalt", "Inhalt");
            hinweisVVG.KindInfos.Add(inhaltVVGGruppe);

            var tabelVVG = ErzeugeTabelle("InhaltVVG", "", new[] { "" });

            // Rows are numbered from 0, one per entry of _inhalteVVG. Three entries give rows 0, 1
            // and 2. An empty list gives an empty table, and _inhalteVVG must not be null or the
            // foreach throws.
            var index = 0;
            foreach (String str in _inhalteVVG) {
                tabelVVG.KindInfos.Add(ErzeugeTabellenzeile(index++, new String[] { str }));
            }
            inhaltVVGGruppe.Add(tabelVVG);

            // Mandatory confirmation of receipt for the consumer information. Its value later
            // decides whether the submit button is usable.
            var pflichtVerbraucherinformationGelesenAnkreuzen = new BT_ErfassungsfeldInfo<bool?>() {
                Schluessel = "VerbraucherinformationBereitsAusgehaendigt",
                UpdateNoetig = true,
                PflichtFeld = true,
                AnzeigeText =
                    "Ja, ich habe die Verbraucherinformationen und Vertragsunterlagen erhalten und zur Kenntnis genommen und erkläre mich mit diesen einverstanden. (Nach Vertragsschluss werden Ihnen diese Informationen noch einmal per E-Mail zugesandt.)",
                Typ = BT_Typ.Bool
            };

            // Unlike the documentation confirmation, this field is read and written through the
            // Abschluss accessors of allgAntragOF, not the Antrag accessors.
            pflichtVerbraucherinformationGelesenAnkreuzen.AddTo(hinweisVVG, TAA, allgAntragOF.GetWertAbschlussObj
                                                                , allgAntragOF.SetWertAbschlussObj, false);
            // Reuses bConfirmVisited with the same three-way handling: false gives an error, null
            // a warning, true no message.
            bConfirmVisited = pflichtVerbraucherinformationGelesenAnkreuzen.WertBool();
            if (bConfirmVisited != true) {
                if (bConfirmVisited == false) {
                    pflichtVerbraucherinformationGelesenAnkreuzen.AddMeldung(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.
                                                              Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                                                                                    "Bitte bestätigen Sie den Erhalt der Verbraucherinformationen!"));
                } else {
                    pflichtVerbraucherinformationGelesenAnkreuzen.AddMeldung(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.
                                                              Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                                                                                    "Bitte bestätigen Sie den Erhalt der Verbraucherinformationen."));
                }
            }

            var efiEinwilligung = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                "GruppeEinwilligung",
                "Einwilligungserklärung zur Telefon- und E-Mail-Werbung");
            // In the customer calculator the consent group is flagged Deaktiviert. Otherwise it is
            // added without that flag.
            if (TAA.IstKundenrechner()) {
                efiEinwilligung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }

            kindInfos.Add(efiEinwilligung);
            // Consent field for advertising contact. Its value controls whether the two channel
            // fields KontaktEmail and KontaktTelefon below can be edited.
            var efiWerbungGruppe = new BT_ErfassungsfeldInfo<bool?>() {
                Schluessel = "EinwilligungInformationsanfrage",
                AnzeigeText = "Ja, ich bin damit einverstanden, künftig zum Zweck der Beratung und Information (Werbung) über Versicherungsprodukte und Finanzdienstleistungen von den zuständigen Vermittlern der BEISPIEL Gruppe und den Unternehmen der BEISPIEL Gruppe (BEISPIEL Leben AG, BEISPIEL Sach AG, BEISPIEL Gesundheit AG, BEISPIEL Dienst Leben AG, BEISPIEL Dienst Sach AG, MUSTER Schutz AG) kontaktiert zu werden.",
                PflichtFeld = true,
                Typ = BT_Typ.Bool,
                UpdateNoetig = true
            };
            // Bound to TAA cast to BT_Antrag, using an AddTo overload that takes an extra boolean
            // between getter and setter.
            efiWerbungGruppe.AddTo(efiEinwilligung, (TAA as BT_Antrag), allgAntragOF.GetWertAntragObj,
                                   false, allgAntragOF.SetWertAntragObj, false);

            var efiWerbung1 = BT_ErfassungsfeldFabrik.InfoBool("KontaktEmail",
                                                    "per E-Mail");
            efiWerbung1.Typ = BT_Typ.Bool;
            efiWerbung1.UpdateNoetig = true;
            // Any value other than true, including not yet answered, makes the e-mail channel
            // read-only at build time.
            if (efiWerbungGruppe.WertBool() != true) {
                efiWerbung1.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            efiWerbung1.AddTo(efiEinwilligung, (TAA as BT_Antrag), allgAntragOF.GetWertAntragObj,
                             allgAntragOF.SetWertAntragObj);

            // Phone channel, handled the same way as the e-mail channel: read-only unless consent
            // is true.
            var efiWerbung2 = BT_ErfassungsfeldFabrik.InfoBool("KontaktTelefon",
                                                    "per Telefon");
            efiWerbung2.Typ = BT_Typ.Bool;
            efiWerbung2.UpdateNoetig = true;
            if (efiWerbungGruppe.WertBool() != true) {
                efiWerbung2.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            efiWerbung2.AddTo(efiEinwilligung, (TAA as BT_Antrag), allgAntragOF.GetWertAntragObj,
                             allgAntragOF.SetWertAntragObj);
            // Plain text entries without a type or value, added only to show the consent wording
            // inside the group.
            var efiText1 = new BT_ErfassungsfeldInfo() {
                Schluessel = "Werbung1",
                AnzeigeText = "Ich bin ferner damit einverstanden, dass die genannten Unternehmen der BEISPIEL Gruppe und die zuständigen Vermittler die persönlichen Angaben zum Zweck der Beratung und Information (Werbung) wie oben ausgewählt über Versicherungsprodukte und Finanzdienstleistungen verwenden, eventuell unter Einbeziehen von Dienstleistern. Darüber hinaus erfolgt die Weitergabe der Daten an Dritte nur zur Vertragsdurchführung oder wenn eine gesetzliche Verpflichtung dazu besteht."
            };
            efiText1.AddTo(efiEinwilligung);

            var efiText2 = new BT_ErfassungsfeldInfo() {
                Schluessel = "Werbung2",
                AnzeigeText = "Das Einverständnis zum E-Mail- oder Telefonservice kann jederzeit ganz oder teilweise widerrufen werden, z. B. telefonisch unter 0000 000-0 oder per E-Mail an info@beispiel-gruppe.example. Dies hat keinen Einfluss auf künftige oder bestehende Vertragsverhältnisse mit Unternehmen der BEISPIEL Gruppe und deren Vermittler."
            };
            efiText2.AddTo(efiEinwilligung);

            // Rule evaluated on the consent field: when it equals true, the true instruction list
            // runs, otherwise the false list. The false list sets both channels to false and
            // flags them READ_ONLY, as the build does without consent. The true list sets
            // KontaktEmail to true and removes the READ_ONLY flag of both channels. Reordering the
            // instructions changes which value and flag win.
            var bedEinwilligung = BT_BedingungFabrik.DelPflichtfeld("EinwilligungInformationsanfrage", BT_Vergleich.Gleich, true, "KontaktTelefon");
            bedEinwilligung.AnweisungenTrue.Add(new BT_Anweisung("KontaktTelefon", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));
            bedEinwilligung.AnweisungenTrue.Add(new BT_Anweisung("KontaktEmail", BT_Zugriff.Wert, BT_Methode.Zuweisen, true));
            bedEinwilligung.AnweisungenTrue.Add(new BT_Anweisung("KontaktEmail", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));
            bedEinwilligung.AnweisungenFalse.Add(new BT_Anweisung("KontaktTelefon", BT_Zugriff.Wert, BT_Methode.Zuweisen, false));
            bedEinwilligung.AnweisungenFalse.Add(new BT_Anweisung("KontaktTelefon", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));
            bedEinwilligung.AnweisungenFalse.Add(new BT_Anweisung("KontaktEmail", BT_Zugriff.Wert, BT_Methode.Zuweisen, false));
            bedEinwilligung.AnweisungenFalse.Add(new BT_Anweisung("KontaktEmail", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));
            bedEinwilligung.AnweisungenFalse.Add(new BT_Anweisung("KontaktEmail", BT_Zugriff.Wert, BT_Methode.Zuweisen, false));
            BT_DMSchnittstelleErweiterungen.AddBedingung(efiEinwilligung, bedEinwilligung);
            // Consent is given, but neither channel is true. If at least one channel is explicitly
            // false, an error is added to the consent field. If both are still unset, only a
            // warning is added. For example, consent true, e-mail null and phone false gives an
            // error; consent true with both null gives a warning; any channel true gives no
            // message.
            if (efiWerbungGruppe.WertBool() == true && efiWerbung1.WertBool() != true && efiWerbung2.WertBool() != true) {
                if (efiWerbung1.WertBool() == false || efiWerbung2.WertBool() == false) {
                    efiWerbungGruppe.AddMeldung(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.
                                                      Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                                                       "Bitte geben Sie an, in welcher Form wir zu Werbezwecken Kontakt mit Ihnen aufnehmen dürfen !"));
                } else {
                    efiWerbungGruppe.AddMeldung(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.
                                    Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                                     "Bitte geben Sie an, in welcher Form wir zu Werbezwecken Kontakt mit Ihnen aufnehmen dürfen !"));
                }
            }

            // Last button row, holding the button that completes the contract with a charge.
            var efiButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "Button Zeile");
            efiButtonZeile.Typ = BT_Typ.ButtonZeile;
            kindInfos.Add(efiButtonZeile);

            // The field starts as false and is mandatory. Its type ButtonElaSenden and the data
            // pair below mark it as the submit action.
            var efiRechnerKomplettButton = BT_ErfassungsfeldFabrik.InfoBool("ButtonElaSenden", "Versicherung kostenpflichtig abschließen");
            efiRechnerKomplettButton.Typ = BT_Typ.ButtonElaSenden;
            // The data pair RechneMich is added directly to DatenPaare as a BT_AuswahlEintrag, not
            // through AddDatenPaar like the other buttons.
            var click = new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" };
            efiRechnerKomplettButton.DatenPaare.Add(click);
            efiRechnerKomplettButton.UpdateNoetig = true;
            efiRechnerKomplettButton.PflichtFeld = true;
            efiRechnerKomplettButton.Wert = false;
            efiButtonZeile.Add(efiRechnerKomplettButton);

            // The submit button becomes read-only when the consumer-information confirmation is
            // not true. It also becomes read-only when consent is true but no contact channel is
            // true, matching the message case above. The documentation confirmation does not enter
            // this check; it only leads to a message.
            if (pflichtVerbraucherinformationGelesenAnkreuzen.WertBool() != true) {
                efiRechnerKomplettButton.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            else if (efiWerbungGruppe.WertBool() == true &&
                     efiWerbung1.WertBool() != true &&
                     efiWerbung2.WertBool() != true)
            {
                efiRechnerKomplettButton.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // Returns the list holding only the start group. Every other section is reachable
            // through its KindInfos.
            return efis;
        }
        #endregion

    }
}
