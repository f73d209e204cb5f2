/*
 * Handles the closing step of an application. It writes captured form values onto the application
 * object, adds a PDF upload button to the signing section, builds the hint text shown with the
 * signature PDF, and sends a scanned, signed application. SetWertAbschluss walks a tree of
 * capture-field infos recursively and writes recognised keys onto the TAA, mostly only when that
 * TAA is a BT_Antrag. ScanAntragSenden looks in the download folder for an attached PDF that has a
 * matching signature XML, sends the first one that goes through, and removes it from the
 * application's file list. Send errors are collected in the shared Meldungen list, which is
 * cleared on each send and then returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using System.Collections;

namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF
    {
        /// <summary>
        /// Den Hinweistext für den Text beim Unterschriften-PDF zurückgeben.
        /// </summary>
        private string getHinweisTextFuerUnterschreiben()
        {
            string ret = string.Empty;

            // Only the WetAnschliessendUeberNVScanLeben procedure reports a send outcome. The
            // technical flag must equal exactly the string "true" (a case-sensitive comparison) to
            // pick the error text; any other value gives the success text.
            if (Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.WetAnschliessendUeberNVScanLeben)
            {
                if (TechnischeDaten.GetWertZuSchluessel("FehlerScanAntrag") == "true") // Fehlerbehandlung
                {
                    ret = "Fehler beim Versand des Scan-Antrags. Bitte probieren Sie es zu einem späteren Zeitpunkt noch einmal.";
                }
                else
                {
                    ret = "Das PDF wurde hinzugefügt und der Antrag wurde elektronisch bei der EVRIDEX eingereicht.";
                }
            }
            else
            {
                ret = "Nach dem Unterschreiben des Antrags (Vorgang wurde korrekt beendet) können Sie diesen elektronisch bei der EVRIDEX einreichen.";
            }

            // Test is compared with true, so the extra sentence is appended only when it is
            // explicitly true, not when it is false or null.
            if (Antrag.Test == true)
            {
                ret += "\nEine Weiterverarbeitung des Testantrags erfolgt nicht.";
            }

            return ret;
        }

        /// <summary>
        /// Den eingescannten Antrag an den VU-Server senden.
        /// </summary>
        private IEnumerable<IBT_Meldung> ScanAntragSenden(string _zielPdfDateiname)
        {
            // Meldungen is created on first use and cleared on every call. The returned list
            // therefore holds only this send's errors, and it is the same instance a caller may
            // already hold.
            if (Meldungen == null)
            {
                Meldungen = new BT_List<IBT_Meldung>();
            }

            Meldungen.Clear();
            string ordner = DownloadFolder();
            BT_Datei danach = null;
            // Each attached file is tried in order. A file without a companion signature XML is
            // skipped, a failed send is recorded and the loop moves on, and the first successful
            // send ends the loop.
            foreach (BT_Datei d in Antrag.Datei)
            {
                string antragPdfDatei = ordner + d.Dateiname;
                // Derives the signature file name from the PDF name, e.g. antrag.pdf becomes
                // antrag.sss.xml. Replace changes every occurrence of .pdf in the path, not only
                // the extension.
                string antragSssDatei = antragPdfDatei.Replace(".pdf", ".sss.xml");

                // Die xml-Datei mit Unterschriften ist ok, also wird diese gesendet.
                if (File.Exists(antragSssDatei))
                {
                    // Both files are renamed to the requested target name before sending, so the
                    // signature XML keeps the PDF's base name, e.g. ziel.pdf and ziel.sss.xml.
                    string dest = ordner + _zielPdfDateiname;
                    File.Move(antragPdfDatei, dest);

                    string destSss = dest.Replace(".pdf", ".sss.xml");
                    File.Move(antragSssDatei, destSss);

                    BT_Basis basis = new BT_Basis();
                    try
                    {
                        // Only the signature XML path is handed over; the files are deleted only
                        // after a successful send, and after a failure both files get their
                        // original names back.
                        basis.AntragSenden(destSss, false);
                        File.Delete(destSss);
                        File.Delete(dest);
                        danach = d;
                        break;
                    }
                    catch(Exception ex)
                    {
                        // The moves are undone so that the next file or a later call finds the
                        // originals under their old names. The exception becomes an error message
                        // and does not propagate to the caller.
                        File.Move(dest, antragPdfDatei);
                        File.Move(destSss, antragSssDatei);
                        Meldungen.Add(new BT_MeldungsFactory().GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Anwendungsfehler,
                            "Technischer Fehler beim Antragsversand: " + ex.Message));
                    }
                }
            }

            // The removal waits until after the loop so Antrag.Datei is not changed while it is
            // being enumerated. When no send succeeded, the list stays as it was.
            if (danach != null)
            {
                // Wenn der Antrag nicht verschickt wurde, soll das PDF erst gar nicht in den Vorgang gepackt werden. Dann wird es
                // eingeplant. Wenn das PDF aber doch in den Vorgang gepackt wurde, soll das entfernt werden.
                Antrag.Datei.Remove(danach);
            }

            return Meldungen;
        }

        private void HinzufuegenScanButton(BT_ErfassungsfeldInfo _antragUnterschreibenUeber,
            BT_Kennzeichen? _kennzeichen)
        {
            // The group key is built by concatenation, giving GruppeButtonZeileSenden. The row is
            // attached to the signing section, and the upload button is then placed inside it.
            BT_ErfassungsfeldInfo gruppeButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                "GruppeButtonZeile" + "Senden", "ButtonZeile");
            gruppeButtonZeile.Typ = BT_Typ.ButtonZeile;
            _antragUnterschreibenUeber.Add(gruppeButtonZeile);

            BT_ErfassungsfeldInfo<bool?> buttonPdfHinzu = BT_ErfassungsfeldFabrik.InfoBool("ButtonPdfHinzufuegen",
                "Ausführen");
            buttonPdfHinzu.PflichtFeld = false;
            buttonPdfHinzu.Uid = "AnlageHinzufuegen";
            buttonPdfHinzu.Typ = BT_Typ.ButtonPdfHochladen;
            buttonPdfHinzu.Wert = false;
            buttonPdfHinzu.Wert = false;
            // These key/value pairs configure the upload button: the UnterlagenHinzufuegen action,
            // multiple selection, a file-dialog filter in description|pattern form limited to
            // .pdf, and an ID equal to the button's own key.
            buttonPdfHinzu.DatenPaare = new List<BT_AuswahlEintrag<string>>
                                        {
                                            new BT_AuswahlEintrag<string>
                                            {
                                                Schluessel = "UnterlagenHinzufuegen",
                                                Wert = "UnterlagenHinzufuegen"
                                            },
                                            new BT_AuswahlEintrag<string>
                                            {
                                                Schluessel = "MultiSelect",
                                                Wert = "MultiSelect"
                                            },
                                            new BT_AuswahlEintrag<string>
                                            {
                                                Schluessel = "Filter",
                                                Wert = "PDF-Dateien (*.pdf)|*.pdf"
                                            },
                                            new BT_AuswahlEintrag<string>
                                            {
                                                Schluessel = "ID",
                                                Wert = buttonPdfHinzu.Schluessel
                                            }
                                        };

            // A marker is attached only when one is passed; null leaves the button without one.
            if (_kennzeichen != null)
            {
                buttonPdfHinzu.AddKennzeichen(_kennzeichen.Value);
            }

            gruppeButtonZeile.Add(buttonPdfHinzu);
        }

        private static void SetWertAbschluss(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_TAA _taa)
        {
            // A null field, a null TAA or a field flagged by IstSetterNichtAufrufen stops the walk
            // at this node, and so also for all of its children, because recursion happens only
            // further down.
            if (_erfassungsfeldInfo == null)
            {
                return;
            }

            if (_taa == null)
            {
                return;
            }

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo))
            {
                return;
            }

            // Recognised keys are handled here without descending into their children. Any other
            // key falls to default, which recurses, so group nodes only pass the walk on to their
            // children.
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "AntragUmfang":
                {
                    string text = _erfassungsfeldInfo.WertText();
                    // A null text leaves the output scope unchanged.
                    if (text != null)
                    {
                        // antrag umfang umsetzen.
                        BT_UmfangDerAusgabeReiterAbschluss.SetUmfangAusgabe(
                            text, _taa);
                    }
                }
                    break;

                case "VerbraucherinformationBereitsAusgehaendigt":
                {
                    bool? value = _erfassungsfeldInfo.WertBool();
                    if (value != null)
                    {
                        // The cast yields null for a TAA that is not a BT_Antrag, and the value is
                        // then silently dropped; most cases below follow the same pattern.
                        BT_Antrag taaNachFolge = _taa as BT_Antrag;

                        if (taaNachFolge != null)
                        {
                            taaNachFolge.BedingungAusgehaendigt = value;
                        }
                    }
                }
                    break;

                case "Verbraucherinformation":
                {
                    BT_Antrag taaNachFolge = _taa as BT_Antrag;
                    
                    bool? value = _erfassungsfeldInfo.WertBool();
                    if (value != null)
                    {
                        // Inside a switch section, break leaves the whole switch. Trace: false
                        // sets AushaendigungNichtErfolgt_07. True with a current
                        // AushaendigungNichtErfolgt_07 moves it to SpaeterStattfindendeUebergabe,
                        // setting the technical flag first when IstBrilleVersicherung holds. True
                        // with NichtErfolgteUebergabe only sets the flag when
                        // IstBrilleVersicherung holds. Any other current form stays unchanged.
                        if (value == false)
                        {
                            taaNachFolge.BedingungUebergabeform = BT_ST_BedingungUebergabeform.AushaendigungNichtErfolgt_07;
                            break;
                        }

                        if (taaNachFolge.BedingungUebergabeform ==
                            BT_ST_BedingungUebergabeform.AushaendigungNichtErfolgt_07)
                        {
                            if (taaNachFolge.IstBrilleVersicherung())
                            {
                                // Antrag / VVG-Infos übermittelt 
                                taaNachFolge.GetTechnischeDaten().SetzeWertZuSchluessel("VerbraucherinformationJaNeinAufTrue", "true");
                            }

                            taaNachFolge.BedingungUebergabeform =
                                BT_ST_BedingungUebergabeform.SpaeterStattfindendeUebergabe;
                            break;
                        }

                        // Antrag / VVG-Infos übermittelt 
                        if (taaNachFolge.IstBrilleVersicherung() &&
                            taaNachFolge.BedingungUebergabeform == BT_ST_BedingungUebergabeform.NichtErfolgteUebergabe)
                        {
                            taaNachFolge.GetTechnischeDaten().SetzeWertZuSchluessel("VerbraucherinformationJaNeinAufTrue", "true");
                            break;
                        }
                    }
                }
                    break;

                case "FormDerAushaendigung":
                {
                    BT_Antrag taaNachFolge = _taa as BT_Antrag;
                    // The field and the result of the cast, which is null for a non-BT_Antrag TAA,
                    // are handed to BT_BasisOF.SetWertAntrag to be stored.
                    BT_BasisOF.SetWertAntrag(_erfassungsfeldInfo, taaNachFolge);
                }
                    break;

                case "Unterschriftverfahren":
                {
                    string text = _erfassungsfeldInfo.WertText();
                    if (text != null)
                    {
                        // The parsed value is assigned even when it is null. UnterzeichnendeBav
                        // below instead keeps its previous value when parsing gives null.
                        BT_ST_Unterschriftsverfahren? stWert =
                            text.GetEnumAusText<BT_ST_Unterschriftsverfahren>();

                        BT_Antrag taaNachFolge = _taa as BT_Antrag;
                        if (taaNachFolge != null)
                        {
                            taaNachFolge.Unterschriftsverfahren = stWert;
                        }
                    }
                }
                    break;

                case "UebergabeformDokumente":
                {
                    string text = _erfassungsfeldInfo.WertText();
                    if (text != null)
                    {
                        BT_ST_Uebergabeform? stWert =
                            text.GetEnumAusText<BT_ST_Uebergabeform>();

                        BT_Antrag taaNachFolge = _taa as BT_Antrag;
                        if (taaNachFolge != null)
                        {
                            taaNachFolge.UebergabeformDokumente = stWert;
                        }
                    }
                }
                    break;

                case "VerbraucherinformationSonstige":
                {
                    BT_Antrag taaNachFolge = _taa as BT_Antrag;
                    if (taaNachFolge != null)
                    {
                        // This is assigned without a null check, so a null text clears any earlier
                        // SonstigeUebergabeform.
                        taaNachFolge.SonstigeUebergabeform = _erfassungsfeldInfo.WertText();
                    }
                }
                    break;

                case "TestantragJaNein":
                {
                    bool? wertBool = _erfassungsfeldInfo.WertBool();
                    if (wertBool != null)
                    {
                        // Unlike most cases, this writes to any TAA and not only to a BT_Antrag; a
                        // null value leaves Test unchanged.
                        _taa.Test = wertBool;
                    }
                }
                    break;

                case "UnterzeichnendeBav":
                {
                    string unterzeichnendeBav = _erfassungsfeldInfo.WertText();
                    if (unterzeichnendeBav != null)
                    {
                        BT_ST_UnterzeichnenderBav? unterzeichnender = unterzeichnendeBav.GetEnumAusText<BT_ST_UnterzeichnenderBav>();
                        BT_Antrag antrag = _taa as BT_Antrag;
                        if (antrag != null && unterzeichnender != null)
                        {
                            antrag.Unterzeichnender = unterzeichnender;
                        }
                    }
                }
                    break;

                case "GruppeButtonZeile":
                case "GruppeButtonZeile2":
                {
                    // Eine Technische Nachricht einfügen je nachdem, ob der Unterschreiben-Button gedrückt ist.
                    if (_erfassungsfeldInfo.KindInfos.Count > 0)
                    {
                        // Only a ButtonUnterschreiben child that reports IstAktualisiert counts,
                        // and the first such child is enough.
                        BT_ErfassungsfeldInfo button =
                            _erfassungsfeldInfo.KindInfos.FirstOrDefault(k =>
                                                                         k.IstAktualisiert() &&
                                                                         k.Schluessel == "ButtonUnterschreiben");
                        if (button != null)
                        {
                            // The first existing BT_TechnischeDaten entry is reused, or a new one
                            // is appended if none exists. Repeated calls therefore set the key on
                            // one entry instead of adding duplicate entries.
                            BT_TechnischeDaten td = _taa.ZusaetzlicheGeschaeftsvorgangDaten.FirstOrDefault(zg => zg is BT_TechnischeDaten) as BT_TechnischeDaten;
                            if (td == null)
                            {
                                td = new BT_TechnischeDaten();
                                _taa.ZusaetzlicheGeschaeftsvorgangDaten.Add(td);
                            }

                            td.SetzeWertZuSchluessel("SchonAusgefuehrt", "true");
                        }
                    }
                }
                    break;

                default:
                    // Unrecognised nodes pass the same TAA down to each child, so nested groups
                    // are handled at any depth.
                    foreach (BT_ErfassungsfeldInfo d in _erfassungsfeldInfo.KindInfos)
                    {
                        SetWertAbschluss(d, _taa);
                    }

                    break;
            }
        }
    }
}
