/*
 * Wraps string encryption and decryption in Try-style methods that report failure through a
 * Boolean and a message instead of throwing. Encryption first turns the plain text into a secure
 * string and hands that to BT_SichererString for encryption; decryption runs the same two steps in
 * reverse order.
 */
using SYRIVO.Net.Sicherheit;
using System;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis.Allgemein
{
    public class BT_BestandsaktionLebenVerschluesselung
    {
        public Boolean TryVerschluesseleString(String stringZumVerschluesseln, out String verschluesselterString, out String meldung)
        {
            // Both out parameters are set before the try, so a caught exception still leaves them
            // as empty strings.
            verschluesselterString = String.Empty;
            meldung = String.Empty;

            try
            {

                // secure stuff
                var gesicherterString = BT_SichererString.ToSecureString(stringZumVerschluesseln);
                verschluesselterString = BT_SichererString.EncryptString(gesicherterString);

                return true;
            }
            catch (Exception ex)
            {
                // Every exception is caught here, so the result stays empty and only its message
                // reaches the caller.
                meldung = ex.Message;
                return false;
            }
        }

        public Boolean TryEntschluesselString(String stringZumEntVerschluesseln, out String entschluesselterString, out String meldung)
        {
            entschluesselterString = String.Empty;
            meldung = String.Empty;

            try
            {

                // secure stuff
                var gesicherterString = BT_SichererString.DecryptString(stringZumEntVerschluesseln);
                // DecryptString yields a secure string, so it has to be converted back before it
                // is returned as a plain String.
                entschluesselterString = BT_SichererString.ToInsecureString(gesicherterString);

                return true;
            }
            catch (Exception ex)
            {
                meldung = ex.Message;
                return false;
            }
        }
    }
}
