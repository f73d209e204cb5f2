/*
 * Data contract holding only the token identifier, in the secure conversation namespace.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Security.Identity.Sc
{
    [DataContract(Namespace = "http://schemas.xmlsoap.org/ws/2005/02/sc")]
    public class SecureConversationToken
    {
        [DataMember]
        public string Identifier { get; set; }
    }
}
