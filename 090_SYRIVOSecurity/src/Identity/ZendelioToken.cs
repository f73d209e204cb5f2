/*
 * Holds one token identifier and can be filled from the secure conversation header of a message,
 * through CustomSecurityHeader.ReadHeader.
 */
using System.ServiceModel.Channels;
using SYRIVO.Security.Identity.Sc;

namespace SYRIVO.Security.Identity
{
    public class ZendelioToken
    {
        public const string CredentialsHeader = "Identifier";
        public const string CredentialsNamespace = "http://schemas.xmlsoap.org/ws/2005/02/sc";

        string identifer;
        public ZendelioToken()
        {
        }

        public string Identifier
        {
            get
            {
                return identifer;
            }
            set
            {
                identifer = value;
            }
        }

        public static ZendelioToken FromSecureConversationMessageHeader(Message message)
        {
            // ReadHeader returns null for a message without that header, so callers must pass
            // messages that carry it.
            var header = CustomSecurityHeader.ReadHeader(message);
            return new ZendelioToken
            {
                Identifier = header.Identifier
            };
        }
    }
}
