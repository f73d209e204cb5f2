/*
 * Adds a required EncryptedPassword attribute to the base configuration section, stored in the
 * inherited property collection and converted through SecuredStringConverter.
 */
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Security;
using SYRIVO.Security.Configuration;
using System.ComponentModel;
using System.Configuration;

namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    public class BGScoringConfiguration : BT_BasisKonfiguration
    {
        /// <summary>
        /// Loading the section fails with a configuration error if this attribute is absent.
        /// </summary>
        [ConfigurationProperty("EncryptedPassword", IsRequired = true)]
        [TypeConverter(typeof(SYRIVO.Security.Configuration.SecuredStringConverter))]
        public string EncryptedPassword
        {
            get
            {
                return (string)this["EncryptedPassword"];
            }
            set
            {
                this["EncryptedPassword"] = value;
            }
        }
    }
}
