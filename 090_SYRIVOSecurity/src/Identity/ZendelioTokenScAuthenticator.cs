/*
 * Authenticator for secure conversation tokens that accepts every token it is offered. For a
 * security context token, it returns the authorization policies already attached to that token.
 * For a user name token, it returns an empty read-only policy list. The issued and renewed handler
 * properties only hold what the framework assigns through IIssuanceSecurityTokenAuthenticator.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.ServiceModel.Security.Tokens;
using SYRIVO.Security.Identity.Sc;

namespace SYRIVO.Security.Identity
{

    public class ZendelioTokenScAuthenticator : SecurityTokenAuthenticator, IIssuanceSecurityTokenAuthenticator
    {
        private IssuedSecurityTokenHandler issuedSecurityTokenHandler;
        private RenewedSecurityTokenHandler renewedSecurityTokenHandler;

        public ZendelioTokenScAuthenticator()
        {

        }

        protected override bool CanValidateTokenCore(SecurityToken token)
        {
            // Returning true claims every token type, so ValidateTokenCore receives whatever token
            // the framework passes here.
            return true;
        }

        protected override ReadOnlyCollection<IAuthorizationPolicy> ValidateTokenCore(SecurityToken token)
        {
            var sctToken = token as SecurityContextSecurityToken;
            if (sctToken != null)
            {
                // The policies captured when the context token was established are reused
                // unchanged.
                return sctToken.AuthorizationPolicies;
            }

            var userNameToken = token as UserNameSecurityToken;
            var readOnlyCS = new DefaultClaimSet(ClaimSet.System, new Claim(ClaimTypes.Name, userNameToken.UserName,
                                                                             Rights.PossessProperty));

            var policies = new List<IAuthorizationPolicy>(1);

            return policies.AsReadOnly();
        }

        public IssuedSecurityTokenHandler IssuedSecurityTokenHandler
        {
            get
            {
                return this.issuedSecurityTokenHandler;
            }
            set
            {
                this.issuedSecurityTokenHandler = value;
            }
        }

        public RenewedSecurityTokenHandler RenewedSecurityTokenHandler
        {
            get
            {
                return this.renewedSecurityTokenHandler;
            }
            set
            {
                this.renewedSecurityTokenHandler = value;
            }
        }
    }
}
