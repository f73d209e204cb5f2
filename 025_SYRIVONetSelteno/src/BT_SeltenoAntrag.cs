/*
 * Runs the electronic signing of an application PDF through the Selteno web service and then
 * passes the signed document on. UnterschreibeAntrag prints the PDF for the current Sparte, opens
 * a Selteno session, uploads the file and returns a viewer URL. It stores the user, session id and
 * document id in Daten so that later calls can find the same signing process. The
 * StarteDokumentDownload overloads query the status, download the signed PDF and, when online,
 * mail an encrypted copy to the Vermittler. They then hand the PDF to SendeAntragAnZentator or,
 * for Analyse in offline mode, copy it to the user's documents folder. VorgangFortsetzen moves an
 * unfinished process into a new session, and every request builds a fresh WebClient with a Basic
 * header and a base address whose port may come from the registry when offline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Net.Mail;
using iTextSharp.text.pdf;
using System.Net.Mime;
using System.Security;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AnalyseOF.Versicherungscheck;
using aejw.Network;
using System.Collections;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Runtime.InteropServices;
using SYRIVO.Net.BL.KrankenOF.Rechner.Brillenversicherung;
using Microsoft.Win32;

namespace SYRIVO.Net.Selteno
{
    /// <summary>
    /// Diese Klasse regelt die gesamten für Selteno relevanten Daten und Methoden.
    /// </summary>
    public class BT_SeltenoAntrag :BT_Basis
    {
        /// <summary>
        /// Stellt alle Status einer unterschriebenen Antragsrückübertragung dar.
        /// Wird benötigt zur Ermittlung, ob die unterschriebenen Antragsdaten weitergeschickt werden können.
        /// </summary>
        public enum AntragsStatus
        {
            /// <summary>
            /// By C# numbering, the following members are 1, 2 and 3 in order. The int overload of
            /// StarteDokumentDownload returns these numbers directly, so reordering members changes
            /// what callers receive.
            /// </summary>
            nichts_unterschrieben = 0,
            alles_unterschrieben,
            teilunterschrieben,
            Fehler
        }

        /// <summary>
        /// Sparten, in denen die Selteno-Beantragung erlaubt sind.
        /// </summary>
        private Sparten sparte;

        /// <summary>
        /// Der Name des zu unterschreibenden Pdf-Dokuments in Selteno.
        /// </summary>
        private string zielPdfName = string.Empty;

        /// <summary>
        /// Flag, ob ein Abschicken von zentator-Daten erlaubt ist
        /// </summary>
        private bool zentatorErlaubt = true;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="daten">Daten des aktuellen Geschäftsvorgangs.</param>
        public BT_SeltenoAntrag(DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
            : base(daten)
        {
            // The Sparte decides which print source supplies the PDF name; for any Sparte not
            // listed below, zielPdfName stays empty and zentatorErlaubt stays true.
            this.sparte = SYRIVO.Net.BL.Basis.BT_Basis.GetSparte(this.Daten);

            switch (this.sparte)
            {
                case Sparten.LV:
                    BT_LebenOF pdfSrcLeben = new BT_LebenOF(this.Daten);
                    this.zielPdfName = pdfSrcLeben.ZielPdfDateiname;
                    break;

                case Sparten.BAV:
                    BT_BavOF pdfSrcBav = new BT_BavOF(this.Daten);
                    this.zielPdfName = pdfSrcBav.ZielPdfDateiname;
                    break;
                case Sparten.KV:
                    // KV builds its print source from this.TAA rather than this.Daten, and
                    // UnterschreibeAntrag does the same for both KV print sources.
                    BT_KrankenOF pdfSrcKV = new BT_KrankenOF(this.TAA);
                    this.zielPdfName = pdfSrcKV.ZielPdfDateiname;
                    break;
                case SYRIVO.Net.Global.Version.Sparten.Analyse:
                    // Within Analyse, the module name chooses between the Versicherungscheck print
                    // source and the general analysis print source. UnterschreibeAntrag repeats
                    // the same test, so the file name and the printed file come from the same kind
                    // of source.
                    if (this.Daten.Modulname == Global.Version.Modul.Versicherungscheck.ToString())
                    {
                        BT_VersicherungscheckOF pdfSrcSach = new BT_VersicherungscheckOF(this.Daten);
                        this.zielPdfName = pdfSrcSach.ZielPdfDateiname;
                    }
                    else
                    {
                        BT_AnalyseOF pdfSrcSach = new BT_AnalyseOF(this.Daten);
                        this.zielPdfName = pdfSrcSach.ZielPdfDateiname;
                       
                    }
                    // Sach applications are never forwarded to ZentaTor; after signing, they are
                    // only stored in the user's documents folder when working offline.
                    this.zentatorErlaubt = false;
                    break;
            }
        }

        /// <summary>
        /// Stellt den Antrag zum Unterschreiben bereit.
        /// </summary>
        /// <param name="user">Das Benutzerkonto des AD-Benutzers, für das der Antrag zum unterschreiben freigegeben ist.</param>
        /// <param name="callbackUrl">Die Adresse von der aus der POST an den PaDa aufgerufen wird, sobald der Vorgang abgeschlossen ist.</param>
        /// <param name="errorMessage">Potentielle Fehlermeldung.</param>
        public string UnterschreibeAntrag(string user, string callbackUrl, out string errorMessage)
        {
            // The PDF is printed to this temp directory under zielPdfName and read back from
            // there. It is deleted only after a successful upload.
            string pdfDownloadDir = DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR;

            // MessageQueue Anlegen (muss im Selteno ein Endpunkt für die Benutzerkonfiguration existieren).
            string seltenoSessionId = this.ErzeugeSeltenoSession(user, false, callbackUrl, out errorMessage);

            // ErzeugeSeltenoSession returns null when the request throws and an empty string when
            // the response holds no data. Both cases stop here, with the service message appended
            // after the user-facing text.
            if (string.IsNullOrWhiteSpace(seltenoSessionId))
            {
                errorMessage = "Fehler: Der Unterschriftenprozess konnte nicht initiiert werden. Bitte versuchen Sie es später erneut." + Environment.NewLine + errorMessage;
                return null;
            }

            // The Selteno identifiers are written to Daten before printing, so they stay set even
            // if printing or upload fails later. The download and continuation methods read them
            // back from Daten.
            this.Daten.SeltenoUser = user;
            this.Daten.SeltenoSessionId = seltenoSessionId;
            this.Daten.SeltenoDocId = this.zielPdfName;

            // Antrag drucken.
            string pfad = System.IO.Path.Combine(pdfDownloadDir, this.zielPdfName);

            // Stays null for a Sparte not handled below. A null list is treated like an empty one,
            // so the method goes on to read the PDF file.
            IEnumerable<BT_ErfassungsfeldInfo> fehlerList = null;

            if (this.sparte == Sparten.LV || this.sparte == Sparten.BAV)
            {
                // Der eigentliche Pdf-Druck.
                BT_LebenOF BT_LebenOF = new BT_LebenOF(this.Daten);

                if (this.Daten.Modulname != null)
                {
                    // Only the LV_KompassArbeitskraft module sets IstBUkompass before printing.
                    // With a null module name, the flag keeps its default.
                    if (this.Daten.Modulname == SYRIVO.Net.Global.Version.Modul.LV_KompassArbeitskraft.ToString())
                    {
                        BT_LebenOF.IstBUkompass = true;
                    }
                }

                // BAV applications are also printed through BT_LebenOF here, while the constructor
                // took the file name from BT_BavOF.
                fehlerList = BT_LebenOF.ErzeugeZentatorFuerIS2Druckausgabe(pfad);
            }
            else if (this.sparte == Sparten.Analyse)
            {
                if (this.Daten.Modulname == Global.Version.Modul.Versicherungscheck.ToString())
                {
                    BT_VersicherungscheckOF pdfSrcSach = new BT_VersicherungscheckOF(this.Daten);
                    fehlerList = pdfSrcSach.ErzeugeZentatorFuerIS2Druckausgabe(pfad);
                }
                else
                {
                    BT_AnalyseOF pdfSrcSach = new BT_AnalyseOF(this.Daten);
                    fehlerList = pdfSrcSach.ErzeugeZentatorFuerIS2Druckausgabe(pfad);
                }
            }
            else if (this.sparte == Sparten.KV)
            {
                // Brillenversicherung has its own print source within KV. The constructor took
                // zielPdfName from BT_KrankenOF in both cases.
                if (this.Daten.Modulname == Global.Version.Modul.KV_BrillenversicherungOF.ToString())
                {
                    BT_BrillenversicherungOF pdfSrcKV = new BT_BrillenversicherungOF(this.TAA);
                    fehlerList = pdfSrcKV.ErzeugeZentatorFuerIS2Druckausgabe(pfad);
                }
                else
                {
                    BT_KrankenOF pdfSrcKV = new BT_KrankenOF(this.TAA);
                    fehlerList = pdfSrcKV.ErzeugeZentatorFuerIS2Druckausgabe(pfad);
                }
            }

            // (Fehler-)Meldung?
            if (fehlerList != null && fehlerList.Count() > 0)
            {
                // Each field message is appended on its own line after any text left by
                // ErzeugeSeltenoSession. The empty return tells the caller that no viewer URL
                // exists, and the session created above is not used any further.
                foreach (var fehler in fehlerList)
                {
                    errorMessage += fehler.AnzeigeText + Environment.NewLine;
                }
                return string.Empty;
            }

            // War das Erzeugen des Antrags erfolgreich?
            byte[] pdfData = this.ErzeugePdfByteArray(pfad, out errorMessage);

            // ErzeugePdfByteArray returns an empty array when reading fails, so a length of 0
            // covers both a missing file and an empty one.
            if (pdfData.Length > 0)
            {   
                // Upload.
                int? success = this.UploadSeltenoDokument(seltenoSessionId, pdfData, out errorMessage);

                // Only a decoded Error of 0 counts as success. Null means the request threw or its
                // response could not be read.
                if (success.HasValue && success == 0)
                {
                    // The local print is removed only once Selteno holds the uploaded copy. On any
                    // failure, the file remains in the temp directory.
                    File.Delete(pfad);

                    // Im neuen Fenster anzeigen
                    var baseAddressPdfDownload = GetBaseAddress();
                    // With relative address R and session id S, the URL is
                    // R/pdfviewer?editoronly=true&sessionid=S resolved against the base address.
                    // By Uri rules, an R that starts with a slash replaces any path on the base.
                    Uri url = new Uri(baseAddressPdfDownload, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/pdfviewer" + "?editoronly=true&sessionid=" + seltenoSessionId);
                    return url.ToString();
                }
                else
                {
                    // Replaces any message set by UploadSeltenoDokument with a fixed user-facing
                    // text.
                    errorMessage = "Fehler: Der Upload des zu unterschreibenden Dokuments ist fehlgeschlagen. Bitte versuchen Sie es später erneut.";

                    if (!success.HasValue || success != 0)
                    {
                        string detailMessage = "Fehler in UnterschreibeAntrag(): Dokumenten-Upload ist fehlgeschlagen.";
                        if (success.HasValue)
                        {
                            detailMessage += " (uploadErrorCode=" + success + ")";
                        }
                    }

                    return string.Empty;
                }
            }
            else
            {
                // Reached when reading the printed file failed or produced no bytes. Any message
                // from ErzeugePdfByteArray is replaced.
                errorMessage = "Fehler bei der Antragsbereitstellung für den Unterschriftenprozess.";

                return string.Empty;
            }
        }

        /// <summary>
        /// Stellt den unterschriebenen Antrag für das Polizzieren bereit.
        /// </summary>
        /// <returns>Meldung zum Ergebnis des Dokumenten-Downloads</returns>
        public string StarteDokumentDownload(out string errorMessage, out bool antragStatus)
        {
            // The bool overload reports true only when the signed application was passed to
            // SendeAntragAnZentator.
            return this.DownloadAntragsdokumentVonSelteno(out errorMessage, out antragStatus);
        }

        /// <summary>
        /// Reports the outcome as AntragsStatus instead of bool. This path also requires
        /// SeltenoUser, SeltenoSessionId and SeltenoDocId to be non-empty before any request is
        /// sent.
        /// </summary>
        public string StarteDokumentDownload(out string errorMessage, out AntragsStatus antragStatus)
        {
            return this.DownloadAntragsdokumentVonSelteno(out errorMessage, out antragStatus);
        }

        /// <summary>
        /// Passes on the enum's numeric value. For example, teilunterschrieben becomes 2 and Fehler
        /// becomes 3. The initial Fehler is always overwritten by the out call.
        /// </summary>
        public string StarteDokumentDownload(out string errorMessage, out int antragStatus)
        {
            AntragsStatus status = AntragsStatus.Fehler;
            string ret = this.DownloadAntragsdokumentVonSelteno(out errorMessage, out status);
            antragStatus = (Int32)status;
            return ret;
        }

        /// <summary>
        /// Ermittelt, ob Selteno offline arbeitet.
        /// </summary>
        /// <returns>true, wenn Selteno offline arbeitet</returns>
        private static bool IsSeltenoOffline()
        {
            // SeltenoOffline controls three things: whether GetBaseAddress looks up a registry
            // port, whether a copy is mailed to the Vermittler, and where signed applications are
            // stored.
            return BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoOffline;
        }

        /// <summary>
        /// Bestimmt die Basisadresse von Selteno
        /// </summary>
        private static Uri GetBaseAddress()
        {
            // Online, the configured base address is used unchanged. Offline, only its port can
            // change.
            Uri baseAddress = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoBaseAdresse;

            if (IsSeltenoOffline())
            {
                var port = GetOfflinePort();

                // -1 means the registry key or value is missing, so the configured port is kept.
                if (port != -1)
                {
                    // For example, a base address configured on port 8080 with the registry value
                    // 9000 is rewritten to port 9000.
                    baseAddress = UriExtensions.SetPort(baseAddress, port);
                }
            }

            return baseAddress;
        }

        /// <summary>
        /// Ermittelt, die Port-Nummer, mit der selteNo Offline arbeitet. 
        /// Diese kann sich im Registry geändert haben.
        /// </summary>
        private static int GetOfflinePort()
        {
            int port = -1;
            // OpenSubKey opens the key read-only and returns null when the key does not exist,
            // which yields -1.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(GetLocalMachineOfflinePathSeltenoOffline());

            if (registryKey == null)
            {
                return port;
            }

            // GetValue returns null when the value name is absent, which also yields -1.
            object webappPort = registryKey.GetValue("WebapplicationPort");

            if (webappPort == null)
            {
                return port;
            }

            // GetBaseAddress keeps the configured port only if the converted value is -1. Any
            // other result is applied as the port.
            return BT_SeltenoHelper.ConvertObjToInt(webappPort);
        }

        /// <summary>
        /// Ermittelt den Pfad abhängig vom Betriebssystem.
        /// </summary>
        private static string GetLocalMachineOfflinePathSeltenoOffline()
        {
            // On a 64-bit Windows, registry entries written by 32-bit programs are kept under the
            // WOW6432Node branch, so the lookup path must include it. A 32-bit system has no such
            // branch.
            if (Environment.Is64BitOperatingSystem)
            {
                return @"Software\WOW6432Node\iS2\selteNoOffline";
            }
            else
            {
                return @"Software\iS2\selteNoOffline";
            }
        }

        /// <summary>
        /// Setzt die Selteno-Session und erzeugt für den aktuellen Benutzer einen Vorgang.
        /// </summary>
        /// <param name="user">Benutzer-Id für den Selteno-Vorgang</param>
        /// <param name="errorMessage">Fehlermeldung</param>
        /// <returns>Die Session-Id vom Selteno-Vorgang</returns>
        private string ErzeugeSeltenoSession(string user, bool vorgangFortsetzen, string callbackUrlOf, out string errorMessage)
        {
            // The request describes one document whose id and display name are both zielPdfName.
            // It must be read and signed, form editing is off, and both callback URLs receive the
            // same value. VorgangFortsetzen changes zielPdfName before calling, so the new session
            // expects the prefixed name.
            string pData = JsonConvert.SerializeObject(
                new BT_SeltenoJsonRequestData() { displayname = "Antrag unterschreiben", foruser = user, documents = new List<BT_SeltenoJsonRequestDocumentsData>() { new BT_SeltenoJsonRequestDocumentsData() { id = this.zielPdfName, displayname = this.zielPdfName, mustberead = true, mustbesigned = true, allowFormEditing = false } }, callbackURL = callbackUrlOf, callbackURLForAbschliessen = callbackUrlOf });

            WebClient wc = new WebClient();

            string authInfo = GetRequestHeaderAuthentifizierung();
            // Each request uses a new WebClient, so the Basic credentials from configuration are
            // set again every time.
            wc.Headers.Set(HttpRequestHeader.Authorization, authInfo);
            wc.Headers.Add(HttpRequestHeader.ContentType, "application/json; charset=utf-8");

            string content;
            errorMessage = string.Empty;

            try
            {
                var baseAddressAntragHandling = GetBaseAddress();
                Uri url = new Uri(baseAddressAntragHandling, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/configure/session");
                // UploadString sends pData as the body of a POST and returns the response body as
                // text. A non-success HTTP status raises a WebException, which the catch below
                // handles.
                content = wc.UploadString(url, "POST", pData);
            }
            catch (Exception ex)
            {
                var massage = BT_SeltenoHelper.GetWebExceptionAsString(ex);
                // Only the converted message reaches the caller. A null return marks a failed
                // request, while an empty string marks a response without data.
                errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(ex);
                return null;
            }

            // The text is turned back into UTF-8 bytes because GetResponseData reads from a byte
            // stream.
            byte[] byteArray = Encoding.UTF8.GetBytes(content);
            var data = this.GetResponseData(byteArray);

            if (data != null)
            {
                // This session id identifies the signing process in every later upload, status,
                // download and load request.
                return data.SessionId;                
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Überträgt das PDF-Dokument in die Selteno-Area.
        /// </summary>
        /// <param name="sessionId">Die aktive Session-Id</param>
        /// <param name="pdfData">Die zu übermittelnden Daten</param>
        /// <param name="errorMessage">Fehlermeldung</param>
        /// <returns>0 = erfolgreich, alles übertragen</returns>
        private int? UploadSeltenoDokument(string sessionId, byte[] pdfData, out string errorMessage)
        {
            WebClient wc = new WebClient();
            string authInfo = GetRequestHeaderAuthentifizierung();
            wc.Headers.Set(HttpRequestHeader.Authorization, authInfo);
            wc.Headers.Set(HttpRequestHeader.ContentType, "application/octet-stream");

            // The query string carries the session, the document id (reused as the file name) and
            // the byte count. For example, a 52000-byte PDF sends filesize=52000. The body is the
            // raw PDF, sent as octet-stream.
            wc.QueryString.Add("sessionid", sessionId);
            wc.QueryString.Add("docid", this.zielPdfName);
            wc.QueryString.Add("filename", this.zielPdfName);
            wc.QueryString.Add("filesize", pdfData.Length.ToString());

            var baseAddressAntragHandling = GetBaseAddress();
            Uri url = new Uri(baseAddressAntragHandling, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/configure/uploaddocument");
            errorMessage = string.Empty;
            try
            {

                // UploadData returns the raw response bytes, which are decoded directly without a
                // text round trip.
                byte[] responseArray = wc.UploadData(url, "POST", pdfData);
                var data = this.GetResponseData(responseArray);
                // Passes the service's Error value through, where 0 means success. If the response
                // decodes to null, reading Error throws and the catch returns null.
                return data.Error;
            }
            catch (Exception e)
            {
                var massage = BT_SeltenoHelper.GetWebExceptionAsString(e);
                // Callers treat null and any non-zero value alike as a failed upload.
                errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(e);
                return null;
            }
        }

        /// <summary>
        /// Ermittelt das vom Vermittler unterschriebene Dokument.
        /// </summary>
        /// <param name="errorMessage">Potentielle Fehlermeldung.</param>
        /// <returns>Meldung zum Ergebnis des Dokumenten-Downloads.</returns>
        private string DownloadAntragsdokumentVonSelteno(out string errorMessage, out bool antragStatus)
        {
            // This overload only checks that Daten exists. Empty session or document ids still go
            // on to the status request.
            antragStatus = false;
            if (this.Daten == null)
            {
                errorMessage = "Daten nicht belegt";
                return "Daten für Vorgang unvollständig";
            }

            string seltenoVorgangSessionId = this.Daten.SeltenoSessionId;
            string seltenoDokumentId = this.Daten.SeltenoDocId;

            string ret = string.Empty;

            // Prüfen, ob alles unterschrieben ist
            var data = this.GetSeltenoVorgangStatus(seltenoVorgangSessionId, out errorMessage);

            // SucessfullyCompleted from the status response decides everything. A missing status
            // or incomplete signing leads to the message branches at the end.
            if (data != null && data.SucessfullyCompleted)
            {
                WebClient wc = new WebClient();
                string authInfo = GetRequestHeaderAuthentifizierung();
                wc.Headers.Set(HttpRequestHeader.Authorization, authInfo);

                // The document is fetched with the ids that UnterschreibeAntrag or
                // VorgangFortsetzen stored in Daten.
                wc.QueryString.Add("sessionid", seltenoVorgangSessionId);
                wc.QueryString.Add("docid", seltenoDokumentId);

                try
                {
                    // Herunterladen des Dokuments
                    string pdfPath = System.IO.Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, seltenoDokumentId);
                    // A GUID file name gives the encrypted copy its own path, separate from the
                    // downloaded PDF in the same directory.
                    string pdfDecryptedPath = System.IO.Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, Guid.NewGuid() + ".pdf");
                    var baseAddressAntragHandling = GetBaseAddress();
                    Uri url = new Uri(baseAddressAntragHandling, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/get/document");
                    // DownloadFile writes the signed PDF under its document id in the temp
                    // directory and replaces any file of that name.
                    wc.DownloadFile(url, pdfPath);

                    // Mail an Verktrieb (unkodiert) senden
                    if (!IsSeltenoOffline())
                    {
                        // The copy for the Vermittler is only mailed online. Its errorMessage is
                        // overwritten if SendeAntragAnZentator runs afterwards.
                        this.SendeAntragskopieAnVermittler(pdfPath, pdfDecryptedPath, out errorMessage);
                    }

                    // ZentaTor senden bzw. Antrag lokal ablegen
                    var successMsg = "Alle " + data.NumberOfMandatorySignatures + " Unterschriftenfelder wurden unterzeichnet."; 
                    if (this.zentatorErlaubt)
                    {
                        // Online, only applications with Test explicitly false are forwarded, and
                        // Test null or true ends in the test message. Offline, Test is not
                        // checked.
                        if (IsSeltenoOffline() || (this.Daten.Test != null && this.Daten.Test == false))
                        {
                            if (IsSeltenoOffline())
                            {
                                ret = successMsg + " Der Antrag wurde zur späteren Übermittlung per Antragsversand abgespeichert.";
                            }
                            else
                            {
                                ret = successMsg + " Der Antrag wurde zur elektronischen Verarbeitung weitergeleitet.";
                            }
                            // SendeAntragAnZentator deletes pdfPath in its finally block, so the
                            // cleanup below finds no file after this branch.
                            this.SendeAntragAnZentator(pdfPath, out errorMessage);
                            antragStatus = true;
                        }
                        else
                        {
                            ret = successMsg + " Meldung aus Verarbeitung! Der Testantrag wird nicht weiter verarbeitet.";
                        }
                    }
                    else
                    {
                        // Online with zentatorErlaubt false, nothing is stored and ret stays
                        // empty. The mail to the Vermittler is then the only output.
                        if (IsSeltenoOffline()) 
                        {
                            // GetFolderPath returns an empty string when the folder is not
                            // available, and the next check covers that case.
                            string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            if (String.IsNullOrEmpty(myDocuments) || (!Directory.Exists(myDocuments)))
                            {
                                antragStatus = false;
                                ret = "Ordner Dokumente des Benutzers nicht verfügbar.";
                            }
                            else
                            {
                                string targetFile = System.IO.Path.Combine(myDocuments, seltenoDokumentId);
                                // File.Copy without overwrite throws if the documents folder
                                // already holds a file of that name. The catch then sets
                                // errorMessage, ret stays empty and the cleanup below is skipped.
                                File.Copy(pdfPath, targetFile);
                                ret = successMsg + " Das unterschriebene Dokument wurde unter " + targetFile + " abgelegt.";
                            }
                        }
                    }
                    // Dokument abräumen
                    if (File.Exists(pdfPath))
                    {
                        // Removes the downloaded PDF when no earlier step has deleted it.
                        File.Delete(pdfPath);
                    }

                }
                catch (Exception ex)
                {
                    var massage = BT_SeltenoHelper.GetWebExceptionAsString(ex);
                    // Failures in the download, mail, forwarding or copy steps all end here. ret
                    // and antragStatus keep the values they had before the exception.
                    errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(ex);
                }
            }
            else
            {

                if (data == null)
                {
                    ret = "Kein Status zum Unterschriftenvorgang von Selteno verfügbar.";
                }
                else
                {
                    // NumberOfMandatorySignatures counts the signed mandatory fields. For example,
                    // 1 of 3 signed produces "Es wurden nur 1 von 3 Unterschriftenfelder
                    // unterzeichnet."
                    if (data.NumberOfMandatorySignatures == 0)
                    {
                        ret = "Es wurden keine Unterschriftenfelder unterzeichnet.";
                    }
                    else
                    {
                        ret = "Es wurden nur " + data.NumberOfMandatorySignatures + " von " + data.NumberOfMandatorySignatureFields + " Unterschriftenfelder unterzeichnet.";
                    }                    
                }
            }
            return ret;
        }

        /// <summary>
        /// Ermittelt das vom Vermittler unterschriebene Dokument.
        /// </summary>
        /// <param name="errorMessage">Potentielle Fehlermeldung.</param>
        /// <returns>Meldung zum Ergebnis des Dokumenten-Downloads.</returns>
        private string DownloadAntragsdokumentVonSelteno(out string errorMessage, out AntragsStatus antragStatus)
        {
            // Fehler is also the result for missing Selteno data, a missing status, a fully signed
            // test application and an exception.
            antragStatus = AntragsStatus.Fehler;
            // Unlike the bool overload, all three Selteno values saved by UnterschreibeAntrag must
            // be non-empty before any request is made.
            if (this.Daten == null 
                || string.IsNullOrEmpty(this.Daten.SeltenoUser)
                || string.IsNullOrEmpty(this.Daten.SeltenoSessionId)
                || string.IsNullOrEmpty(this.Daten.SeltenoDocId))    
            {
                errorMessage = "Daten nicht belegt";
                return "Daten für Vorgang unvollständig";
            }

            string seltenoVorgangSessionId = this.Daten.SeltenoSessionId;
            string seltenoDokumentId = this.Daten.SeltenoDocId;

            string ret = string.Empty;

            // Prüfen, ob alles unterschrieben ist
            var data = this.GetSeltenoVorgangStatus(seltenoVorgangSessionId, out errorMessage);

            // Same flow as the bool overload: status check, download, mail when online, then
            // forwarding or a local copy.
            if (data != null && data.SucessfullyCompleted)
            {
                WebClient wc = new WebClient();
                string authInfo = GetRequestHeaderAuthentifizierung();
                wc.Headers.Set(HttpRequestHeader.Authorization, authInfo);

                wc.QueryString.Add("sessionid", seltenoVorgangSessionId);
                wc.QueryString.Add("docid", seltenoDokumentId);

                try
                {
                    // Herunterladen des Dokuments
                    string pdfPath = System.IO.Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, seltenoDokumentId);
                    string pdfDecryptedPath = System.IO.Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, Guid.NewGuid() + ".pdf");
                    var baseAddressAntragHandling = GetBaseAddress();
                    Uri url = new Uri(baseAddressAntragHandling, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/get/document");
                    wc.DownloadFile(url, pdfPath);

                    // Mail an Verktrieb (unkodiert) senden
                    if (!IsSeltenoOffline())
                    {
                        this.SendeAntragskopieAnVermittler(pdfPath, pdfDecryptedPath, out errorMessage);
                    }

                    // ZentaTor senden bzw. Antrag lokal ablegen
                    var successMsg = "Alle " + data.NumberOfMandatorySignatures + " Unterschriftenfelder wurden unterzeichnet.";
                    if (this.zentatorErlaubt)
                    {
                        // Same forwarding rule as the bool overload: always when offline, and
                        // online only when Test is explicitly false.
                        if (IsSeltenoOffline() || (this.Daten.Test != null && this.Daten.Test == false))
                        {
                            if (IsSeltenoOffline())
                            {
                                ret = successMsg + " Der Antrag wurde zur späteren Übermittlung per Antragsversand abgespeichert.";
                            }
                            else
                            {
                                ret = successMsg + " Der Antrag wurde zur elektronischen Verarbeitung weitergeleitet.";
                            }
                            this.SendeAntragAnZentator(pdfPath, out errorMessage);
                            // alles_unterschrieben is also set when SendeAntragAnZentator reports
                            // an error in errorMessage.
                            antragStatus = AntragsStatus.alles_unterschrieben;
                        }
                        else
                        {
                            ret = successMsg + " Meldung aus Verarbeitung! Der Testantrag wird nicht weiter verarbeitet.";
                            // A fully signed test application is reported as Fehler, not as
                            // alles_unterschrieben.
                            antragStatus = AntragsStatus.Fehler;
                        }
                    }
                    else
                    {
                        if (IsSeltenoOffline()) 
                        {
                            string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            if (String.IsNullOrEmpty(myDocuments) || (!Directory.Exists(myDocuments)))
                            {
                                antragStatus = AntragsStatus.Fehler;
                                ret = "Ordner Dokumente des Benutzers nicht verfügbar.";
                            }
                            else
                            {
                                string targetFile = System.IO.Path.Combine(myDocuments, seltenoDokumentId);
                                File.Copy(pdfPath, targetFile);
                                // antragStatus stays Fehler after a successful local copy, because
                                // it is only set in the ZentaTor branch.
                                ret = successMsg + " Das unterschriebene Dokument wurde unter " + targetFile + " abgelegt.";
                            }
                        }
                    }
                    // Dokument abräumen
                    if (File.Exists(pdfPath))
                    {
                        File.Delete(pdfPath);
                    }

                }
                catch (Exception ex)
                {
                    var massage = BT_SeltenoHelper.GetWebExceptionAsString(ex);
                    errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(ex);
                    // Any exception resets the status to Fehler, even after alles_unterschrieben
                    // has been set.
                    antragStatus = AntragsStatus.Fehler;
                }
            }
            else
            {

                // A null status leaves antragStatus at Fehler, and errorMessage then holds the
                // reason from GetSeltenoVorgangStatus.
                if (data == null)
                {
                    ret = "Kein Status zum Unterschriftenvorgang von Selteno verfügbar.";
                }
                else
                {
                    if (data.NumberOfMandatorySignatures == 0)
                    {
                        ret = "Es wurden keine Unterschriftenfelder unterzeichnet.";
                        // Zero signed mandatory fields maps to nichts_unterschrieben. Any positive
                        // count short of completion maps to teilunterschrieben.
                        antragStatus = AntragsStatus.nichts_unterschrieben;
                    }
                    else
                    {
                        ret = "Es wurden nur " + data.NumberOfMandatorySignatures + " von " + data.NumberOfMandatorySignatureFields + " Unterschriftenfelder unterzeichnet.";
                        antragStatus = AntragsStatus.teilunterschrieben;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Ermittelt den aktuellen Status zum Vorgang
        /// </summary>
        /// <param name="vorgangSessionId">Die Session-Id zum Vorgang.</param>
        /// <param name="errorMessage">Freitext, wenn ein Fehler auftritt.</param>
        /// <returns>Die Statusdaten, oder null, wenn der Status nicht ermittelt werden konnte</returns>
        private BT_SeltenoResponseData GetSeltenoVorgangStatus(string vorgangSessionId, out string errorMessage)
        {
            // A non-null result with an empty errorMessage means the status was read. Null with a
            // message means the request failed.
            errorMessage = string.Empty;

            WebClient wc = new WebClient();

            string authInfo = GetRequestHeaderAuthentifizierung();
            wc.Headers.Set(HttpRequestHeader.Authorization, authInfo);
            wc.Headers.Set(HttpRequestHeader.ContentType, "application/json");
            wc.QueryString.Add("sessionid", vorgangSessionId);

            string content;

            try
            {
                var baseAddressAntragHandling = GetBaseAddress();
                Uri url = new Uri(baseAddressAntragHandling, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/get/status");
                // DownloadString sends a GET with the session id in the query and returns the body
                // as text. The Content-Type header plays no part, because no body is sent.
                content = wc.DownloadString(url);
            }
            catch (Exception ex)
            {
                var massage = BT_SeltenoHelper.GetWebExceptionAsString(ex);
                errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(ex);
                return null;
            }

            byte[] byteArray = Encoding.UTF8.GetBytes(content);
            return this.GetResponseData(byteArray);
        }

        /// <summary>
        /// VorgangFortsetzen calls this with the new session id first and the old one second. The
        /// request therefore asks about the old process (sessionid) and passes the new session as
        /// idVorgangsverwaltung.
        /// </summary>
        private BT_SeltenoResponseData GetSeltenoVorgangCheckStatus(string sessionAuthId, string vorgangSessionId, out string errorMessage)
        {
            errorMessage = string.Empty;

            WebClient wc = new WebClient();

            string authInfo = GetRequestHeaderAuthentifizierung();
            wc.Headers.Set(HttpRequestHeader.Authorization, authInfo);
            wc.Headers.Set(HttpRequestHeader.ContentType, "application/json");
            wc.QueryString.Add("sessionid", vorgangSessionId);
            wc.QueryString.Add("idVorgangsverwaltung", sessionAuthId);

            string content;

            try
            {
                var baseAddressAntragHandling = GetBaseAddress();
                Uri url = new Uri(baseAddressAntragHandling, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/get/checkstatus ");
                content = wc.DownloadString(url);
            }
            catch (Exception ex)
            {
                var massage = BT_SeltenoHelper.GetWebExceptionAsString(ex);
                errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(ex);
                return null;
            }

            byte[] byteArray = Encoding.UTF8.GetBytes(content);
            return this.GetResponseData(byteArray);
        }

        /// <summary>
        /// Lädt den Vorgang.
        /// </summary>
        /// <param name="sessionId">Die gerade aktive SessionId</param>
        /// <param name="sessionIdToLoad">Die ursprüngliche SessionId des Vorgangs.</param>
        /// <returns>Die Antwortdaten; Error 0 = erfolgreich</returns>
        private BT_SeltenoResponseData LadeSeltenoVorgangSession(string sessionId, string sessionIdToLoad)
        {
            WebClient wc = new WebClient();

            string authInfo = GetRequestHeaderAuthentifizierung();
            wc.Headers.Set(HttpRequestHeader.Authorization, authInfo);
            wc.Headers.Add(HttpRequestHeader.ContentType, "application/json;");

            // sessionid is the new session that receives the loaded process, and sessionidtoload
            // is the old one. The Error field of the response reports the outcome.
            wc.QueryString.Add("sessionid", sessionId);
            wc.QueryString.Add("sessionidtoload", sessionIdToLoad);

            // If the request fails, null is returned to the caller.
            var content = "";

            try
            {
                var baseAddressAntragHandling = GetBaseAddress();
                Uri url = new Uri(baseAddressAntragHandling, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/persistence/loadsession");
                content = wc.DownloadString(url);
            }
            catch (Exception ex)
            {
                var massage = BT_SeltenoHelper.GetWebExceptionAsString(ex);
                // Unlike the other requests, no error text is produced here. VorgangFortsetzen
                // maps a null result to failure code 1.
                return null;
            }

            byte[] byteArray = Encoding.UTF8.GetBytes(content);
            return this.GetResponseData(byteArray);
        }

        #region Weiterbeabeitung unterwegs

        /// <summary>
        /// Ermöglicht das Fortsetzen des Vorgangs.
        /// </summary>
        public string VorgangFortsetzen(string callbackUrl, out string errorMessage)
        {
            // Continues an earlier signing process in a fresh Selteno session for the same user,
            // using the values stored in Daten.
            errorMessage = string.Empty;
            string alterBenutzer = this.Daten.SeltenoUser;
            string alteVorgangsSession = this.Daten.SeltenoSessionId;
            string alteDocumentenDateiname = this.Daten.SeltenoDocId;

            // All three values written by UnterschreibeAntrag must be present. Otherwise null is
            // returned, unlike the empty string used for later failures.
            if (string.IsNullOrWhiteSpace(alterBenutzer)
                || string.IsNullOrWhiteSpace(alteVorgangsSession)
                || string.IsNullOrWhiteSpace(alteDocumentenDateiname))
            {
                errorMessage = "FEHLER: Informationen zum Vorgang sind unvollständig. Der Vorgang zum Unterschreiben kann nicht fortgesetzt werden.";
                return null;
            }

            // The "v" prefix gives the continued document an id different from the old one: A.pdf
            // becomes vA.pdf. Because the field is changed, a second call on the same object gives
            // vvA.pdf. The base name comes from the constructor, not from Daten.SeltenoDocId.
            this.zielPdfName = "v" + this.zielPdfName;

            // MessageQueue Anlegen (muss im Selteno ein Endpunkt für die Benutzerkonfiguration existieren).
            string seltenoSessionId = this.ErzeugeSeltenoSession(alterBenutzer, true, callbackUrl, out errorMessage);

            // On failure, errorMessage is replaced with a fixed text, and the service detail from
            // ErzeugeSeltenoSession is not kept.
            if (string.IsNullOrWhiteSpace(seltenoSessionId))
            {
                errorMessage = "Fehler: Der Unterschriftenprozess konnte nicht initiiert werden. Bitte versuchen Sie es später erneut.";
                return null;
            }

            // Prüfen, ob der Vorgang nicht bereits fertig ist.
            BT_SeltenoResponseData checkDaten = this.GetSeltenoVorgangCheckStatus(seltenoSessionId, alteVorgangsSession, out errorMessage);
            // If the check request fails, an empty string is returned with the error text from
            // that request.
            if (checkDaten == null)
            {
                return string.Empty;
            }
            // This tests Completed, not SucessfullyCompleted, so any finished process blocks
            // continuation.
            bool seltenoIstCompleted = checkDaten.Completed;

            if (seltenoIstCompleted)
            {
                errorMessage = "Der Vorgang wurde bereits abgeschlossen.";
                return string.Empty;
            }

            // Vorgang laden.
            BT_SeltenoResponseData ladeDaten = this.LadeSeltenoVorgangSession(seltenoSessionId, alteVorgangsSession);
            // A null load response gives 1, and a response with Error 5 gives 5. Either way the
            // value is non-zero, so the failure message at the end is returned.
            int succesee = ladeDaten != null ? ladeDaten.Error : 1;

            if (succesee == 0)
            {
                try
                {
                    // Herunterladen des Dokuments
                    WebClient wc = new WebClient();
                    string authInfo = GetRequestHeaderAuthentifizierung();
                    wc.Headers.Set(HttpRequestHeader.Authorization, authInfo);

                    // The document is fetched from the old session under its old id.
                    wc.QueryString.Add("sessionid", alteVorgangsSession);
                    wc.QueryString.Add("docid", alteDocumentenDateiname);

                    // Herunterladen des Dokuments
                    var baseAddessAntragHandling = GetBaseAddress();
                    Uri url = new Uri(baseAddessAntragHandling, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/get/document");
                    // DownloadData returns the bytes in memory without writing a file, so there is
                    // nothing to clean up afterwards.
                    byte[] pdfData = wc.DownloadData(url);

                    // Upload.
                    int? uploadErgebnis = this.UploadSeltenoDokument(seltenoSessionId, pdfData, out errorMessage);
                    // A null upload result also counts as failure, because null != 0 is true for
                    // int?.
                    if (uploadErgebnis != 0)
                    {
                        // The exception only leads into the catch, which sets succesee to 1. Its
                        // text is never shown, and errorMessage is replaced at the end.
                        throw new InvalidOperationException("Dokumenten-Upload ist fehlgeschlagen.");
                    }

                    // Daten is switched to the new session and prefixed id only after a successful
                    // upload. A failure leaves the old values in place for another attempt.
                    alteDocumentenDateiname = this.zielPdfName;
                    this.Daten.SeltenoDocId = this.zielPdfName;

                    alteVorgangsSession = seltenoSessionId;
                    this.Daten.SeltenoSessionId = seltenoSessionId;
                }
                catch
                {
                    succesee = 1;
                }
            }

            // Bei Erfolg: In SeltenoURL umbiegen...
            if (succesee == 0)
            {
                // At this point alteVorgangsSession holds the new session id, so the viewer opens
                // the continued process.
                var baseAddy = GetBaseAddress();
                Uri url = new Uri(baseAddy, BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoRelativeAdresse + "/pdfviewer" + "?editoronly=true&sessionid=" + alteVorgangsSession);
                return url.ToString();
            }
            else
            {
                errorMessage = "Fehler: Das Laden des Vorgangs ist fehlgeschlagen. Der Vorgang ist nicht mehr verfügbar.";
                return string.Empty;
            }
        }

        #endregion // Weiterbeabeitung unterwegs

        #region private Methoden

        /// <summary>
        /// Schickt eine Kopie des Antrags per Mail an Vermittler und an Innendienst
        /// </summary>
        /// <param name="unterschriebenerPdfAntrag">Zugriffspfad und Dateiname der unterschriebenen Datei.</param>
        /// <param name="verschluesselterUnterschriebenerPdfAntrag">Zugriffspfad und Dateiname der später zum Innendienst geschickten Datei.</param>
        /// <param name="errorMessage">Fehlermeldung bei Erzeugung oder Versand von Mails</param>
        public void SendeAntragskopieAnVermittler(string unterschriebenerPdfAntrag, string verschluesselterUnterschriebenerPdfAntrag, out string errorMessage)
        {
            // Writes an encrypted copy of the signed PDF to the second path and mails it to the
            // Vermittler's partner address. The copy is deleted after a send attempt.
            errorMessage = String.Empty;
            // Passwort mit dem die Datei verschlüsselt werden soll
            string passwort = this.AktuellerVermittler.VermittlernummerVU.Replace(" ", "");

            // PDF lesen
            Stream inputPdfStream = new FileStream(unterschriebenerPdfAntrag, FileMode.Open, FileAccess.Read, FileShare.Read);
            // The output stream and reader start as null, so the finally block closes only what
            // was actually opened.
            Stream outputPdfStream = null;
            PdfReader reader = null;
            try
            {
                // FileMode.Create overwrites an existing file at that path. FileShare.None blocks
                // other access while it is open.
                outputPdfStream = new FileStream(verschluesselterUnterschriebenerPdfAntrag, FileMode.Create, FileAccess.Write, FileShare.None);
                reader = new PdfReader(inputPdfStream);

                // The true argument selects 128-bit encryption. The user and owner passwords are
                // both the Vermittler's VU number with spaces removed, and printing is the only
                // permission granted.
                PdfEncryptor.Encrypt(reader,
                                     outputPdfStream,
                                     true,
                                     passwort,
                                     passwort,
                                     PdfWriter.ALLOW_PRINTING);

                // E-Mail-Adresse ermitteln
                var emailAdresse = this.PartnerListe.Find(
                    delegate(SYRIVO.Net.DM.Bipro.Partner.BT_Partner partner)
                    {
                        // The address comes from the first partner in PartnerListe whose PartnerID
                        // matches the current Vermittler.
                        return partner.PartnerID == this.AktuellerVermittler.PartnerID;
                    }).EMail();

                // A missing address only sets the message, and no mail is attempted.
                if (string.IsNullOrWhiteSpace(emailAdresse))
                {
                    errorMessage = "Die E-Mail Adresse des Vermittlers wurde nicht gefunden.";
                }
                else
                {
                    // Service-Konfiguration ermitteln            
                    var serviceConfig = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as SYRIVO.Service.ServiceConfig;

                    if (serviceConfig == null)
                    {
                        // The input and output streams are closed in the finally block.
                        throw new Exception("Fehler: ServiceConfig nicht gefunden.");
                    }

                    FileStream attachmentFileStream = File.Open(verschluesselterUnterschriebenerPdfAntrag, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    MailMessage mail = new MailMessage("antragsservice@mail.example", emailAdresse, "Antrag", "Ihre unterschriebene Antragskopie");
                    mail.SubjectEncoding = Encoding.UTF8;
                    mail.BodyEncoding = Encoding.UTF8;
                    // The attachment reads from the open stream, so the stream stays open until
                    // Send has finished. The finally block then closes it and deletes the
                    // encrypted file.
                    mail.Attachments.Add(new Attachment(attachmentFileStream, "Unterschriebener Antrag.pdf"));
                    try
                    {
                        // The SMTP host comes from ServiceConfig. A failed send becomes
                        // errorMessage instead of an exception.
                        using (SmtpClient smtpClient = new SmtpClient(serviceConfig.SMTPHost))
                            smtpClient.Send(mail);
                    }
                    catch (Exception ex)
                    {
                        errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(ex);
                    }
                    finally
                    {
                        attachmentFileStream.Close();
                        File.Delete(verschluesselterUnterschriebenerPdfAntrag);
                    }
                }
            }
            finally
            {
                // Runs in every outcome. Exceptions from encryption or a missing ServiceConfig
                // still reach the caller after the streams are closed.
                if (reader != null)
                {
                    reader.Close();
                }
                inputPdfStream.Close();
                if (outputPdfStream != null)
                {
                    outputPdfStream.Close();
                }
            }
        }

        /// <summary>
        /// Übermittelt den unterschriebenen Antrag an ZentaTor bzw. legt ihn im Offline-Verzeichnis ab.
        /// </summary>
        /// <param name="pdfAntrag">Zugriffspfad und Dateiname des unterschriebenen Antrags.</param>
        /// <param name="errorMessage">Fehlermeldung bei Übermittlung oder Versand von Mails</param>
        private void SendeAntragAnZentator(string pdfAntrag, out string errorMessage)
        {
            // Stores the signed PDF through BT_Druckausgabesteuerung, then forwards it online or
            // copies it to the export folder offline.
            errorMessage = string.Empty;
            BT_Druckausgabesteuerung druckausgabeSteuerung = new BT_Druckausgabesteuerung();

            // PDF als Array
            byte[] pdfData = ErzeugePdfByteArray(pdfAntrag, out errorMessage);

            // The returned path names the stored file. Its directory and file name are what
            // TestZentatorXmlAblegen copies to the test share.
            string pfad = druckausgabeSteuerung.SpeichertHochgeladenePdfDatei(pdfData, "SignedUpload.pdf", this.Daten as BT_TAA, pdfAntrag, false);
            string verzeichnis = System.IO.Path.GetDirectoryName(pfad);
            string zentatorXmlDateiname = System.IO.Path.GetFileName(pfad);

            TestZentatorXmlAblegen(verzeichnis, zentatorXmlDateiname);

            // Read once, so the try block and the catch block take the same online or offline
            // branch.
            bool seltenoOffline = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoOffline;

            // From this point on, the finally block removes pdfAntrag whether the steps below
            // succeed or fail.
            try
            {
                if (!seltenoOffline)
                {                    
                    // Online, the stored application goes to ZentaTor. If that fails, the signed
                    // PDF is mailed to the clearing mailbox as a fallback.
                    this.AntragSenden(pfad, true);
                }
                else
                {
                    
                    // The export folder comes from configuration and is created if it does not
                    // exist.
                    string pdfExportPath = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoOfflinePath;
                    if (!System.IO.Directory.Exists(pdfExportPath))
                    {
                        System.IO.Directory.CreateDirectory(pdfExportPath);
                    }
                    // Antrag im Offline-Verzeichnis ablegen
                    System.IO.File.Copy(pfad, pdfExportPath + "\\" +  System.IO.Path.GetFileName(pfad));

                    // und ursprüngliche Datei löschen
                    try
                    {
                        // Delete errors are ignored here because the finally block tries again.
                        System.IO.File.Delete(pdfAntrag);
                    }
                    catch
                    { }
                }
                return;
            }
            catch (Exception ex)
            {
                errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(ex);
                // Only online failures trigger the mail fallback. Offline failures only set
                // errorMessage.
                if (!seltenoOffline)
                {
                    string zentatorClearingPostfach = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoZentatorClearingPostfach;

                    // The signed PDF still exists here, because the finally block has not yet run.
                    FileStream attachmentFileStream = File.Open(pdfAntrag, FileMode.Open, FileAccess.Read);
                    var serviceConfig = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as SYRIVO.Service.ServiceConfig;

                    if (serviceConfig == null)
                    {
                        // This exception leaves the method after the finally block has run and
                        // reaches the caller's catch.
                        throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
                    }

                    MailMessage mail = new MailMessage("antragsservice@mail.example", zentatorClearingPostfach, "Antrag", "Unterschriebener Antrag - Fehlerfall: ZentaTor nicht erreichbar");
                    mail.Attachments.Add(new Attachment(attachmentFileStream, "Unterschriebener Antrag.pdf"));
                    try
                    {
                        using (SmtpClient smtpClient = new SmtpClient(serviceConfig.SMTPHost))
                            smtpClient.Send(mail);
                    }
                    catch (Exception mailEx)
                    {
                        // A mail failure replaces the ZentaTor error in errorMessage.
                        errorMessage = BT_SeltenoHelper.GetErrorMessageFromException(mailEx);
                    }
                    finally
                    {
                        attachmentFileStream.Close();
                    }
                }
                return;
            }
            finally
            {
                // Deletes the caller's downloaded PDF, so the download methods find no file to
                // clean up after this call.
                if (File.Exists(pdfAntrag))
                {
                    File.Delete(pdfAntrag);
                }
            }
        }       
        
        /// <summary>
        /// Gibt die Ressourcenauthentifizierung zurück.
        /// </summary>
        private static string GetRequestHeaderAuthentifizierung()
        {
            string user = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoAuthBenutzer;
            string passwort = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").SeltenoAuthPasswort;
            
            // Builds an HTTP Basic value: user and password joined by a colon, encoded with the
            // system default code page, then Base64. For example, user u and password p give
            // "Basic dTpw". Non-ASCII characters depend on the machine's code page.
            return "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(user + ":" + passwort));
        }

        /// <summary>
        /// Erzeugt ein PDF-Byte arrays als Byte-Array
        /// </summary>
        private byte[] ErzeugePdfByteArray(string pdfAntrag, out string errorMessage)
        {
            // Starts as an empty array, so any failure returns zero bytes, which
            // UnterschreibeAntrag treats as a failed print.
            byte[] pdfData = new byte[0];
            errorMessage = string.Empty;
            try
            {
                FileStream fileStream = new FileStream(pdfAntrag, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(fileStream);
                long numBytes = new FileInfo(pdfAntrag).Length;

                // ReadBytes returns fewer bytes than requested only if the stream ends first.
                pdfData = reader.ReadBytes((int)numBytes);

                fileStream.Close();
                fileStream.Dispose();
                reader.Close();
            }
            catch (Exception)
            {
                // The same text is used for every read failure, whatever the exception was.
                errorMessage = "Fehler bei der Antragsbereitstellung für den Unterschriftenprozess.";
            }

            return pdfData;
        }

        /// <summary>
        /// Gibt die im Byte-Array enthaltenen und von Selteno zurückgelieferten Daten zurück.
        /// </summary>
        /// <returns>BT_SeltenoResponseData mit den aus dem Byte-Array ermittelten Daten.</returns>
        private BT_SeltenoResponseData GetResponseData(byte[] byteArray)
        {
            MemoryStream ms = new MemoryStream(byteArray);
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(BT_SeltenoResponseData));
            // The bytes must be JSON that matches BT_SeltenoResponseData.
            // DataContractJsonSerializer throws on malformed input instead of returning null.
            return ser.ReadObject(ms) as BT_SeltenoResponseData;
        }

        /// <summary>
        /// Test: XML von Zentator hartkodiert in Ablage kopieren
        /// </summary>
        /// <param name="tempSpeicherOrt">Arbeitsverzeichnis welches Zentator auf dem Testserver nutzt implizit.</param>
        /// <param name="zentatorXmlDateiname">PDF-Dateiname mit dem Zentatorantrag welches Zentator nutzt implizit.</param>
        private void TestZentatorXmlAblegen(string tempSpeicherOrt, string zentatorXmlDateiname)
        {
            string testLokationPath = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").TestAblageOrt;
            // Only when the test setting is enabled is the ZentaTor file copied to the share. Every
            // error, including a failed drive mapping, is ignored.
            if (BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").TestAblageErlaubt)
            {
                try
                {
                    // The share credentials are built as user@domain from the test settings in the
                    // configuration.
                    string user = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").TestAblageBenutzer + "@" + BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").TestAblageDomain;
                    string passwort = BT_Konfiguration.GetKonfiguration<BT_SeltenoKonfiguration>("SeltenoAntrag").TestAblagePasswort;

                    string srcXmlFile = System.IO.Path.Combine(tempSpeicherOrt, zentatorXmlDateiname);

                    string destXmlFile = System.IO.Path.Combine(testLokationPath, zentatorXmlDateiname);

                    NetworkDrive seltenoServer = new NetworkDrive();
                    seltenoServer.LocalDrive = string.Empty;
                    // The share path is the configured test location, which is also the copy
                    // target below.
                    seltenoServer.ShareName = testLokationPath;
                    seltenoServer.Force = true;


                    seltenoServer.MapDrive(user, passwort);
                    

                    try
                    {
                        // File.Copy does not overwrite, so a file already present under that name
                        // on the share is left unchanged.
                        File.Copy(srcXmlFile, destXmlFile);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The connection is removed even when the copy failed.
                        seltenoServer.UnMapDrive();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion // private Methoden

    }
}
