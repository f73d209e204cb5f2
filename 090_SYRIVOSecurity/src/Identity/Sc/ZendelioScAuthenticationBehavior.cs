/*
 * Service behavior, usable as a class attribute or built from configuration, that installs
 * ZendelioAuthenticationManager as the host's service authentication manager. The manager receives
 * the authentication mode, token service address and system id held in this object's properties,
 * so these must be set before the host applies its dispatch behaviors. The other two
 * IServiceBehavior methods do nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using SYRIVO.Security.Identity;
using SYRIVO.Security.TmsService;

namespace SYRIVO.Security.Identity.Sc
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ZendelioScAuthenticationBehavior : Attribute, IServiceBehavior
    {
        private Uri tmsAddress;
        private string zebraSystemId;
        private AuthenticationMode authenticationMode;
        public ZendelioScAuthenticationBehavior()
        {
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // The values are read at this moment, so changing the properties afterwards does not
            // reach the manager already installed.
            serviceHostBase.Authentication.ServiceAuthenticationManager = new ZendelioAuthenticationManager(
                this.AuthenticationMode,
                this.TmsAddress,
                this.ZebraSystemId);
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public Uri TmsAddress
        {
            get { return tmsAddress; }
            set { tmsAddress = value; }
        }

        public string ZebraSystemId
        {
            get { return zebraSystemId; }
            set { zebraSystemId = value; }
        }

        public AuthenticationMode AuthenticationMode
        {
            get { return authenticationMode; }
            set { authenticationMode = value; }
        }
    }
}
