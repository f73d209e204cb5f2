namespace SYRIVO.Security.Crypto {
    /// <summary>Specialized CryptoMode.</summary>
    public enum CryptoMode {
        /// <summary>AES (Rijndael).</summary>
        AES = 1,

        /// <summary>TripleDES.</summary>
        TRIPLEDES = 2, 

        /// <summary>Rijndael.</summary>
        Rijndael = 3
    } // enum CryptoMode
} // namespace SYRIVO.Security.Crypto
