namespace SYRIVO.Security.TmsService
{
    /// <summary>
    /// Feste Namen der TokenManager-Antwort.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Name der Rechtegruppe, unter der der TokenManager die Rollen des Benutzers als einzelne
        /// Rechte liefert (statt je Rolle eine eigene Gruppe).
        /// </summary>
        public const string UserRightsRootTag = "UserRights";
    }
}
