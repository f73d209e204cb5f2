/*
 * Requests a security context token from a token service, using user name and password
 * credentials. GetSecurityToken checks at run time whether the WS-Trust channel factory exists,
 * and picks the WCF path or GetSecurityTokenSoap accordingly. GetZendelioToken wraps that call and
 * returns only the token text. Known failures on the WCF path surface as StsException.
 */
using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.IdentityModel.Protocols.WSTrust;

namespace SYRIVO.Security.Sts
{
    public static partial class StsClient
    {
        public static string GetZendelioToken(Uri url, string userName, string password, string systemId = null)
        {
            var token = GetSecurityToken(url, userName, password, systemId);
            // InnerText joins all the text below the token's root element and drops the markup.
            return token.TokenXml.InnerText;
        }

        public static GenericXmlSecurityToken GetSecurityToken(Uri url, string userName, string password, string systemId = null)
        {
            // Mono's System.ServiceModel has no WSTrustChannelFactory (nor the binding's AllowInsecureTransport):
            // there the same Issue request goes out as a plain SOAP message (StsClient.Soap.cs).
            if (Type.GetType("System.ServiceModel.Security.WSTrustChannelFactory, " + typeof(ChannelFactory).Assembly.FullName) == null)
            {
                // Both paths send the same composed name: userName "u1" with systemId "s1" reaches
                // the service as "u1@s1", and a null systemId sends the name unchanged.
                return GetSecurityTokenSoap(url, systemId != null ? userName + "@" + systemId : userName, password);
            }
            return GetSecurityTokenWsTrust(url, userName, password, systemId);
        }

        /// <summary>
        /// Kept out of GetSecurityToken so that WSTrustChannelFactory is only resolved when this
        /// method is compiled, which happens only after the type check has succeeded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static GenericXmlSecurityToken GetSecurityTokenWsTrust(Uri url, string userName, string password, string systemId)
        {
            var address = new EndpointAddress(url);
            if (systemId != null)
            {
                userName = userName + "@" + systemId;
            }
            GenericXmlSecurityToken result = null;
            // The binding uses HTTPS transport only when the URL scheme is exactly "https"; any
            // other scheme gets plain HTTP.
            using (var factory = new WSTrustChannelFactory(
                CreateIdmBinding(url.Scheme == "https"),
                address)
            {
                Credentials =
                {
                    UserName = {UserName = userName, Password = password}
                }
            })
            {
                var client = factory.CreateChannel();
                var request = new RequestSecurityToken
                {
                    RequestType = "http://schemas.xmlsoap.org/ws/2005/02/trust/Issue",
                    TokenType = "http://schemas.xmlsoap.org/ws/2005/02/sc/sct"
                };

                try
                {
                    result = client.Issue(request) as GenericXmlSecurityToken;
                }
                catch (MessageSecurityException ex)
                {
                    // Aborting first leaves the factory closed, so disposing it at the end of the
                    // using block attempts no graceful close that could throw and hide the
                    // StsException.
                    factory.Abort();
                    if (ex.InnerException != null)
                    {
                        // The inner exception's message is preferred when one is present.
                        throw new StsException(ex.InnerException.Message);
                    }
                    throw new StsException(ex.Message);
                }
                catch (FaultException ex)
                {
                    factory.Abort();
                    throw new StsException(ex.Message);
                }
                catch (EndpointNotFoundException ex)
                {
                    factory.Abort();
                    throw new StsException(ex.Message);
                }
                catch (WebException ex)
                {
                    factory.Abort();
                    throw new StsException(ex.Message);
                }
            }
            return result;
        }


        private static Binding CreateIdmBinding(bool useSsl)
        {
            TransportBindingElement transportBindingElement = useSsl ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
            TransportSecurityBindingElement securityBindingElement = SecurityBindingElement.CreateUserNameOverTransportBindingElement();
            // User name credentials may travel over plain HTTP only when SSL is off, and
            // EnableUnsecuredResponse accepts replies that carry no security header.
            securityBindingElement.AllowInsecureTransport = !useSsl;
            securityBindingElement.EnableUnsecuredResponse = true;

            TextMessageEncodingBindingElement messageElement = new TextMessageEncodingBindingElement(MessageVersion.Soap11,
                                                                                                     System.Text.Encoding.UTF8);
            // In a CustomBinding the order matters: the security element comes first, then the
            // message encoding, and the transport last.
            var bindingElements = new BindingElement[] { securityBindingElement, messageElement, transportBindingElement };

            return new CustomBinding(bindingElements);
        }
    }
}
