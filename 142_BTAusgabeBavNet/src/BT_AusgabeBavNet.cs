using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using RepDllNet;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavDruck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using GalteRo;

namespace BT_AusgabeBavNet
{
    /// <summary>
    /// .Net Modul zum Drucken der bAV-Dokumente
    /// </summary>
    public class BT_AusgabeBavNet
    {
        /// <summary>
        /// Starten des bAV-Drucks
        /// </summary>
        /// <param name="_gevo">Geschäftsvorgang der bAV (TAA oder Analyse)</param>
        /// <param name="_zielPdf">PDF Ausgabedatei</param>
        /// <param name="_pfadElmevex">Pfad zu den ELMEVEX Dateien</param>
        /// <param name="_pfadImages">Pfad zur Image.tbp Datei</param>
        /// <param name="_pfadPw">Lokaler Pfad für den Drucklauf</param>
        /// <param name="_barcode">Barcode für den Antrag</param>
        /// <param name="_cloudJn">Antrag für die Cloud</param>
        public static void StarteDruck(BT_Geschaeftsvorgang _gevo, String _zielPdf, String _pfadElmevex, String _pfadImages, String _pfadPw, string _barcode = "", bool _cloudJn = false)
        {
            try
            {
                // Pfad zu ELMEVEX-Vorlagen, Images etc. setzen (verwendet in RepDllNet)
                RepGlobNet.SetRepLocalPath(_pfadPw);
                RepGlobNet.SetRepElmevexPath(_pfadElmevex);
                RepGlobNet.SetRepImagePath(_pfadImages);

                // Bestimmen, ob eine sss-Datei generiert werden soll (digitale Signatur); only an
                // application (exact type BT_Antrag) can ask for it.
                bool erzeugeSignaturDatei =
                    (_gevo.GetType() == typeof(BT_Antrag)) && ((BT_Antrag)_gevo).ElektronischeUnterschriftArt.HasValue
                    && ((BT_Antrag)_gevo).ElektronischeUnterschriftArt.Value == BT_ST_ElektronischeUnterschriftArt.elektroErwuenscht;

                btPDFVariableNet pdf = null;
                GalteRo_Preview preview = null;

                BT_BavDruck bavDruck = new BT_BavDruck(_gevo, _barcode, _cloudJn);

                if (bavDruck != null)
                {
                    List<BT_DruckInfo> liste = bavDruck.VariantenListe;
                    // The flags differ only in the signature bit: e-Sig signing when an sss file is
                    // wanted, otherwise form fields; HARU output and the password field are always set.
                    preview = new GalteRo_Preview(0, btRepPrevNet.RP_PDF_HARU | (erzeugeSignaturDatei ? btRepPrevNet.RP_ESIG_SIGN : btRepPrevNet.RP_PDF_FORM) | btRepPrevNet.RP_HIDE_STATUS,
                                                  liste, bavDruck.ElmevexDateiName);
                }

                if (preview != null)
                {
                    // No page choice box during the run; the same mode is kept for a second Go call.
                    preview.Mode += btRepPrevNet.RP_NO_DLG;
                    preview.Go();

                    // Only the first PDF is used; an empty list throws and ends in the catch below.
                    pdf = preview.PDFVariable()[0];

                    if (_gevo.Dokumentanforderung != null
                        && _gevo.Dokumentanforderung.Count > 0
                        && _gevo.Dokumentanforderung[0].DokumentID != null
                        && _gevo.Dokumentanforderung[0].DokumentID.Count > 0)
                    {
                        // The history values and the explanations build their own table of contents:
                        // the PDF of the first run becomes the document of a second run, whose
                        // variant list holds the contents pages for it.
                        string dokumentId = _gevo.Dokumentanforderung[0].DokumentID[0];
                        if (dokumentId == BT_Enumerationen.SeitenID.Verlaufswerte.ToString())
                        {
                            preview.Set_DokumentDatei(pdf.PDFDatei);
                            bavDruck.VariantenListeInhaltsverzeichnisVerlaufswerte();
                            preview.Set_DruckInfoListe(bavDruck.VariantenListe);
                            preview.Go();
                            pdf = preview.PDFVariable()[0];
                        }
                        else if (dokumentId == BT_Enumerationen.SeitenID.ErlaeuterungenHinweise.ToString())
                        {
                            preview.Set_DokumentDatei(pdf.PDFDatei);
                            bavDruck.VariantenListeInhaltsverzeichnisErlaeuterungenUndHinweiseBelegen();
                            preview.Set_DruckInfoListe(bavDruck.VariantenListe);
                            preview.Go();
                            pdf = preview.PDFVariable()[0];
                        }
                    }
                }

                // pdf stays null when no preview was built, which throws here and reaches the catch.
                string quellPdf = pdf.PDFDatei;

                // File.Move throws if the target exists, so an earlier file at the target path is
                // removed first.
                if (File.Exists(_zielPdf))
                {
                    File.Delete(_zielPdf);
                }

                // Up to five attempts, 200 ms apart, to open the PDF exclusively, so the move below
                // does not hit a file still held by the print engine.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        File.Open(quellPdf, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
                        break;
                    }
                    catch { Thread.Sleep(200); }
                }

                File.Move(quellPdf, _zielPdf);

                // bei digitaler Signatur wird auch die Signaturdatei verschoben
                if (erzeugeSignaturDatei)
                {
                    // die Signaturdatei hat den Namen der PDF, wobei die letzten 4 Zeichen durch ".sss" ersetzt sind
                    string quellSss = quellPdf.Remove(quellPdf.Length - 4).Insert(quellPdf.Length - 4, ".sss");
                    string zielSss = _zielPdf.Remove(_zielPdf.Length - 4).Insert(_zielPdf.Length - 4, ".sss");
                    if (File.Exists(zielSss))
                    {
                        File.Delete(zielSss);
                    }
                    File.Move(quellSss, zielSss);
                }
            }
            catch (Exception e)
            {
                String text = String.Format("Fehler im Modul BT_AusgabeBavNet: {0}", e.Message + " " + e.StackTrace);
                // Every failure is reported as incomplete or faulty data for the PDF output area,
                // with the original exception kept as inner exception.
                throw new BT_Exception(BT_Basis.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.PDFAusgabe, text, _gevo), e);
            }
        }
    }
}
