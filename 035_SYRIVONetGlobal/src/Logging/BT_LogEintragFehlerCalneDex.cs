using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Logeintrag für bt.net eigene Fehler (bsp. Fehlermeldungen bei Rückgabeparametern oder digitale Schadensstammdaten)
    /// </summary>
    [Serializable]
    [DataContract()]
    public class BT_LogEintragFehlerCalneDex : BT_LogEintrag
    {
        /// <summary>
        /// Starts empty rather than null, so readers of FehlerId get an empty string when no code
        /// was set.
        /// </summary>
        private string m_fehlerId = String.Empty;
        /// <summary>
        /// Raw bytes; null until set.
        /// </summary>
        private byte[] m_fall;

        /// <summary>
        /// A parameterless constructor lets the serializers create instances.
        /// </summary>
        public BT_LogEintragFehlerCalneDex()
        { }

        /// <summary>
        /// Fehlercode
        /// </summary>
        [DataMember()]
        public string FehlerId
        {
            get { return m_fehlerId; }
            set { m_fehlerId = value; }
        }

        /// <summary>
        /// The getter and setter hand out the same array, not a copy.
        /// </summary>
        [DataMember()]
        public byte[] Fall
        {
            get { return m_fall; }
            set { m_fall = value; }
        }
    }
}
