/*
 * Handles the completion step of an entry form. When the given fields include a signing button, a
 * qualifying checkbox or a print button, it produces a PDF through the dynamic business object
 * `bl`. It then either hands that PDF to the caller as a download or a waiting print request, or
 * mails it using addresses, texts and attachments supplied by `bl`. When the fields instead
 * include a user-interaction entry, it sends that interaction, collects the returned messages, and
 * rebuilds the current tab from the session stored under `sid`. Results flow back through `ret`:
 * message text in `cms`, download tokens in `_j`, and the rebuilt tab in `Shit`.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using SYRIVO.Net.DM.Schnittstelle;
using static SYRIVO.Service.ConfigCollection;
using CalneDex.SV.h;
using ICSharpCode.SharpZipLib.Zip;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
   public partial class D : ID
   {
      /// <summary>
      /// Returns nothing and reports only through `ret` and the session's `printData`. `fl` must
      /// not be null, because `fl.Any` is called on it at once. `bl` is dynamic, so every member
      /// called on it is resolved at run time.
      /// </summary>
      private static void a_VVG(EiM dt, dynamic bl, Guid sid, EiM ret, List<BT_ErfassungsfeldInfo> fl)
      {
         // By C# precedence this matches a signing button, a checkbox whose data pairs hold
         // `VVGAusfuehren`/`VVGAusfuehren`, or a print button without `OhneWeitereEingaben`. A
         // print button that has that flag does not enter this branch.
         if (fl.Any(x => ((x.Typ == BT_Typ.ButtonUnterschreiben) || (x.Typ == BT_Typ.CheckBox) && (x.DatenPaare != null && x.DatenPaare.Any(y => y.Schluessel == "VVGAusfuehren" && y.Wert == "VVGAusfuehren"))) || ((x.Typ == BT_Typ.ButtonDrucken) && !x.HatKennzeichen(BT_Kennzeichen.OhneWeitereEingaben))))
         {
            var aufruf = StoreContainer.get(sid);
            DateTime start = DateTime.Now;
            // `pSN` is passed to the VVG print call below as its mode text: `SEND` when a signing
            // button is present, otherwise empty.
            var pSN = fl.Any(x => x.Typ == BT_Typ.ButtonUnterschreiben) ? "SEND" : "";
            var zSN = "";
            // One GUID names the temporary PDF `<DownloadFolder><guid>.pdf`. It also keys the
            // stored file object and the download token, so all of them refer to the same output.
            var VvG = Guid.NewGuid();
            var vvg = fl.FirstOrDefault(x => x.Typ == BT_Typ.ButtonUnterschreiben || x.Typ == BT_Typ.ButtonDrucken);

            var VA = vvg == null ? false : vvg.DatenPaare != null && vvg.DatenPaare.Any(dp => dp.Schluessel == "VorabanfrageSenden");
            // `vvg` can only be a signing or print button, so the type test always holds for a
            // non-null `vvg`. The result therefore depends only on the `VorschauOhnePruefung`
            // flag. When it is set, no PDF is generated or read, and only a mail can go out.
            var VAMailDrucken = vvg == null ? false : vvg.HatKennzeichen(BT_Kennzeichen.VorschauOhnePruefung) && (!(vvg.DatenPaare == null || !vvg.DatenPaare.Any(dp => dp.Schluessel == "VorabanfrageSenden")) || vvg.Typ == BT_Typ.ButtonUnterschreiben || vvg.Typ == BT_Typ.ButtonDrucken);
            double bl1l = 0;
            IEnumerable<BT_ErfassungsfeldInfo> dPLs = null;
            if (!VAMailDrucken)
            {
               if (fl.Any(x => x.Typ == BT_Typ.ButtonDrucken))
               {
                  // When any print button is present, the general print output is used. Otherwise
                  // the VVG-specific output below is used. Each call returns fields whose
                  // `AnzeigeText` is gathered into the message.
                  dPLs = bl.ErzeugeDruckausgabe(bl.DownloadFolder() + VvG.ToString() + ".pdf", TabFromDandP(dt.bt, StoreContainer.get(sid), true, dt.ta, false));
               }
               else
               {
                  // For the glasses-insurance business object, with no signing button present, the
                  // mode is switched to `VVGPrint`. The match is a substring test on the runtime
                  // type name.
                  if (string.IsNullOrWhiteSpace(pSN) && bl != null && bl.GetType().ToString().Contains("SYRIVO.Net.BL.KrankenOF.Rechner.Brillenversicherung.BT_BrillenversicherungOF"))
                  {
                     pSN = "VVGPrint";
                  }
                  dPLs = bl.ErzeugeVvgDruckausgabe(bl.DownloadFolder() + VvG.ToString() + ".pdf", TabFromDandP(dt.bt, StoreContainer.get(sid), true, dt.ta, false), pSN);
               }

               if (dPLs != null)
               {
                  foreach (var dpl in dPLs)
                  {
                     // Each returned field adds one line, so two fields with texts A and B give
                     // "A\nB\n".
                     zSN += dpl.AnzeigeText + "\n";
                  }
               }

               hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_VVG", "prüfe Datei " + bl.DownloadFolder() + VvG.ToString() + ".pdf", Log_severity.info), dt?.sid ?? "");
            }
            // Continues when in preview-mail mode, or when the print call really wrote the PDF.
            // Otherwise the not-found text is used.
            if (VAMailDrucken || System.IO.File.Exists(bl.DownloadFolder() + VvG.ToString() + ".pdf"))
            {
               byte[] bt = null;
               if (!VAMailDrucken)
               {
                  bt = System.IO.File.ReadAllBytes(bl.DownloadFolder() + VvG.ToString() + ".pdf");
                  bl1l = bt.Length;
                  // Stores the PDF bytes under the call's GUID for 30 minutes, with the target
                  // file name, so the `pS:` token can refer to them.
                  CalneDex.SV.h.helper.insertFO(VvG, new TimeSpan(0, 30, 0), bl.ZielPdfDateiname, bt);
               }
               // Download path: a print-PDF button or the `VVGAusfuehren` checkbox. Every other
               // case takes the mail path.
               if (fl.Any(x => x.Typ == BT_Typ.ButtonDruckenPdf || (x.Typ == BT_Typ.CheckBox && x.DatenPaare != null && x.DatenPaare.Any(y => y.Schluessel == "VVGAusfuehren" && y.Wert == "VVGAusfuehren"))))
               {
                  if (aufruf.printData != null)
                  {
                     // A pending print request receives the bytes under its own `DBid`, and its
                     // waiter is released. The request is then disposed and detached so it is not
                     // signalled twice.
                     CalneDex.SV.h.helper.insertFO(aufruf.printData.DBid, new TimeSpan(0, 30, 0), bl.ZielPdfDateiname, bt);
                     aufruf.printData.waiter.Set();
                     aufruf.printData.Dispose();
                     aufruf.printData = null;
                  }
                  else
                  {
                     // The size is shown in megabytes with one decimal, for example 2,500,000
                     // bytes gives "2.5MB".
                     zSN += "Datei " + bl.ZielPdfDateiname + " " + (bl1l / 1000000.0).ToString("#0.0") + "MB wird nun heruntergeladen\n";
                     // The client receives the GUID and file name as `pS:` and `pSN:` entries in
                     // `_j`.
                     ret._j.Add("pS:" + VvG.ToString());
                     ret._j.Add("pSN:" + bl.ZielPdfDateiname);
                  }
                  System.IO.File.Delete(bl.DownloadFolder() + VvG.ToString() + ".pdf");
               }
               else
               {
                  try
                  {

                     string _filename = "";
                     // The `ID` data pair of the triggering button selects which recipients,
                     // sender, texts and attachments `bl` returns.
                     string senderAddress = GetWertAusDatenPaar(vvg, "ID");
                     List<string> empfaengerList = bl.GetMailAdresse(vvg.Typ, senderAddress);

                     if (empfaengerList != null && empfaengerList.Count > 0)
                     {
                        if (!VAMailDrucken)
                        {
                           _filename = bl.DownloadFolder() + VvG.ToString() + "_" + bl.ZielPdfDateiname;
                           // The PDF is renamed to a per-call filename; the mail attachment is
                           // given the target name ZielPdfDateiname.
                           System.IO.File.Move(bl.DownloadFolder() + VvG.ToString() + ".pdf", _filename);
                           hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_VVG", $"maila {(empfaengerList != null && empfaengerList.Count > 0 ? empfaengerList.FirstOrDefault() : "<null>")}", Log_severity.info), dt?.sid ?? "");
                        }
                        var mynAntrag = new System.Net.Mail.MailMessage();
                        mynAntrag.BodyEncoding = System.Text.Encoding.UTF8;
                        mynAntrag.HeadersEncoding = System.Text.Encoding.UTF8;
                        mynAntrag.SubjectEncoding = System.Text.Encoding.UTF8;
                        string parsedMailSender = bl.GetMailFromAdresse(vvg.Typ, senderAddress);// Die Mail-Absenderadresse
                        string parsedMailSubject = bl.GetMailSubject(vvg.Typ, senderAddress); //Der Mail-Betreff
                        string parsedMailText = bl.GetMailText(vvg.Typ, senderAddress); //Der Mail-Text
                        mynAntrag.From = new System.Net.Mail.MailAddress(parsedMailSender);
                        foreach (var empfaenger in empfaengerList)
                        {
                           mynAntrag.To.Add(empfaenger);
                        }
                        mynAntrag.Subject = parsedMailSubject;
                        mynAntrag.Body = parsedMailText;
                        List<string> replyAdressenListe = bl.GetMailReplyAdresse(vvg.Typ, senderAddress);
                        if (replyAdressenListe != null && replyAdressenListe.Count>0)
                        {
                           foreach (var item in replyAdressenListe)
                           {
                              mynAntrag.ReplyToList.Add(item);
                           }
                        }
                        List<string> mailCCList = bl.GetMailCCAdresse(vvg.Typ, senderAddress); //Der Mail-CarbonCopyEmpänger
                        if (mailCCList != null && mailCCList.Count > 0)
                        {
                           foreach (var item in mailCCList)
                           {
                              mynAntrag.CC.Add(item);
                           }
                        }
                        List<string> mailBCCList = bl.GetMailBCCAdresse(vvg.Typ, senderAddress); //Der Mail-BlindCarbonCopyEmpänger
                        if (mailBCCList != null && mailBCCList.Count > 0)
                        {
                           foreach (var item in mailBCCList)
                           {
                              mynAntrag.Bcc.Add(item);
                           }
                        }

                        // `_filename` is set only when a PDF was renamed, so preview mails carry
                        // only the attachments from `bl`.
                        if (!VAMailDrucken && !string.IsNullOrWhiteSpace(_filename))
                        {
                           mynAntrag.Attachments.Add(new System.Net.Mail.Attachment(_filename) { Name = bl.ZielPdfDateiname });
                        }
                        List<System.Net.Mail.Attachment> attachments = bl.GetMailAttachments(vvg.Typ, senderAddress,
                           TabFromDandP(dt.bt, StoreContainer.get(sid), true, dt.ta, false));
                        if (attachments != null && attachments.Count > 0)
                        {
                           foreach (var item in attachments)
                           {
                              mynAntrag.Attachments.Add(item);
                           }
                        }


                        string senderResult = null;
                        // A non-empty result from `SendMail` is taken as an error text and
                        // appended in place of the success text.
                        senderResult = SendMail(mynAntrag);
                        if (!string.IsNullOrWhiteSpace(senderResult))
                        {
                           zSN += senderResult;
                        }
                        else
                        {
                           zSN += bl.GetMailVersendetText(senderAddress);
                           // After a successful send, and when this is not a prior inquiry, a
                           // second message is built. It has the same sender, subject, body and
                           // PDF, but the reply addresses are placed only in its reply-to list.
                           if (!VA && (replyAdressenListe != null && replyAdressenListe.Count > 0) && !string.IsNullOrWhiteSpace(_filename))
                           {
                              mynAntrag = new System.Net.Mail.MailMessage();
                              mynAntrag.BodyEncoding = System.Text.Encoding.UTF8;
                              mynAntrag.HeadersEncoding = System.Text.Encoding.UTF8;
                              mynAntrag.SubjectEncoding = System.Text.Encoding.UTF8;
                              mynAntrag.From = new System.Net.Mail.MailAddress(parsedMailSender);
                              foreach (var empfaenger in replyAdressenListe)
                              {
                                 mynAntrag.ReplyToList.Add(empfaenger);
                              }
                              mynAntrag.Subject = parsedMailSubject;
                              mynAntrag.Body = parsedMailText;
                              mynAntrag.Attachments.Add(new System.Net.Mail.Attachment(_filename) { Name = bl.ZielPdfDateiname });

                              string zweiterSenderResult = null;
                              zweiterSenderResult = SendMail(mynAntrag);
                           }
                           if (!VA)
                           {
                              hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_VVG", $"fertig", Log_severity.info), dt?.sid ?? "");
                           }
                        }

                     }
                     else
                     {
                        // Without recipients, this text replaces any collected lines, and the
                        // unrenamed PDF is removed.
                        zSN = "Bitte eine E-Mail Adresse für den Empfänger eingeben.";
                        System.IO.File.Delete(bl.DownloadFolder() + VvG.ToString() + ".pdf");
                     }
                     // Runs on every mail-path call that did not throw. After 60 seconds it
                     // deletes the renamed PDF, if one exists, and ignores any error.
                     Task.Factory.StartNew(() =>
                     {
                        try
                        {
                           System.Threading.Thread.Sleep(60000);
                           if (!string.IsNullOrWhiteSpace(_filename))
                           {
                              System.IO.File.Delete(_filename);
                           }
                        }
                        catch (Exception)
                        {
                        }
                     });

                  }
                  catch (Exception ex)
                  {
                     // Any exception in the mail path replaces the collected text with the full
                     // exception text. It also tries to delete the PDF under its original name.
                     zSN = "Fehler beim Senden der VVG-Mail: " + ex.ToString();
                     try
                     {
                        System.IO.File.Delete(bl.DownloadFolder() + VvG.ToString() + ".pdf");
                     }
                     catch (Exception)
                     {
                     }
                  }
               }
            }
            else
            {
               // Text from the print call is kept when present, so its own messages take priority
               // over the generic not-found text.
               zSN = string.IsNullOrWhiteSpace(zSN) ? "Die PDF Datei wurde nicht gefunden" : zSN;
            }

            // Releases a pending print request on every path through this branch. This includes
            // the mail and not-found cases, where the download path did not already clear it.
            if (aufruf.printData != null)
            {
               aufruf.printData.waiter.Set();
               aufruf.printData.Dispose();
               aufruf.printData = null;
            }

            if (ret != null)
            {
               if (ret.cms == null)
               {
                  ret.cms = "";
               }
               // `cms` is replaced rather than appended to, so only this call's text plus a line
               // break is returned.
               ret.cms = zSN + "<br/>";
            }
            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_VVG", "a_VVG ready:" + (DateTime.Now - start).TotalMilliseconds.ToString() + "ms", Log_severity.info), dt?.sid ?? "");
            // Ending here means a call that matched the print/sign branch never also runs the
            // user-interaction branch.
            return;
         }
         if (fl.Any(x => x.Typ == BT_Typ.BenutzerInteraktion))
         {
            // The result is dynamic. It is only turned into text when it is a sequence of
            // `IBT_Meldung` messages, each followed by a newline.
            dynamic dr = bl.ElaSenden();
            if (dr != null)
            {
               if (ret != null && dr is IEnumerable<SYRIVO.Net.Global.Meldung.IBT_Meldung>)
               {
                  string str = string.Empty;

                  foreach (SYRIVO.Net.Global.Meldung.IBT_Meldung m in dr)
                     str += m + System.Environment.NewLine;

                  // `cms` is overwritten only when at least one message produced text.
                  if (!String.IsNullOrEmpty(str))
                  {
                     if (ret.cms == null)
                     {
                        ret.cms = "";
                     }
                     ret.cms = str + "<br/>";
                  }
               }
            }
            var aufruf = StoreContainer.get(sid);
            EiM retBeu = ret;
            // The tab is rebuilt from the session stored under `sid`, not from `dt`. `retBeu` is
            // the same object as `ret`, so the tab is returned in `ret.Shit`.
            BT_ErfassungsfeldInfo x = CalneDex.SV.h.helper.GetTab(TabFromDandP(aufruf.bl, aufruf, true, aufruf.ta, false), bl, false);
            retBeu.Shit = x;
         }
      }
   }
}
