namespace SYRIVO.Security.Identity {
    /// <summary>Specialized AuthenticationMode.</summary>
    public enum AuthenticationMode {
        /// <summary>SecureConversation.</summary>
        SecureConversation = 0, 

        /// <summary>UserNamePassword.</summary>
        UserNamePassword = 1
    } // enum AuthenticationMode
} // namespace SYRIVO.Security.Identity
