/*
 * Produces the print output of a life-insurance business case as a PDF. ErzeugeDruckAusgabeAlsPdf
 * decides whether the offer is recalculated first and may add attachment requests for web-service
 * callers. It then checks the password settings of an encrypted offer and delegates the actual
 * printing to NurDruckAusgabeAlsPdf. Afterwards it may start a background cloud submission and
 * password-protects the finished file. NurDruckAusgabeAlsPdf runs AktionenVorDruck, adjusts the
 * table-of-contents requests, temporarily removes further contracts from base.TAA and hands
 * base.Daten to BT_Druckausgabesteuerung; messages pile up in the shared base.Meldungen, which
 * both return, while DruckeAnalyse prints an analysis with its own controller.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.IO;
using SYRIVO.Helper.Common;

using CloudAntrag = SYRIVO.Net.CloudAntrag;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

using System;
using System.IO;
using System.Threading.Tasks;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;


namespace SYRIVO.Net.BL.Leben {

    /// <summary>Beinhaltet die gemeinsamen Funktionen der Businesslogik Leben</summary>
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden {

        #region Druck - Überladungen

        /// <summary>Erzeugt die Druck-Ausgaben als pdf-Datei</summary>
        /// <param name="_zielPdfPfad">der Pfad der PDF-Ausgabedatei.</param>
        /// <param name="_mitInhaltsverzeichnis">Inhaltsverzeichnis als erste Seite einfügen</param>
        public IEnumerable<IBT_Meldung> ErzeugeDruckAusgabeAlsPdf(string _zielPdfPfad, bool? _mitInhaltsverzeichnis = true, bool _zentaTor = false) {
            // Passes true for _loeschePdf, so a call with the default signature deletes the case's
            // earlier PDFs before anything else happens.
            return ErzeugeDruckAusgabeAlsPdf(_zielPdfPfad, _mitInhaltsverzeichnis, _zentaTor, true);
        }

        /// <param name="_loeschePdf">die bisherigen PDF-Dateien des Vorgangs vorher löschen</param>
        public IEnumerable<IBT_Meldung> ErzeugeDruckAusgabeAlsPdf(string _zielPdfPfad, bool? _mitInhaltsverzeichnis, bool _zentaTor, bool _loeschePdf) {

            // Deletion runs before recalculation and printing, so when printing later fails there
            // are no old PDFs of this case left.
            if (_loeschePdf) BT_Basis.LoeschePdf(base.TAA);

            // In BU-Kompass mode the Kompass product drives the decisions below, otherwise the
            // life product; unlike NurDruckAusgabeAlsPdf there is no fallback when KompassProdukt
            // is null, and produkt may then be null.
            BT_Produkt produkt;
            if (base.IstBUkompass) {
                produkt = base.KompassProdukt;
            } else {
                produkt = base.LebenProdukt;
            }
            // The decision is overwritten by the later rules in order: base rule, missing
            // contribution sum, Bestandsaktion, then Vorabanfrage/EQuot. Example: a bAV product
            // with a non-empty Verlauf starts false, becomes true through a Beitragssumme without
            // value, and ends false again if a Vorabanfrage exists.
            var rechneAngebotJN = false;
            if (produkt != null && produkt.WirdGerechnet()) {
                // A non-bAV product is calculated whenever WirdGerechnet holds, a bAV product only
                // while its Verlauf is empty; ZentaTor mode suppresses only this first rule.
                if (!produkt.IstBav() || produkt.Verlauf.Count == 0) {
                    if (!_zentaTor) {
                        rechneAngebotJN = true;
                    }
                }
            }

            //Hauptversicherung mit Beitragssumme ohne Wert: Angebot rechnen
            if (produkt != null) {
                var hv = produkt.GetHauptVersicherung();

                if (hv != null && hv.VersicherungssummeOderLeistung != null) {

                    var beitragssumme = hv.VersicherungssummeOderLeistung.Where(_wert => _wert.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);

                    if (beitragssumme != null) {
                        // Any Beitragssumme entry of the main insurance whose Wert has no value
                        // forces a calculation, also in ZentaTor mode.
                        var aWert = beitragssumme.Where(_aWert => !_aWert.Wert.HasValue).FirstOrDefault();

                        if (aWert != null) {
                            rechneAngebotJN = true;
                        }
                    }
                }
            }

            //Bestandsaktion:
            if (base.AufrufAusBestandsaktion) {
                //ohne nochmals Rechnung...
                if (base.AufrufAusBestandsaktionOhneRechnung) {
                    // A call from a Bestandsaktion overrides both earlier rules: the
                    // without-calculation flag forces false, otherwise calculation is always
                    // forced.
                    rechneAngebotJN = false;
                } else //sonst rechnen
                {
                    rechneAngebotJN = true;
                }
            }

            //Bei Vorabanfrage das Angebot nicht rechnen, bei EQuot immer rechnen
            if (base.TAA.Vorabanfrage != null || IstEQuot()) {
                // Checked last, so it wins over all earlier rules; when both an EQuot and a
                // Vorabanfrage apply, EQuot takes precedence and the offer is calculated.
                if (IstEQuot()) {
                    rechneAngebotJN = true;
                }
                else { 
                    rechneAngebotJN = false;
                }
            }
            //Das Rechnen aufrufen soll immer vor der PDF-Erstellung stattfinden.
            if (rechneAngebotJN) {
                IEnumerable<IBT_Meldung> rc = null;

                // Calculation must finish before the PDF is built; only messages of kind Fehler
                // are inspected, and printing continues even when they exist.
                rc = RechneAngebot();
                if (rc != null && rc.Any(_meldung => _meldung != null && _meldung.ArtID == BT_ST_Meldungsart.Fehler)) {
                    //Hier wird geloggt, dass es einen Fehler gibt
                    var fehlerMeldungen = rc.Where(_meldung => _meldung != null && _meldung.ArtID == BT_ST_Meldungsart.Fehler);

                    // Every error message is appended on its own line, with its MeldungID when
                    // present.
                    var meldungstext = "Aufruf der Rechnung innerhalb ErzeugeDruckAusgabeAlsPdf() nicht erfolgreich!";
                    if (fehlerMeldungen != null) {
                        foreach (var meldung in fehlerMeldungen) {
                            if (meldung.MeldungID != null) {
                                meldungstext += Environment.NewLine + "MeldungsId: " + meldung.MeldungID.Value + "Text: " + meldung.Text;
                            }
                            else {
                                meldungstext += Environment.NewLine + "Text: " + meldung.Text;
                            }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(meldungstext)) {
                        // The fixed first sentence contains none of the three words, so escalation
                        // to Fehler depends only on the appended error texts; the check is
                        // case-sensitive and anything else is logged as a warning only.
                        if (meldungstext.Contains("Fehler") || meldungstext.Contains("Absturz") || meldungstext.Contains("Exit")) {
                            Fehler(BT_LogBereich.BusinesslogikLeben, meldungstext, BT_ST_Meldung.DatenInterneVeraltetStruktur, base.Daten);
                        }
                        else {
                            Log4BT.Warnung(BT_LogBereich.BusinesslogikLeben, meldungstext);
                        }
                    }
                }
                else {
                    // Also reached when RechneAngebot returns null.
                    Log4BT.Info(BT_LogBereich.BusinesslogikLeben, "Aufruf der Rechnung vor Druckausgabe erfolgreich.");
                }
            }

            //Webservice: benötigte Anlagen zum Antrag als Dokumentanforderung ergänzen
            if (base.WebService_JN(base.ConsumerId)) {
                // Only for web-service consumers, and only when the application already requests
                // one of the two page types; each needed attachment is appended as an Anlage
                // request identified by its DruckstueckNummer.
                if (this.Antrag != null && (this.Antrag.HatDokumentanforderung(BT_Enumerationen.SeitenID.ANSonstigeVereinbarung.ToString()) || this.Antrag.HatDokumentanforderung(BT_Enumerationen.SeitenID.LFQualitaetsSicherungToolDateien.ToString()))) {
                    var alleBenoetigtenAnlagen = GetAlleBenoetigtenAnlagenZumAntrag(base.LebenProdukt, this.Antrag);
                    if (alleBenoetigtenAnlagen != null) {
                        foreach (var u in alleBenoetigtenAnlagen) {
                            var dok = BT_Basis.ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Anlage, u.DruckstueckNummer, base.LebenProdukt);
                            this.Antrag.Dokumentanforderung.Add(dok);
                        }
                    }
                }
            }
          
            //bei verschlüsseltem Angebot soll geprüft werden, ob das Pdf-Kennwort angegeben worden ist
            var inhaltsverzeichnisJN = base.Daten.PdfSchluessel1;
            // inhaltsverzeichnisJN holds PdfSchluessel1, which is later used as the PDF password.
            // The password check runs only for bAV products; any returned message ends the method
            // before printing, while for other products meldungen stays null and processing
            // continues.
            if (this.Antrag != null && this.Antrag.AngebotVerschluesseln == true) {
                IEnumerable<IBT_Meldung> meldungen = null;
                if (base.LebenProdukt != null && base.LebenProdukt.IstBav()) {
                    var vp = base.VersichertePerson;
                    // The employer is looked up by the insured person's PartnerID; FirstOrDefault
                    // yields null when none is stored.
                    var arbeitgeber = base.Daten.GetArbeitgeber(vp.PartnerID).FirstOrDefault();
                    meldungen = base.PruefeKennwortEmail(this.Antrag, BT_FormDerAushaendigung.Email, inhaltsverzeichnisJN, arbeitgeber, base.Meldungen);
                }
                if (meldungen != null && meldungen.Count() > 0) {
                    return meldungen;
                }
            }

            // One barcode number is fetched once and passed both to the print run and to the cloud
            // submission, so both carry the same ID.
            var barcodeErstellenJN = BT_AllgemeineFunktionen.BarcodeErzeugenErlaubt(this.TAA, base.Programmeinstellung, _zentaTor);
            string barcodeIDFuerAntrag = null;
            if (barcodeErstellenJN) {
                barcodeIDFuerAntrag = BT_DruckstueckBarcodeNummer.LiefereBarcodeNummer();
            }

            // Despite its name, this flag is true when the returned messages contain any entry of
            // kind KeinFehler or Fehler; because NurDruckAusgabeAlsPdf returns base.Meldungen,
            // messages collected before printing count as well.
            var druckqualitaetSchlechtAntwotJN = NurDruckAusgabeAlsPdf(_zielPdfPfad, _mitInhaltsverzeichnis, true, _zentaTor, barcodeIDFuerAntrag).Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.KeinFehler || _meldung.ArtID == BT_ST_Meldungsart.Fehler));

            var neuerZielPdfDateinamem = "";

            // For web-service consumers the path is swapped to a generated file name only for the
            // cloud target; the caller's path is restored afterwards for the encryption step.
            if (base.WebService_JN(base.ConsumerId)) {
                neuerZielPdfDateinamem = _zielPdfPfad;
                _zielPdfPfad = GeneriereZielPdfDateiname(produkt);
            }

            
            //Aufruf Cloudantrag
            if (barcodeErstellenJN && druckqualitaetSchlechtAntwotJN == false) {
                // Copied into a local because _zielPdfPfad is reassigned below, possibly before
                // the background task reads it.
                var cloudZielPdfPfad = _zielPdfPfad;
                // The task is started and not awaited, so the method returns without waiting for
                // the cloud submission; it works on a Clone of Daten, and any exception is logged
                // there instead of reaching the caller.
                Task.Factory.StartNew(() => {
                    try {
                        if (base.Daten != null) {
                            var cloudAntrag = new CloudAntrag.BT_CloudAntrag(this.Daten.Clone() as BT_Geschaeftsvorgang);
                            cloudAntrag.AktuellerBenutzer = this.AktuellerBenutzer;

                            // GetFileName keeps the extension, so a target of C:\x\A.pdf yields
                            // C:\x\Cloud_A.pdf.
                            var dateiNameOhneEndung = string.Concat("Cloud_", Path.GetFileName(cloudZielPdfPfad));
                            var ziel = Path.Combine(Path.GetDirectoryName(cloudZielPdfPfad), dateiNameOhneEndung);
                            cloudAntrag.ErstellungWeitergabeCloudAntrag(barcodeIDFuerAntrag, ziel);
                        }
                    }
                    catch (Exception ex) {
                        base.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.BusinesslogikLeben, ex);
                    }
                });
            }
            
            //Zielpfad wiederherstellen
            if (base.WebService_JN(base.ConsumerId)) {
                _zielPdfPfad = neuerZielPdfDateinamem;
            }
            //Pdf setze Kennwort
            if (File.Exists(_zielPdfPfad) && this.Antrag != null && this.Antrag.AngebotVerschluesseln == true) {

                // Encryption runs only when the output exists and the application asks for it; the
                // unencrypted output is copied to a random temp name and SetzePasswort writes the
                // protected version back to the original path.
                var tmpAngebotUnverschluesselt = BT_Druckausgabesteuerung.GetZufaelligenPDFDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "_tmpUnverschluesselt_quellPdf_");

                File.Copy(_zielPdfPfad, tmpAngebotUnverschluesselt);

                try
                {
                    //die Ausgabe-PDF, soll mit einem Kennwort verschlüsselt werden
                    PdfHelfer.SetzePasswort(tmpAngebotUnverschluesselt, _zielPdfPfad, inhaltsverzeichnisJN);
                }
                finally
                {
                    // The temporary unencrypted copy is deleted, also when SetzePasswort throws.
                    File.Delete(tmpAngebotUnverschluesselt);
                }
            }            
            
            // Returns the shared message list, including the calculation and print messages
            // gathered above.
            return base.Meldungen;
        }


        /// <summary>
        /// Erzeugt die Druck-Ausgaben als pdf-Datei
        /// </summary>
        /// <param name="_zielPdfPfad">der Pfad der PDF-Ausgabedatei.</param>
        /// <param name="_mitInhaltsverzeichnis">Inhaltsverzeichnis als erste Seite einfügen</param>
        /// <param name="_mitFußzeile">Die Fußzeile wird bei false nicht erstellt und nicht reingemerged. Bei true wird die Fußzeile erstellt und reingemerged</param>        
        /// <param name="_barcodeID">BarcodeId, kann leer sein</param>
        public IEnumerable<IBT_Meldung> NurDruckAusgabeAlsPdf(string _zielPdfPfad, bool? _mitInhaltsverzeichnis = true, bool _mitFußzeile = true, bool _zentaTor = false, string _barcodeID = null, bool _cloudAntragJN = false) {

            //Zusätzliche Aktionen für Mischung PensionZusage in RALDATOR und BAV Versicherung
            AktionenVorDruck();

            //es wird geprüft, das es Daten in Dokumentanforderung gibt
            if (base.Daten.Dokumentanforderung.Count < 1) {
                // A case without any document request cannot be printed; this error is added and
                // returned without running the print controller.
                IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenInterneVeraltetStruktur, SYRIVO.Net.BL.Basis.Properties.Resource.FehlerKeineDokAnfImGeVo);
                base.Meldungen.Add(meldung);
                return base.Meldungen;
            }

            // Also catches errors that AktionenVorDruck has just added.
            if (HatFehlerInMeldungen()) {
                return base.Meldungen;
            }

            //alle anderen Meldungen werden ignoriert und der Druck soll durchgeführt werden.
            if (this.FehlerMeldungen.Count() == 0) {
                // Printing happens only without error messages; otherwise the collected messages
                // are returned without output.
                var prod = base.LebenProdukt;
                // Falls back to the life product when the Kompass product is missing.
                if (base.IstBUkompass && base.KompassProdukt != null) {
                    prod = base.KompassProdukt;
                }

                var hatInhaltsverzeichnis = base.Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString());
                if (_mitInhaltsverzeichnis == true && !hatInhaltsverzeichnis) {
                    var inhaltsverzeichnisDokumentAnforderungen = BT_SeitenAuswahlInfo.Inhaltsverzeichnis.ErstelleDokumentAnforderungen(prod);

                    // The table of contents is inserted after the intro pages, with one position
                    // counted for each of PrognoseEinleitung and the two ZentaTor disclaimers.
                    // Example: PrognoseEinleitung and ZentaTorLVDisclaimer present gives index 2.
                    Int32 prognIndex = base.Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.PrognoseEinleitung.ToString()) ? 1 : 0;
                    if (base.Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.ZentaTorLVDisclaimer.ToString())) {
                        prognIndex++;
                    }
                    if (base.Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.ZentaTorNPFDisclaimer.ToString())) {
                        prognIndex++;
                    }
                    base.Daten.Dokumentanforderung.InsertRange(prognIndex, inhaltsverzeichnisDokumentAnforderungen);
                } else if (_mitInhaltsverzeichnis == false && hatInhaltsverzeichnis) {
                    // Only an explicit false removes existing table-of-contents requests; null
                    // leaves the requests as they are.
                    base.Daten.Dokumentanforderung.RemoveAll(x => x.DokumentID.Contains(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString()));
                }

                // Holds the removed further contracts so that both the success path and the catch
                // block can add them back.
                var weitereTaasAlt = new List<BT_TAA>();
                try {
                    //Eine zweite Hauptversicherung J/N soll im Druck nicht berücksichtigt werden
                    // Further contracts are taken off the data only for the duration of printing
                    // and added back afterwards; if printing throws, the catch block
                    // restores them.
                    if (!base.Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.ANStartseite.ToString()) && !prod.IstAuslagerungPensionszusage() && base.Daten.Modulname != Modul.BilanzmodulLFAuslagerung.ToString()) {
                        foreach (var item in base.TAA.WeitereTAAs) {
                            weitereTaasAlt.Add(item);
                        }
                        base.TAA.WeitereTAAs.Clear();
                    }

                    // The temp directory must exist before the print run; the encryption step
                    // later places its temporary copy there as well.
                    if (!Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR)) {
                        Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
                    }

                    // Snapshots of the data are saved before numbering, after numbering and after
                    // printing.
                    DatenAlsXMLSpeichern("VorDruckausgabe");

                    var modul = BT_Basis.GetModul(base.Daten);
                    var sparte = BT_Basis.GetSparte(base.Daten);
                    var drucksteuerung = new BT_Druckausgabesteuerung(base.Daten, base.AktuellerBenutzer);
                    drucksteuerung.Sparte = sparte;
                    drucksteuerung.Modul = modul;
                    drucksteuerung.BarcodeID = _barcodeID;
                    drucksteuerung.CloudAntragJN = _cloudAntragJN;
                    drucksteuerung.FußzeileErstellen = _mitFußzeile;


                    // Print piece numbers are set after the first snapshot and before Drucke,
                    // which works on the numbered data.
                    SetzeDruckstueckNummern(modul, prod, _zentaTor);

                    if (this.Antrag != null && this.Antrag.HatDokumentanforderung(BT_Enumerationen.SeitenID.ANSonstigeVereinbarung.ToString())) {
                        SetSonstigeVereinbarung(this.Antrag);
                    }
                                        
                    DatenAlsXMLSpeichern("NachSetzeDruckstueckNummern");

                    var moduleName = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(modul);
                    // The third argument is null here; DruckeAnalyse passes the serialized
                    // analysis in its place.
                    var meldungen = drucksteuerung.Drucke(_zielPdfPfad, true, null, moduleName);

                    DatenAlsXMLSpeichern("NachDrucke");

                    // Only non-empty result lists are merged into the shared messages.
                    if (meldungen.Count() > 0) {
                        base.Meldungen.AddRange(meldungen);
                    }

                    foreach (var item in weitereTaasAlt) {
                        base.TAA.WeitereTAAs.Add(item);
                    }
                }
                catch (Exception ex) {
                    // An exception from any step becomes an error message with the exception text,
                    // is logged, and the further contracts are restored just as on the success
                    // path.
                    var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenInterneVeraltetStruktur,
                                                                                       string.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerDruckausgabeSteuerung, ex.Message));

                    base.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.BusinesslogikLeben, ex);
                    base.Meldungen.Add(meldung);

                    foreach (var item in weitereTaasAlt) {
                        base.TAA.WeitereTAAs.Add(item);
                    }
                }
            }

            return base.Meldungen;
        }

        /// <summary>
        /// Druckt eine Analyse als pdf-Datei ohne Inhaltsverzeichnis.
        /// </summary>
        public IEnumerable<IBT_Meldung> DruckeAnalyse(BT_Analyse _analyse, string _zielPdfPfad, Modul _modul) {
            // Uses a controller of its own built from the analysis, with Sparte fixed to LV and no
            // table of contents; its messages are returned directly and not added to
            // base.Meldungen.
            var drucksteuerung = new BT_Druckausgabesteuerung(_analyse, base.AktuellerBenutzer);
            drucksteuerung.Sparte = Sparten.LV;
            drucksteuerung.Modul = _modul;
            drucksteuerung.InhaltsverzeichnisErstellen = false;
            var moduleName = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(_modul);
            var returnValue = drucksteuerung.Drucke(_zielPdfPfad, true, BT_Basis.ToByteArray(_analyse), moduleName);

            return returnValue;
        }

        #endregion

        /// <summary>
        /// Aktionen für Mischung PensionZusage in RALDATOR und BAV Versicherung
        /// </summary>
        public void AktionenVorDruck() {

            // User rights are written into the BiPRO data before the per-product actions.
            this.SchreibeAktuelleBenutzerRechteInBiPRO();

            // Collects every product of Sparte Leben_010 across all Verkaufsprodukte of the TAA;
            // other products are skipped.
            var Versicherungen = this.TAA.Verkaufsprodukt.SelectMany(_vkp => _vkp.Produkt.OfType<BT_Produkt>().Where(_prod => _prod.Sparte == BT_ST_Sparte.Leben_010));

            foreach (var prod in Versicherungen) {
                aktionenVorDruck(prod);
            }

            // When a product action reported an error, the renumbering below is skipped.
            if (HatFehlerInMeldungen()) {
                return;
            }

            // Only in the BilanzmodulLF module are the outsourcing-related pages renumbered.
            if (base.Daten.Modulname == Modul.BilanzmodulLF.ToString()) {
                List<string> seitenAnlag = new List<string>();

                seitenAnlag.AddRange(BT_SeitenAuswahlInfo.VorschlagAuslagerung.DokumentID);
                seitenAnlag.AddRange(BT_SeitenAuswahlInfo.HinweisVorschlagTaldaza.DokumentID);
                seitenAnlag.AddRange(BT_SeitenAuswahlInfo.HinweisVorschlagRaldator.DokumentID);
                seitenAnlag.AddRange(BT_SeitenAuswahlInfo.AuslagerungKurzinfo.DokumentID);
                seitenAnlag.AddRange(BT_SeitenAuswahlInfo.AuslagerungMerkblaetterVerzeichnis.DokumentID);
                seitenAnlag.AddRange(BT_SeitenAuswahlInfo.AngebotTaldaza.DokumentID);
                seitenAnlag.AddRange(BT_SeitenAuswahlInfo.AngebotRaldator.DokumentID);

                // Walks the requests in order and gives each request with one of the listed page
                // IDs the current counter. The counter rises before each such request, except for
                // the supplementary employee-information page when the employee-information page
                // is present; that page then shares the previous number. Example: A, supplement, B
                // gives 1, 1, 2, otherwise 1, 2, 3.
                int newNr = 0;
                var nurNvg = base.Daten.Dokumentanforderung.Any(_x => _x.DokumentID.Contains(BT_Enumerationen.SeitenID.LeistungsfallArbeitnehmerInformation.ToString()));
                foreach (var doc in base.Daten.Dokumentanforderung) {
                    // Requests without a listed page ID keep their existing Nummerierung.
                    if (doc.DokumentID.Any(seitenAnlag.Contains)) {
                        if (newNr == 0 || !(doc.DokumentID.Contains(BT_Enumerationen.SeitenID.LeistungsfallErgaenzungArbeitnehmerInformation.ToString()) && nurNvg)) {
                            newNr++;
                        }
                        doc.Nummerierung = newNr;
                    }
                }
            }
        }
    }
}
