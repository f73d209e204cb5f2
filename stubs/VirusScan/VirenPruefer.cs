// Stands in for BT.VirusScan.Client, the client of the insurer's virus-scan server (not served by any
// registry; the server cannot be had). With the appSetting "VirusScanServerUrl" set, the content is
// sent to that address (HTTP POST, body = the bytes) and the answer text names the result
// ("Sauber", "WahrscheinlichBefallen" or "Befallen"); point it at localhost. Without the setting the
// content is scanned here: the EICAR test signature, also inside zip archives, counts as infected;
// Windows executables (MZ header) count as probably infected.
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BT.VirusScan.Client
{
    /// <summary>Result of a scan.</summary>
    public enum VirenPrüfErgebnisse
    {
        Sauber,
        WahrscheinlichBefallen,
        Befallen
    }

    /// <summary>Scans content for viruses.</summary>
    public static class VirenPrüfer
    {
        /// <summary>The EICAR anti-virus test signature.</summary>
        const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";

        /// <summary>
        /// Scans the stream from its start; the position is set back to 0 afterwards, so the
        /// caller can read the content again.
        /// </summary>
        public static async Task<VirenPrüfErgebnisse> Prüfe(Stream s)
        {
            byte[] data;
            using (var ms = new MemoryStream())
            {
                s.Position = 0;
                await s.CopyToAsync(ms);
                data = ms.ToArray();
            }
            s.Position = 0;

            string server = ConfigurationManager.AppSettings["VirusScanServerUrl"];
            if (!string.IsNullOrWhiteSpace(server))
            {
                using (var client = new HttpClient())
                using (var response = await client.PostAsync(server, new ByteArrayContent(data)))
                {
                    response.EnsureSuccessStatusCode();
                    string text = (await response.Content.ReadAsStringAsync()).Trim();
                    VirenPrüfErgebnisse result;
                    if (!Enum.TryParse(text, true, out result))
                        throw new InvalidOperationException("Unbekannte Antwort des Virenscanners: " + text);
                    return result;
                }
            }
            return Scan(data, 0);
        }

        static VirenPrüfErgebnisse Scan(byte[] data, int tiefe)
        {
            // Latin-1 keeps every byte as one character, so the signature is found anywhere.
            string text = Encoding.GetEncoding(28591).GetString(data);
            if (text.Contains(Eicar))
                return VirenPrüfErgebnisse.Befallen;

            var result = VirenPrüfErgebnisse.Sauber;
            if (data.Length > 1 && data[0] == 'M' && data[1] == 'Z')
                result = VirenPrüfErgebnisse.WahrscheinlichBefallen;

            // Zip archives (also nested, up to three levels) are scanned entry by entry.
            if (tiefe < 3 && data.Length > 3 && data[0] == 'P' && data[1] == 'K' && data[2] == 3 && data[3] == 4)
            {
                try
                {
                    using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    {
                        foreach (var entry in zip.Entries)
                        {
                            using (var es = entry.Open())
                            using (var ms = new MemoryStream())
                            {
                                es.CopyTo(ms);
                                var r = Scan(ms.ToArray(), tiefe + 1);
                                if (r > result)
                                    result = r;
                                if (result == VirenPrüfErgebnisse.Befallen)
                                    return result;
                            }
                        }
                    }
                }
                catch (InvalidDataException)
                {
                    // Not a readable archive: an archive that cannot be looked into is suspicious.
                    if (result < VirenPrüfErgebnisse.WahrscheinlichBefallen)
                        result = VirenPrüfErgebnisse.WahrscheinlichBefallen;
                }
            }
            return result;
        }
    }
}
