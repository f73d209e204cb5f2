/*
 * Sends a MailMessage in one of two ways, chosen by ConfigCollection.isonline: directly through an
 * SMTP client, or by packing the message into one Base64 text and posting it to the configured
 * SendeMailServer. Both ways first need HatOnlineVerbindung to be true. The method returns null
 * after an SMTP send; otherwise it returns either the server's reply text or a message starting
 * with "Fehler beim Senden:".
 */
namespace SYRIVO.Net.BL.Basis.SendMail
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Mail;
    using System.Text;
    using System.IO;

    public class BT_SendMail
    {
        public string SendMail(System.Net.Mail.MailMessage msg)
        {
            if(!BT_AllgemeineFunktionen.HatOnlineVerbindung())
            {
                return "Fehler beim Senden: Es ist keine Internetverbindung vorhanden.";
            }

            // Fields are joined with §§§ in this order: To, CC, Subject, From, Body, attachment
            // names, and finally the first attachment's bytes as Base64.
            if (!SYRIVO.Service.ConfigCollection.isonline)
            {
                // String des MSGstrings erstellen
                string msgstring = "";
                foreach (MailAddress msgto in msg.To)
                {
                    msgstring += msgto + ";";
                }
                // Drops the trailing separator, so "a@x;b@y;" becomes "a@x;b@y"; with no
                // recipients the field stays empty.
                msgstring = msgstring.TrimEnd(new char[] { ';' });
                msgstring += "§§§";

                foreach (MailAddress msgto in msg.CC)
                {
                    msgstring += msgto + ";";
                }
                msgstring = msgstring.TrimEnd(new char[] { ';' });
                msgstring += "§§§";

                msgstring += msg.Subject + "§§§";
                msgstring += msg.From.Address + "§§§";
                msgstring += msg.Body + "§§§";

                foreach (Attachment msgattach in msg.Attachments)
                {
                    msgstring += msgattach.Name + ";";
                }
                msgstring = msgstring.TrimEnd(new char[] { ';' });
                msgstring += "§§§";

                // Only the first attachment's content is sent, read from its stream's current
                // position; with no attachments the Base64 tail is empty.
                byte[] ba = new byte[0];
                if (msg.Attachments != null && msg.Attachments.Count > 0)
                {
                    Stream s = msg.Attachments.FirstOrDefault().ContentStream;
                    if (s != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            s.CopyTo(ms);
                            ba = ms.ToArray();
                        }
                    }
                }

                // string für übertragung an den ServerdienSt bilden
                string htmlSendestring = Convert.ToBase64String(Encoding.UTF8.GetBytes(msgstring + (ba != null ? Convert.ToBase64String(ba) : "")));

                // string zum Server senden
                string serverurl = ((SYRIVO.Service.ServiceConfig)SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration")).SendeMailServer;
                string suffix = "/modul_bttouch";
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(serverurl + suffix + "/sv/s.svc/m");
                req.Method = "POST";
                // Timeout is in milliseconds, so 60 * 1000 is 60 seconds.
                req.Timeout = 60 * 1000;


                byte[] reqbody = Encoding.UTF8.GetBytes(htmlSendestring);
                req.ContentLength = reqbody.Length;
                using (Stream rs = req.GetRequestStream())
                    rs.Write(reqbody, 0, reqbody.Length);
                // Only reading the response happens inside this try; errors while opening or
                // writing the request stream reach the caller.
                try
                {
                    string Inhalt;
                    using (WebResponse resp = req.GetResponse())
                    using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                        Inhalt = sr.ReadToEnd();
                    // Takes the text after the last "\":\"" and cuts its last two characters, so
                    // {"d":"OK"} gives OK.
                    string retval = Inhalt.Substring(Inhalt.LastIndexOf("\":\"") + 3);
                    retval = retval.Substring(0, retval.Length - 2);
                    return retval;
                }
                catch (System.Exception s)
                {
                    return "Fehler beim Senden: " + s.Message;
                }
            }
            else
            {
                // Exceptions from Send are not caught here; a null return means the send
                // completed.
                using (SmtpClient client = new SmtpClient(((SYRIVO.Service.ServiceConfig)SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration")).SMTPHost))
                    client.Send(msg);
                return null;
            }
        }
    }
}
