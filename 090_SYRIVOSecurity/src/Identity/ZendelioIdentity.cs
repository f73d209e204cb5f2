/*
 * Minimal settable IIdentity that ZendelioAuthenticationManager fills with IsAuthenticated true
 * and a fixed name after a token check.
 */
using System.Security.Principal;

namespace SYRIVO.Security.Identity
{
    public class ZendelioIdentity : IIdentity
    {
        private bool isAuthenticated;
        private string name;

        public ZendelioIdentity()
        {
        }

        /// <summary>
        /// Always null, so code that inspects the authentication type gets no scheme name.
        /// </summary>
        public string AuthenticationType
        {
            get { return null; }
        }

        public bool IsAuthenticated
        {
            get
            {
                return isAuthenticated;
            }

            set
            {
                isAuthenticated = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }
    }
}
