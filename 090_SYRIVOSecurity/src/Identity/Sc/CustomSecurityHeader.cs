/*
 * Writes a secure conversation token identifier into a WCF message header named Security in the
 * WS-Security namespace, and reads it back. OnWriteHeaderContents emits a SecurityContextToken
 * element with one Identifier child, filled from the wrapped token. The static ReadHeader finds
 * the same header on an incoming message and returns the first text under an Identifier element.
 * Writing needs an instance built with a token; reading needs no instance.
 */
using System;
using System.ServiceModel.Channels;
using System.Xml;

namespace SYRIVO.Security.Identity.Sc
{
    public class CustomSecurityHeader : MessageHeader
    {

        /// <summary>
        /// Name, Namespace and ReadHeader repeat these values as literals, so the writer and the
        /// reader only match while all three places agree.
        /// </summary>
        public const string HeaderName = "Security";
        public const string TokenName = "SecurityContextToken";
        public const string TokenNamespace = "http://schemas.xmlsoap.org/ws/2005/02/sc";
        public const string SecurityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        private SecureConversationToken _customData;

        public CustomSecurityHeader()
        {
        }

        public CustomSecurityHeader(SecureConversationToken customData)
        {
            _customData = customData;
        }

        public SecureConversationToken CustomData
        {
            get { return this._customData; }
        }

        public override string Name
        {
            get { return "Security"; }
        }

        public override string Namespace
        {
            get { return "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd"; }
        }

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer,
           MessageVersion messageVersion)
        {
            // _customData must be set by this point; the parameterless constructor leaves it null.
            writer.WriteStartElement(TokenName, TokenNamespace);
            writer.WriteElementString("Identifier", TokenNamespace, _customData.Identifier);
            writer.WriteEndElement();
        }

        public static SecureConversationToken ReadHeader(Message request)
        {
            var customDataIndex = request.Headers.FindHeader("Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            if (customDataIndex == -1)
            {
                // A missing header gives the caller null, not an exception.
                return null;
            }
            var header = request.Headers[customDataIndex];
            var securityHeader = request.Headers.GetHeader<XmlNode[]>(customDataIndex);

            foreach (var node in securityHeader)
            {
                using (var childReader = new XmlNodeReader(node))
                {
                    // A node without an Identifier descendant is skipped, and the next node is
                    // tried.
                    if (childReader.ReadToDescendant("Identifier", TokenNamespace))
                    {
                        while (childReader.Read())
                        {
                            if (childReader.NodeType == XmlNodeType.Text)
                            {
                                return new SecureConversationToken
                                {
                                    Identifier = childReader.Value
                                };
                            }
                        }
                    }
                }
            }
            // Reached when the header exists but no node yields any Identifier text.
            throw new InvalidOperationException("Identifier not found.");
        }
    }
}
