using System;
using System.Security.Cryptography;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Sicherheit;

namespace SYRIVO.Net.BL.MELTENEX
{
    /// <summary>
    /// Interne Verwendung nur für Service
    /// Die MELTENEX_Módule werden diese Klasse verwenden um ihre interne Kommunikation zu injizieren. Im Kontext des Service werden
    /// authentifizierte bzw. nicht authentifizierte Kommunikatoren konfiguriert
    /// Diese Klasse wird nur intern vom Service verwendet
    /// </summary>
    public static class MELTENEXKommunikatorDatenServiceWithAuthenticationFactory
    {
        /// <summary>
        /// Wenn a) der Konfigurationsparameter in der Konfigurationsdatei einstellbar ist (QA D) b)  nur für Debugversionen).
        /// </summary>
        public static BT_MELTENEXKommuinikatorDatenBasis CreateKommunikatorDaten(BT_MELTENEXKommuinikatorDatenBasis komDaten, BT_MeltenexProxyKonfiguration konfiguration)
        {
            if (komDaten is BT_MELTENEXKommunikatorDatenService && IstDebug() && !string.IsNullOrWhiteSpace(konfiguration.MELTENEX_User) &&
                !string.IsNullOrWhiteSpace(konfiguration.MELTENEX_Pass))
            {
                // bei Debug wird Authenticator verwendet
                return new BT_MELTENEXKommunikatorDatenServiceWithAuthentication()
                {
                    Password = konfiguration.MELTENEX_Pass.DecryptString().ToInsecureString(),
                    UserName = konfiguration.MELTENEX_User,
                    ServerName = ((BT_MELTENEXKommunikatorDatenService)komDaten).ServerName,
                    Version = ((BT_MELTENEXKommunikatorDatenService)komDaten).Version
                    
                };
            }

            return komDaten;
        }

        private static bool IstDebug()
        {
#if DEBUG
            return true;
#else
            return false;
#endif
        }
    }
}
