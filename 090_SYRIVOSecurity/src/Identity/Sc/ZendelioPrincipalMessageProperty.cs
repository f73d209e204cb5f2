namespace SYRIVO.Security.Identity.Sc
{
    /// <summary>
    /// Schlüssel, unter dem der ZendelioPrincipal in den Nachrichten- und Auswertungseigenschaften
    /// abgelegt wird (derselbe Schlüssel, den ZendelioAuthorizationPolicy verwendet).
    /// </summary>
    public static class ZendelioPrincipalMessageProperty
    {
        /// <summary>
        /// Name der Eigenschaft.
        /// </summary>
        public const string Name = "UsrInf";
    }
}
