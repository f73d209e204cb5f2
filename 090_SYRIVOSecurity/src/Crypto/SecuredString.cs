using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace SYRIVO.Security.Crypto
{
    public static class SecuredString
    {
        private static readonly string SecretHashingPassword = @"V@)mYd80A7c61>";
        private static readonly byte[] SalT = Encoding.Unicode.GetBytes(@"D?aFgN9R");

        /// <summary>
        /// Encrypts a SecureString
        /// </summary>
        /// <param name="_secureString">SecureString that will be encrypted</param>
        /// <returns>Encrypted String in Base64InsecureString</returns>
        public static string EncryptString(SecureString _secureString)
        {
            return EncryptString(_secureString, CryptoMode.AES);
        }

        /// <summary>
        /// Convert a System.Security.SecureString into an encrypted string.
        /// </summary>
        /// <param name="_secureString">System.Security.SecureString to be encrypted</param>
        /// <param name="_mode">Encryption Mode</param>
        /// <returns>Encrypted String in Base64String</returns>
        private static string EncryptString(SecureString _secureString, CryptoMode _mode)
        {
            using (var _algorithm = GetAlgorithm(_mode))
            using (var _ms = new MemoryStream())
            using (var _cs = new CryptoStream(_ms, _algorithm.CreateEncryptor(), CryptoStreamMode.Write))
            {
                var _unsecureClear = new UTF8Encoding(false).GetBytes(ToInsecureString(_secureString));
                _cs.Write(_unsecureClear, 0, _unsecureClear.Length);
                _cs.FlushFinalBlock();
                _cs.Close();
                return Convert.ToBase64String(_ms.ToArray());
            }
        }

        /// <summary>
        /// Decrypts an encrypted string Base64String
        /// </summary>
        /// <param name="_verschluesselterString">Encrypted String Base64String</param>
        /// <returns>returns SecureString of _verschluesselterString</returns>
        public static SecureString DecryptString(string _verschluesselterString)
        {
            return DecryptString(_verschluesselterString, CryptoMode.AES);
        }

        /// <summary>
        /// Errormessage / DebugMessage generator
        /// </summary>
        /// <param name="_exc">Exception</param>
        private static string ExceptionMessage(Exception _exc)
        {
            string _s2ret = @"SecuredString Class says: ";

            if (_exc == null) return _s2ret;

            _s2ret += _exc.Message;
            if (_exc.InnerException != null) _s2ret += @" -> " + _exc.InnerException.Message;

            return _s2ret;
        }

        /// <summary>
        /// Decrypts an encrypted string Base64String To SecureString
        /// </summary>
        /// <param name="_verschluesselterString">Encrypted String Base64String</param>
        /// <param name="_mode">Encryption Modus</param>
        /// <returns>returns SecureString of _verschluesselterString</returns>
        private static SecureString DecryptString(string _verschluesselterString, CryptoMode _mode)
        {
            try
            {
                var _encryptedData = Convert.FromBase64String(_verschluesselterString);
                using (var _algorithm = GetAlgorithm(_mode))
                using (var _decryptor = _algorithm.CreateDecryptor(_algorithm.Key, _algorithm.IV))
                using (var _reader = new StreamReader(new CryptoStream(new MemoryStream(_encryptedData),
                            _decryptor, CryptoStreamMode.Read)))
                {
                    return ToSecureString(_reader.ReadToEnd());
                }
            }
            catch (Exception e)
            {
                throw new CryptographicException(ExceptionMessage(e), e);
            }
        }

        /// <summary>
        /// Encryption Algorithm Handler
        /// </summary>
        /// <param name="_mode">Cryption Mode</param>
        /// <returns>CryptoAlgorithm</returns>
        private static SymmetricAlgorithm GetAlgorithm(CryptoMode _mode)
        {
            var _derivedBytes = new Rfc2898DeriveBytes(SecretHashingPassword, SalT, 10);

            SymmetricAlgorithm _algorithm = new RijndaelManaged();

            switch (_mode)
            {
                case CryptoMode.TRIPLEDES:
                    _algorithm = TripleDES.Create();
                    _algorithm.Key = _derivedBytes.GetBytes(16);
                    _algorithm.IV = _derivedBytes.GetBytes(8);
                    break;

                case CryptoMode.AES:
                    _algorithm = new AesManaged();
                    _algorithm.IV = _derivedBytes.GetBytes(16);
                    _algorithm.Key = _derivedBytes.GetBytes(16);
                    _algorithm.Padding = PaddingMode.Zeros;
                    break;

                case CryptoMode.Rijndael:
                    _algorithm = new RijndaelManaged();
                    _algorithm.Key = _derivedBytes.GetBytes(32);
                    _algorithm.IV = _derivedBytes.GetBytes(16);
                    _algorithm.Padding = PaddingMode.Zeros;
                    break;
            }

            return _algorithm;
        }

        /// <summary>
        /// Convert a string into a System.Security.SecureString.
        /// </summary>
        /// <param name="_string">String to be converted</param>
        /// <returns>SecureString</returns>
        public static SecureString ToSecureString(string _string)
        {
            var _ss = new SecureString();
            
            foreach (var _char in _string)
            {
                _ss.AppendChar(_char);
            }
            
            _ss.MakeReadOnly();
            
            return _ss;
        }

        /// <summary>
        /// Convert a secure string into an unsecure System.String
        /// </summary>
        /// <param name="_secureString">System.Security.SecureString to be converted </param>
        /// <returns>string </returns>
        public static string ToInsecureString(SecureString _secureString)
        {
            System.IntPtr ptr = Marshal.SecureStringToBSTR(_secureString);
            
            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
        }
    }
}
