using System;
using System.Collections.Generic;
using System.Linq;
using RepDllNet;
using System.IO;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.AnalyseDruck;
using GalteRo;

namespace BT_AusgabeAnalyseNet
{
    /// <summary>
    /// .Net Modul zum Drucken von Analysen
    /// </summary>
    public class BT_AusgabeAnalyseNet
    {
        /// <summary>
        /// Starten des Analysedrucks
        /// </summary>
        /// <param name="_gevo">Analyse</param>
        /// <param name="_zielPdf">PDF Ausgabedatei</param>
        /// <param name="_pfadElmevex">Pfad zu den ELMEVEX Dateien</param>
        /// <param name="_pfadImages">Pfad zur Image.tbp Datei</param>
        /// <param name="_pfadPw">Lokaler Pfad für den Drucklauf</param>
        static public void StarteDruck(BT_Geschaeftsvorgang _gevo, String _zielPdf, String _pfadElmevex, String _pfadImages, String _pfadPw)
        {
            // Das übergebene GESCHÄFTSVORGANG-Objekt muss ein Objekt vom Typ BT_Analyse sein
            BT_Analyse analyse = _gevo as BT_Analyse;

            try
            {
                // Vor dem Aufruf vom Druckmodul
                // Setzen der wichtigen Initialisierungsdateien für Drucklauf (verwendet in RepDllNet)
                RepGlobNet.SetRepLocalPath(_pfadPw);
                RepGlobNet.SetRepElmevexPath(_pfadElmevex);
                RepGlobNet.SetRepImagePath(_pfadImages);   

                // Bestimmen, ob eine sss-Datei generiert werden soll (digitale Signatur)
                bool erzeugeSignaturDatei = 
                    ((_gevo.GetType() == typeof(BT_Analyse)) && (((BT_Analyse)_gevo).ElektronischeUnterschriftArt.HasValue)
                    && (((BT_Analyse)_gevo).ElektronischeUnterschriftArt.Value == BT_ST_ElektronischeUnterschriftArt.elektroErwuenscht));

                btPDFVariableNet preview = null; 

                // Auswerten des übergebenen Analyse-Objekts, Bestimmen was gedruckt werden soll
                BT_Dokumentanforderung dokumentAnforderung = analyse.Dokumentanforderung.FirstOrDefault();
                // Without a document request nothing is printed and no target file is written or
                // deleted.
                if (dokumentAnforderung == null) { return;}               
                               
                GalteRo.GalteRo_Preview t = null;

                BT_AnalyseDruck analyseDruck = new BT_AnalyseDruck(analyse);

                if (analyseDruck != null)
                {
                    List<BT_DruckInfo> liste = analyseDruck.VariantenListe;
                    // The flag value differs only in the signature bit: 33554432 when an sss file
                    // is wanted, otherwise 4194304; 1048576 and 32768 are always set.
                    t = new GalteRo.GalteRo_Preview(0, (uint)(1048576 | (erzeugeSignaturDatei ? 33554432 : 4194304) | 32768),
                                                                        liste, analyseDruck.ElmevexDateiName);

                    // Querformat für die Boilerplate im Querformat
                    if (dokumentAnforderung.DokumentID.Count > 0)
                    {
                        // Only the first DocumentID decides landscape format and the blank-page
                        // rule; further IDs are ignored here.
                        if (dokumentAnforderung.DokumentID[0] == BT_Enumerationen.SeitenID.BoilerplateQuerformat.ToString())
                        {
                            t.Set_Querformat();
                        }
                    }

                    // Bestimmen, ob ein Leerblatt am Ende des Dokuments angehängt werden soll (Duplexdruck)
                    if ((dokumentAnforderung.DokumentID.Count > 0) && ((dokumentAnforderung.DokumentID[0] == BT_Enumerationen.SeitenID.Analyse.ToString()) || (dokumentAnforderung.DokumentID[0] == BT_Enumerationen.SeitenID.AnalyseKopie.ToString())))
                    {
                        t.Set_GeradeSeitenanzahl(true);
                    }
                    else
                    {
                        t.Set_GeradeSeitenanzahl(false);
                    }
                }
                if (t != null)
                {
                    // Adds 2 to the mode flags set in the constructor before rendering; the same
                    // mode is kept for the second Go call.
                    t.Mode = t.Mode + 2u;
                    t.Go();
                    int ergebnisAnzahl = t.PDFVariable().Count;

                    // es muss nur das erste Ergebnis verwendet werden - für sss-Datei
                    preview = t.PDFVariable()[0];

                    // SonderFall: HO-Infobogen
                    if (dokumentAnforderung.ArtID.Count > 0 && dokumentAnforderung.ArtID[0] == BT_ST_DokumentartID.Risikoanalyse)
                    {
                        // durch doppelten Aufruf der Drucksoftware wird ein Stapel mit allen Anlagedokumenten als Anhang erstellt
                        // dieser Anhang wird dann in die Druckinfoliste eingebunden
                        if (dokumentAnforderung.DokumentID[0] == BT_Enumerationen.SeitenID.Analyse.ToString() || dokumentAnforderung.DokumentID[0] == BT_Enumerationen.SeitenID.AnalyseKopie.ToString())
                        {
                            if (preview != null)
                            {
                                // The first-pass PDF becomes the main document of the second pass,
                                // and the table of contents variant list is rebuilt so the
                                // attachment stack is appended to it.
                                t.Set_DokumentDatei(preview.PDFDatei);
                                analyseDruck.VariantenListeInhaltsverzeichnisBelegen();
                                List<BT_DruckInfo> liste = analyseDruck.VariantenListe;
                                t.Set_DruckInfoListe(liste);
                                // The second pass turns off the blank trailing page set for
                                // Analyse_6 and Analyse_7 in the first pass.
                                t.Set_GeradeSeitenanzahl(false);
                                t.Go();
                                // Only the first result of the second pass is moved to the target;
                                // it replaces the first-pass PDF, which was passed in as the
                                // document file.
                                preview = t.PDFVariable()[0];
                            }
                        }
                    }
                }

                // eine evtl vorhandene Zieldatei löschen
                string quellPdf = preview.PDFDatei;
                // File.Move throws if the destination exists, so an old target is removed first.
                if (File.Exists(_zielPdf))
                {
                    File.Delete(_zielPdf);
                }

                // Workaround für das Verschieben mit File.Move:
                // Die PDF wird solange geöffnet (und dann wieder geschlossen) und auf Exceptions getestet, bis die PDF geöffnet werden kann (höchstens 5 mal)
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        // Opening with FileShare.None only succeeds once no other handle holds the
                        // PDF; after five failed tries (about one second) the loop gives up and
                        // File.Move runs anyway, surfacing any lock as an exception.
                        File.Open(quellPdf, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
                        break;
                    }
                    catch { System.Threading.Thread.Sleep(200); }
                }
                // es folgt der besagte File.Move-Aufruf
                File.Move(quellPdf, _zielPdf);

                // bei digitaler Signatur wird auch die Signaturdatei verschoben
                if (erzeugeSignaturDatei)
                {
                    // die Signaturdatei hat den Namen der PDF, wobei die letzten 4 Zeichen durch ".sss" ersetzt sind
                    string quellSss = quellPdf.Remove(quellPdf.Length - 4).Insert(quellPdf.Length - 4, ".sss");
                    // The target name is built the same way as the source name, so it must also
                    // end in a four-character extension such as ".pdf"; a shorter path makes
                    // Remove throw.
                    string zielSss = _zielPdf.Remove(_zielPdf.Length - 4).Insert(_zielPdf.Length - 4, ".sss");
                    // An existing signature file at the target is removed for the same reason as
                    // the PDF; if the source sss file is missing, File.Move throws and the error
                    // is wrapped below.
                    if (File.Exists(zielSss))
                    {
                        File.Delete(zielSss);
                    }

                    File.Move(quellSss, zielSss);
                }
            }
            catch (Exception e)
            {
                String text = String.Format("Fehler im Modul BT_AusgabeAnalyseNet: {0}", e.Message + " " + e.StackTrace);
                // Every failure, including a missing analysis or an empty result list, is reported
                // as incomplete or faulty data for the PDF output area, with the original
                // exception kept as inner exception.
                throw new BT_Exception(BT_Basis.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.PDFAusgabe, text, analyse), e);
            }
        }
    }
}
