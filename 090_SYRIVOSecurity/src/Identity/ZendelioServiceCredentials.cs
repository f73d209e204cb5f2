/*
 * WCF service credentials that also carry the token service address and system id, and that supply
 * ZendelioTokenManager as the security token manager.
 */
using System;
using System.IdentityModel.Selectors;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace SYRIVO.Security.Identity
{
    public class ZendelioServiceCredentials : ServiceCredentials
    {
        private Uri tmsAddress;
        private string zebraSystemId;

        public ZendelioServiceCredentials()
        {
        }

        private ZendelioServiceCredentials(ZendelioServiceCredentials other)
            : base(other)
        {
            tmsAddress = other.tmsAddress;
            zebraSystemId = other.zebraSystemId;
        }

        public Uri TmsAddress
        {
            get => tmsAddress;
            set => tmsAddress = value;
        }

        public string ZebraSystemId
        {
            get => zebraSystemId;
            set => zebraSystemId = value;
        }

        public override SecurityTokenManager CreateSecurityTokenManager()
        {
            return new ZendelioTokenManager(this);
        }

        /// <summary>
        /// Returns the derived type through the private copy constructor, so clones keep TmsAddress
        /// and ZebraSystemId along with the base settings.
        /// </summary>
        protected override ServiceCredentials CloneCore()
        {
            return new ZendelioServiceCredentials(this);
        }
    }
}
