/*
 * Decodes a Base64 UTF-8 payload into fields separated by "§§§", builds a mail from them and sends
 * it through the host in the SmtpServer app setting. Fields 0 to 4 are to, cc, subject, reply-to
 * and body, and fields 5 and 6 are an optional attachment name and its text content. Most
 * outcomes, including send failures, come back as a German status string instead of an exception.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net.Mail;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Text;
using System.Security.Cryptography;

namespace SV_offlineHlper
{
    // HINWEIS: Mit dem Befehl "Umgestalten" im Kontextmenü können Sie den Klassennamen ändern.
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed), ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class SV_offlineHlper : ISV_offlineHlper
    {
        public string SendMail(string msgBase64)
        {
            byte[] decoded = Convert.FromBase64String(msgBase64);
            string decodedString = Encoding.UTF8.GetString(decoded);

            // StringSplitOptions.None keeps empty fields, so positions stay fixed:
            // "a§§§§§§s§§§§§§b" yields five fields with empty cc and reply-to.
            var msg = decodedString.Split(new string[] { "§§§" }, StringSplitOptions.None);
            if (msg.Length < 5)
            {
                return "Fehler beim Senden: Zu wenig Parameter.";
            }

            string to = msg[0];
            string cc = msg[1];
            string subject = msg[2];
            string replyTo = msg[3];
            string body = msg[4];

            string attachmentName = string.Empty;
            string bduMsg = string.Empty;

            //Optionale Parameter
            if (msg.Length >= 6)//AttachmentName/BDUcontent
            {
                attachmentName = msg[5];
                // A name in field 5 with no field 6 is rejected before any mail is built.
                if (msg.Length < 7)
                {
                    return "Fehler beim Senden: Attachment-Name vorhanden, aber kein Attachment.";
                }
                bduMsg = msg[6];
            }

            //Inhalt in MemoryStream umwandeln für Attachment
            MemoryStream bduStream = null;
            // Content that is empty or whitespace adds no attachment, even when a name was given.
            if (!string.IsNullOrWhiteSpace(bduMsg))
            {
                bduStream = new MemoryStream(Encoding.UTF8.GetBytes(bduMsg));
            }

            //SendMail
            MailMessage mail = new MailMessage("service@sender.example", to, subject, body);
            if (!string.IsNullOrWhiteSpace(replyTo))
            {
                mail.ReplyToList.Add(replyTo);
            }
            if (!string.IsNullOrWhiteSpace(cc))
            {
                // "a;;b" adds only a and b, because empty entries are skipped.
                foreach (string item in cc.Split(';').Where(_x => !string.IsNullOrEmpty(_x)))
                {
                    mail.CC.Add(item);
                }
            }
            if (bduStream != null)
            {
                mail.Attachments.Add(new Attachment(bduStream, attachmentName));
            }

            try
            {
                using (SmtpClient smtp = new SmtpClient(ConfigurationManager.AppSettings["SmtpServer"]))
                    smtp.Send(mail);

                return "Ihre E-Mail an " + to + " wurde erfolgreich versandt.";
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes back to the caller.
                return "FEHLER BEIM SENDEN:" + ex.ToString();
            }
        }
    }
}
