/*
 * Produces a PDF for a BiPRO business transaction and moves it to a target path. StarteDruck sets
 * the local, template and image paths globally, builds a print object from the transaction and
 * runs a preview renderer over its variant list. It then takes the first PDF the renderer made,
 * waits until no other handle holds that file, and moves it to the target. Any failure is wrapped
 * in a BT_Exception that refers to the transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Diagnostics;

using RepDllNet;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VorsorgeDruck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Druck;
using GalteRo;

namespace BT_AusgabjalveNexNet
{
    /// <summary>
    /// Klasse für die allgemeine Ausgabe von BiPRO-Geschäftsvorfällen
    /// </summary>
    public class BT_AusgabjalveNexNet
    {
        /// <summary>
        /// Startet den Druck
        /// </summary>
        /// <param name="_gevo">Allgemeiner BiPRO-Geschäftsvorgang</param>
        /// <param name="_zielPdf">String der Vollen Pfadbezeichnung der Ziel-PDF</param>
        public static void StarteDruck(BT_Geschaeftsvorgang _gevo, String _zielPdf, String _pfadElmevex, String _pfadImages, String _pfadPw)
        {
            try
            {
                // Pfad zu ELMEVEX-Vorlagen, Images etc. setzen
                RepGlobNet.SetRepLocalPath(_pfadPw);
                RepGlobNet.SetRepElmevexPath(_pfadElmevex);
                RepGlobNet.SetRepImagePath(_pfadImages);

                btRepPrevNet repPrev = null;

                btPDFVariableNet pdfCache = null;

                BT_VorsorgeDruck druckObj = new BT_VorsorgeDruck(_gevo);

                if (druckObj != null)
                {
                    List<BT_DruckInfo> info = druckObj.VariantenListe;

                    repPrev = new GalteRo_Preview(0, 5242880, info, druckObj.ElmevexDateiName);
                }

                if (repPrev != null)
                {
                    repPrev.Mode += 2;

                    repPrev.Go();

                    int count = repPrev.PDFVariable().Count;
                    // Only the first PDF is used; if the renderer produced none, this index throws
                    // and the handler below wraps the error.
                    pdfCache = repPrev.PDFVariable()[0];
                }
                // pdfCache stays null only if no renderer was created, and then this line throws
                // into the handler.
                String pdfDatei = pdfCache.PDFDatei;

                // File.Move throws when the destination already exists, so an old target is
                // removed first.
                if (File.Exists(_zielPdf))
                    File.Delete(_zielPdf);

                const int tries = 5;
                // Tries up to 5 exclusive opens 200 ms apart, about 1 s of waiting in all; if
                // every try fails, the loop ends and the move is attempted anyway.
                for (int i = 0; i < tries; i++)
                {
                    try
                    {
                        File.Open(pdfDatei, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
                        break;
                    }
                    catch
                    {
                        Thread.Sleep(200);
                    }
                }

                File.Move(pdfDatei, _zielPdf);
            }
            catch (Exception e)
            {
                string strMeldung = string.Format("Fehler im Modul BT_AusgabjalveNexNet: {0}", e.Message + " " + e.StackTrace);
                // The message carries the stack trace, and the original exception is kept as the
                // inner exception.
                BT_Exception exc = new BT_Exception(BT_Basis.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.BiPRO, strMeldung, _gevo), e);
                throw exc;
            }
        }
    }
}
