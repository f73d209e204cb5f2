/*
 * Entry type for fatal errors; it adds no members to BT_LogEintragFehler and differs from it only
 * by type.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [Serializable]
    [DataContract()]
    public class BT_LogEintragFatalerFehler : BT_LogEintragFehler
    {
        public BT_LogEintragFatalerFehler()
        {
        }
    }
}
