namespace SYRIVO.Security.Identity
{
    /// <summary>
    /// Gemeinsame Vorgaben der Sicherheitskomponenten.
    /// </summary>
    public static class SecurityCommonDefaults
    {
        /// <summary>
        /// Vorgaben zu Anmeldedaten.
        /// </summary>
        public static class Credentials
        {
            /// <summary>
            /// Knotennamen des XML einer Zebra-Sitzung (RequestSessionResponse), aus dem der
            /// Einmal-Ticket-Generator Sitzungs-Id, Schlüssel und Sitzungsserver liest.
            /// </summary>
            public static class AuthenticationToken
            {
                /// <summary>Knoten mit der Sitzungs-Id (Token).</summary>
                public const string TokenNode = "SessionID";

                /// <summary>Knoten mit dem Sitzungsschlüssel (Base64, 3DES-Schlüssel).</summary>
                public const string UserNameNode = "SessionKeyValue";

                /// <summary>Knoten mit dem Sitzungsserver.</summary>
                public const string PasswordNode = "SessionServer";
            }
        }
    }
}
