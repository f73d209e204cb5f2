/*
 * Request for the log service: the entry itself plus its LogEintraege as XML text, because
 * BT_LogDaten's data contract omits them.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [Serializable]
    [DataContract()]
    public class BT_LogDienstRequest
    {
        [DataMember(IsRequired = true)]
        public BT_LogDaten LogDaten { get; set; }

        [DataMember(IsRequired = false)]
        public string LogEintraegeXml { get; set; }
    }
}
