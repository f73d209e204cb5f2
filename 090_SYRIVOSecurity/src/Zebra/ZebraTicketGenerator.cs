namespace SYRIVO.Security.Zebra
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Generates 3DES encrypted one-time tickets for zebra sessions.
    /// </summary>
    public static class ZebraTicketGenerator
    {
        private static readonly byte[] double_des_key_iv = new byte[8]; 

        /// <summary>
        /// holds the last timestamp (if its the same as the previous one, the new must be different)
        /// </summary>
        private static long _zebratimestamp = GetTimeMillis();

        private static readonly object _zebratimestampLock = new object();

        /// <summary>
        /// <para>
        /// Called -> Generates a ticket for the TMS via Encrypt-3DES-Timestamp.
        /// </para>
        /// </summary>
        /// <param name="_session">The session.</param>
        /// <param name="_userID">The user ID.</param>
        /// <param name="_systemID">The _system ID.</param>
        /// <returns>The 3DES encrypted zebra ticket.</returns>
        public static string GetOneTimeTicket(string _session, string _userID, string _systemID)
        {
            XmlSettingsReader S = new XmlSettingsReader(_session);

            byte[] key = Convert.FromBase64String(S.GetSecondaryValue().Replace('-', '+'));

            // increment timestamp if necessary
            long t = GetTimeMillis();

            lock (_zebratimestampLock)
            {
                if (t <= _zebratimestamp)
                {
                    t = _zebratimestamp + 1L;
                }

                _zebratimestamp = t;
            }

            // construct string for ticket
            byte[] ticketBytes = TripleDesEncrypt("#" + t + "#" + _userID + "#" + _systemID, key);

            return S.GetTertiaryValue() + "@" + S.GetPrimaryValue() + "#" + Convert.ToBase64String(ticketBytes);
        }

        /// <summary>
        /// Adds the padding (see EN 734-2 PKCS#7) to the block of bytes.
        /// </summary>
        /// <param name="_block">The block of bytes.</param>
        /// <returns>The padded bytes.</returns>
        private static byte[] AddPadding(byte[] _block)
        {
            int length = _block.Length;
            int padding_length = length + 7 - (length + 7) % 8;

            if (padding_length == length) padding_length += 8;

            byte[] working_bytes = new byte[padding_length];

            _block.CopyTo(working_bytes, 0);

            for (int i = length; i < padding_length; i++)
            {
                working_bytes[i] = (byte)(padding_length - length);
            }

            return working_bytes;
        }

        /// <summary>
        /// Triples the DES encrypt.
        /// </summary>
        /// <param name="_string">The _string.</param>
        /// <param name="_key">The _key.</param>
        /// <returns>The encrypted bytes.</returns>
        public static byte[] TripleDesEncrypt(string _string, byte[] _key)
        {
            byte[] inputBytes = Encoding.GetEncoding("iso-8859-1").GetBytes(_string);

            return TripleDesEncrypt(inputBytes, _key);
        }

        /// <summary>
        /// Prefixes the bytes with a random block, pads them and encrypts them with 3DES.
        /// </summary>
        /// <param name="_bytes">The _bytes.</param>
        /// <param name="_key">The _key.</param>
        /// <returns>The encrypted bytes.</returns>
        private static byte[] TripleDesEncrypt(byte[] _bytes, byte[] _key)
        {
            TripleDES des = new TripleDESCryptoServiceProvider();

            byte[] c1 = new byte[8];

            RandomNumberGenerator R1 = new RNGCryptoServiceProvider();

            R1.GetBytes(c1);
            R1.Dispose();

            byte[] c0 = new byte[_bytes.Length + 8];

            c1.CopyTo(c0, 0);
            _bytes.CopyTo(c0, 8);

            byte[] paddedBytes = AddPadding(c0);

            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.None;
            des.Key = _key;
            des.IV = double_des_key_iv;

            using (des)
            using (ICryptoTransform MyICryptoTransform = des.CreateEncryptor())
            {
                return MyICryptoTransform.TransformFinalBlock(paddedBytes, 0, paddedBytes.Length);
            }
        }

        /// <summary>
        /// Gets the current time in milliseconds since 1970-01-01.
        /// </summary>
        /// <returns>Returns the current time.</returns>
        private static long GetTimeMillis()
        {
            DateTime nowdt = DateTime.UtcNow;
            TimeSpan nowts = nowdt - new DateTime(1970, 01, 01, 0, 0, 0, DateTimeKind.Utc);

            return (long)nowts.TotalMilliseconds;
        }
    }
}
