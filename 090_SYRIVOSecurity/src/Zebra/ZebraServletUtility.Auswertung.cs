namespace SYRIVO.Security.Zebra
{
    using System;
    using System.Xml;

    /// <summary>
    /// Auswertung der XML-Antworten des Zebra-Servlets (provideaploaduserdata).
    /// </summary>
    public static partial class ZebraServletUtility
    {
        /// <summary>
        /// Liest die allgemeinen Benutzerdaten aus der Antwort.
        /// </summary>
        /// <param name="xml">Die Antwort des Servlets.</param>
        /// <param name="userId">Die Benutzerkennung, nach der gefragt wurde.</param>
        /// <returns>Der Zebra-Benutzer (ohne Agenturnummern).</returns>
        private static ZebraUser ParseZebraUser(XmlDocument xml, string userId)
        {
            if (xml == null)
            {
                throw new ArgumentNullException("xml");
            }

            var user = new ZebraUser
            {
                UserId = ErsterWert(xml, "UserID") ?? userId,
                FirstName = ErsterWert(xml, "FirstName"),
                LastName = ErsterWert(xml, "LastName"),
                Email = ErsterWert(xml, "Email"),
                Maid = ErsterWert(xml, "Maid"),
                OrganisationLevel = ErsterWert(xml, "OrganisationLevel")
            };

            return user;
        }

        /// <summary>
        /// Übernimmt die Rollen der Antwort (Elemente "Role", Name im Attribut "Name", Wert als
        /// Inhalt oder im Attribut "Value") in das Profil.
        /// </summary>
        /// <param name="xml">Die Antwort des Servlets.</param>
        /// <param name="profile">Das zu füllende Profil.</param>
        private static void FillZebraProfile(XmlDocument xml, ZebraProfile profile)
        {
            if (xml == null)
            {
                throw new ArgumentNullException("xml");
            }

            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            foreach (XmlNode node in xml.GetElementsByTagName("Role"))
            {
                var nameAttribut = node.Attributes != null ? node.Attributes["Name"] : null;
                var wertAttribut = node.Attributes != null ? node.Attributes["Value"] : null;

                var name = nameAttribut != null ? nameAttribut.Value : node.InnerText;
                var wert = wertAttribut != null ? wertAttribut.Value : node.InnerText;

                if (!string.IsNullOrEmpty(name))
                {
                    profile.Role[name] = wert;
                }
            }
        }

        /// <summary>
        /// Liefert den Inhalt des ersten Elements bzw. Attributs mit dem Namen, sonst null.
        /// </summary>
        private static string ErsterWert(XmlDocument xml, string name)
        {
            var elemente = xml.GetElementsByTagName(name);

            if (elemente.Count > 0)
            {
                return elemente[0].InnerText;
            }

            var attribut = xml.SelectSingleNode("//@" + name);

            return attribut != null ? attribut.Value : null;
        }
    }
}
