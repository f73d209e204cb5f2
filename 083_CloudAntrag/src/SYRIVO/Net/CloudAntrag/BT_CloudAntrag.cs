/*
 * Builds the cloud application PDF for a business case, stores it under its barcode and, if
 * configured, copies a duplicate to a test share. ErstellungWeitergabeCloudAntrag reduces Daten to
 * the single application request and prints it to a temporary PDF. It then writes a second PDF
 * whose signature IDs are added to Daten, embeds this object's XML from GetAntragByteArray and
 * uploads that file. Upload and test copy run only when printing returned no messages. Failures
 * there are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SYRIVO.DateiAblage.Client.Net40;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.Konfiguration;
using aejw.Network;
using CloudAntrag;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;

namespace SYRIVO.Net.CloudAntrag
{
    public class BT_CloudAntrag : BT_Basis
    {
        #region Konstruktor
        public BT_CloudAntrag(BT_Geschaeftsvorgang daten) : base(daten) { }
        #endregion

        #region Methoden

        /// <summary>
        /// Returns without doing anything if Daten is null or no request matches the application
        /// key. Otherwise it changes Daten for later callers: the request and file lists end up
        /// holding only the application.
        /// </summary>
        public void ErstellungWeitergabeCloudAntrag(string barcodeId, string tempSpeicherOrtZielPdfDateiname)
        {
            if (Daten == null) return;

            Sparten sparte = GetSparte(Daten);
            Modul modul = GetModul(Daten);
            string moduleCalneDexDateiName = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(modul);

            // Find returns null when no request matches the application key; then nothing is
            // printed.
            BT_Dokumentanforderung antrag = Daten.Dokumentanforderung.Find(_d => _d.DokumentID.Contains(BT_SeitenAuswahlInfo.Antrag().Schluessel));
            if (antrag == null) return;

            // Both lists are emptied and only the found request is re-added, so the print run sees
            // just the application.
            Daten.Dokumentanforderung.Clear();
            Daten.Datei.Clear();

            Daten.Dokumentanforderung.Add(antrag);
            this.CloudErgaenzungJN = true;

            IEnumerable<IBT_Meldung> druckmeldungen = new BT_Druckausgabesteuerung(Daten, AktuellerBenutzer)
            { Sparte       = sparte,
              Modul        = modul,
              FußzeileErstellen = true,
              BarcodeID    = barcodeId,
              CloudAntragJN = true
            }.Drucke(tempSpeicherOrtZielPdfDateiname, false, null, moduleCalneDexDateiName);

            // Example: "C:\tmp\antrag.pdf" gives base "antrag", tempPdfDateipfad "C:\tmp\antrag"
            // and final file "C:\tmp\antrag_InklUnterschriftIDs.pdf".
            string baseFilename = Path.GetFileNameWithoutExtension(tempSpeicherOrtZielPdfDateiname);
            string tempPdfDateipfad = Path.Combine(Path.GetDirectoryName(tempSpeicherOrtZielPdfDateiname), baseFilename);
            string finalePdfDateiname = tempPdfDateipfad + "_InklUnterschriftIDs.pdf";

            List<string> unterschriftIDs = new List<string>();
            // Reads the printed PDF and writes the version with signature IDs to the final name.
            // The list passed in is then checked for IDs to copy into Daten.
            PdfHelfer.PDFErfasserVersion(tempSpeicherOrtZielPdfDateiname, finalePdfDateiname, unterschriftIDs);

            if (unterschriftIDs.Count > 0)
            {
                Daten.UnterschriftenIDs.AddRange(unterschriftIDs);
            }

            // If XML export fails, GetAntragByteArray returns an empty array, and that is what
            // gets embedded.
            PdfHelfer.EmbeddedCalneDexDateiHinzufuegen(finalePdfDateiname, GetAntragByteArray(), moduleCalneDexDateiName);

            // The file is uploaded only when Drucke returned a non-null, empty message list.
            // Otherwise the method ends here and the temporary files are left as they are.
            if (druckmeldungen != null && druckmeldungen.Count() == 0)
            {
                using (FileStream fileStream = File.OpenRead(finalePdfDateiname))
                {
                    try
                    {
                        // If storing throws, the test copy is skipped and the exception is logged.
                        ServiceProxy.Ablegen(barcodeId, fileStream);

                        string tempSpeicherOrt = Path.GetDirectoryName(finalePdfDateiname);
                        string cloudAntragPdfDateiname = Path.GetFileName(finalePdfDateiname);

                        // Test-Ablage des CloudAntrags (Duplikat)
                        TestDuplikatCloudAntragAblegen(tempSpeicherOrt, cloudAntragPdfDateiname);
                    }
                    catch (Exception ex)
                    {
                        Log4BT.Fehler(BT_LogBereich.HauptAnwendung, ex, "Fehler beim Ablegen des CloudAntrags: " + ex.Message);
                    }
                    finally
                    {
                        // The stream is closed before deleting so that the file is no longer held
                        // open.
                        fileStream.Close();
                        if (File.Exists(finalePdfDateiname))
                        {
                            File.Delete(finalePdfDateiname);
                        }

                        // Rebuilds the print file's path from the base name, e.g. "C:\tmp\antrag"
                        // becomes "C:\tmp\antrag.pdf".
                        tempPdfDateipfad += ".pdf";
                        if (File.Exists(tempPdfDateipfad))
                        {
                            File.Delete(tempPdfDateipfad);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Serialises this object through XmlSchreiben into memory. Any exception is logged and an
        /// empty array is returned instead.
        /// </summary>
        private byte[] GetAntragByteArray()
        {
            byte[] result = new byte[0];

            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    this.XmlSchreiben(memoryStream);
                    result = memoryStream.ToArray();
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.HauptAnwendung, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }

            return result;
        }

        /// <summary>
        /// Looks up the "CloudAntragTestAblage" section on each access and does nothing unless
        /// TestAblageErlaubt is true. It then connects to the share without a local drive letter,
        /// using user@domain and the configured password. It copies the PDF there under the same
        /// file name and disconnects in finally, so the connection is released even when the copy
        /// fails.
        /// </summary>
        private void TestDuplikatCloudAntragAblegen(string tempSpeicherOrt, string cloudAntragPdfDateiname)
        {
            string testAblageOrt = BT_Konfiguration.GetKonfiguration<CloudAntragTestAblageKonfiguration>("CloudAntragTestAblage").TestAblageOrt;

            if (BT_Konfiguration.GetKonfiguration<CloudAntragTestAblageKonfiguration>("CloudAntragTestAblage").TestAblageErlaubt)
            {
                try
                {
                    string testAblageBenutzer = BT_Konfiguration.GetKonfiguration<CloudAntragTestAblageKonfiguration>("CloudAntragTestAblage").TestAblageBenutzer + "@" + BT_Konfiguration.GetKonfiguration<CloudAntragTestAblageKonfiguration>("CloudAntragTestAblage").TestAblageDomain;
                    string testAblagePasswort = BT_Konfiguration.GetKonfiguration<CloudAntragTestAblageKonfiguration>("CloudAntragTestAblage").TestAblagePasswort;

                    string tempPdfDateipfad = Path.Combine(tempSpeicherOrt, cloudAntragPdfDateiname);
                    string testAblageDateipfad = Path.Combine(testAblageOrt, cloudAntragPdfDateiname);

                    NetworkDrive networkDrive = new NetworkDrive();
                    networkDrive.LocalDrive = String.Empty;
                    networkDrive.ShareName = testAblageOrt;
                    networkDrive.Force = true;
                    networkDrive.MapDrive(testAblageBenutzer, testAblagePasswort);
                    try
                    {
                        // The two-argument File.Copy does not overwrite, so an existing file with
                        // that name throws. The inner catch logs that.
                        File.Copy(tempPdfDateipfad, testAblageDateipfad);
                    }
                    catch (Exception exception)
                    {
                        Log4BT.Fehler(BT_LogBereich.HauptAnwendung, exception, "Fehler beim Kopieren - Test-Duplikat CloudAntrag: " + exception.Message);
                    }
                    finally
                    {
                        networkDrive.UnMapDrive();
                    }
                }
                catch (Exception exception)
                {
                    // Catches failures from reading the settings or mapping the share, which
                    // happen before the inner try.
                    Log4BT.Fehler(BT_LogBereich.HauptAnwendung, exception, "Fehler beim Verbindungsaufbau Ablageort - Test-Duplikat CloudAntrag: " + exception.Message);
                }
            }
        }
        #endregion
    }
}
