using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Net.Mail;
using System.Threading;

namespace SYRIVO.MELTENEX
{
    public class BT_MailMeldung
    {
        /// <summary>
        /// Per instance, so each instance waits only for its own send-completed event.
        /// </summary>
        static bool m_sendungErfolgreich = false;
        AutoResetEvent m_eventSent = new AutoResetEvent(false);

        /// <summary>
        /// Server wird zur Mail-Kommunikation verwendet.
        /// Normalerweise kann man localhost verwenden, wenn alles im eigenen Firmennetz läuft, denn dann erfolgt der Versand über den internen Mailserver.
        /// In anderen Fällen wären der IP-Name eines online erreichbaren Mailserver hilfreich.
        /// </summary>
        public string Server
        {
            get;
            set;
        }

        public string VonAdresse
        {
            get;
            set;
        }

        public string VonName
        {
            get;
            set;
        }

        public string AdressatAdresse
        {
            get;
            set;
        }

        public string Meldung
        {
            get;
            set;
        }

        public string Betreff
        {
            get;
            set;
        }

        public void Sende()
        {
            using (SmtpClient smtpClient = new SmtpClient(Server))
            using (MailMessage message = new MailMessage())
            {
                MailAddress from = new MailAddress(VonAdresse, VonName, System.Text.Encoding.UTF8);
                message.From = from;
                // Recipients are separated by ';'; empty entries, such as one from a trailing ';',
                // are skipped.
                string[] empfaenge = AdressatAdresse.Split(';');
                foreach (string empfaenger in empfaenge)
                {
                    if (string.IsNullOrWhiteSpace(empfaenger))
                        continue;
                    //To zeigt auf "An"
                    //ggf. gibt es hier auch noch ein CC (Kopie) und ein BCC (Blindkopie)
                    MailAddress to = new MailAddress(empfaenger);
                    message.To.Add(to);
                }
                message.Subject = Betreff;
                message.Body = Meldung;
                //Wenn gewünscht auch non-ascii-Buchstaben
                message.SubjectEncoding = System.Text.Encoding.UTF8;
                message.BodyEncoding = System.Text.Encoding.UTF8;
                // The handler sets this instance's event after every send, whether it fails,
                // is cancelled or succeeds.
                smtpClient.SendCompleted += new SendCompletedEventHandler(SMTPRueckMeldung);
                //SMTPRueckMeldung wird aufgerufen, wenn aysnc abgearbeitet ist!
                {
                    string userState = "MELTENEXMail " + System.Guid.NewGuid().ToString();
                    smtpClient.SendAsync(message, userState);
                    // Blocks until SendCompleted; this turns the asynchronous send into a synchronous
                    // one. If the SendCompleted event cannot run on this thread, the wait never ends.
                    m_eventSent.WaitOne();
                }
            }
        }

        void SMTPRueckMeldung(object sender, AsyncCompletedEventArgs e)
        {
            // Get the unique identifier for this asynchronous operation.
            string token = (string)e.UserState;

            if (e.Cancelled)
            {
                Console.WriteLine("[{0}] Lieferung abgebrochen.", token);
            }
            else if (e.Error != null)
            {
                Console.WriteLine("[{0}] Fehler: {1}", token, e.Error.ToString());
            }
            else
            {
                Console.WriteLine("[{0}] Mail erfolgreich gesendet", token);
            }
            // Set in every case, including errors and cancellation.
            m_sendungErfolgreich = true;
            m_eventSent.Set();
        }
    }
}
