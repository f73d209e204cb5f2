using System;
using System.Configuration;
using System.ServiceModel;
using SYRIVO.Serienangebote.Client.Net40.SerienangeboteDienstReference;

namespace SYRIVO.Serienangebote.Client.Net40
{
    /// <summary>
    /// Sendet Aufträge an den Serienangebote-Dienst. Die Adresse des Dienstes steht im appSetting
    /// "SerienangeboteDienstUrl".
    /// </summary>
    public static class SerienangeboteClient
    {
        /// <summary>
        /// Name des appSettings mit der Adresse des Serienangebote-Dienstes.
        /// </summary>
        public const string AdresseEinstellung = "SerienangeboteDienstUrl";

        /// <summary>
        /// Übergibt den Auftrag an den Dienst. Fehler (fehlende Adresse, Dienst nicht erreichbar,
        /// Fehler des Dienstes) kommen als Ausnahme zurück.
        /// </summary>
        public static void SendeAnfrage(SerienangeboteAnfrage anfrage)
        {
            string adresse = ConfigurationManager.AppSettings[AdresseEinstellung];
            if (string.IsNullOrEmpty(adresse))
                throw new ConfigurationErrorsException("Die Adresse des Serienangebote-Dienstes (appSetting " + AdresseEinstellung + ") ist nicht konfiguriert.");
            Uri uri = new Uri(adresse);

            BasicHttpBinding binding = new BasicHttpBinding(uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            // Musterangebot und Kundendatei gehen als Bytes mit; sie übersteigen die Standardgrenzen.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;

            ChannelFactory<ISerienangeboteDienst> factory = new ChannelFactory<ISerienangeboteDienst>(binding, new EndpointAddress(uri));
            ISerienangeboteDienst kanal = factory.CreateChannel();
            try
            {
                kanal.SendeAnfrage(anfrage);
                ((ICommunicationObject)kanal).Close();
                factory.Close();
            }
            catch
            {
                ((ICommunicationObject)kanal).Abort();
                factory.Abort();
                throw;
            }
        }
    }
}
