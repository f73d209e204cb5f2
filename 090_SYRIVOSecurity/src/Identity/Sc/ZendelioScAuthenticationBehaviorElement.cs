/*
 * Configuration element that turns a behavior entry in the config file into a
 * ZendelioScAuthenticationBehavior. It declares four attributes: stage, system id, authentication
 * mode and an optional token service address. CreateBehavior copies them onto a new behavior. It
 * takes the explicit address when one is set and otherwise derives the address from the stage.
 */
using System;
using System.Configuration;
using System.ServiceModel.Configuration;
using SYRIVO.Security.Identity;
using SYRIVO.Security.TmsService;

namespace SYRIVO.Security.Identity.Sc
{
    public class ZendelioScAuthenticationBehaviorElement : BehaviorExtensionElement
    {
        ConfigurationPropertyCollection _Properties;

        public ZendelioScAuthenticationBehaviorElement()
        {
        }

        /// <summary>
        /// Tells the configuration system which behavior class this element produces.
        /// </summary>
        public override Type BehaviorType
        {
            get
            {
                return typeof(ZendelioScAuthenticationBehavior);
            }
        }


        protected override object CreateBehavior()
        {
            var zendelioServiceCredentials = new ZendelioScAuthenticationBehavior();
            // TmsAddress has no default, so an omitted attribute reads as null and the stage
            // decides the address; with nothing configured, the stage default Test is used.
            if (this.TmsAddress == null)
            {
                zendelioServiceCredentials.TmsAddress = TokenValidatorAdressFactory.NewAdress(this.TmsStage);
            }
            else
            {
                zendelioServiceCredentials.TmsAddress = this.TmsAddress;
            }
            zendelioServiceCredentials.ZebraSystemId = ZebraSystemId;
            zendelioServiceCredentials.AuthenticationMode = this.AuthenticationMode;
            return zendelioServiceCredentials;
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

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                // The collection is built once and cached, so the four attributes are added to the
                // base collection only on the first access.
                if (_Properties == null)
                {
                    ConfigurationPropertyCollection configurationPropertyCollection = base.Properties;
                    // These defaults apply when an attribute is absent: stage Test, system id
                    // TokenValidator.Default, mode SecureConversation, address null.
                    configurationPropertyCollection.Add(new ConfigurationProperty("TmsStage", typeof(ZendelioStages), ZendelioStages.Test, null, null, ConfigurationPropertyOptions.None));
                    configurationPropertyCollection.Add(new ConfigurationProperty("ZebraSystemId", typeof(string), TokenValidator.Default, null, null, ConfigurationPropertyOptions.None));
                    configurationPropertyCollection.Add(new ConfigurationProperty("AuthenticationMode", typeof(AuthenticationMode), AuthenticationMode.SecureConversation, null, null, ConfigurationPropertyOptions.None));
                    configurationPropertyCollection.Add(new ConfigurationProperty("TmsAddress", typeof(Uri), null, null, null, ConfigurationPropertyOptions.None));
                    _Properties = configurationPropertyCollection;
                }
                return _Properties;
            }
        }

        public AuthenticationMode AuthenticationMode
        {
            get
            {
                return (AuthenticationMode)this["AuthenticationMode"];
            }
            set
            { this["AuthenticationMode"] = value; }
        }
    }
}
