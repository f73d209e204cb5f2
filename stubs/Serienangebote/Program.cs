// Stand-in for the insurer's serial-offers service (Serienangebote-Dienst), which is not in the repo. Its
// caller is the bAV serial offer (027 BT_BAVSerienangebot, tab Abschluss, "Auftrag abschicken") through the
// client 145 (SerienangeboteClient, appSetting SerienangeboteDienstUrl, basic HTTP): one request holds the
// template (Muster, the saved business case), the customer file (Kundendatei, CSV), the group name, the zip
// password and the e-mail address. As its caller says, the service only accepts the request; the offers are
// computed afterwards and the result (a download link to an AES-256 zip, or an error) goes out by e-mail.
// Here each request is computed in the background by the serial offer's own batch (027 AngeboteErstellen:
// every customer row read into a copy of the template, its offer and .calnedex file, the requested lists,
// the errors and notes), written as Ergebnis_<group>_<id>.zip into the output folder; no mail server is
// here, so the mail (recipient and download path, or the messages) is written beside it as <id>.mail.txt
// and on the console.
// Start from the repository root (the batch reads the console host's settings, 109 App.config):
// mono stubs/Serienangebote/bin/Debug/net48/Serienangebote.exe [--port 1848] [--ausgabe <folder>]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using SYRIVO.Net.BL.BAVSerienangebot;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Serienangebote.Client.Net40.SerienangeboteDienstReference;

namespace SerienangeboteErsatz
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class Dienst : ISerienangeboteDienst
    {
        readonly string ausgabe;

        public Dienst(string ausgabe)
        {
            this.ausgabe = ausgabe;
        }

        public void SendeAnfrage(SerienangeboteAnfrage anfrage)
        {
            if (anfrage == null || anfrage.Muster == null || anfrage.Kundendatei == null)
                throw new FaultException("Der Auftrag enthält kein Musterangebot oder keine Kundendatei.");
            Console.WriteLine("Auftrag " + anfrage.Id + " (" + anfrage.Modul + ", Gruppe " + anfrage.Name + ") angenommen");
            ThreadPool.QueueUserWorkItem(_ => Berechnen(anfrage));
        }

        void Berechnen(SerienangeboteAnfrage anfrage)
        {
            string zip = Path.Combine(ausgabe, "Ergebnis_" + anfrage.Name + "_" + anfrage.Id + ".zip");
            string text;
            try
            {
                var serienangebot = new BT_BAVSerienangebot();
                serienangebot.LadeStream(new MemoryStream(anfrage.Muster));
                // The request's values go into the template as the tab Abschluss of the front end sets them.
                var laden = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "ButtonDateiLadenSchluessel" };
                laden.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_Datei", Convert.ToBase64String(anfrage.Kundendatei)));
                laden.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_Dateiname", Convert.ToBase64String(Encoding.Default.GetBytes(anfrage.Name + ".csv"))));
                var tab = new BT_ErfassungsfeldInfo("Abschluss");
                tab.Add(Feld("emailEmpfaenger", anfrage.Mail));
                tab.Add(Feld("emailEmpfaengerWdh", anfrage.Mail));
                tab.Add(Feld("gruppenname", anfrage.Name));
                tab.Add(Feld("passwort1", anfrage.Passwort));
                tab.Add(Feld("passwort2", anfrage.Passwort));
                tab.Add(laden);
                serienangebot.SetWert(new List<BT_ErfassungsfeldInfo> { tab });
                var meldungen = serienangebot.AngeboteErstellen(false, zip).ToList();
                text = meldungen.Count == 0
                    ? "Die Ergebnisse der Gruppe " + anfrage.Name + " liegen zum Download bereit: " + zip
                    : "Die Angebote der Gruppe " + anfrage.Name + " konnten nicht berechnet werden: " + string.Join(" ", meldungen.Select(m => m.AnzeigeText));
            }
            catch (Exception e)
            {
                text = "Die Angebote der Gruppe " + anfrage.Name + " konnten nicht berechnet werden: " + e.Message;
            }
            File.WriteAllText(Path.Combine(ausgabe, anfrage.Id + ".mail.txt"), "An: " + anfrage.Mail + Environment.NewLine + text + Environment.NewLine);
            Console.WriteLine("Mail an " + anfrage.Mail + ": " + text);
        }

        static BT_ErfassungsfeldInfo Feld(string schluessel, string wert)
        {
            return new BT_ErfassungsfeldInfo<string> { Schluessel = schluessel, Wert = wert };
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            int port = 1848;
            string ausgabe = Path.Combine(Path.GetTempPath(), "serienangebote");
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--ausgabe" && i + 1 < args.Length) ausgabe = args[++i];
            }
            Directory.CreateDirectory(ausgabe);
            // The customer files carry German dates and amounts.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture;
            // Exact host name: Mono's WCF then listens on localhost only, not on every interface.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, HostNameComparisonMode = HostNameComparisonMode.Exact };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            var host = new ServiceHost(new Dienst(ausgabe), new Uri("http://localhost:" + port + "/Serienangebote"));
            host.AddServiceEndpoint(typeof(ISerienangeboteDienst), binding, "");
            host.Open();
            Console.WriteLine("Serienangebote-Dienst an http://localhost:" + port + "/Serienangebote, Ergebnisse in " + ausgabe);
            new ManualResetEvent(false).WaitOne();
        }
    }
}
