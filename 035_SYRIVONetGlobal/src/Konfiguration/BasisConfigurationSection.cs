using System.Configuration;

namespace SYRIVO.Net.Global.Konfiguration
{
    /// <summary>
    /// Basis eigenständiger Konfigurationsabschnitte, deren Standardname über
    /// BT_ConfigurationProperty festgelegt wird.
    /// </summary>
    public abstract class BasisConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Liefert den Abschnitt der Klasse T unter ihrem Standardnamen; null, wenn er fehlt.
        /// </summary>
        public static T GetSection<T>() where T : BasisConfigurationSection
        {
            return ConfigurationManager.GetSection(BT_Konfiguration.StandardName(typeof(T))) as T;
        }
    }
}
