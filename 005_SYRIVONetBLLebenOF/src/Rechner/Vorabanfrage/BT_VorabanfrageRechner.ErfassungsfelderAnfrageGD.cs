/*
 * Builds the input-field tree for the GD request section of the advance inquiry form and returns
 * it as one top-level group inside a list. The section is built only when the first application
 * check in the application data reports access denied or unknown; in every other case an empty
 * list comes back and the upload error flag is cleared. Inside the group come a consent hint and
 * checkbox, a product combo box, a sender e-mail field, an optional block of product supplements,
 * a table of uploaded PDF files, an upload warning and a button row. Conditions and table rows
 * address fields through string keys and dotted key paths, so the keys of the button row, its
 * buttons, the hint and the file rows must stay in step with those paths. The method reads
 * instance state such as ProduktauswahlGDAnfrage, FehlerBeimHochladen, SendeButtonGedrueckt and
 * the technical data, and it can clear values on the selected product before that product's fields
 * are built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenOF.Rechner;
using SYRIVO.Net.DM.Basis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
    /// <summary>
    /// Rechner für die Biometrische Risikovoranfrage bei Leben
    /// </summary>
    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {
        /// <summary>
        /// Liefert die Erfassungsfelder für den Bereich GD-Anfrage
        /// </summary>
        /// <returns>Liste von Erfassungsfelder zu GD-Anfrage</returns>
        private List<BT_ErfassungsfeldInfo> GetErfassungsfelderAnfrageGD()
        {
            // Only efAnfrageGD is ever added to this list, so a built form comes back as one
            // element holding every other field as a descendant, while the early exits return the
            // list empty.
            List<BT_ErfassungsfeldInfo> FelderListe = new List<BT_ErfassungsfeldInfo>();

            // Nur dann vorhanden, wenn entsprechende Antragsprüfung vorhanden ist
            IEnumerable<BT_Antragspruefung> antragspruefungen = ((BT_Antrag)base.Daten).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>();
            // Only the first check found is examined. Building continues only when that check has
            // a result whose ArtID is Zugriff_verwehrt or unbekannt; no check, a check without a
            // result, or any other result type ends here. Example: if the first check has ArtID
            // Zugriff_verwehrt, building continues, and a second check is never read.
            if (!antragspruefungen.Any() || (antragspruefungen.Count() > 0 && (antragspruefungen.FirstOrDefault().Pruefergebnis == null ||
                (antragspruefungen.FirstOrDefault().Pruefergebnis.ArtID != BT_ST_ArtPruefergebnis.Zugriff_verwehrt &&
                antragspruefungen.FirstOrDefault().Pruefergebnis.ArtID != BT_ST_ArtPruefergebnis.unbekannt))))
            {
                // The upload error flag is cleared on this exit; on the full path the same flag is
                // read further down to decide whether the upload warning group is added.
                FehlerBeimHochladen = false;
                return FelderListe;
            }

            //Anfrage GD-Funktion
            //Überpunkt Struktur: Anfrage GD
            BT_ErfassungsfeldInfo efAnfrageGD = BT_ErfassungsfeldFabrik.InfoOberpunkt("AnfrageGD", "Anfrage Generaldirektion");
            // Uid values such as Anfrage, Einwilligung, Auswahl and Summe are set apart from the
            // keys; the conditions in this method address fields by Schluessel, not by Uid.
            efAnfrageGD.Uid = "Anfrage";
            efAnfrageGD.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
            FelderListe.Add(efAnfrageGD);

            // The hint text comes from the resources and is nested under the group ahead of the
            // consent fields.
            BT_ErfassungsfeldInfo efTextAnfrageGD = BT_ErfassungsfeldFabrik.InfoOberpunkt("TextAnfrageGD", Resources.HinweisVorabanfrageAnfrageGD);
            efAnfrageGD.Add(efTextAnfrageGD);

            // The key HinweisUnterlagenseinwilligung is the target of the visibility instructions
            // attached further down, so the strings must match.
            BT_ErfassungsfeldInfo efEinwilligungSpeicherung = new BT_ErfassungsfeldInfo
            {
                Schluessel = "HinweisUnterlagenseinwilligung",
                AnzeigeText = "Bitte willigen Sie in die vorübergehende Dateispeicherung ein.",
                Typ = BT_Typ.ErfassungsfeldHinweis,
                Kennzeichen = BT_Kennzeichen.Information,
            };

            // Wenn Unterlagenseinwilligung gesetzt ist, wird der Hinweis zusätzlich gekennzeichnet
            if (this.Antrag.EinwilligungSpeicherungDateiupload == true)
            {
                efEinwilligungSpeicherung.AddKennzeichen(BT_Kennzeichen.Information);
            }
            //Der Hinweis "Bitte willigen Sie in die vorübergehende..." soll über dem Einwilligungskästchen angezeigt werden
            efAnfrageGD.Add(efEinwilligungSpeicherung);

            // CheckBox Einwilligung unter den Hinweis
            BT_ErfassungsfeldInfo<Boolean?> efEinwilligung = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("UnterlagensEinwilligung", Resources.TextUnterlagenEinwilligung, false);
            efEinwilligung.Uid = "Einwilligung";
            efEinwilligung.AddTo(efAnfrageGD,Antrag, getWertAntragObj, SetWertUnterlagensEinwilligungObj);

            //Bedingung: bei ausgewählter Einwilligung sollen die Funktionen "PDF anfügen" und "Senden" angezeigt werden
            BT_BedingungGenerator del_Einwilligung = BT_BedingungFabrik.DelNurAnzeige("UnterlagensEinwilligung", BT_Vergleich.Gleich, true, new[] { "GruppeButtonZeileSenden.ButtonPdfHinzufuegen", "GruppeButtonZeileSenden.ButtonSenden" });
            // When the checkbox is true the consent hint is switched visible, and when it is false
            // the hint is switched off, both by way of the Information flag.
            del_Einwilligung.AnweisungenTrue.Add(new BT_Anweisung("HinweisUnterlagenseinwilligung", BT_Zugriff.Methode, BT_Methode.Sichtbarkeit_an, BT_Kennzeichen.Information));
            del_Einwilligung.AnweisungenFalse.Add(new BT_Anweisung("HinweisUnterlagenseinwilligung", BT_Zugriff.Methode, BT_Methode.Sichtbarkeit_aus, BT_Kennzeichen.Information));
            efAnfrageGD.AddBedingung(del_Einwilligung); 

            if (antragspruefungen.FirstOrDefault().Pruefergebnis == null)
            {
                return FelderListe;
            }

            // The result of the first check decides which entries AuswahllisteGDAnfrage offers in
            // the combo box.
            BT_Pruefergebnis pruefergebnis = antragspruefungen.FirstOrDefault().Pruefergebnis;

            //Übergebe Produkte der ComboBox

            BT_ErfassungsfeldInfo<String> auswahlProdukt = BT_ErfassungsfeldFabrik.InfoComboBox("GDAnfrage", "GD-Anfrage erstellen für: ", AuswahllisteGDAnfrage(pruefergebnis));
            auswahlProdukt.Uid = "Auswahl";
            auswahlProdukt.UpdateNoetig = true;

            // The combo box is bound to ProduktauswahlGDAnfrage, and that string decides below
            // whether the supplements block is built and for which product type.
            auswahlProdukt.AddTo(efAnfrageGD, ProduktauswahlGDAnfrage, GetWertProduktauswahlObj, SetWertProduktauswahlObj);

            //Textfeld Absender E-Mail-Adresse
            BT_ErfassungsfeldInfo<String> efEmailVermittler = new BT_ErfassungsfeldInfo<String>()
            {
                Schluessel = "EMailVermittler",
                AnzeigeText = "E-Mail-Adresse Absender",
                Uid = "EmailVermittler"
            };

            // Bound to the application with a getter only, since no setter is passed here; its
            // text is checked at the end of the method when the send button was pressed.
            efEmailVermittler.AddTo(efAnfrageGD, this.TAA as BT_Antrag, getWertAntragObj);

            // Überschrift Gruppe "Ergänzungen zum..."
            if (ProduktauswahlGDAnfrage.Contains("Risiko") || ProduktauswahlGDAnfrage.Contains("Kapital"))
            {
                // Built only when the selected text contains Risiko or Kapital; Contains is a
                // case-sensitive ordinal match, so an entry spelled risiko would not qualify.
                BT_ErfassungsfeldInfo efErgaenzung = BT_ErfassungsfeldFabrik.InfoOberpunkt("ErgaenzungGD", "Ergänzungen zum Produkt");
                efErgaenzung.Uid = "Ergaenzung";
                efErgaenzung.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                efAnfrageGD.Add(efErgaenzung);

                BT_Produkt prod = null;

                // If the text contains both words, Risiko takes precedence and the first risk life
                // product is used.
                if (ProduktauswahlGDAnfrage.Contains("Risiko"))
                {
                    prod = this.TAA.GetLebenProdukte().FirstOrDefault<BT_Produkt>(_p => _p.IstRisikoLebensversicherung());
                }
                else
                {
                    prod = this.TAA.GetLebenProdukte().FirstOrDefault<BT_Produkt>(_p => _p.IstKapitalLebensversicherung());
                }

                // Until the technical data hold an entry with the key SummeEingegeben, the first
                // elementary product of prod has its end age, premium and sum cleared. If there is
                // no technical data object at all, a newly created one is searched in its place.
                if (!((
                    TAA.ZusaetzlicheGeschaeftsvorgangDaten
                    .OfType<BT_TechnischeDaten>()
                    .FirstOrDefault<BT_TechnischeDaten>()
                    ) ?? new BT_TechnischeDaten()).HatEintragMitSchluessel("SummeEingegeben"))

                {
                    // A death cover also loses its product attribute, while a capital-forming
                    // policy only loses its end age; only Elementarprodukt[0] is touched.
                    if (prod.Elementarprodukt[0] is BT_TodesfallAbsicherung)
                    {
                        (prod.Elementarprodukt[0] as BT_TodesfallAbsicherung).Endalter = null;
                        (prod.Elementarprodukt[0] as BT_TodesfallAbsicherung).Produktattribut = null;
                    }
                    else if (prod.Elementarprodukt[0] is BT_KapitalbildendeVersicherung)
                    {
                        (prod.Elementarprodukt[0] as BT_KapitalbildendeVersicherung).Endalter = null;
                    }

                    (prod.Elementarprodukt[0]).Beitrag = null;
                    prod.Elementarprodukt[0].VersicherungssummeOderLeistung = null;
                }

                // Schritt 2: Die Daten werden hinzugefügt
                BT_ErfassungsfeldInfo<int?> efEndalterVersicherungEingegeben = GetVersichertBisAlterEfi(prod, null, AktuellerBenutzer);

                // GetVersichertBisAlterEfi may return null, and in that case no end-age field is
                // added.
                if (efEndalterVersicherungEingegeben != null)
                {
                    efEndalterVersicherungEingegeben.Uid = "Endalter";
                    efEndalterVersicherungEingegeben.UpdateNoetig = false;
                    efEndalterVersicherungEingegeben.StandardWert = null;
                    // prod is passed by ref together with the Versicherungsschutz getter and
                    // setter, so the field reads and writes the product chosen above.
                    efEndalterVersicherungEingegeben.AddToMitRefLebenProdukt(efErgaenzung, ref prod, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }

                // Schritt 3: Die Daten werden hinzugefügt

                BT_ErfassungsfeldInfo<Int32?> efBeitragsPeriode = BT_LebenEfiFactory.BeitragszahlungsDauerJahreEfi;
                // Set up like the end-age field: no default value, no update flag, and bound by
                // ref to the same product.
                efBeitragsPeriode.Uid = "BZDauer";
                efBeitragsPeriode.UpdateNoetig = false;
                efBeitragsPeriode.StandardWert = null;
                efBeitragsPeriode.AddToMitRefLebenProdukt(efErgaenzung, ref prod, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                if (ProduktauswahlGDAnfrage.Contains("Risiko"))
                {
                    // Only the risk product gets the desired-benefit field; both product types
                    // then get the sum field through VorgabeWertEfiHinzufuegen.
                    AddGewünschteLeistungEfi(prod, efErgaenzung);
                    VorgabeWertEfiHinzufuegen(efErgaenzung, ref prod, true, "Versicherungssumme", false);
                }
                else if (ProduktauswahlGDAnfrage.Contains("Kapital"))
                {
                    VorgabeWertEfiHinzufuegen(efErgaenzung, ref prod, true, "Versicherungssumme", false);
                }

                // Last() takes whichever child was added to efErgaenzung most recently, here the
                // one from the VorgabeWertEfiHinzufuegen call; adding another field after that
                // call would move the Uid Summe onto that field.
                efErgaenzung.KindInfos.Last().Uid = "Summe";
            }

            //Tabelle mit den hochgeladenen Dateien anzeigen
            if (Antrag.Datei.Count > 0 && !this.TechnischeDaten.HatEintragMitSchluessel("Senden"))
            {
                // The table key gets a GUID with its four hyphens removed, leaving 32 hex digits,
                // so it differs on every build; it is shown only while files exist and the
                // technical data lack a Senden entry.
                BT_ErfassungsfeldInfo efTabelleUnterlagen = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabelleHochgeladenePdf" + Guid.NewGuid().ToString().Replace("-", ""), "Tabelle Hochgeladene Unterlagen:");
                efTabelleUnterlagen.Typ = BT_Typ.ErfassungsfeldTabelle;
                efAnfrageGD.Add(efTabelleUnterlagen);

                //Erstellt die Überschriftenzeile der Tabelle

                BT_ErfassungsfeldInfo EfiZeileUnterlagen = BT_LebenEfiFactory.TabellenUeberschriftEfi;
                // The header row is added before any file rows, so it stays first in the table.
                efTabelleUnterlagen.Add(EfiZeileUnterlagen);

                // The helper field UpdateJaNein starts as true; every file row below adds a
                // condition that names this key with the value false.
                BT_ErfassungsfeldInfo<Boolean?> efUpdateTabelle = new BT_ErfassungsfeldInfo<bool?>()
                {
                    AnzeigeText = "",
                    Schluessel = "UpdateJaNein",
                    UpdateNoetig = true,
                    Wert = true,
                    Kennzeichen = BT_Kennzeichen.Information,
                };

                efTabelleUnterlagen.Add(efUpdateTabelle);

                // The column heading is a disabled label without an expander, so it displays text
                // only.
                BT_ErfassungsfeldInfo<String> efUeberschriftUnterlagen = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte1", "Hochgeladene Unterlagen:");
                efUeberschriftUnterlagen.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                efUeberschriftUnterlagen.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                efUeberschriftUnterlagen.Typ = BT_Typ.ErfassungsfeldLabel;
                EfiZeileUnterlagen.Add(efUeberschriftUnterlagen);

                //Erstellt für jeden hochgeladenen Dateieintrag eine Zeile mit dem Dateinamen
                foreach (BT_Datei item in this.Antrag.Datei)
                {
                    // The extension compare ignores case, so a file named ".PDF" is also
                    // listed.
                    if (String.Equals(Path.GetExtension(item.Dateiname), ".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        // Skips a PDF entry that has no content or whose DateiID is not a key in
                        // the technical data, so only files recorded there appear as rows.
                        if (item.Daten == null || !TechnischeDaten.HatEintragMitSchluessel(item.DateiID)) { continue; }

                        // Each row is keyed by the file ID and is itself invisible; the visible
                        // part is its label child, which shows the file name.
                        BT_ErfassungsfeldInfo EfiZeile = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = item.DateiID,
                            AnzeigeText = item.Dateiname,
                            Kennzeichen = BT_Kennzeichen.Unsichtbar,
                            Typ = BT_Typ.ErfassungsfeldInterneUpdatePflicht,
                            UpdateNoetig = true,
                        };

                        efTabelleUnterlagen.Add(EfiZeile);

                        // Tabellenspalte Überschriften
                        BT_ErfassungsfeldInfo<String> efUeberschriftAnlagen = BT_ErfassungsfeldFabrik.InfoString("UeberschriftAllgemein", item.Dateiname);
                        efUeberschriftAnlagen.Wert = item.Dateiname;
                        efUeberschriftAnlagen.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                        efUeberschriftAnlagen.Typ = BT_Typ.ErfassungsfeldLabel;
                        efUeberschriftAnlagen.UpdateNoetig = true;
                        EfiZeile.Add(efUeberschriftAnlagen);

                        // The condition path joins the row key and the child key, so a DateiID of
                        // A7 gives A7.UeberschriftAllgemein. That path is compared with null, and
                        // UpdateJaNein is named together with the value false.
                        efTabelleUnterlagen.AddBedingung(BT_BedingungFabrik.Wert(EfiZeile.Schluessel + ".UeberschriftAllgemein", BT_Vergleich.Gleich, null, "UpdateJaNein", new[] { new Tuple<string, object>(null, false) }));
                    }
                }
            }

            // The flag is read here as it stands after the earlier steps; when set, a warning
            // group with a fixed hint about PDF-only uploads is inserted ahead of the buttons.
            if (FehlerBeimHochladen)
            {
                BT_ErfassungsfeldInfo efWarnungBeimHochladen = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("WarnungHochladen", "");
                efWarnungBeimHochladen.AddHinweis("Beim Hochladen der Datei ist ein Fehler aufgetreten. Bitte beachten Sie, dass nur pdf-Datei hochgeladen werden können.");
                efAnfrageGD.Add(efWarnungBeimHochladen);
            }

            // The key GruppeButtonZeileSenden is the first half of the paths used by the consent
            // condition near the top.
            BT_ErfassungsfeldInfo efButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeileSenden", "ButtonZeile"); //Diese Überschrift muss bleiben, sonst kommt es bei der Anzeige zu Problemen (insb. die Bedingungstrues sind nicht mehr klickbar, da die Gruppebutton.. Überschrift in der Maske nicht mehr dargestellt wird und diese auch keinen "Irgendwo" Zugriff bekommen. 
            efButtonZeile.Typ = BT_Typ.Button;
            efAnfrageGD.Add(efButtonZeile);

            //Konfiguration Funktion des Buttons "Anlage hinzufügen"
            BT_ErfassungsfeldInfo<Boolean?> btnPdfHinzufuegen = BT_ErfassungsfeldFabrik.InfoBool("ButtonPdfHinzufuegen", "Anlage hinzufügen");
            btnPdfHinzufuegen.PflichtFeld = false;
            btnPdfHinzufuegen.Uid = "AnlageHinzufuegen";
            btnPdfHinzufuegen.Typ = BT_Typ.Funktionsbutton;
            btnPdfHinzufuegen.Wert = false;
            // The pairs configure the upload function: multiple selection, a file filter in the
            // description|pattern form that file dialogs use, and an ID that repeats the button's
            // own key, ButtonPdfHinzufuegen.
            btnPdfHinzufuegen.DatenPaare = new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>() { Schluessel = "UnterlagenHinzufuegen", Wert = "UnterlagenHinzufuegen"},
                new BT_AuswahlEintrag<string>() { Schluessel = "MultiSelect", Wert = "MultiSelect"},
                new BT_AuswahlEintrag<string>() { Schluessel = "Filter", Wert = "PDF-Dateien (*.pdf)|*.pdf"},
                new BT_AuswahlEintrag<string>() { Schluessel = "ID", Wert = btnPdfHinzufuegen.Schluessel}
            };

            // Wenn Einwilligung nicht true ist, soll Button ausgegraut werden
            if (this.Antrag.EinwilligungSpeicherungDateiupload != true)
            {
                // This disabled state follows the consent flag stored on the application when the
                // form is built, while the checkbox condition above reacts to the checkbox value.
                btnPdfHinzufuegen.AddKennzeichen(BT_Kennzeichen.Deaktiviert); // Kennzeichen mit "VorgabeWert" oder "Readonly" führt dazu, dass der Button nicht mehr klickbar ist
            }

            efButtonZeile.Add(btnPdfHinzufuegen);

            // Konfiguration Funktion des Sendebuttons

            BT_ErfassungsfeldInfo<Boolean?> btnSenden = BT_ErfassungsfeldFabrik.InfoBool("ButtonSenden", "senden");
            btnSenden.PflichtFeld = false;
            btnSenden.UpdateNoetig = true;
            btnSenden.Typ = BT_Typ.Button;
            btnSenden.Uid = "Senden";
            btnSenden.Wert = false;
            // The send button carries a single ID entry, VorabanfrageSenden, which is a fixed name
            // and not the button's own key.
            btnSenden.DatenPaare = new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>() { Schluessel = "ID", Wert = "VorabanfrageSenden"}
            };

            // Wenn für Senden Einwilligung nicht true ist, soll Button ausgegraut werden
            if (this.Antrag.EinwilligungSpeicherungDateiupload != true)
            {
                btnSenden.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }

            efButtonZeile.Add(btnSenden);

            //Prüfen der Eingabedaten
            if (SendeButtonGedrueckt)
            {
                // The check runs only when SendeButtonGedrueckt is set; a null or empty sender
                // address attaches an error message to the e-mail field, and because the field is
                // already in the tree, the message goes out with the returned list.
                if (String.IsNullOrEmpty(efEmailVermittler.WertText()))
                {
                    efEmailVermittler.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte geben Sie Ihre Absender-Email-Adresse an."));
                }
            }

            // Returns the list holding the single group, which now contains every field, button
            // and message added above.
            return FelderListe;
        }
    }
}
