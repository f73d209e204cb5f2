/*
 * Builds selection lists of numbers from a lower to an upper bound in fixed steps. Each entry's
 * key is the plain number with optional prefix and suffix, and its display text can group
 * thousands with dots, inserted by a private helper that scans the digits from the right.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;

namespace Unfall
{
    /// <summary>
    /// Standard-Auswahllisten
    /// </summary>
    public class BT_StandardAuswahllisten
    {

        public static List<BT_AuswahlEintrag<string>> ListeZahlenAlsString(int untergrenze, int obergrenze, int schrittlaenge = 1, bool tausendertrennpunkt = true, string praefix = "", string suffix = "")
        {
            List<BT_AuswahlEintrag<string>> listeZahlenAlsString = new List<BT_AuswahlEintrag<string>>();
            // Sized for every step in the range, e.g. 0 to 10 with step 3 gives 10/3+1 = 4 slots
            // for 0, 3, 6, 9.
            BT_AuswahlEintrag<string>[] auswahlEintrag = new BT_AuswahlEintrag<string>[(obergrenze - untergrenze) / schrittlaenge + 1];
            int index = 0;
            for (int i = untergrenze; i <= obergrenze; i = i + schrittlaenge)
            {
                auswahlEintrag[index] = new BT_AuswahlEintrag<string>();
                if (tausendertrennpunkt)
                {
                    auswahlEintrag[index].Schluessel = praefix + i + suffix;
                    // Only the display text gets separators, so the key for 40000 stays "40000"
                    // while its text reads "40.000".
                    auswahlEintrag[index].Wert = praefix + tausenderPunktEinfuegen(i + "") + suffix;
                }
                else
                {
                    auswahlEintrag[index].Schluessel = praefix + i + suffix;
                    auswahlEintrag[index].Wert = praefix + i + suffix;
                }

                listeZahlenAlsString.Add(auswahlEintrag[index]);
                index++;
            }

            return listeZahlenAlsString;
        }

        /// <summary>
        /// A leading minus sign is not counted as a digit, so "-100" stays "-100".
        /// </summary>
        private static string tausenderPunktEinfuegen(string s)
        {
            string zahl = "";
            byte cnt = 0;
            for (int i = s.Length - 1; i >= 0; i--)
            {
                if (cnt == 3 && s[i] != '-')
                {
                    cnt = 0;
                    zahl = "." + zahl;
                    // Undoes the loop's decrement so the current character is read again after the
                    // dot, e.g. "1234" becomes "1.234".
                    i++;
                }
                else
                {
                    zahl = s.Substring(i, 1) + zahl;
                    cnt++;
                }
            }
            return zahl;
        }
    }
}
