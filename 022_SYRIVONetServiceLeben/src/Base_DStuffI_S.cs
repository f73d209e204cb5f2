/*
 * Waits for a signing step to finish and then records its outcome, along one of two flows chosen
 * by SignPT. The first flow saves the pending request and polls FO_Select for ClientIdFo. It then
 * checks the signing session's status over REST against CountOfSignatureFields and downloads the
 * signed PDF into memory. That PDF is either encrypted with iTextSharp and mailed, or handed by
 * reflection to a method of another assembly whose output is stored with FO_Insert and, unless
 * marked as a test, submitted as XML through the ElaService client, with the outcome written as
 * JSON into data2Xchange under the client id. The second flow polls for the client id, downloads
 * the document straight to the request's file and records its file name in data2Xchange under the
 * session id.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Threading;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Json;
using DRATEREX.Settings2;

namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T>
    {
        private sealed partial class SignatureCallbackHandler<R>
        {
            /// <summary>
            /// Uses the enclosing handler's shared members Request, resp, response, session,
            /// baseURL and restURL, and overwrites Request, resp and response on every HTTP call,
            /// so a later call must not rely on earlier values of them.
            /// </summary>
            internal void ProcessSignatureCallback()
            {
                // This logger lives for the whole method and serves saveData, FO_Select and
                // FO_Insert; each single log entry below opens its own short-lived logger instead.
                using (Logger L = new Logger())
                {
                    // SignPT picks the flow: true runs saving, signature count check, download and
                    // further processing; false only waits for the callback and stores the
                    // downloaded file.
                    if (SignPT)
                    {
                        // The pending request's call parameters, business data and table key are
                        // passed to saveData with this logger and the client id before any waiting
                        // starts.
                        saveData(Aggregate.Source.FileRequest.Pending.CallParams, Aggregate.Source.FileRequest.Pending.BlData, Aggregate.Source.FileRequest.Pending.TabSchluessel, L, Aggregate.ClientId);
                        // One check per second for up to 1800 attempts gives a wait of about 30
                        // minutes.
                        int goOnCounter = 0;
                        while (goOnCounter < 1800)
                        {
                            // A hit breaks with goOnCounter below 1800; for example, a hit on the
                            // fifth check leaves it at 4. Without any hit the loop ends with it
                            // exactly at 1800.
                            if (L.FO_Select(ClientIdFo).Length > 0) break;
                            goOnCounter++;
                            Thread.Sleep(1000);
                        }

                        // This object carries the outcome: Hostname holds the message text,
                        // Endpoint the download link and Secure the success flag, and it is
                        // serialized into data2Xchange at the end of the processing path.
                        Preferences D = new Preferences();

                        // Equal to 1800 means no record appeared in time; only the timeout log
                        // entry in the else branch is written then.
                        if (goOnCounter < 1800)
                        {
                            SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.info, 8000, "Callback", "?lid=" + Aggregate.ClientId.ToString() + "&foid=" + ClientIdFo.ToString());

                            // Trim('"') strips double quotes at both ends of the session value, so
                            // a value stored as "abc" with quotes is sent as abc.
                            Request = WebRequest.Create(baseURL + restURL + "/get/status?sessionid=" + session.Value.Trim('"'));
                            AddAuth(Request);
                            Request.Method = "GET";
                            Request.ContentType = "application/json";
                            resp = Request.GetResponse();
                            // The status body is kept as raw text; it is logged and then searched
                            // as a string rather than parsed.
                            response = new StreamReader(resp.GetResponseStream()).ReadToEnd();

                            resp.Close();
                            using (Logger LX = new Logger())
                                LX.IS2_4_polling_IS2_result(Aggregate.ClientId, response);

                            // The match is purely textual: with CountOfSignatureFields = 3 the
                            // body must contain ,"numberOfSignatures":3, with a comma on each side
                            // and no spaces, otherwise this abort branch is taken.
                            if (!response.Contains(",\"numberOfSignatures\":" + CountOfSignatureFields.ToString() + ","))
                            {
                                using (Logger LX = new Logger())
                                    LX.IS2_4_polling_IS2_result(Aggregate.ClientId, "Abbruch! Es wurden nicht alle Unterschriftenfelder unterzeichnet.   " + response);
                                D.Hostname = "Abbruch! Es wurden nicht alle Unterschriftenfelder unterzeichnet.";
                                SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.info, 8000, "Break", D.Hostname);
                                // Returning here skips the serialization at the end, so nothing is
                                // stored in data2Xchange; the abort message reaches only the two
                                // logs.
                                return;
                            }
                            using (Logger LX = new Logger())
                                LX.IS2_4_polling_IS2_result(Aggregate.ClientId, "OK!   " + response);
                            // The document id is the fixed value docid1; the session id is trimmed
                            // the same way as for the status call.
                            Request = WebRequest.Create(baseURL + restURL + "/get/document?sessionid=" + session.Value.Trim('"') + "&docid=docid1");
                            AddAuth(Request);
                            Request.Method = "GET";
                            Request.ContentType = "application/json";
                            // A failed download is logged with an empty byte array and the
                            // exception is rethrown, ending the method with no stored result.
                            try { resp = Request.GetResponse(); }
                            catch (Exception ex) { using (Logger LX = new Logger()) LX.IS2_5_downloadedPDF(Aggregate.ClientId, "[EX]!" + ex.ToString(), new byte[] { }); throw ex; }
                            Stream s = resp.GetResponseStream();
                            // Key is concatenated directly with fileName, so it has to carry its
                            // own trailing separator; File.Delete does not fail when the file is
                            // absent.
                            File.Delete(Aggregate.Source.FileRequest.Key + Aggregate.Source.FileRequest.fileName); // alte Datei löschen
                            MemoryStream m = new MemoryStream();
                            int a;
                            // The whole signed PDF is copied byte by byte into memory, because
                            // both following paths need it as bytes or a stream.
                            while ((a = s.ReadByte()) != -1) { m.WriteByte((byte)a); }
                            resp.Close();
                            using (Logger LX = new Logger())
                                LX.IS2_5_downloadedPDF(Aggregate.ClientId, "OK!", m.GetBuffer().Take((int)m.Length).ToArray());

                            Type t;
                            // The type is resolved at run time from its assembly-qualified name,
                            // so this assembly has no compile-time reference to it.
                            t = Type.GetType("SYRIVO.Net.BL.Druckausgabesteuerung.BT_Druckausgabesteuerung,SYRIVO.Net.BL.Druckausgabesteuerung");
                            // Picks the first public method of that name whose first parameter is
                            // byte[]; this lookup runs before the branch, even when
                            // SendeAnalyseMail is set and the method is not used.
                            MethodInfo methodInfo = t.GetMethods().First(x => x.Name == "SpeichertHochgeladenePdfDatei" && x.GetParameters()[0].ParameterType == typeof(byte[]));

                            // Stays empty in the mail branch; it is only read when
                            // SendeAnalyseMail is false.
                            string analysePdfWithFields = "";

                            try
                            {
                                // SendeAnalyseMail chooses between mailing the encrypted PDF and
                                // the reflection, storage and submission path.
                                if (SendeAnalyseMail)
                                {
                                    string fileName = Aggregate.Source.FileRequest.fileName;
                                    // With an empty file name no mail is sent and, since the
                                    // processing below only runs when SendeAnalyseMail is false,
                                    // the method ends without storing anything.
                                    if (!string.IsNullOrEmpty(fileName))
                                    {
                                        try
                                        {
                                            // CreateNew throws if the file exists; the delete
                                            // above clears the old file first, so the signed bytes
                                            // can be written under the request's name.
                                            FileStream fs = new FileStream(Aggregate.Source.FileRequest.Key + fileName, System.IO.FileMode.CreateNew);
                                            m.WriteTo(fs);
                                            fs.Close();

                                            string password;
                                            bool passwordNew = false;
                                            // The PDF password comes from the current
                                            // AktuellerVermittler if there is one, with spaces
                                            // removed, so "12 345" becomes "12345".
                                            var vermittler = Aggregate.Source.FileRequest.Pending.BlData.AktuellerVermittler;
                                            if (vermittler != null)
                                                password = vermittler.VermittlernummerVU.Replace(" ", "");
                                            else
                                            {
                                                // Without that data an 8-character password is cut
                                                // from a new GUID with hyphens removed, and
                                                // passwordNew triggers a second mail carrying it.
                                                password = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                                                passwordNew = true;
                                            }
                                            // The _v suffix goes before the last dot, so a.pdf
                                            // becomes a_v.pdf; a name without a dot gives -1 and
                                            // Insert throws, which the catch below rethrows.
                                            int posExt = fileName.LastIndexOf('.');
                                            string fileNameEncryp = fileName.Insert(posExt, "_v");
                                            using (FileStream sourceFS = new FileStream(Aggregate.Source.FileRequest.Key + fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                                            using (Stream newFS = new FileStream(Aggregate.Source.FileRequest.Key + fileNameEncryp, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                                            {
                                                // The reader takes the plain file just written; both
                                                // file streams are closed by the using blocks, the
                                                // reader in the finally.
                                                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(sourceFS);
                                                try
                                                {
                                                    // The same password is used as user and owner
                                                    // password, true selects the stronger iTextSharp
                                                    // encryption, and printing is the only permission
                                                    // granted.
                                                    iTextSharp.text.pdf.PdfEncryptor.Encrypt(reader, newFS, true, password, password, iTextSharp.text.pdf.PdfWriter.ALLOW_PRINTING);
                                                }
                                                finally
                                                {
                                                    reader.Close();
                                                }
                                            }

                                            // The SMTP host comes from the service configuration;
                                            // subject, headers and body are encoded as UTF-8 so
                                            // German characters survive.
                                            using (System.Net.Mail.SmtpClient sc = new System.Net.Mail.SmtpClient(Aggregate.Source.serviceConfig.SMTPHost))
                                            using (System.Net.Mail.MailMessage sm = new System.Net.Mail.MailMessage() { SubjectEncoding = System.Text.Encoding.UTF8, HeadersEncoding = System.Text.Encoding.UTF8, BodyEncoding = System.Text.Encoding.UTF8 })
                                            {
                                                // Subject, body, recipients and sender all come from
                                                // the business data under the key VermittlerMail,
                                                // each with null as first argument.
                                                sm.Subject = Aggregate.Source.FileRequest.Pending.BlData.GetMailSubject(null, "VermittlerMail");
                                                sm.Body = Aggregate.Source.FileRequest.Pending.BlData.GetMailText(null, "VermittlerMail");
                                                var mailTo = Aggregate.Source.FileRequest.Pending.BlData.GetMailAdresse(null, "VermittlerMail");
                                                foreach (var mail in mailTo)
                                                    sm.To.Add(mail);
                                                sm.From = new System.Net.Mail.MailAddress(Aggregate.Source.FileRequest.Pending.BlData.GetMailFromAdresse(null, "VermittlerMail"));
                                                // The attachment reads the encrypted _v file but is
                                                // shown to the recipient under the original
                                                // fileName.
                                                System.Net.Mail.Attachment smA = new System.Net.Mail.Attachment(Aggregate.Source.FileRequest.Key + fileNameEncryp) { NameEncoding = System.Text.Encoding.UTF8, Name = fileName };
                                                sm.Attachments.Add(smA);
                                                sc.Send(sm);

                                                // The same message object is reused. Recipients
                                                // and sender stay in place, the attachment is
                                                // removed, and only subject and body change for
                                                // the password mail.
                                                if (passwordNew)
                                                {
                                                    // Disposing the attachment after removing it
                                                    // releases the open handle on the _v file before the
                                                    // message is sent again.
                                                    sm.Attachments.Clear();
                                                    smA.Dispose();
                                                    sm.Subject = "Kennwort für Datei " + fileNameEncryp;
                                                    sm.Body = "Sehr geehrte Damen und Herren," + Environment.NewLine + Environment.NewLine
                                                    + "das Kennwort für die mit einer separaten Mail versendeten Datei " + fileNameEncryp + " lautet:"
                                                    + Environment.NewLine + Environment.NewLine + "   " + password
                                                    + Environment.NewLine + Environment.NewLine + "Mit freundlichen Grüßen"
                                                    + Environment.NewLine + "Ihre NÜRNBERGER"
                                                    + Environment.NewLine + Environment.NewLine + "Hinweis:"
                                                    + Environment.NewLine + "Der Inhalt dieser E-Mail ist ausschließlich für den bezeichneten Empfänger bestimmt und kann vertrauliche Informationen enthalten. Wenn Sie nicht der Empfänger dieser E-Mail oder dessen Vertreter sind, dann senden Sie bitte die E-Mail an den Absender zurück (Antwort-Funktion). Entfernen Sie bitte danach die Nachricht aus Ihrem System.";
                                                    // This second send happens only for a generated
                                                    // password; a password taken from
                                                    // AktuellerVermittler is never mailed.
                                                    sc.Send(sm);
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // Any failure while writing, encrypting or mailing is
                                            // rethrown, and the outer catch rethrows it again, so
                                            // the method ends without a stored result.
                                            throw e;
                                        }
                                    }
                                }
                                else
                                {
                                    // TAA of the first round's Item1 is passed on untyped, as the
                                    // reflected method's third argument.
                                    object t_TAA = Aggregate.Source.FileRequest.Pending.firstRound.Item1.TAA;
                                    // An instance is made through the public parameterless
                                    // constructor of the reflected type.
                                    object bm = t.GetConstructor(new Type[0]).Invoke(new object[0]);
                                    object[] c = new Object[4];
                                    // The arguments are the trimmed PDF bytes, the fixed name
                                    // Signedupload.pdf, the TAA object and the full path of the
                                    // request file.
                                    c[0] = m.GetBuffer().Take((int)m.Length).ToArray();
                                    c[1] = "Signedupload.pdf";
                                    c[2] = t_TAA;
                                    c[3] = Aggregate.Source.FileRequest.Key + Aggregate.Source.FileRequest.fileName;

                                    // The result is read as the path of the PDF with fields; a
                                    // non-string result becomes null through the as cast.
                                    analysePdfWithFields = methodInfo.Invoke(bm, c) as string;
                                }

                            }
                            catch (Exception e)
                            {
                                // Rethrowing here ends the method, so neither the storage below
                                // nor the data2Xchange entry happens after a failure in either
                                // branch.
                                throw e;

                            }

                            // Only the reflection path reaches storage, submission and
                            // serialization; the mail path ends here with nothing in data2Xchange.
                            if (!SendeAnalyseMail)
                            {
                                // fileName now names the returned file, and the XML load below
                                // combines it with Key, so the returned path has to lie in Key's
                                // directory for both reads to see the same file.
                                Aggregate.Source.FileRequest.fileName = Path.GetFileName(analysePdfWithFields);         // PDF mit Feldern
                                Guid cbID_InsertPDF = Guid.NewGuid();

                                using (FileStream sourceFS = File.OpenRead(analysePdfWithFields))
                                {
                                    // The whole returned file is read into one buffer, which is
                                    // logged and stored with FO_Insert.
                                    byte[] buf1 = new byte[sourceFS.Length];
                                    sourceFS.Read(buf1, 0, buf1.Length);
                                    sourceFS.Close();

                                    using (Logger LX = new Logger())
                                        LX.IS2_6_PDFinTAA_data(Aggregate.ClientId, buf1);
                                    SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.info, 8000, "CreatedELAis2", cbID_InsertPDF.ToString());

                                    // The entry is stored under a new GUID for 60 days,
                                    // TimeSpan(60, 0, 0, 0), labelled ELA plus the file name.
                                    L.FO_Insert(cbID_InsertPDF, new TimeSpan(60, 0, 0, 0), "ELA " + Aggregate.Source.FileRequest.fileName, buf1);
                                    D.Endpoint = Aggregate.Source.rUri[0] + "://" + Aggregate.Source.rUri[1] + "/" + Aggregate.Source.rUri[2] + "Download/" + Uri.EscapeUriString(Aggregate.Source.FileRequest.fileName);

                                    // A TEST_ prefix on the returned file name skips the XML
                                    // submission; Secure is still set and the download link stays
                                    // in place.
                                    if (Aggregate.Source.FileRequest.fileName.StartsWith("TEST_"))
                                    {
                                        using (Logger LX = new Logger())
                                            LX.IS2_7_TestAntragJN(Aggregate.ClientId, "Test");

                                        D.Secure = true;
                                        D.Hostname = "Meldung aus Verarbeitung! Der Testantrag wird nicht weiter verarbeitet.";
                                    }
                                    else
                                    {
                                        using (Logger LX = new Logger())
                                            LX.IS2_7_TestAntragJN(Aggregate.ClientId, "Prod");

                                        // The returned file is also read as XML; its
                                        // AdditionalInfos content is what gets submitted.
                                        XmlDocument file = new XmlDocument();
                                        // With no resolver the load does not fetch DTDs or
                                        // external entities referenced by the document.
                                        file.XmlResolver = null;
                                        XmlNode nodeAdditionalInfos, nodeBiPROVersion, nodePDFinTAA, nodePDFArchiv, nodeTestv;

                                        nodeTestv = null;

                                        string testString = null;

                                        try
                                        {
                                            // Every failure from here on, including missing nodes,
                                            // is caught below and turned into an error message
                                            // rather than thrown.
                                            file.Load(Aggregate.Source.FileRequest.Key + Aggregate.Source.FileRequest.fileName);

                                            SYRIVO.Net.Service.Leben.ElaService.InsuranceApplicationDto elaDto = new SYRIVO.Net.Service.Leben.ElaService.InsuranceApplicationDto();

                                            // AdditionalInfos is looked up without a namespace; if
                                            // it is absent the next SelectSingleNode throws and
                                            // the catch reports it.
                                            nodeAdditionalInfos = file.SelectSingleNode("descendant::AdditionalInfos");

                                            // The prefixes exist only for these XPath queries;
                                            // matching is done by namespace URI, whatever prefixes
                                            // the document itself uses.
                                            XmlNamespaceManager nsmgr = new XmlNamespaceManager(file.NameTable);
                                            nsmgr.AddNamespace("allgemein", "http://www.bipro.net/namespace/allgemein");
                                            nsmgr.AddNamespace("taa", "http://www.bipro.net/namespace/tarifierung");
                                            nsmgr.AddNamespace("nvgallg", "http://services.evrador.example/bipro/nvg-allgemein");

                                            // This is the test flag inside the application's
                                            // extension element; it is optional.
                                            nodeTestv = nodeAdditionalInfos.SelectSingleNode("descendant::taa:getOrder/taa:Request/taa:Antrag/allgemein:Erweiterung/nvgallg:Test", nsmgr);

                                            // Submission happens when the flag is missing or its
                                            // text is not exactly true, so True is still
                                            // submitted; with true, only the download link is
                                            // serialized.
                                            if (nodeTestv == null || !"true".Equals(nodeTestv.InnerText))
                                            {
                                                // BiPROVersion is required: if it is missing,
                                                // reading InnerText throws and the catch reports it.
                                                nodeBiPROVersion = nodeAdditionalInfos.SelectSingleNode("descendant::taa:getOrder/taa:Request/allgemein:BiPROVersion", nsmgr);

                                                elaDto.BiproVersion = nodeBiPROVersion.InnerText;
                                                // The transaction id is the returned file's name, so
                                                // each submission is tied to that file.
                                                elaDto.TransactionIdentifier = Aggregate.Source.FileRequest.fileName;

                                                // Only a Datei element whose DokumentartID child
                                                // equals Antrag receives the PDF data; without one
                                                // the XML is sent unchanged.
                                                nodePDFArchiv = nodeAdditionalInfos.SelectSingleNode("descendant::allgemein:Datei[allgemein:DokumentartID='Antrag']", nsmgr);
                                                if (nodePDFArchiv != null)
                                                {
                                                    // The first unqualified PDF element anywhere in the
                                                    // document supplies the base64 text; without it
                                                    // testString stays null.
                                                    nodePDFinTAA = file.SelectSingleNode("descendant::PDF");

                                                    if (nodePDFinTAA != null)
                                                        testString = nodePDFinTAA.InnerText;

                                                    // The new Daten element declares the mime prefix
                                                    // itself, so the mime:base64Binary type value below
                                                    // resolves within it.
                                                    XmlElement neuesDatenElement = file.CreateElement("allgemein", "Daten", "http://www.bipro.net/namespace/allgemein");
                                                    XmlAttribute neuesMimeAttribut = file.CreateAttribute("xmlns:mime");
                                                    neuesMimeAttribut.InnerText = "http://www.w3.org/2005/05/xmlmime";
                                                    neuesDatenElement.Attributes.Append(neuesMimeAttribut);

                                                    // Creating the attribute with the XML Schema
                                                    // instance namespace makes it a real xsi:type
                                                    // attribute, not a plain attribute named with a
                                                    // colon.
                                                    neuesMimeAttribut = file.CreateAttribute("xsi:type", "http://www.w3.org/2001/XMLSchema-instance");
                                                    neuesMimeAttribut.InnerText = "mime:base64Binary";
                                                    neuesDatenElement.Attributes.Append(neuesMimeAttribut);

                                                    neuesDatenElement.InnerText = testString;
                                                    // The data goes right after Dateityp; if Dateityp is
                                                    // missing the reference node is null and InsertAfter
                                                    // places it first among the children.
                                                    nodePDFArchiv.InsertAfter(neuesDatenElement, nodePDFArchiv.SelectSingleNode("allgemein:Dateityp", nsmgr));

                                                }

                                                // Only the inner XML of AdditionalInfos is loaded,
                                                // so it has to consist of exactly one root element,
                                                // otherwise XElement.Load throws into the catch.
                                                using (StringReader sreader = new StringReader("<?xml version=\"1.0\" encoding=\"iso-8859-1\"?>" + nodeAdditionalInfos.InnerXml))
                                                    elaDto.BiproXmlDataElement = XElement.Load(sreader);

                                                // No separate files are sent; the PDF travels only
                                                // inside the XML.
                                                elaDto.InsuranceApplicationFiles = new SYRIVO.Net.Service.Leben.ElaService.InsuranceApplicationFileDto[0];

                                                SYRIVO.Net.Service.Leben.ElaService.SubmitInsuranceApplicationServiceClient elaSvc = new SYRIVO.Net.Service.Leben.ElaService.SubmitInsuranceApplicationServiceClient();
                                                SYRIVO.Net.Service.Leben.ElaService.ServiceResultReply serviceResult;
                                                // An exception from SubmitData still propagates to
                                                // the catch below after the client is closed.
                                                try
                                                {
                                                    serviceResult = elaSvc.SubmitData(elaDto);
                                                }
                                                finally
                                                {
                                                    // If Close throws, Abort tears the client down
                                                    // instead, and the exception from Close is
                                                    // swallowed.
                                                    try
                                                    {
                                                        elaSvc.Close();
                                                    }
                                                    catch
                                                    {
                                                        elaSvc.Abort();
                                                    }
                                                }

                                                // An unsuccessful reply is reported like an error
                                                // but does not throw, so the result is still
                                                // serialized.
                                                if (!serviceResult.WasSuccessful)
                                                {
                                                    using (Logger LX = new Logger())
                                                        LX.IS2_8_ELA_sucecss(Aggregate.ClientId, "Fehler beim Verarbeiten!", serviceResult.ResultMessage);

                                                    D.Hostname = "Fehler beim Verarbeiten! " + serviceResult.ResultMessage;
                                                    // Clearing Endpoint removes the download link from
                                                    // the outcome when the submission failed.
                                                    D.Endpoint = null;
                                                    SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.logic_Exception, 8000, "ELAsend", D.Hostname);
                                                }
                                                else
                                                {
                                                    using (Logger LX = new Logger())
                                                        LX.IS2_8_ELA_sucecss(Aggregate.ClientId, "Meldung aus Verarbeitung!", (string.IsNullOrWhiteSpace(serviceResult.ResultMessage) ? "<OK>" : serviceResult.ResultMessage));

                                                    // Secure marks success, whether or not the reply
                                                    // carries a message.
                                                    D.Secure = true;
                                                    // A blank result message leaves Hostname unset; only
                                                    // the log gets the <OK> marker.
                                                    if (!string.IsNullOrWhiteSpace(serviceResult.ResultMessage))
                                                        D.Hostname = "Meldung aus Verarbeitung! " + serviceResult.ResultMessage;
                                                    SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.info, 8000, "ELAsend", "sucess");
                                                }

                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Load, lookup, XML and service errors all end here;
                                            // Endpoint keeps the link set before the submission,
                                            // and the result is still serialized.
                                            using (Logger LX = new Logger())
                                                LX.IS2_9_ELA_EX_Msg(Aggregate.ClientId, ex.ToString());
                                            SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.logic_Exception, 8000, "ELAsend[EX]", ex.ToString());
                                            // Secure is cleared explicitly, and the exception
                                            // message follows a line break in the user message.
                                            D.Secure = false;
                                            D.Hostname = "Fehler beim Senden eines elektronischen Antrags !\n" + ex.Message;
                                        }

                                    }
                                }

                                // Reached for test, flagged, successful, failed and exception
                                // cases alike, so data2Xchange always gets an entry once the file
                                // has been stored.
                                MemoryStream result = new MemoryStream();
                                new DataContractJsonSerializer(D.GetType()).WriteObject(result, D);
                                // The JSON text is stored under the client id as a string,
                                // overwriting any earlier entry; GetBuffer is cut to the written
                                // length.
                                SYRIVO.Service.DataXchange.data2Xchange[Aggregate.ClientId.ToString()] = Encoding.UTF8.GetString(result.GetBuffer(), 0, (int)result.Length);
                                result.Close();
                            }

                        }
                        else
                        {
                            // On timeout only this log entry is written; data2Xchange gets no
                            // entry for the client.
                            using (Logger LX = new Logger())
                                LX.IS2_4_polling_IS2_result(Aggregate.ClientId, "PollingOut! goOnCounter=" + goOnCounter.ToString());
                        }
                    }
                    else
                    { // hier wird auf den Callback gewartet

                        // Waiting for the callback: up to 600 one-second checks for the client id
                        // itself, about 10 minutes, in contrast to ClientIdFo above.
                        int goOnCounter = 0;
                        while (goOnCounter < 600)
                        {
                            // The same break rule as above applies: a hit leaves goOnCounter below
                            // 600, while a timeout ends the method with nothing stored or logged.
                            if (L.FO_Select(Aggregate.ClientId).Length > 0) break;
                            goOnCounter++;
                            Thread.Sleep(1000);
                        }

                        // Only a hit within the 600 checks leads on to the status request and the
                        // document download.
                        if (goOnCounter < 600)
                        {
                            Request = WebRequest.Create(baseURL + restURL + "/get/status?sessionid=" + session.Value.Trim('"'));
                            AddAuth(Request);
                            Request.Method = "GET";
                            Request.ContentType = "application/json";
                            resp = Request.GetResponse();
                            response = new StreamReader(resp.GetResponseStream()).ReadToEnd();
                            resp.Close();
                            // The same fixed document id is downloaded, here without the signature
                            // count check or logging of the first flow.
                            Request = WebRequest.Create(baseURL + restURL + "/get/document?sessionid=" + session.Value.Trim('"') + "&docid=docid1");
                            AddAuth(Request);
                            Request.Method = "GET";
                            Request.ContentType = "application/json";
                            resp = Request.GetResponse();
                            // The response is closed in the finally even if deleting or writing
                            // the file fails.
                            try
                            {
                                Stream s = resp.GetResponseStream();
                                File.Delete(Aggregate.Source.FileRequest.Key + Aggregate.Source.FileRequest.fileName);  // alte Datei löschen
                                // The document is written straight to the request's file,
                                // replacing the one deleted just before.
                                using (FileStream file = File.Create(Aggregate.Source.FileRequest.Key + Aggregate.Source.FileRequest.fileName))
                                {
                                    int a;
                                    while ((a = s.ReadByte()) != -1) { file.WriteByte((byte)a); }
                                }
                            }
                            finally
                            {
                                resp.Close();
                            }
                            // Unlike the first flow, the entry is keyed by the trimmed session
                            // value and holds the plain file name, not JSON.
                            SYRIVO.Service.DataXchange.data2Xchange[session.Value.Trim('"')] = Aggregate.Source.FileRequest.fileName;
                        }

                    }
                }
            }
        }
    }
}
