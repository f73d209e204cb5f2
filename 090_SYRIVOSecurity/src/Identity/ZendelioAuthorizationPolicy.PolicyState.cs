using System;

namespace SYRIVO.Security.Identity
{
    public partial class ZendelioAuthorizationPolicy
    {
        /// <summary>
        /// Zustand der Tokenprüfung einer Richtlinie: Token, Zebra-System-Id, TMS-Adresse und das
        /// Ergebnis der (einmaligen) Prüfung.
        /// </summary>
        private sealed partial class PolicyState
        {
            /// <summary>Setzt das zu prüfende Token.</summary>
            public void ValToken(string token)
            {
                tokenValue = token;
            }

            /// <summary>Liefert das zu prüfende Token.</summary>
            public string ValToken()
            {
                return tokenValue;
            }

            /// <summary>Setzt die Zebra-System-Id.</summary>
            public void ValZeSystemId(string systemId)
            {
                zebraSystemId = systemId;
            }

            /// <summary>Liefert die Zebra-System-Id.</summary>
            public string ValZSysId()
            {
                return zebraSystemId;
            }

            /// <summary>Setzt die Adresse des TokenManagers.</summary>
            public void ValAddress(Uri address)
            {
                tmsAddress = address;
            }

            /// <summary>Liefert die Adresse des TokenManagers.</summary>
            public Uri ValAdd()
            {
                return tmsAddress;
            }

            /// <summary>
            /// true, sobald das Token geprüft wurde.
            /// </summary>
            public bool ValChk()
            {
                return tokenChecked;
            }

            /// <summary>
            /// true, solange keine Prüfung fehlgeschlagen ist (vor der Prüfung oder nach
            /// erfolgreicher Prüfung).
            /// </summary>
            public bool ValOk()
            {
                return !tokenChecked || tokenChecked_ValidToken;
            }

            /// <summary>
            /// Hält das Ergebnis der Prüfung fest; das Token gilt damit als geprüft.
            /// </summary>
            public void ValOk(bool gueltig)
            {
                tokenChecked = true;
                tokenChecked_ValidToken = gueltig;
            }

            /// <summary>
            /// true, wenn die Prüfung keine gültigen Benutzerdaten ergab, also keine Claims
            /// ausgegeben werden.
            /// </summary>
            public bool ValDat()
            {
                return !tokenChecked_ValidToken;
            }
        }
    }
}
