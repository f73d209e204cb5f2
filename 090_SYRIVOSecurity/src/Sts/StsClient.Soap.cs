using System;
using System.IdentityModel.Tokens;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace SYRIVO.Security.Sts
{
    public static partial class StsClient
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string TrustNs = "http://schemas.xmlsoap.org/ws/2005/02/trust";
        private const string WsseNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WsuNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        /// <summary>
        /// The Issue request of GetSecurityTokenWsTrust as the binding sends it (SOAP 1.1, user name and password in the
        /// WS-Security header, WS-Trust February 2005), written by hand for runtimes without WSTrustChannelFactory.
        /// The token is the element in RequestedSecurityToken of the answer.
        /// </summary>
        private static GenericXmlSecurityToken GetSecurityTokenSoap(Uri url, string userName, string password)
        {
            DateTime jetzt = DateTime.UtcNow;
            string anfrage =
                "<s:Envelope xmlns:s=\"" + SoapNs + "\" xmlns:u=\"" + WsuNs + "\"><s:Header>" +
                "<o:Security s:mustUnderstand=\"1\" xmlns:o=\"" + WsseNs + "\">" +
                "<u:Timestamp u:Id=\"_0\"><u:Created>" + jetzt.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "</u:Created><u:Expires>" + jetzt.AddMinutes(5).ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "</u:Expires></u:Timestamp>" +
                "<o:UsernameToken u:Id=\"uuid-" + Guid.NewGuid() + "-1\"><o:Username>" + SecurityElement.Escape(userName) + "</o:Username>" +
                "<o:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">" + SecurityElement.Escape(password) + "</o:Password></o:UsernameToken>" +
                "</o:Security></s:Header><s:Body><t:RequestSecurityToken xmlns:t=\"" + TrustNs + "\">" +
                "<t:TokenType>http://schemas.xmlsoap.org/ws/2005/02/sc/sct</t:TokenType>" +
                "<t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>" +
                "</t:RequestSecurityToken></s:Body></s:Envelope>";

            var antwort = new XmlDocument();
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "text/xml; charset=utf-8";
                request.Headers["SOAPAction"] = "\"http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue\"";
                byte[] inhalt = new UTF8Encoding(false).GetBytes(anfrage);
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(inhalt, 0, inhalt.Length);
                }
                using (var response = request.GetResponse())
                using (Stream s = response.GetResponseStream())
                {
                    antwort.Load(s);
                }
            }
            catch (WebException ex)
            {
                // A SOAP fault comes back with status 500: its text is the message, as with the FaultException above.
                string fehler = FaultText(ex.Response);
                throw new StsException(fehler ?? ex.Message);
            }

            var ns = new XmlNamespaceManager(antwort.NameTable);
            ns.AddNamespace("s", SoapNs);
            ns.AddNamespace("t", TrustNs);
            ns.AddNamespace("u", WsuNs);
            var token = antwort.SelectSingleNode("//t:RequestedSecurityToken/*", ns) as XmlElement;
            if (token == null)
            {
                throw new StsException("The answer of the token service holds no RequestedSecurityToken.");
            }
            DateTime gueltigAb = jetzt, gueltigBis = jetzt.AddHours(1);
            var created = antwort.SelectSingleNode("//t:Lifetime/u:Created", ns);
            var expires = antwort.SelectSingleNode("//t:Lifetime/u:Expires", ns);
            if (created != null)
                gueltigAb = XmlConvert.ToDateTime(created.InnerText, XmlDateTimeSerializationMode.Utc);
            if (expires != null)
                gueltigBis = XmlConvert.ToDateTime(expires.InnerText, XmlDateTimeSerializationMode.Utc);
            return new GenericXmlSecurityToken(token, null, gueltigAb, gueltigBis, null, null, null);
        }

        private static string FaultText(WebResponse response)
        {
            if (response == null)
                return null;
            try
            {
                var fault = new XmlDocument();
                using (Stream s = response.GetResponseStream())
                {
                    fault.Load(s);
                }
                var text = fault.SelectSingleNode("//*[local-name()='faultstring']");
                return text != null ? text.InnerText : null;
            }
            catch (XmlException)
            {
                return null;
            }
        }
    }
}
