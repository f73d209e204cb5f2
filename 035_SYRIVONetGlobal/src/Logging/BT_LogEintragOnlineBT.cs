/*
 * Web log entry that adds Vermittlernummer, Rechner and Aktion as data members to the SessionID
 * inherited from BT_LogEintragWeb.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [Serializable]
    [DataContract()]
    public class BT_LogEintragOnlineBT : BT_LogEintragWeb
    {
        [DataMember()]
        public string Vermittlernummer { get; set; }

        [DataMember()]
        public string Rechner { get; set; }

        [DataMember()]
        public string Aktion { get; set; }
    }
}
