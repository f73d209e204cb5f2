using System.ServiceModel;
using System.IO;
using SYRIVO.Security.Sts;
using System.Net.Security;
using System.Net;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference;

namespace SYRIVO.DateiAblage.Client.Net40
{
    /// <summary>
    ///     statische Methoden zum Zugriff auf den geforderten Dienst
    /// </summary>
    public static class ServiceProxy
    {
        #region Proxy-Methoden

        #region AblegenAsync

        /// <summary>
        ///   Akzeptiert eine Datei und legt diese ab
        /// </summary>
        public static void AblegenAsync(string id, Stream fileStream)
        {
             Ablegen(id, fileStream, true);
        }
        #endregion

        #region Ablegen

        /// <summary>
        ///   Akzeptiert eine Datei und legt diese ab
        /// </summary>
        public static void Ablegen(string id, Stream fileStream)
        {
            Ablegen(id, fileStream, false);
        }

        /// <summary>
        /// The async flag only decides whether the service call blocks; the token fetch and the
        /// file read always run synchronously.
        /// </summary>
        private static void Ablegen(string id, Stream fileStream, bool async)
        {
            var konfiguration = BT_Konfiguration.GetKonfiguration<DateiAblageClientKonfiguration>();

            // Passwort holen
            string token = StsClient.GetZendelioToken(
                konfiguration.StsAdresse,
                konfiguration.SchreibeBenutzer,
                konfiguration.SchreibePasswort,
                "/BtDateiStore");

            DateiAblageServiceClient client = new DateiAblageServiceClient();
            try
            {
                client.ClientCredentials.UserName.UserName = konfiguration.SchreibeBenutzer;
                // The service receives the token fetched from the STS as the password, not the
                // configured write password.
                client.ClientCredentials.UserName.Password = token;

                // The buffer is sized from Length minus the current position, so the stream must
                // support Length and Position, and reading starts at its current position.
                byte[] inhalt = new byte[fileStream.Length - fileStream.Position];
                int gelesen = 0;
                while (gelesen < inhalt.Length)
                {
                    // Read may return fewer bytes than requested, so the loop keeps filling from
                    // the current offset until the buffer is full.
                    int anzahl = fileStream.Read(inhalt, gelesen, inhalt.Length - gelesen);
                    if (anzahl <= 0)
                    {
                        // A zero return means the stream has ended; any bytes not yet filled stay
                        // zero.
                        break;
                    }
                    gelesen += anzahl;
                }
                if (async)
                {
                    client.AblegenAsync(new DateiInfo { Id = id, Datei = inhalt });
                }
                else
                {
                    client.Ablegen(new DateiInfo { Id = id, Datei = inhalt });
                }
            }
            finally
            {
                if (client.State == CommunicationState.Faulted)
                {
                    client.Abort();
                }
                else
                {
                    client.Close();
                }
            }
        }

        #endregion
        #endregion
    }
}
