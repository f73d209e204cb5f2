using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using iTextSharp.text;
using iTextSharp.text.pdf;

// ReSharper disable CheckNamespace
namespace SYRIVO.Net.BL.Basis.Druck

    // ReSharper restore CheckNamespace
{
    /// <summary>
    /// Static helpers around iTextSharp for merging, encrypting, inspecting and filling PDF
    /// documents; every method opens its own readers, so no state is shared between calls.
    /// </summary>
    public static class PdfHelfer
    {
        // Dies ist nur ein Schutz gegen Dummheit ...
        public static readonly string BtpdfPasswort = @"PDF_PASSWORT_PLATZHALTER";

        /// <summary>
        /// Nimmt beliebig viele Base64-sierte PDF-Dateien entgegen und führt diese zu einem einzigen
        /// PDF zusammen.
        /// Das Ergebnis wird als einzelnes Base64-kodiertes String-Objekt zurückgegeben.
        /// </summary>
        /// <param name="pdfsAlsBase64">Die einzelnen PDF-Dokumente als Base64-kodierten String liefern</param>
        /// <returns>Das zusammengeführte PDF-Dokument als Base64-kodierten String zurückliefern</returns>
        public static string Base64basierendesZusammenführenVonPdfDateien(params string[] pdfsAlsBase64)
        {
            // One memory stream per input string, in the order given; an entry that is not valid
            // Base64 throws a FormatException before any merging starts.
            MemoryStream[] zusammenzuführendePdfStreams = new MemoryStream[pdfsAlsBase64.Length];
            int index = 0;
            foreach (string pdfBase64 in pdfsAlsBase64)
            {
                zusammenzuführendePdfStreams[index++] = new MemoryStream(Convert.FromBase64String(pdfBase64));
            }
            // ToArray copies the whole merged buffer regardless of the stream position, so the
            // position left after closing does not matter.
            return Convert.ToBase64String(ZusammenführenVonPdfs(zusammenzuführendePdfStreams).ToArray());
        }

        /// <summary>
        /// Appends the given streams in order, keeping their form fields, and returns the merged
        /// document; the caller owns the result and each input stream.
        /// </summary>
        public static MemoryStream ZusammenführenVonPdfs(params Stream[] pdfStreams)
        {

            MemoryStream zielstream = new MemoryStream();

            try
            {
                // Closing the copy also closes the target stream, but ToArray still works on a
                // closed MemoryStream.
                PdfCopyFields zusammenpdf = new PdfCopyFields(zielstream);
                foreach (Stream pdfStream in pdfStreams)
                {
                    // Reader initialisieren
                    pdfStream.Seek(0,SeekOrigin.Begin);
                    // The seek before this makes a stream that was already read, or reused by the
                    // caller, be read again from its start.
                    PdfReader tempreader = new PdfReader(pdfStream);
                    zusammenpdf.AddDocument(tempreader);
                }
                // The document is only complete after Close; with no input streams this can throw
                // because no page was added.
                zusammenpdf.Close( );
            }
            catch
            {
                throw;
            }
            finally
            {
             
            }
            
            return zielstream;
        }

        /// <summary>
        /// Returns the document info dictionary opened with the default password, or null when the
        /// file cannot be read.
        /// </summary>
        public static Hashtable PDFMetaDatenAuslesen(string _dateiname)
        {
            byte[] passwort = DocWriter.GetIsoBytes(BtpdfPasswort);
            try
            {
                PdfReader pdf = new PdfReader(_dateiname, passwort);
                pdf.Close();
                // Info was loaded while opening, so reading it after Close still works.
                return new Hashtable(System.Linq.Enumerable.ToDictionary(pdf.Info, x => x.Key, x => x.Value));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fehler bei PDFMetaDatenAuslesen: " + _dateiname + " " + ex.Message + " " + ex.InnerException);
                return null;
            }

        }

        /// <summary>
        /// Converts millimetres to PDF points at 72 per inch, rounded to three decimals; for
        /// example 25.4 mm gives 25.4 / 0.254 = 100, times 72 is 7200, divided by 100 is 72 points.
        /// </summary>
        public static float UmwandlungInPunkte(float _mm)
        {
            const double pixelfaktor = 0.254;
            const double fPointsPerInch = 72;
            double dInch = _mm / pixelfaktor;
            double dPoints = dInch * fPointsPerInch;
            dPoints /= 100d;
            return (float)Math.Round(dPoints, 3);
        }
        
        #region Methoden zum Arbeiten mit PDF-Dateien

        /// <summary>
        /// Ermittelt die aktuelle Anzahl der Seiten im angegebenen PDF-Dokument.
        /// </summary>
        /// <param name="_pdf">Das zu untersuchende PDF-Dokument</param>
        /// <returns>Die Anzahl der Seiten im zu untersuchenden PDF-Dokument.</returns>
        public static int GetAnzahlSeiten(byte[] _pdf)
        {
            try
            {
                PdfReader reader = new PdfReader(_pdf);
                reader.Close();
                // NumberOfPages is read from the page count loaded at open time, so it stays valid
                // after Close.
                return reader.NumberOfPages;
            }
            catch (Exception ex)
            {
                // Rethrowing this way resets the stack trace of the exception to this line.
                throw ex;
            }
        } 

        /// <summary>
        /// Liefert die Anzahl der Seiten für die angegebene PDF-Datei. Existiert diese nicht oder liegt ein
        /// Fehler vor wird 0 geliefert.
        /// </summary>
        /// <param name="_pdfDatei">Die zu untersuchende Datei</param>
        /// <returns>Die Anzahl der Seiten oder 0 bei Fehler bzw. wenn es die angegebene PDF-Datei nicht gibt.</returns>
        public static int GetAnzahlSeiten(string _pdfDatei)
        {
            try
            {
                // Null or empty names give 0 without touching the file system.
                if (!string.IsNullOrEmpty(_pdfDatei))
                {

                    byte[] passwort = DocWriter.GetIsoBytes(BtpdfPasswort);
                    PdfReader reader = new PdfReader(_pdfDatei, passwort);
                    reader.Close();
                    return reader.NumberOfPages;
                }
                return 0;


            }
            catch (Exception ex)
            {
                // Any read error, including a wrong password, is logged and counted as 0 pages.
                Log4BT.Fehler(BT_LogBereich.Druck_und_PDF, ex);
            }
            return 0;

        }


        /// <summary>
        /// Liefert die Anzahl der Seiten für die angegebenen PDF-Dateien. Existiert diese nicht oder liegt ein
        /// Fehler vor wird 0 geliefert.
        /// </summary>
        /// <param name="_pdfDateien">Die zu untersuchende Datei</param>
        /// <returns>Die Anzahl der Seiten oder 0 bei Fehler bzw. wenn es die angegebene PDF-Datei nicht gibt.</returns>
        public static int GetAnzahlSeiten(IEnumerable<string> _pdfDateien)
        {
            // Missing or null paths are skipped and unreadable files count as 0, so the sum only
            // covers pages that could actually be read.
            return _pdfDateien.Where(_datei => _datei != null && File.Exists(_datei)).Sum(_datei => GetAnzahlSeiten(_datei));
          
        }


        /// <summary>
        /// Sichert das aktuelle PDF-Dokument als _zielPdf. Dabei wird für _zielPdf ein Passwort gesetzt, welches anschliessend
        /// zum Öffnen und Bearbeiten des Dokumentes benötigt wird.
        /// Muss das angegebene Pdf bereits ein Passwort verwenden, so wird _zielPdf einfach nur kopiert.
        /// </summary>
        /// <param name="_quellPdf">Der vollqualidizierte Dateiname des zu sichernden PDF-Dokumentes.</param>
        /// <param name="_zielPdf">Der vollqualfizierte Dateiname des zu sichernden PDF-Dokuemntes.</param>
        /// <param name="_passwort">Das zu setzende Passwort.</param>
        public static void SetzePasswort(string _quellPdf, string _zielPdf, string _passwort)
        {
            try
            {
                PdfReader reader = new PdfReader(_quellPdf);
                // FileMode.Create overwrites an existing target file.
                using (FileStream fileStreamOriginal = File.Open(_zielPdf, FileMode.Create))
                {
                    PdfStamper stamper = new PdfStamper(reader, fileStreamOriginal);
                    // The same string is set as both user and owner password; 3900 is passed as the
                    // permission mask.
                    stamper.SetEncryption(true, _passwort, _passwort, 3900);
                    stamper.Close();
                }
            }
            catch (BadPasswordException)
            {
                // Fehler ignorieren wenn bereits ein Passwort gesetzt ist
                File.Copy(_quellPdf, _zielPdf, true);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Druck_und_PDF, ex);
                throw;
            }


        }


        /// <summary>
        /// Nimmt das PDF-Dokument als byte[] entgegen und konvertiert daraus ein byte[] 
        /// Welche das von SYRIVO Standardmäßig verwendete Passwort benötigt.
        /// </summary>
        /// <param name="_quellPdf">Vorhandenes PDF als byte[]</param>
        /// <param name="_passwort">Zu verwendenes Passwort</param>
        /// <param name="_tempverzeichnis">Temporäres Verzeichnis, bspw. via Hardcoded eingefügt </param>
        /// <returns>PDF mit vergebenen Passwort als byte[]</returns>
        public static byte[] SetzePasswort(byte[] _quellPdf, string _passwort, string _tempverzeichnis)
        {
            try
            {
                PdfReader reader = new PdfReader(_quellPdf);


                // Temporary file with a unique name under the given directory, deleted again after
                // it has been read.
                string pfad = _tempverzeichnis + "//" + Guid.NewGuid() + ".pdf";
                FileStream fileStreamOriginal = File.Create(pfad);
                try
                {
                    PdfStamper stamper = new PdfStamper(reader, fileStreamOriginal);
                    stamper.SetEncryption(true, _passwort, _passwort, 3900);
                    // The stream must stay open after the stamper closes so the encrypted bytes
                    // can be read back from it.
                    stamper.Writer.CloseStream = false;
                    stamper.Close();
                    if (File.Exists(pfad))
                    {
                        byte[] buffer = new byte[fileStreamOriginal.Length];

                        fileStreamOriginal.Position = 0;
                        // A single Read call is relied upon to fill the whole buffer, and the
                        // length is limited to Int32 range.
                        fileStreamOriginal.Read(buffer, 0, Convert.ToInt32(fileStreamOriginal.Length));
                        return buffer;
                    }
                }
                finally
                {
                    fileStreamOriginal.Close();
                    if (File.Exists(pfad))
                    {
                        File.Delete(pfad);
                    }
                }
                // Reached only if the temporary file vanished; the unencrypted input is then
                // returned.
                return _quellPdf;
               
            }
            catch (BadPasswordException)
            {
                // Fehler ignorieren wenn bereits ein Passwort gesetzt ist
                return _quellPdf;
               
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Druck_und_PDF, ex);
                throw;
            }

        }

        /// <summary>
        /// Methode für PDF-Generierung ohne Datei-Zusammensetzung.
        /// </summary>
        /// <param name="_quellPdf"></param>
        /// <param name="_passwort"></param>
        /// <returns></returns>
        public static byte[] SetzePasswort(byte[] _quellPdf, string _passwort)
        {
            try
            {
                MemoryStream tt = new MemoryStream();
                PdfReader reader = new PdfReader(_quellPdf);
                PdfStamper stamper = new PdfStamper(reader, tt);
                stamper.SetEncryption(true, _passwort, _passwort, 3900);
                // Keeps the memory stream open after Close so its content can still be copied out.
                stamper.Writer.CloseStream = false;
                stamper.Close();

                byte[] buffer = new byte[tt.Length];

                tt.Position = 0;
                tt.Read(buffer, 0, Convert.ToInt32(tt.Length));
                tt.Close();


                return buffer;
            }
            catch (BadPasswordException)
            {
                // Fehler ignorieren wenn bereits ein Passwort gesetzt ist
                return _quellPdf;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Druck_und_PDF, ex);
                throw;
            }
        }

        /// <summary>
        /// Entfernt ein Passwort aus einem geschützten PDF und schreibt dieses in ein neues wieder ungesichertes PDF.
        /// </summary>
        /// <param name="_geschuetztesPdf"></param>
        /// <param name="_zielPdf"></param>
        public static void EntfernePasswort(string _geschuetztesPdf, string _zielPdf)
        {
            // Opening with the default password and copying without a new one writes an
            // unprotected copy.
            string[] quellDateien = {_geschuetztesPdf};
            string fehler = ZusammenführenVonPdfs(_zielPdf, quellDateien);
            if (fehler != null)
            {
                throw new Exception(fehler);
            }
        }

        /// <summary>
        /// Generiert ein PDF vom Bytearray und schickt die Daten an die übergebene Datei
        /// </summary>
        /// <param name="_daten"></param>
        /// <param name="_zielDateiname"></param>
        public static void DatenToPDF(byte[] _daten, string _zielDateiname)
        {

            try
            {
                File.WriteAllBytes(_zielDateiname, _daten);
            }
            catch (Exception e)
            {
                Log4BT.FatalerFehler(BT_LogBereich.Druck_und_PDF, e);

                // Only the message is kept; the original exception type and stack trace are lost
                // to the caller.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Setzt die übergebenen Dateien aneinander und erzeugt als Ergebnis das Dokument _zielDatei
        /// </summary>
        /// <param name="_zielDatei"></param>
        /// <param name="_quellDateien"></param>
        /// <param name="_passwortZumOeffnen"></param>
        /// <param name="_passwortZumVerschluesseln"></param>
        /// <returns>
        /// Null im Erfolgsfall, im Fehlerfall den Fehlertext
        /// </returns>
        public static string ZusammenführenVonPdfs(string _zielDatei, string[] _quellDateien,
            string _passwortZumOeffnen = null, string _passwortZumVerschluesseln = null)
        {
            // The open password falls back to the default one when none, or only whitespace, is
            // given.
            byte[] passwort = DocWriter.GetIsoBytes(BtpdfPasswort);
            if (!string.IsNullOrWhiteSpace(_passwortZumOeffnen))
            {
                passwort = DocWriter.GetIsoBytes(_passwortZumOeffnen);
            }
            
            // Die Quelldateien in das Zieldokument umschreiben
            int i = 0;
            PdfCopyFields copy = null;
            
            string sFehler = null;

            for (;
                i < _quellDateien.Length;
                i++)
            {
                string quelldatei = _quellDateien[i];
                try
                {
                    // The same open password is used for every source file.
                    PdfReader reader = new PdfReader(quelldatei, passwort);

                    // http://itext.ugent.be/library/api/com/lowagie/text/pdf/PdfReader.html
                    RandomAccessFileOrArray file = new RandomAccessFileOrArray(quelldatei);
                    // http://www.arcabit.pl/Pdf/PdfReader.html#GetJavaScript()
                    string sJavaScript;
                    try
                    {
                        sJavaScript = reader.GetJavaScript(file);
                    }
                    finally
                    {
                        // The script is read through a separate file handle, which is closed right
                        // after reading.
                        file.Close( );
                    }

                    // The target file is created while handling the first source that can be
                    // read.
                    if (copy == null)
                    {
                        copy = new PdfCopyFields(new FileStream(_zielDatei, FileMode.Create));
                        if (!string.IsNullOrWhiteSpace(_passwortZumVerschluesseln))
                        {
                            // Encryption has to be set before the first document is added.
                            copy.SetEncryption(true, _passwortZumVerschluesseln, _passwortZumVerschluesseln, 3900);
                        }
                    }
                    copy.AddDocument(reader);
                    if (!string.IsNullOrWhiteSpace(sJavaScript))
                    {
                        copy.AddJavaScript(sJavaScript);
                    }
                    
                }
                catch (Exception ex)
                {
                    // A failing source is skipped and the merge continues; only the message of the
                    // last failure is returned.
                    sFehler = string.Format(
                        "Beim Zusammenführen der Datei {0} ist folgender Fehler aufgetreten: {1}", quelldatei,
                        ex.Message);
                    Log4BT.Fehler(BT_LogBereich.Arbeitsablage,
                        "Fehler " +
                        Environment.NewLine + ex + System.Reflection.MethodBase.GetCurrentMethod().Name);

                }

            }
            if (copy != null)
            {

                // Full compression has to be set before Close writes the document.
                copy.SetFullCompression( );
                copy.Close( );
            }
            // Null means every source was merged; otherwise it holds the text of the last error.
            return sFehler;
        }


        /// <summary>
        /// Holt die beschreibbaren Formularfelder aus einem nicht gesperrten PDF
        /// </summary>
        /// <param name="_pdfdateiname">Die PDF-Datei</param>
        /// <returns></returns>
        public static Dictionary<string, string> HoleFormularfelder(string _pdfdateiname)
        {
            return HoleFormularfelder(File.ReadAllBytes(_pdfdateiname));
        }

        /// <summary>
        /// Holt die beschreibbaren Formularfelder aus einem nicht gesperrten PDF
        /// </summary>
        /// <param name="_pdfdat">Das PDF als Byte-Array</param>
        /// <returns></returns>
        public static Dictionary<string, string> HoleFormularfelder(byte[] _pdfdat)
        {
            Dictionary<string, string> dictFormularWerte = new Dictionary<string, string>();
            PdfReader pdfReader = null;
            try
            {
                pdfReader = new PdfReader(_pdfdat);

                if (pdfReader.AcroFields != null)
                {
                    foreach (KeyValuePair<string, AcroFields.Item> FieldEntry in pdfReader.AcroFields.Fields)
                    {
                        string sValue;
                        // A name value, such as the chosen state of a check box or radio button,
                        // is read directly from the first widget of the field.
                        PdfName value = FieldEntry.Value.GetValue(0).GetAsName(PdfName.V);

                        if (value != null)
                        {
                            // DecodeName drops the leading slash and resolves #xx escapes in the
                            // name.
                            sValue = PdfName.DecodeName(value.ToString());
                        }
                        else
                        {
                            sValue = pdfReader.AcroFields.GetField(FieldEntry.Key.ToString());
                        }
                        // Add throws if a key appears twice, which ends the whole read.
                        dictFormularWerte.Add(FieldEntry.Key.ToString(), sValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Closes the reader before rethrowing so the document is not held open.
                if (pdfReader != null)
                    pdfReader.Close();
                throw ex;
            }
            if (pdfReader != null)
            {
                pdfReader.Close();
            }
            return dictFormularWerte;

        }
        #endregion


        /// <summary>
        /// Ersetzt die Unterschriftsfelder des Originals in einer neuen Version durch Ankreuzfelder
        /// </summary>
        /// <param name="_original"></param>
        /// <param name="_modifiziert"></param>
        /// <param name="_sigChkNamen"> Liefert eine Übersicht der Namen, die ein Pdf-seitiges Unterschrift -Widget enthielten </param>
        public static bool PDFErfasserVersion(string _original, string _modifiziert, List<string> _sigChkNamen)
        {
            if (string.IsNullOrEmpty(_original) || string.IsNullOrEmpty(_modifiziert))
            {
                return false;
            }
            PdfReader pdfReader = null;
            PdfStamper pdfStamper = null;
            Stream st = null;

            try
            {
                // Erst das Original einlesen
                pdfReader = new PdfReader(_original);
                // Den Stream für die Zieldatei öffnen
                st = File.Open(_modifiziert, FileMode.Create);
                // Stamper zum Schreiben
                pdfStamper = new PdfStamper(pdfReader, st);

                // Fields are collected first because removing them while enumerating Fields would
                // change the collection being iterated.
                List<KeyValuePair<string, AcroFields.Item>> chkSigNeu = new List<KeyValuePair<string, AcroFields.Item>>();
                //Formularfelder sichern
                foreach (KeyValuePair<string, AcroFields.Item> formfield in pdfStamper.AcroFields.Fields)
                {
                    PdfName fn = formfield.Value.GetValue(0).GetAsName(PdfName.Ft);

                    // Only fields whose first widget has field type Sig are treated as signature
                    // fields.
                    if ((null != fn) && (fn.Equals(PdfName.Sig)))
                    {
                        chkSigNeu.Add(formfield);
                    }
                }

                foreach (KeyValuePair<string, AcroFields.Item> tmpSigItem in chkSigNeu)
                {
                    string fname = tmpSigItem.Key.ToString();

                    if (_sigChkNamen != null)
                    {
                        // Names are reported in the order the fields are found; the caller list is
                        // not cleared first.
                        _sigChkNamen.Add(fname);
                    }
 
                    // The old field has to be removed before a field with the same name can be
                    // added.
                    pdfStamper.AcroFields.RemoveField(fname); //loeschen
                    AcroFields.Item acf = tmpSigItem.Value;
                    PdfArray rectArray = acf.GetValue(0).GetAsArray(PdfName.Rect);

                    // Position and size come from the Rect of the first widget, given as lower
                    // left x, lower left y, upper right x and upper right y.
                    Rectangle r = new Rectangle(
                        ((PdfNumber) rectArray.ArrayList[0]).FloatValue,
                        ((PdfNumber) rectArray.ArrayList[1]).FloatValue,
                        ((PdfNumber) rectArray.ArrayList[2]).FloatValue,
                        ((PdfNumber) rectArray.ArrayList[3]).FloatValue);


                    RadioCheckField rc = new RadioCheckField(pdfStamper.Writer, r, fname, fname)
                                             {CheckType = RadioCheckField.TYPE_CHECK};
                    rc.BorderColor = BaseColor.LightGray;
                    rc.BackgroundColor = BaseColor.White;
                    rc.BorderStyle = PdfBorderDictionary.STYLE_BEVELED;
                    rc.TextColor = BaseColor.Blue.Darker();
                    PdfFormField ck = rc.CheckField;
                    ck.UserName = "Unterschrift vorhanden ?";

                    // The new check box goes onto the page of the first widget of the removed
                    // field.
                    pdfStamper.AddAnnotation(ck, acf.GetPage(0));
                }
            }

            catch
            {
                // A partially written target file may remain after returning false.
                return false;
    
            }
            finally
            {
                // Stamper, reader and stream are closed one after another, each in its own guard,
                // so one failing close does not stop the others.
                try
                {
                    {
                        if (pdfStamper != null)
                            pdfStamper.Close();
                    }
                }
                catch
                {
                    // wird ignoriert
                }
                try
                {
                    {
                        if (pdfReader != null)
                            pdfReader.Close();
                    }
                }
                catch
                {
                    // wird ignoriert

                }
                try
                {
                    if (st != null)
                        st.Close();
                }
                catch
                {
                    // wird ignoriert
                }
            }

            return true;
        }

        public static bool PDFErfasserVersion(string Original, string Modifiziert)
        {
            return PDFErfasserVersion(Original, Modifiziert, null);
        }

        /// <summary>
        ///  Hängt eine SYRIVO.net relevante Information an eine Liste
        /// von AntragsInfo-Infos an.
        /// </summary>
        /// <param name="_serialisierterAntragAlsByteArray">Das Byte-Array, welches das Ergebnis der BIPRO-Serialisierung darstellt.
        /// Ansonsten NULL.</param>
        /// <param name="_zielPdfDatei">Die Datei, in welche das Inhaltspaket-Paket geschrieben wird.</param>
        /// <param name="_navigationsZuordnung">Kann als optionale Navigationsmöglichkeit für das Paket bzw. dessen Inhalt
        /// aufgefasst werden.</param>
        public static void EmbeddedCalneDexDateiHinzufuegen(string _zielPdfDatei,
                                                   byte[] _serialisierterAntragAlsByteArray = null,
                                                   string _navigationsZuordnung = "")
        {
            // Nothing is embedded unless serialized data, a navigation assignment and an existing
            // target file are all present.
            if (_serialisierterAntragAlsByteArray != null &&
                !string.IsNullOrEmpty(_navigationsZuordnung) && File.Exists(_zielPdfDatei))
            {
                try
                {
                    CalneDexDateiGenerator generator = new CalneDexDateiGenerator();
                    byte[] ergebnisDaten;
                    string ergebnisSchluessel;
                    if (generator.TryGeneriereCalneDexDatei(_serialisierterAntragAlsByteArray,
                                                         string.Empty,
                                                         _navigationsZuordnung,
                                                         null,
                                                         out ergebnisDaten, out ergebnisSchluessel))
                    {
                        // Datenstruktur bereitstellen
                        BT_DateiDataTransferObjekt dateiInfo = new BT_DateiDataTransferObjekt();
                        dateiInfo.Content = ergebnisDaten;
                        dateiInfo.Dateiendung = "CalneDex";
                        dateiInfo.Beschreibung = "MUSTERVERSICHERUNG Angebotsdatei";

                        string dateiname = string.Empty;
                        // A unique fallback name is used when no file name can be taken from the
                        // target path.
                        dateiname = "Angebot_" + Guid.NewGuid();
                        if (!string.IsNullOrEmpty(Path.GetFileName(_zielPdfDatei)) &&
                            !string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(_zielPdfDatei)))
                        {
                            dateiname = Path.GetFileNameWithoutExtension(_zielPdfDatei);
                        }

                        dateiInfo.Dateiname = dateiname;
                        List<BT_DateiDataTransferObjekt> dateiInfos = new List<BT_DateiDataTransferObjekt>();
                        dateiInfos.Add(dateiInfo);
                        BT_PdfFunktionen pdf = new BT_PdfFunktionen();
                        string fehlerMeldung = string.Empty;
                        // The error text from the embedding step is neither checked nor passed on.
                        pdf.TryFuegeDateiZuPdf(_zielPdfDatei, dateiInfos, out fehlerMeldung);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged; the caller is never told that embedding failed.
                    Log4BT.Fehler(BT_LogBereich.Arbeitsablage,
                                  "Fehler " +
                                  Environment.NewLine + ex +
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                    ex = null;
                }
            }
        }
    }
}
