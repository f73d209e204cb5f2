/*
 * Reads and writes file attachments in PDF documents through iTextSharp. GetAttachmentsFromPdf
 * returns the first embedded stream it finds. TryFuegeDateiZuPdf embeds a list of
 * BT_DateiDataTransferObjekt files into a PDF on disk, reading from a temporary copy.
 * TryExtrahiereDateiAusPdf looks up an embedded file by extension through the catalog's name tree.
 * Both Try methods report failure through a bool and a message instead of throwing, and each is
 * serialized by its own per-instance lock. Extraction writes progress lines to a temp log file
 * whose path the constructor sets.
 */
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace SYRIVO.Net.BL.Basis
{
    public class BT_PdfFunktionen
    {
        #region synchronisation
        /// <summary>
        /// The locks are instance fields, so two BT_PdfFunktionen objects can still run the same
        /// method at once on the same files.
        /// </summary>
        private System.Object synchronisationLockTryFuegeDateiZuPdf = new object();
        private System.Object synchronisationLockTryExtrahiereCalneDexDatei = new object();
        #endregion synchronisation

        /// <summary>
        /// Target of log(). The constructor sets it to a fixed file name in the temp directory, so
        /// every instance appends to the same file.
        /// </summary>
        string tempLogPath = string.Empty;

        public BT_PdfFunktionen()
        {
            tempLogPath = System.IO.Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "EVRADOR_LOG.TMP");
        }

        /// <summary>
        /// Walks every object number in the cross-reference table. It returns the bytes behind the
        /// first key of the first /EF dictionary found, so with several attachments, which one
        /// comes back depends on object order. Returns null when no /EF dictionary exists, and
        /// parsing errors from PdfReader reach the caller.
        /// </summary>
        public static byte[] GetAttachmentsFromPdf(byte[] _pdf)
        {
            try
            {
                PdfReader reader = new PdfReader(_pdf);
                for (int i = 0; i < reader.XrefSize; i++)
                {
                    // Objects that are not dictionaries give null from the as-cast and are
                    // skipped.
                    PdfDictionary pdfDict = (reader.GetPdfObject(i) as PdfDictionary);
                    if (pdfDict != null)
                    {
                        PdfDictionary ef = pdfDict.GetAsDict(PdfName.EF);
                        if (ef != null)
                        {
                            foreach (PdfName key in ef.Keys)
                            {
                                // GetAsIndirectObject takes the reference stored under the key,
                                // and the cast to PrStream expects the referenced object to be a
                                // stream.
                                return PdfReader.GetStreamBytes((PrStream)PdfReader.GetPdfObject(ef.GetAsIndirectObject(key)));
                            }
                        }
                    }
                }
      
            }
            catch (Exception e)
            {
                throw e;
            }
            return null;
        }

        /// <summary>
        /// Embeds each item of anhaenge into the PDF at pdfDatei, overwriting that file in place.
        /// Returns true on success, or false with meldung set to the exception message. An empty
        /// list rewrites the PDF with no new attachments.
        /// </summary>
        public bool TryFuegeDateiZuPdf(string pdfDatei, List<BT_DateiDataTransferObjekt> anhaenge, out string meldung)
        {
            meldung = string.Empty;
            List<string> loeschListe = new List<string>();
            try
            {
                lock (synchronisationLockTryFuegeDateiZuPdf)
                {
                    // These checks throw inside the outer try, so bad arguments also end as a
                    // logged false return rather than reaching the caller.
                    if (string.IsNullOrEmpty(pdfDatei))
                    { throw new System.ArgumentOutOfRangeException("pdfDatei"); }
                    if (!File.Exists(pdfDatei))
                    { throw new System.ArgumentOutOfRangeException("pdfDatei"); }
                    if (anhaenge == null)
                    { throw new System.ArgumentOutOfRangeException("anhaenge"); }


                    // The reader works on a GUID-named copy because pdfDatei is reopened below
                    // with FileMode.Create, which truncates it. The copy also serves as the backup
                    // restored on failure.
                    string tmpGenaueDatei = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "tmpPDF_" + System.Guid.NewGuid().ToString() + ".pdf");
                    File.Copy(pdfDatei, tmpGenaueDatei);
                    // Registering the copy at once lets the finally block delete it whatever
                    // happens later.
                    loeschListe.Add(tmpGenaueDatei);
                
                    PdfReader reader = new PdfReader(tmpGenaueDatei);
                    FileStream ausgabe = null;
                    try
                    {
                    if (reader != null)
                    {
                        // From here until the stamper closes, pdfDatei holds no complete PDF. The
                        // catch uses a non-null ausgabe as its sign that the original must be
                        // restored.
                        ausgabe = new FileStream(pdfDatei, FileMode.Create);
                        PdfStamper x = new PdfStamper(reader, ausgabe);
                        if (x != null)
                        {
                            foreach (var item in anhaenge)
                            {
                                // Each attachment is written to the temp directory as name plus
                                // extension. That path goes to FileEmbedded with the same name as
                                // the file's display name in the PDF, and the temp file is queued
                                // for deletion.
                                var tmpGesamtNameDatei = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, item.Dateiname + "." + item.Dateiendung);
                                loeschListe.Add(tmpGesamtNameDatei);
                                File.WriteAllBytes(tmpGesamtNameDatei, item.Content);

                                PdfFileSpecification fileSpec = PdfFileSpecification.FileEmbedded(x.Writer, tmpGesamtNameDatei, item.Dateiname + "." + item.Dateiendung, null);

                                if (string.IsNullOrEmpty(item.Beschreibung))
                                {
                                    // A missing description is replaced by a fixed default text,
                                    // written back into the caller's item.
                                    item.Beschreibung = "Ein Dateianhang der EVRIDEX Versicherungsgruppe";
                                }
                                x.Writer.AddFileAttachment(item.Beschreibung, fileSpec);
                            }
                            // Closing the stamper writes the finished PDF into ausgabe, so the
                            // attachments exist in pdfDatei only after this call.
                            x.Close();                            
                        }
                        reader.Close();
                    }
                    }
                    catch
                    {
                        // pdfDatei may already be truncated, so it is restored from the copy
                        // before the copy is deleted.
                        if (ausgabe != null)
                        {
                            // The output stream is released first, because an open handle on
                            // pdfDatei would make the overwrite below fail.
                            ausgabe.Dispose();
                        }
                        reader.Close();
                        if (ausgabe != null)
                        {
                            File.Copy(tmpGenaueDatei, pdfDatei, true);
                        }
                        // Rethrowing hands the error to the outer catch, which logs it and returns
                        // false after the restore.
                        throw;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The log entry holds the full exception text followed by the method name.
                Log4BT.Fehler(BT_LogBereich.Allgemein, "Fehler " + Environment.NewLine + ex + System.Reflection.MethodBase.GetCurrentMethod().Name); 
                meldung = ex.Message;
                return false;
            }
            finally
            {
                // Removes the working copy and every temp attachment file. Errors while deleting
                // are swallowed, so they never change the return value.
                TryFileDelete(loeschListe);
            }
        }

        /// <summary>
        /// extrahiert die Datei in das PDF - wenn das PDF ein Kennwort auf der Ebene fordert
        /// liefert diese Methode false mit #_kennwortFehlt
        /// </summary>
        /// <param name="_eingangsPDF">Das PDF</param>
        /// <param name="_gesuchteDateiEndung">die Dateiendung ohne .-Punkt</param>
        /// <param name="_kennwort">Kennwort auf dem PDF für das PDF ohne Zeichencodeänderung</param>
        /// <param name="_embeddedCalneDexDatei">enthält die Datei wenn true - wenn false: nicht enthalten</param>
        /// <param name="_meldung">Info für den Anwender wenn false</param>
        /// <param name="_kennwortFehlt">true, wenn das PDF nicht geöffnet werden kann wegen fehlendem Kennwort </param>
        /// <returns> true, wenn die Datei erfolgreich extrahiert wurde oder nicht enthalten ist. false wenn ein Fehler eintritt</returns>
        public bool TryExtrahiereDateiAusPdf(byte[] _eingangsPDF, string _gesuchteDateiEndung, string _kennwort, out byte[] _embeddedCalneDexDatei, out string _meldung, out bool _kennwortFehlt)
        {
            // All out values are set before any check, so every exit, including exceptions, leaves
            // them defined.
            _embeddedCalneDexDatei = null;
            _meldung = string.Empty;
            _kennwortFehlt = false;
            try
            {
                lock (synchronisationLockTryExtrahiereCalneDexDatei)
                {
                    // Argument errors are thrown and caught below, so the caller gets false with
                    // the exception text and stack trace in _meldung.
                    if (_eingangsPDF == null)
                    {
                        log("eingangsPDF == null");
                        throw new System.ArgumentNullException("_eingangsPDF"); 
                    }
                    if (_eingangsPDF.Length == 0) 
                    {
                        log("eingangsPDF.Length <= 0");
                        throw new System.ArgumentOutOfRangeException("_eingangsPDF"); 
                    }
                    if (string.IsNullOrEmpty(_gesuchteDateiEndung))
                    { 
                        log("gesuchteDateiEndung");
                        throw new System.ArgumentOutOfRangeException("_gesuchteDateiEndung"); 
                    }
                    PdfReader reader;
                    // A blank password opens the PDF without one. Otherwise the password is turned
                    // into bytes with Encoding.Default, so the bytes for non-ASCII characters
                    // depend on the platform's default encoding.
                    if (string.IsNullOrWhiteSpace(_kennwort))
                    {
                        reader = new PdfReader(_eingangsPDF);
                    }
                    else
                    {
                        var kennwortBytes = System.Text.Encoding.Default.GetBytes(_kennwort);
                        reader = new PdfReader(_eingangsPDF, kennwortBytes);
                    }

                    if (reader != null)
                    {
                        //I. den Wurzelknoten des PDF Dokuments ( = Def des Dokumentenkatalogt-Dictionary)
                        var catalog = reader.Catalog;
                        if (catalog != null)
                        {
                            //II. ab dem Wurzelknoten kann man sich die Namen zu den einzelnen Knoten / Files auf der Namensebene zeigen lassen
                            //die Namensebene ist beschrieben unter 3.6.3 Name Dictionary
                            var dictNamen = catalog.GetAsDict(PdfName.Names);
                            if (dictNamen != null)
                            {
                                //III. anhand der Namen können wir uns die dazugehörigen Dateien zeigen lassen
                                var dictDateien = dictNamen.GetAsDict(PdfName.Embeddedfiles);
                                if (dictDateien != null)
                                {
                                    PdfArray folder = dictDateien.GetAsArray(PdfName.Names);
                                    if (folder != null)
                                    {
                                        // The Names array alternates a name string and a file
                                        // specification, so each pass reads two entries by
                                        // incrementing i twice. For example, [(a.xml) 5 0 R
                                        // (b.pdf) 7 0 R] gives the pairs at 0–1 and 2–3.
                                        for (int i = 0; i < folder.Size; )
                                        {
                                            PdfString filename = folder.GetAsString(i++); //(Dateiname)
                                            PdfDictionary filespec = folder.GetAsDict(i++); //[ 0 R] (Spezifikation)
                                            // A missing specification or /EF entry in any pair
                                            // ends the search with false at once, even if later
                                            // pairs hold a matching file.
                                            if (filespec != null)
                                            {
                                                var pdfDict = filespec.GetAsDict(PdfName.EF);//eingebettete Datei
                                                if (pdfDict != null)
                                                {
                                                    foreach (PdfName key in pdfDict.Keys)
                                                    {
                                                        // Only the /F key is examined. The name tested for
                                                        // the extension is the /F string of the file
                                                        // specification, not the label read into filename.
                                                        if (key.Equals(PdfName.F))
                                                        {
                                                            var name = filespec.GetAsString(key).ToString();
                                                            if (!string.IsNullOrEmpty(name))
                                                            {
                                                                // Only the file name is lower-cased, so
                                                                // _gesuchteDateiEndung has to be lower case already.
                                                                // "xml" matches "Daten.XML", but "XML" never
                                                                // matches. Since no dot is required, "xml" also
                                                                // matches a name ending in "axml".
                                                                if (!name.ToLowerInvariant().EndsWith(_gesuchteDateiEndung))
                                                                    continue;
                                                                //hier ist der Extrakt
                                                                var stream = (PrStream)PdfReader.GetPdfObject(pdfDict.GetAsIndirectObject(key));
                                                                // If the reference resolves to nothing, the key is
                                                                // skipped and the search goes on.
                                                                if (stream == null)
                                                                    continue;

                                                                // The first matching attachment wins, and the method
                                                                // returns at once with true.
                                                                _embeddedCalneDexDatei = PdfReader.GetStreamBytes(stream);
                                                                _meldung = "Datei erfolgreich extrahiert.";
                                                                return true;
                                                            }
                                                            else
                                                            {
                                                                // An empty /F name ends the search with false,
                                                                // whereas a non-matching name only moves on to the
                                                                // next key.
                                                                log("Das PDF enthält keine EVRIDEX Angebotsinformationen.");
                                                                _meldung = "Das PDF enthält keine EVRIDEX Angebotsinformationen.";
                                                                return false;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    log("Das PDF enthält keine EVRIDEX Angebotsinformationen.");
                                                    _meldung = "Das PDF enthält keine EVRIDEX Angebotsinformationen.";
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                log("Das PDF enthält keine EVRIDEX Angebotsinformationen.");
                                                _meldung = "Das PDF enthält keine EVRIDEX Angebotsinformationen.";
                                                return false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        log("Das PDF enthält keine EVRIDEX Angebotsinformationen.");
                                        _meldung = "Das PDF enthält keine EVRIDEX Angebotsinformationen.";
                                        return false;
                                    }
                                }
                                else
                                {
                                    log("Das PDF enthält keine EVRIDEX Angebotsinformationen.");
                                    _meldung = "Das PDF enthält keine EVRIDEX Angebotsinformationen.";
                                    return false;
                                }
                            }
                            else
                            {
                                log("Das PDF enthält keine EVRIDEX Angebotsinformationen.");
                                _meldung = "Das PDF enthält keine EVRIDEX Angebotsinformationen.";
                                return false;
                            }
                        }
                        else
                        {
                            log("Das PDF enthält keine EVRIDEX Angebotsinformationen.");
                            _meldung = "Das PDF enthält keine EVRIDEX Angebotsinformationen.";
                            return false;
                        }
                        reader.Close();
                    }
                    log("return true");
                    // True here means the PDF has no matching attachment, and _embeddedCalneDexDatei
                    // stays null.
                    return true;
                }
            }
            catch (Exception ex)
            {
                //Wird aus einer falschen PDF nur die Streamdatei angeliefert, ist es ein falsches PDF  => PDF header signature not found.
                var MSG_BAD_PASSWORD = ex.Message.Contains("Bad user password");
                if (
                        ex.Message.Contains("PDF header signature not found") ||
                        MSG_BAD_PASSWORD
                   )
                {
                }
                else
                {
                    Log4BT.Fehler(BT_LogBereich.Allgemein, "Fehler " + Environment.NewLine + ex + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                // A password error with no password given sets _kennwortFehlt so the caller can
                // ask for one. When a password was given, it is reported as wrong and
                // _kennwortFehlt stays false.
                if (MSG_BAD_PASSWORD)
                {
                    if (string.IsNullOrWhiteSpace(_kennwort))
                    {
                        _kennwortFehlt = true;
                        _meldung = "Sie versuchen, ein verschlüsseltes PDF zu laden." + Environment.NewLine +
                               "Diese Funktionalität wird derzeit nicht unterstützt.";
                    }
                    else
                    {
                        _meldung = "Das eingegebene Kennwort ist falsch.";
                    }
                }
                else
                {
                    // Every other failure, including the argument checks above, puts the message
                    // plus the stack trace into _meldung.
                    _meldung = ex.Message + ex.StackTrace;
                }
                log(_meldung);

                return false;
            }
        }

        /// <summary>
        /// Appends one line to the shared temp log file. Any I/O error is swallowed, so logging
        /// never changes the result of the calling method.
        /// </summary>
        private void log(string message)
        {
            try
            {
                using (StreamWriter w = File.AppendText(tempLogPath))
                {
                    w.WriteLine(message);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Deletes each file in the list that exists. The try surrounds the whole loop, so the
        /// first failing delete stops it and the later files stay on disk.
        /// </summary>
        private static void TryFileDelete(List<string> _fileListe)
        {
            try
            {
                if (_fileListe != null)
                {
                    foreach (var item in _fileListe)
                    {
                        if (File.Exists(item))
                        {
                            File.Delete(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
