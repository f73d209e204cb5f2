/*
 * Token manager for ZendelioServiceCredentials that chooses an authenticator for each token type.
 * User name tokens are checked by a ZendelioUserNameAuthenticator that wraps the custom validator.
 * Secure conversation tokens go to ZendelioTokenScAuthenticator, backed by a context token cache.
 * Every other type falls through to the standard manager.
 */
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.ServiceModel.Security.Tokens;

namespace SYRIVO.Security.Identity
{
    public class ZendelioTokenManager : ServiceCredentialsSecurityTokenManager
    {
        private ZendelioServiceCredentials serviceCredentials;        
       
        public ZendelioTokenManager(ZendelioServiceCredentials serviceCredentials) :
            base(serviceCredentials)
        {            
            this.serviceCredentials = serviceCredentials;
        }

        public override SecurityTokenAuthenticator CreateSecurityTokenAuthenticator(SecurityTokenRequirement tokenRequirement, out SecurityTokenResolver outOfBandTokenResolver)
        {            
            if ((tokenRequirement.TokenType == SecurityTokenTypes.UserName))
            {
                outOfBandTokenResolver = null;
                // This comes from the credentials' user name settings and is null when no custom
                // validator was configured there, which triggers the fallback below.
                UserNamePasswordValidator validator = this.ServiceCredentials.UserNameAuthentication.CustomUserNamePasswordValidator;
                if (validator == null)
                {
                    // Default to custom if custom validator is not specified.
                    validator = new ZendelioTokenUserNamePasswordValidator(this.serviceCredentials);
                }
                return new ZendelioUserNameAuthenticator(validator);
            }

            if (tokenRequirement.TokenType == ServiceModelSecurityTokenTypes.SecureConversation)
            {
                // The resolver caches up to 500 security context tokens and, when full, drops the
                // oldest instead of refusing new ones.
                outOfBandTokenResolver = new SecurityContextSecurityTokenResolver(500, true);
                return new ZendelioTokenScAuthenticator();
            }

            return base.CreateSecurityTokenAuthenticator(tokenRequirement, out outOfBandTokenResolver);
        }
      
    }
}
