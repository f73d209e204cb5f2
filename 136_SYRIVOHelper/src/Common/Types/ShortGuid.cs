using System;

namespace SYRIVO.Helper.Common.Types
{
    /// <summary>
    /// Eine Guid in ihrer kurzen Textform: die 16 Bytes Base64-kodiert, URL-tauglich ('/' wird '_',
    /// '+' wird '-') und ohne die beiden '=' am Ende, also 22 Zeichen statt 36.
    /// </summary>
    public struct ShortGuid
    {
        private readonly Guid guid;
        private readonly string wert;

        public ShortGuid(Guid guid)
        {
            this.guid = guid;
            wert = Convert.ToBase64String(guid.ToByteArray()).Replace("/", "_").Replace("+", "-").Substring(0, 22);
        }

        /// <summary>
        /// Die zugrunde liegende Guid.
        /// </summary>
        public Guid Guid
        {
            get { return guid; }
        }

        /// <summary>
        /// Erzeugt eine neue, zufällige ShortGuid.
        /// </summary>
        public static ShortGuid NewGuid()
        {
            return new ShortGuid(Guid.NewGuid());
        }

        public override string ToString()
        {
            return wert;
        }

        public static implicit operator string(ShortGuid shortGuid)
        {
            return shortGuid.wert;
        }
    }
}
