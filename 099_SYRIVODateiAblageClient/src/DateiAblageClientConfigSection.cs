/*
 * Empty configuration section type; it adds nothing to BasisConfigurationSection beyond its
 * default-name attribute.
 */
using SYRIVO.Net.Global.Konfiguration;
using System.Security;
using SYRIVO.Security.Configuration;

namespace SYRIVO.DateiAblage.Client
{
    [BT_ConfigurationProperty(DefaultName = "DateiAblageClientConfig")]
    public class DateiAblageClientConfigSection : BasisConfigurationSection
    {
    }
}
