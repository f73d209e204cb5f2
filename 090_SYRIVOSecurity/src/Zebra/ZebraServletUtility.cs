namespace SYRIVO.Security.Zebra
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Web;
    using System.Xml;
    using SYRIVO.Helper.Common;
    using SYRIVO.Helper.Diagnostics;

    /// <summary>
    /// Utility methods for the zebra serlvet
    /// </summary>
    public static partial class ZebraServletUtility
    {
        private static Uri _zebraBaseUrl = new Uri("http://zebra.evrador.de/applications/zebra/zebra/servlet/");

        /// <summary>
        /// Gets or sets the zebra base URL.
        /// </summary>
        /// <value>The zebra base URL.</value>
        public static Uri ZebraBaseUrl
        {
            get
            {
                return _zebraBaseUrl;
            }

            set
            {
                _zebraBaseUrl = value;
            }
        }

        /// <summary>
        /// Returns a ZebraTicket for the given <paramref name="systemId"/> and <paramref name="userId"/>.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="password">The password.</param>
        /// <param name="isZebraAccount">Indicates whether the user is a zebra account.</param>
        /// <returns>Zebra Ticket</returns>
        public static ZebraTicket GetZebraTicket(string systemId, string userId, string password = "", bool isZebraAccount = true)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            var requestUrl = "getticket.jsp?Application={0}&UserID={1}".FormatString(systemId, HttpUtility.UrlEncode(userId));

            if (!string.IsNullOrEmpty(password))
            {
                requestUrl += "&Password={0}".FormatString(HttpUtility.UrlEncode(password));
            }

            if (!isZebraAccount)
            {
                requestUrl += "&IsZebraAccount=false";
            }

            return Get(
                new Uri(ZebraBaseUrl, requestUrl),
                e => new ZebraTicket(e.SelectSingleNode("/RequestTicketResponse/AuthTicket").InnerText));
        }

        /// <summary>
        /// Tries to gets the Zebra session.
        /// </summary>
        /// <param name="session">Contains the zebra session to get</param>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="ticket">The ticket.</param>
        /// <returns><em>true</em> if the session was found; otherwise, <em>false</em>.</returns>
        public static bool TryGetZebraSession(out ZebraSession session, string systemId, string userId, string ticket)
        {
            try
            {
                session = GetZebraSession(systemId, userId, ticket);
                return true;
            }
            catch (WebException)
            {
                session = null;
                return false;
            }
        }

        /// <summary>
        /// Gets the zebra session.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="ticket">The ticket.</param>
        /// <returns>Returns the zebra session for the given arguments</returns>
        /// <exception cref="ArgumentNullException">
        /// If any argument is null
        /// </exception>
        public static ZebraSession GetZebraSession(
            string systemId, string userId, ZebraTicket ticket)
        {
            return GetZebraSession(systemId, userId, ticket.ToString());
        }

        /// <summary>
        /// Gets the zebra session.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="ticket">The ticket.</param>
        /// <returns>Returns the zebra session for the given arguments.</returns>
        public static ZebraSession GetZebraSession(string systemId, string userId, string ticket)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (string.IsNullOrEmpty(ticket))
            {
                throw new ArgumentNullException("ticket");
            }

            return Get(
                new Uri(ZebraBaseUrl, "getsession.jsp?Application={0}&UserID={1}&AuthTicket={2}".FormatString(systemId, HttpUtility.UrlEncode(userId), HttpUtility.UrlEncode(ticket))),
                e => new ZebraSession
                {
                    Source = e.OuterXml,
                    ServerName = e.SelectSingleNode("/RequestSessionResponse/SessionServer").InnerText,
                    KeyId = e.SelectSingleNode("/RequestSessionResponse/SessionID").InnerText,
                    KeyValue = e.SelectSingleNode("/RequestSessionResponse/SessionKeyValue").InnerText
                });
        }

        /// <summary>
        /// Determines whether a specified ticket is valid.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="ticket">The ticket.</param>
        /// <returns><em>true</em> if the specified ticket is valid; otherwise, <em>false</em>.</returns>
        public static bool IsZebraTicketValid(string systemId, string userId, string ticket)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (string.IsNullOrEmpty(ticket))
            {
                throw new ArgumentNullException("ticket");
            }

            return Get(
                new Uri(ZebraBaseUrl, "checkticket.jsp?Application={0}&UserID={1}&AuthTicket={2}".FormatString(systemId, HttpUtility.UrlEncode(userId), HttpUtility.UrlEncode(ticket))),
                e =>
                {
                    XmlNode node = e.SelectSingleNode("/CheckTicketResponse/Result");
                    return node != null && (node.InnerText.ToUpperInvariant() == "SUCCESS");
                });
        }

        /// <summary>
        /// Determines whether a specified session is valid.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <returns><em>true</em> if the specified session is valid; otherwise, <em>false</em>.</returns>
        public static bool IsZebraSessionValid(string userId, ZebraSession session)
        {
            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            return Get(
               new Uri(ZebraBaseUrl, "checksession.jsp?UserID={0}&SessionID={1}&SessionServer={2}".FormatString(userId, session.KeyId, session.ServerName)),
               e =>
               {
                   XmlNode node = e.SelectSingleNode("/CheckSessionResponse/Result");
                   return node != null && (node.InnerText.ToUpperInvariant() == "SUCCESS");
               });
        }

        /// <summary>
        /// Tries to invalidate ZEBRA session.
        /// </summary>
        /// <param name="result">Indicates whether the invalidation was successful or not.</param>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <returns><em>true</em> if the invalidation was successful; otherwise, <em>false</em>.</returns>
        public static bool TryInvalidateZebraSession(out bool result, string systemId, string userId, ZebraSession session)
        {
            try
            {
                result = InvalidateZebraSession(systemId, userId, session);
                return true;
            }
            catch (WebException)
            {
                result = false;
                return false;
            }
        }

        /// <summary>
        /// Invalidates ZEBRA session.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <returns><em>true</em> if the invalidation was successful; otherwise, <em>false</em>.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when one of the arguments is null.</exception>
        public static bool InvalidateZebraSession(string systemId, string userId, ZebraSession session)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            var ticket = ZebraTicketGenerator.GetOneTimeTicket(session.Source, userId, systemId);

            return Get(
                new Uri(ZebraBaseUrl, "invalidatesession.jsp?Application={0}&UserID={1}&AuthTicket={2}".FormatString(systemId, HttpUtility.UrlEncode(userId), HttpUtility.UrlEncode(ticket))),
                e =>
                {
                    XmlNode node = e.SelectSingleNode("/InvalidateAuthenticationResponse/Result");
                    return node != null && (node.InnerText.ToUpperInvariant() == "SUCCESS");
                });
        }

        /// <summary>
        /// Invalidates ZEBRA session.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="sessionSource">The session source.</param>
        /// <returns><em>true</em> if the invalidation was successful; otherwise, <em>false</em>.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when one of the arguments is null.</exception>
        public static bool InvalidateZebraSession(string systemId, string userId, string sessionSource)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (string.IsNullOrEmpty(sessionSource))
            {
                throw new ArgumentNullException("sessionSource");
            }

            var ticket = ZebraTicketGenerator.GetOneTimeTicket(sessionSource, userId, systemId);

            return Get(
                new Uri(ZebraBaseUrl,
                    "invalidatesession.jsp?Application={0}&UserID={1}&AuthTicket={2}".FormatString(systemId, HttpUtility.UrlEncode(userId), HttpUtility.UrlEncode(ticket))),
                    e =>
                    {
                        XmlNode node = e.SelectSingleNode("/InvalidateAuthenticationResponse/Result");
                        return node != null && (node.InnerText.ToUpperInvariant() == "SUCCESS");
                    });
        }

        /// <summary>
        /// Gets the zebra user.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <returns>Returns the zebra user.</returns>
        public static ZebraUser GetZebraUser(string systemId, string userId, ZebraSession session)
        {
            ZebraUser user = ProvidePropertiesForUser(systemId, userId, session);

            var agenciesList = RequestUserDataProfile(systemId, userId, session);

            foreach (var agency in agenciesList)
            {
                user.AgencyNumberList.Add(agency);
            }

            return user;
        }

        /// <summary>
        /// Provides the general data of a specified zebra user.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <returns>Returns all general data of the zebra user.</returns>
        public static ZebraUser ProvidePropertiesForUser(string systemId, string userId, ZebraSession session)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            var ticket = ZebraTicketGenerator.GetOneTimeTicket(session.Source, userId, systemId);

            return Get(
                new Uri(ZebraBaseUrl, "provideaploaduserdata.jsp?Application={0}&UserID={1}&AuthTicket={2}".FormatString(systemId, HttpUtility.UrlEncode(userId), HttpUtility.UrlEncode(ticket)) + "&XML-Template=empty"),
                 e => ParseZebraUser(e, userId));
        }

        /// <summary>
        /// Requests the data of a specified zebra user.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <returns>Returns all user data of the zebra user as objects.</returns>
        public static IList<string> RequestUserDataProfile(string systemId, string userId, ZebraSession session)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            var ticket = ZebraTicketGenerator.GetOneTimeTicket(session.Source, userId, systemId);

            return Get(
                new Uri(ZebraBaseUrl, "requestuserdata.jsp?Application={0}&UserID={1}&AuthTicket={2}".FormatString(systemId, HttpUtility.UrlEncode(userId), HttpUtility.UrlEncode(ticket)) + "&XML-Template=getusertype"),
                e =>
                {
                    List<string> strings = new List<string>();

                    var agencyElements = e.SelectNodes("/RequestUserDataResponse/Data/Agency");

                    foreach (XmlNode agencyElement in agencyElements)
                    {
                        strings.Add(agencyElement.Attributes["AgencyNumber"].InnerText);
                    }

                    return (IList<string>)strings;
                });
        }

        /// <summary>
        /// Gets the custom general zebra user data.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <param name="xmlTemplate">The XML template.</param>
        /// <returns>Returns the zebra data as XML.</returns>
        public static XmlDocument GetCustomZebraData(string systemId, string userId, ZebraSession session, string xmlTemplate)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            var ticket = ZebraTicketGenerator.GetOneTimeTicket(session.Source, userId, systemId);

            return Get(
                new Uri(ZebraBaseUrl, "provideaploaduserdata.jsp?Application={0}&UserID={1}&AuthTicket={2}&XMLTemplate={3}".FormatString(systemId, HttpUtility.UrlEncode(userId), HttpUtility.UrlEncode(ticket), xmlTemplate)),
                e => e);
        }

        /// <summary>
        /// Gets the custom general zebra user data.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <returns>Returns the zebra data as XML.</returns>
        public static XmlDocument GetCustomZebraData(string systemId, string userId, ZebraSession session)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            return GetCustomZebraData(systemId, userId, session, "provideaploaduserdata");
        }

        /// <summary>
        /// Gets the Zebra profiles.
        /// </summary>
        /// <param name="systemId">The system id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="session">The session.</param>
        /// <returns>Returns the zebra profile of the user.</returns>
        public static ZebraProfile GetZebraProfile(string systemId, string userId, ZebraSession session)
        {
            if (string.IsNullOrEmpty(systemId))
            {
                throw new ArgumentNullException("systemId");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }

            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            ZebraProfile profile = new ZebraProfile();

            var ticket = ZebraTicketGenerator.GetOneTimeTicket(session.Source, userId, systemId);
            Get(
                new Uri(ZebraBaseUrl, "provideaploaduserdata.jsp?Application={0}&UserID={1}&AuthTicket={2}&XMLTemplate={3}".FormatString(systemId, HttpUtility.UrlEncode(userId), HttpUtility.UrlEncode(ticket), "provideaploaduserdata")),
                e => FillZebraProfile(e, profile));

            return profile;
        }

        /// <summary>
        /// Performs the get.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="action">The action.</param>
        private static void Get(Uri uri, Action<XmlDocument> action)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            Get<object>(uri, e => { action.Invoke(e); return null; });
        }

        /// <summary>
        /// Performs the get.
        /// </summary>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="uri">The URI.</param>
        /// <param name="func">The function.</param>
        /// <returns>Returns the requested XML data</returns>
        private static TResult Get<TResult>(Uri uri, Func<XmlDocument, TResult> func)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            if (func == null)
            {
                throw new ArgumentNullException("func");
            }

            LoggingManager.TraceInformation(uri.GetLeftPart(UriPartial.Path));

            var response = WebRequest.Create(uri).GetResponse();

            try
            {
                using (var stream = response.GetResponseStream())
                {
                    response = null;

                    var xml = new XmlDocument { XmlResolver = null };
                    xml.Load(stream);

                    CheckForErrors(xml);
                    LoggingManager.TraceInformation(xml.DocumentElement != null ? xml.DocumentElement.Name : string.Empty);

                    return func.Invoke(xml);
                }
            }
            finally
            {
                if (response != null)
                {
                    ((IDisposable)response).Dispose();
                }
            }
        }

        /// <summary>
        /// Checks for errors.
        /// </summary>
        /// <param name="xml">The XML.</param>
        private static void CheckForErrors(XmlDocument xml)
        {
            // error:
            // <Errors><Error Name="AdminHttpGatewayServlet">Invalid Mode:
            // 'Session'</Error></Errors>
            if (!xml.InnerXml.Contains("<Errors>"))
            {
                return;
            }

            var errors = xml.GetElementsByTagName("Error");

            if (errors.Count > 0)
            {
                throw new WebException(errors.Item(0).InnerText);
            }

            throw new WebException();
        }
    }
}
