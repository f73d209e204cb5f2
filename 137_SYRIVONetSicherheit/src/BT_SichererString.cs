using System;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace SYRIVO.Net.Sicherheit
{
    /// <summary>
    /// Ver- und Entschlüsselung von Zeichenfolgen (Links, Rechte- und Kennungsangaben in den
    /// technischen Daten, gesicherte Werte) sowie Umwandlung in SecureString.
    /// Verschlüsselt wird mit AES (zufälliger IV vor den Daten, Ergebnis Base64). Der Schlüssel wird aus
    /// der Einstellung BT_SichererStringSchluessel abgeleitet; fehlt sie, aus dem Rechnernamen, so dass
    /// ein auf diesem Rechner verschlüsselter Wert hier wieder entschlüsselt werden kann.
    /// </summary>
    public static class BT_SichererString
    {
        private const string EinstellungSchluessel = "BT_SichererStringSchluessel";

        #region SecureString

        /// <summary>
        /// Legt den Text in einem schreibgeschützten SecureString ab.
        /// </summary>
        public static SecureString ToSecureString(string _text)
        {
            SecureString secure = new SecureString();
            if (_text != null)
            {
                foreach (char c in _text)
                    secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>
        /// Liefert den Klartext eines SecureString.
        /// </summary>
        public static string ToInsecureString(this SecureString _secure)
        {
            if (_secure == null)
                return null;

            IntPtr ptr = Marshal.SecureStringToBSTR(_secure);
            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
        }

        #endregion

        #region Verschlüsselung

        /// <summary>
        /// Verschlüsselt den Inhalt des SecureString (Ergebnis Base64).
        /// </summary>
        public static string EncryptString(SecureString _secure)
        {
            return Verschluesseln(ToInsecureString(_secure) ?? string.Empty, Schluessel("Sicher"));
        }

        /// <summary>
        /// Entschlüsselt einen mit EncryptString verschlüsselten Wert in einen SecureString.
        /// </summary>
        public static SecureString DecryptString(this string _verschluesselt)
        {
            return ToSecureString(Entschluesseln(_verschluesselt, Schluessel("Sicher")));
        }

        /// <summary>
        /// Verschlüsselt einen Text direkt (ohne SecureString), z.B. für Links und technische Daten.
        /// </summary>
        public static string FastEncryptString(string _text)
        {
            return Verschluesseln(_text ?? string.Empty, Schluessel("Schnell"));
        }

        /// <summary>
        /// Entschlüsselt einen mit FastEncryptString verschlüsselten Text. Ein leerer Wert ergibt einen
        /// leeren Text.
        /// </summary>
        public static string FastDecryptString(string _verschluesselt)
        {
            return Entschluesseln(_verschluesselt, Schluessel("Schnell"));
        }

        #endregion

        #region Hilfsmethoden

        private static byte[] Schluessel(string _zweck)
        {
            string material = null;
            try
            {
                material = ConfigurationManager.AppSettings[EinstellungSchluessel];
            }
            catch (ConfigurationErrorsException)
            {
            }

            if (string.IsNullOrEmpty(material))
                material = Environment.MachineName;

            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(material + "|BT_SichererString|" + _zweck));
            }
        }

        private static string Verschluesseln(string _text, byte[] _schluessel)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = _schluessel;
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] daten = Encoding.UTF8.GetBytes(_text);
                        cs.Write(daten, 0, daten.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        private static string Entschluesseln(string _verschluesselt, byte[] _schluessel)
        {
            if (string.IsNullOrEmpty(_verschluesselt))
                return string.Empty;

            byte[] alles = Convert.FromBase64String(_verschluesselt);
            using (Aes aes = Aes.Create())
            {
                int ivLaenge = aes.BlockSize / 8;
                if (alles.Length < ivLaenge)
                    throw new CryptographicException("Der verschlüsselte Wert ist zu kurz.");

                byte[] iv = new byte[ivLaenge];
                Array.Copy(alles, iv, ivLaenge);
                aes.Key = _schluessel;
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream(alles, ivLaenge, alles.Length - ivLaenge))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        #endregion
    }
}
