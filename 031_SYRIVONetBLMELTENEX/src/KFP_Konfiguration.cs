/*
 * Configuration sections for the MELTENEX proxy. BT_MeltenexProxyKonfiguration is read under the
 * name MeltenexProxyKonfiguration and carries the Cached switch, a nested cache section, and a
 * user name and password for the service. BT_MeltenexCacheKonfiguration holds the limit on cache
 * entries. Each property reads and writes the element's value store by key, so that key must match
 * the name in its ConfigurationProperty attribute.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    using System.Configuration;

    using SYRIVO.Net.Global.Konfiguration;

    public class BT_MeltenexCacheKonfiguration : BT_BasisKonfiguration
    {
        [ConfigurationProperty("MaximaleEintraege", IsRequired = false)]
        public int MaximaleEintraege
        {
            get { return (int)this["MaximaleEintraege"]; }
            set { this["MaximaleEintraege"] = value; }
        }
    }

    /// <summary>
    /// Settings read from the "MeltenexProxyKonfiguration" section; Cached defaults to false, which
    /// selects the uncached communicator.
    /// </summary>
    public class BT_MeltenexProxyKonfiguration : BT_BasisKonfiguration
    {
        [ConfigurationProperty("Cached", IsRequired = false, DefaultValue = false)]
        public bool Cached
        {
            get { return (bool)this["Cached"]; }
            set { this["Cached"] = value; }
        }

        [ConfigurationProperty("CacheKonfiguration", IsRequired = false)]
        public BT_MeltenexCacheKonfiguration CacheKonfiguration
        {
            get { return (BT_MeltenexCacheKonfiguration)this["CacheKonfiguration"]; }
            set { this["CacheKonfiguration"] = value; }
        }

        [ConfigurationProperty("MELTENEX_User", IsRequired = false)]
        public string MELTENEX_User
        {
            get { return (string)this["MELTENEX_User"]; }
            set { this["MELTENEX_User"] = value; }
        }

        [ConfigurationProperty("MELTENEX_Pass", IsRequired = false)]
        public string MELTENEX_Pass
        {
            get { return (string)this["MELTENEX_Pass"]; }
            set { this["MELTENEX_Pass"] = value; }
        }
    }
}
