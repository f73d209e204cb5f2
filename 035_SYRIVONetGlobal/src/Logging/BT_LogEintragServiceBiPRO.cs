using System;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Has no DataContract attribute, so its extra property is handled by serializers that read
    /// public properties.
    /// </summary>
    [Serializable]
    public class BT_LogEintragServiceBiPRO : BT_LogEintragService
    {
        /// <summary>
        /// Bestimmt die Aktion für standardisierte Geschäftsvorfälle
        /// </summary>
        public string BiPROAktion { get; set; }
    }
}
