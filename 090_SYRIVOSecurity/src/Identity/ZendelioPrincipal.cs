/*
 * IPrincipal that pairs an identity with role names and the caller's token.
 * ZendelioAuthorizationPolicy builds it with roles from RoleExtractor and stores it in the
 * evaluation context.
 */
using System.Linq;
using System.Security.Principal;

namespace SYRIVO.Security.Identity
{
    public class ZendelioPrincipal : IPrincipal
    {
        private IIdentity identity;
        private string zendelioToken;
        private string[] roles;

        public ZendelioPrincipal(IIdentity identity)
        {
            this.identity = identity;
        }

        public ZendelioPrincipal(IIdentity identity, string[] roles)
        {
            this.identity = identity;
            this.roles = roles;
        }

        public ZendelioPrincipal(IIdentity identity, string[] roles, string zendelioToken)
        {
            this.identity = identity;
            this.roles = roles;
            this.zendelioToken = zendelioToken;
        }

        public IIdentity Identity
        {
            get { return identity; }
        }

        public string ZendelioToken
        {
            get { return zendelioToken; }
            set { zendelioToken = value; }
        }

        /// <summary>
        /// Uses a case-sensitive exact match. It returns false when no roles were given, as with
        /// the one-argument constructor, or when the list is empty.
        /// </summary>
        public bool IsInRole(string role)
        {
            return roles != null && roles.Any(item => item.Equals(role));
        }
    }
}
