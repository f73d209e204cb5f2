/*
 * Log entry for method tracing, recording a method name and a BT_LogTraceEvent value as data
 * members.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [Serializable]
    [DataContract()]
    public class BT_LogEintragTrace : BT_LogEintrag
    {
        [DataMember()]
        public string Methode { get; set; }

        [DataMember()]
        public BT_LogTraceEvent Event { get; set; }
    }
}
