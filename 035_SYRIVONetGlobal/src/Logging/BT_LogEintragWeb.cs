/*
 * Log entry that adds a session ID, as a data member, to BT_LogEintrag.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [Serializable]
    [DataContract()]
    public class BT_LogEintragWeb : BT_LogEintrag
    {
        [DataMember()]
        public string SessionID { get; set; }
    }
}
