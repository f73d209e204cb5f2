/*
 * Configuration element for the serviceCredentials section that builds ZendelioServiceCredentials.
 * Besides the base credential settings, it declares a stage, a system id and an optional token
 * service address. CreateBehavior resolves the address the same way as the Sc behavior element. It
 * then switches user name authentication to custom mode, with a
 * ZendelioTokenUserNamePasswordValidator bound to the new credentials object.
 */
using System;
using System.Configuration;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using SYRIVO.Security.TmsService;

namespace SYRIVO.Security.Identity
{
    public class ZendelioServiceCredentialsElement : ServiceCredentialsElement
    {
        ConfigurationPropertyCollection _Properties;

        public ZendelioServiceCredentialsElement()
        {
        }
        public ZendelioStages TmsStage
        {
            get { return (ZendelioStages)this["TmsStage"]; }
            set { this["TmsStage"] = value; }
        }

        public string ZebraSystemId
        {
            get { return (string)this["ZebraSystemId"]; }
            set { this["ZebraSystemId"] = value; }
        }

        public Uri TmsAddress
        {
            get { return (Uri)this["TmsAddress"]; }
            set { this["TmsAddress"] = value; }
        }
        /// <summary>
        /// Makes the configuration system treat this element as producing
        /// ZendelioServiceCredentials instead of the stock credentials type.
        /// </summary>
        public override Type BehaviorType
        {
            get
            {
                return typeof(ZendelioServiceCredentials);
            }
        }
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                if (_Properties == null)
                {
                    // The base collection is extended rather than replaced, so the standard
                    // credential attributes stay readable; caching limits the three additions to
                    // the first access.
                    ConfigurationPropertyCollection configurationPropertyCollection = base.Properties;
                    configurationPropertyCollection.Add(new ConfigurationProperty("TmsStage", typeof(ZendelioStages), ZendelioStages.Test, null, null, ConfigurationPropertyOptions.None));
                    configurationPropertyCollection.Add(new ConfigurationProperty("ZebraSystemId", typeof(string), TokenValidator.Default, null, null, ConfigurationPropertyOptions.None));
                    configurationPropertyCollection.Add(new ConfigurationProperty("TmsAddress", typeof(Uri), null, null, null, ConfigurationPropertyOptions.None));
                    _Properties = configurationPropertyCollection;
                }
                return _Properties;
            }
        }
        protected override object CreateBehavior()
        {
            ZendelioServiceCredentials zendelioServiceCredentials = new ZendelioServiceCredentials();
            // A null address means the attribute was left out, so the address comes from TmsStage,
            // which is Test by default.
            if (this.TmsAddress == null)
            {
                zendelioServiceCredentials.TmsAddress = TokenValidatorAdressFactory.NewAdress(this.TmsStage);
            }
            else
            {
                zendelioServiceCredentials.TmsAddress = this.TmsAddress;
            }
            zendelioServiceCredentials.ZebraSystemId = ZebraSystemId;
            // Replace the UserNameAuthentication custom validator with our custom validator.
            zendelioServiceCredentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
            // The validator keeps a reference to this object, so at validation time it reads the
            // address and system id set just above.
            zendelioServiceCredentials.UserNameAuthentication.CustomUserNamePasswordValidator = new ZendelioTokenUserNamePasswordValidator(zendelioServiceCredentials);
            // Apply any configuration settings.
            this.ApplyConfiguration(zendelioServiceCredentials);

            return zendelioServiceCredentials;
        }
    }
}
