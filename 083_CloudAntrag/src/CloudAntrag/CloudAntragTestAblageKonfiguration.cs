/*
 * Maps a configuration section with the settings for an extra test copy of the cloud application
 * PDF: user, password, domain, target share and an on/off switch. Each property reads and writes
 * its value through the base indexer under the same key as its ConfigurationProperty attribute, so
 * the attribute name and the indexer key must match.
 */
using System.ComponentModel;
using System.Configuration;
using SYRIVO.Security.Configuration;

namespace CloudAntrag
{
    public class CloudAntragTestAblageKonfiguration: SYRIVO.Net.Global.Konfiguration.BT_BasisKonfiguration
    {
        /// <summary>
        /// The user and TestAblageDomain are joined as user@domain when the share is mapped.
        /// </summary>
        [ConfigurationProperty("TestAblageBenutzer")]
        public string TestAblageBenutzer
        {
            get => (string)this["TestAblageBenutzer"];
            set => this["TestAblageBenutzer"] = value;
        }

        /// <summary>
        /// The TypeConverter attribute makes the configuration system convert this attribute's text
        /// through SecuredStringConverter when it reads or writes the value.
        /// </summary>
        [ConfigurationProperty("TestAblagePasswort")]
        [TypeConverter(typeof(SecuredStringConverter))]
        public string TestAblagePasswort
        {
            get => (string)this["TestAblagePasswort"];
            set => this["TestAblagePasswort"] = value;
        }

        [ConfigurationProperty("TestAblageDomain")]
        public string TestAblageDomain
        {
            get => (string)this["TestAblageDomain"];
            set => this["TestAblageDomain"] = value;
        }

        /// <summary>
        /// UNC path of the share that receives the test copy. It has no default: it must be set
        /// whenever TestAblageErlaubt is true.
        /// </summary>
        [ConfigurationProperty("TestAblageOrt")]
        public string TestAblageOrt
        {
            get => (string)this["TestAblageOrt"];
            set => this["TestAblageOrt"] = value;
        }

        /// <summary>
        /// With the default false, no test copy is made unless the section turns it on.
        /// </summary>
        [ConfigurationProperty("TestAblageErlaubt", DefaultValue = false)]
        public bool TestAblageErlaubt
        {
            get => (bool)this["TestAblageErlaubt"];
            set => this["TestAblageErlaubt"] = value;
        }
    }
}
