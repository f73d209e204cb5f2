/*
 * Authenticates each incoming WCF message by reading a token from its secure-conversation header
 * and asking the token service at TmsAddress, for system ZebraSystemId, whether that token is
 * valid. An invalid token ends the request with AuthenticationException. A valid one yields two
 * authorization policies: a claim-set policy for a fixed authenticated identity, and a
 * ZendelioAuthorizationPolicy that carries the token along with the same address and system id, so
 * that later authorization can fetch the user's rights.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IdentityModel.Policy;
using System.Security.Authentication;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SYRIVO.Security.TmsService;
using SYRIVO.Helper.Common;

namespace SYRIVO.Security.Identity
{
    public class ZendelioAuthenticationManager : ServiceAuthenticationManager
    {
        private Uri tmsAddress;
        private string zebraSystemId;
        private AuthenticationMode authenticationMode;

        public ZendelioAuthenticationManager(AuthenticationMode authenticationMode, Uri tmsAddress, string zebraSystemId)
        {
            AuthenticationMode = authenticationMode;
            TmsAddress = tmsAddress;
            ZebraSystemId = zebraSystemId;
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

        public override ReadOnlyCollection<IAuthorizationPolicy> Authenticate(
            ReadOnlyCollection<IAuthorizationPolicy> authPolicy,
            Uri listenUri,
            ref Message message)
        {
            var identification = ZendelioToken.FromSecureConversationMessageHeader(message);

            try
            {
                var tokenValidator = new TokenValidator
                {
                    AddressOfTokenService = TmsAddress,
                    SystemId = ZebraSystemId
                };

                // The token is checked against the service on every call, and any exception from
                // the validator itself propagates unchanged.
                if (!tokenValidator.IsTokenValid(identification.Identifier))
                    throw new AuthenticationException(Strings.UseridOrPasswordIsInvalid);
            }
            catch
            {
                throw;
            }

            // The identity name is a fixed string, not the caller's user name.
            var identity = new ZendelioIdentity()
            {
                IsAuthenticated = true,
                Name = "ZendelioAuthorizationPolicyX"
            };

            base.Authenticate(authPolicy, listenUri, ref message);
            
            List<IAuthorizationPolicy> authorizationPolicies = new List<IAuthorizationPolicy>();

            // The expiry is DateTime.MaxValue minus 864000000000 ticks, which is exactly one day
            // (10,000,000 ticks per second × 86,400 seconds). The policy therefore practically
            // never expires, yet its date stays clear of the maximum value.
            authorizationPolicies.Add(new ClaimSetPolicy(identity,
                new NamedIdentityClaimSet(identity.Name, @"InitialClaimSetId"),
                new DateTime(System.DateTime.MaxValue.Ticks - 864000000000, DateTimeKind.Utc)));

            // These fresh credentials carry only the address and system id that the policy needs
            // to validate the token again during evaluation.
            authorizationPolicies.Add((new ZendelioAuthorizationPolicy(
                                                        identification.Identifier,
                                                        new ZendelioServiceCredentials()
                                                            {
                                                                TmsAddress = TmsAddress,
                                                                ZebraSystemId = ZebraSystemId
                                                            }
                                                    )));

            return authorizationPolicies.AsReadOnly();
        }

        public void CheckCredentials(ZendelioServiceCredentials credentials)
        {
        }
    }
}
