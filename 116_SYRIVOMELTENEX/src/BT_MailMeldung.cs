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
        /// Static, so all instances share one send-completed event; two sends in parallel can
        /// release each other's wait.
        /// </summary>
        static bool m_sendungErfolgreich = false;
        static AutoResetEvent m_eventSent = new AutoResetEvent(false);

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
            SmtpClient smtpClient = new SmtpClient(Server);
            MailAddress from = new MailAddress(VonAdresse, VonName, System.Text.Encoding.UTF8);
            MailMessage message = new MailMessage();
            message.From = from;
            // Recipients are separated by ';'; an empty entry, such as one from a trailing ';',
            // makes MailAddress throw before anything is sent.
            string[] empfaenge = AdressatAdresse.Split(';');
            foreach (string empfaenger in empfaenge)
            {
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
            // The handler is static and sets the shared event after every send, whether it fails,
            // is cancelled or succeeds.
            smtpClient.SendCompleted += new SendCompletedEventHandler(SMTPRueckMeldung);
            //SMTPRueckMeldung wird aufgerufen, wenn aysnc abgearbeitet ist!
            {
                string userState = "MELTENEXMail " + System.Guid.NewGuid().ToString();
                smtpClient.SendAsync(message, userState);
                // Blocks until SendCompleted; this turns the asynchronous send into a synchronous
                // one. If the SendCompleted event cannot run on this thread, the wait never ends.
                m_eventSent.WaitOne();
                message.Dispose();
                smtpClient.Dispose();
            }
        }

        static void SMTPRueckMeldung(object sender, AsyncCompletedEventArgs e)
        {
            // Get the unique identifier for this asynchronous operation.
            string token = (string)e.UserState;

            if (e.Cancelled)
            {
                Console.WriteLine("[{0}] Lieferung abgebrochen.", token);
            }
            if (e.Error != null)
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
