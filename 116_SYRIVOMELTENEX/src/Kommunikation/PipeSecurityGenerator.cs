/*
 * Builds one static list of four allow rules when the type initializes: read/write for everyone
 * and for builtin domain, read/write plus creating new instances for builtin users, and full
 * control for local system. GeneriereSecurity copies them into a fresh PipeSecurity.
 * AddAccessRules appends them to a server stream's existing ACL and writes it back.
 */
using System.Collections.Generic;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SYRIVO.MELTENEX.Kommunikation
{
    /// <summary>
    /// Stellt Methoden bereit, um für die Rechte einer PipeSecurity zu generieren.
    /// </summary>
    public static class PipeSecurityGenerator
    {
        private static List<PipeAccessRule> m_accessRules;

        static PipeSecurityGenerator()
        {
            // A null domain SID is accepted here because these SIDs are not domain-relative.
            SecurityIdentifier worldSir = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            SecurityIdentifier userSir = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            SecurityIdentifier systemSir = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
            SecurityIdentifier domainSir = new SecurityIdentifier(WellKnownSidType.BuiltinDomainSid, null);

            m_accessRules = new List<PipeAccessRule>();
            m_accessRules.Add(new PipeAccessRule(worldSir, PipeAccessRights.ReadWrite, AccessControlType.Allow));
            m_accessRules.Add( new PipeAccessRule(userSir, PipeAccessRights.ReadWrite | PipeAccessRights.CreateNewInstance, AccessControlType.Allow));
            m_accessRules.Add(new PipeAccessRule(systemSir, PipeAccessRights.FullControl, AccessControlType.Allow));
            m_accessRules.Add(new PipeAccessRule(domainSir, PipeAccessRights.ReadWrite, AccessControlType.Allow)); 
        }

        #region Public Methoden

        public static PipeSecurity GeneriereSecurity()
        {
            PipeSecurity security = new PipeSecurity();
            // Each call returns a new PipeSecurity, so callers can add further rules without
            // affecting one another.
            foreach (PipeAccessRule accessRule in m_accessRules)
            {
                security.AddAccessRule(accessRule);
            }

            return security;
        }

        public static void AddAccessRules(NamedPipeServerStream _serverStream)
        {
            // Reads the stream's current rules first so existing entries stay; SetAccessControl
            // must run for the additions to take effect.
            PipeSecurity security = _serverStream.GetAccessControl();

            foreach (PipeAccessRule accessRule in m_accessRules)
            {
                security.AddAccessRule(accessRule);
            }

            _serverStream.SetAccessControl(security);
        }
        #endregion
    }
}
