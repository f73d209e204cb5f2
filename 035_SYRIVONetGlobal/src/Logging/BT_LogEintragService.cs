using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Log entry for a service call; entries of one call share VorgangsNummer.
    /// </summary>
    [Serializable]
    [DataContract()]
    public class BT_LogEintragService : BT_LogEintrag
    {
        /// <summary>
        /// Linkt die Logeinträge miteinander.
        /// Z.B. Logeinträge für den Aufruf und die Antwort einer Funktion
        /// </summary>
        [DataMember()]
        public string VorgangsNummer { get; set; }

        /// <summary>
        /// Name des Services, z.B. BiPRO-130 FondsmeldungStreaming
        /// </summary>
        [DataMember()]
        public string ServiceName { get; set; }

        /// <summary>
        /// Name der Operation
        /// </summary>
        [DataMember()]
        public string ServiceOperation { get; set; }

        /// <summary>
        /// Event des Serviceaufrufs Start, Stop, Beginn, Ende
        /// </summary>
        [DataMember()]
        public BT_LogServiceEvent Event { get; set; }

        /// <summary>
        /// Optional members, so messages without them still deserialise, with zero or null values.
        /// </summary>
        [DataMember(IsRequired=false)]
        public int AufrufZaehler { get; set; }

        [DataMember(IsRequired = false)]
        public string CustomerID { get; set; }

        /// <summary>
        /// Laufzeit in Millisekunden
        /// </summary>
        [DataMember(IsRequired = false)]
        public long DauerInMs { get; set; }
    }
}
