using System;
using System.Collections.Generic;
using System.IO;
using iTextSharp.text.pdf;

namespace RepDllNet
{
    public partial class btRepPrevNet
    {
        /// <summary>
        /// Modusbits der Seitenelemente (PageItemNet.Mode) für die Ausgabe.
        /// </summary>
        public static class g_rep_preview_options
        {
            /// <summary>Element ist zur Ausgabe gewählt (btPageChoiceNet.PI_MOD_SEL)</summary>
            public const uint PRVM_PreviewAllow = btPageChoiceNet.PI_MOD_SEL;
        }

        /// <summary>
        /// Fügt die PDF-Dateien aus pdfvars in ihrer Reihenfolge zu einer Datei outfile zusammen;
        /// Formularfelder der einzelnen Dateien bleiben erhalten. Die Quelldateien werden mit
        /// passwort geöffnet, ohne Angabe mit dem Kennwort der Report-PDFs.
        /// Liefert 1 bei Erfolg, 0 wenn nichts zusammengefügt werden konnte (outfile wird dann
        /// nicht zurückgelassen).
        /// </summary>
        protected int pdfmerge(string outfile, string passwort)
        {
            if (string.IsNullOrEmpty(outfile) || pdfvars == null || pdfvars.Count == 0)
                return 0;

            byte[] pw = iTextSharp.text.DocWriter.GetIsoBytes(passwort ?? pwd);
            List<PdfReader> readers = new List<PdfReader>();
            FileStream fs = null;
            PdfCopyFields copy = null;
            try
            {
                fs = new FileStream(outfile, FileMode.Create, FileAccess.Write);
                copy = new PdfCopyFields(fs);
                foreach (btPDFVariableNet v in pdfvars)
                {
                    PdfReader reader = new PdfReader(v.PDFDatei, pw);
                    readers.Add(reader);
                    copy.AddDocument(reader);
                }
                copy.Close();
                copy = null;
                fs.Close();     // PdfCopyFields.Close schließt den Ausgabestrom nicht
                fs = null;
                return 1;
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (File.Exists(outfile))
                {
                    try { File.Delete(outfile); } catch (IOException) { }
                }
                return 0;
            }
            finally
            {
                foreach (PdfReader r in readers)
                    r.Close();
            }
        }
    }
}
