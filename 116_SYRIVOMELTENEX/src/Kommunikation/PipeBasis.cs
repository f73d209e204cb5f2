/*
 * Helpers that spot a terminator at the end of a char buffer by comparing hexadecimal text.
 * getHexString renders each char as at least two uppercase hex digits. endeErreicht walks backward
 * from ende in blocks of half the pattern's length for as long as each block's hex matches the
 * pattern.
 */
using System;
using System.IO.Pipes;
using System.Security.Principal;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public abstract class PipeBasis
    {
        public static int endeErreicht(char[] str, string pruefString, int ende)
        {
            int anfang = -1;

            // Assumes two hex digits per char, so a four-digit pattern such as "0D0A" gives blocks
            // of 2 chars.
            int laenge = pruefString.Length / 2;

            try
            {
                int index = ende;
                while (index > 0)
                {
                    char[] pruefChar = new char[laenge];

                    //pruefChar mit den letzten Zeichen von str befüllen
                    int i;
                    for (i = 0; i < Math.Min(ende, laenge); i++)
                    {
                        pruefChar[laenge - i - 1] = str[index - i - 1];
                    }

                    string hexString = getHexString(pruefChar);

                    if (!pruefString.Equals(hexString))
                        break;

                    // Ends with the start of the earliest matching block, or -1; e.g. ende 6 with
                    // blocks at 4..5 and 2..3 matching but 0..1 not gives 2.
                    anfang = index - laenge;
                    index -= laenge;
                }
            }
            catch (Exception e)
            {
                throw new DopeException("Fehler bei Abprüfung Ende String " + e.Message + e.StackTrace, e);
            }

            return anfang;
        }

        public static string getHexString(char[] str)
        {
            string ergebnis = "";

            for (int i = 0; i < str.Length; i++)
            {
                string aktuell = string.Format("{0:X2}", (ushort)str[i]);

                ergebnis += aktuell;
            }

            return ergebnis;
        }
    }
}
