namespace SYRIVO.Security.Identity
{
    /// <summary>
    /// Namen der Eigenschaften des EvaluationContext, die die Autorisierungsrichtlinien teilen.
    /// </summary>
    public static class AuthorizationPolicy
    {
        /// <summary>
        /// Schlüssel der Liste der geprüften Identitäten (IList&lt;IIdentity&gt;).
        /// </summary>
        public const string Identities = "Identities";
    }
}
