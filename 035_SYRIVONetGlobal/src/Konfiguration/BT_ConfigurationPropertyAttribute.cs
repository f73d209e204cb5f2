using System;

namespace SYRIVO.Net.Global.Konfiguration
{
    /// <summary>
    /// Gibt für eine Konfigurationsklasse den Standardnamen ihres Abschnitts in der
    /// Konfigurationsdatei an. Wird von BT_Konfiguration.GetKonfiguration&lt;T&gt;() ohne Namen benutzt.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BT_ConfigurationPropertyAttribute : Attribute
    {
        /// <summary>
        /// Name des Konfigurationsabschnitts, unter dem die Klasse standardmäßig steht.
        /// </summary>
        public string DefaultName { get; set; }
    }
}
