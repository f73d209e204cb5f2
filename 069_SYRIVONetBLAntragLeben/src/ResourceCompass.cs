namespace SYRIVO.Net.BL.AntragLeben
{
    /// <summary>
    /// Ressourcen für den Compass-Einstieg: die Vorlagen-Angebote (XML), mit denen eine Vorabanfrage
    /// geöffnet wird, für den Socket- und den Web-Service-Weg, jeweils Standard und Inhaus.
    /// </summary>
    internal class ResourceCompass
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.AntragLeben.ResourceCompass", typeof(ResourceCompass).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Einstieg_Vorabanfrage => ResourceManager.GetString("Einstieg_Vorabanfrage");

        internal static string Einstieg_VorabanfrageInhaus => ResourceManager.GetString("Einstieg_VorabanfrageInhaus");

        internal static string Einstieg_VorabanfrageWS => ResourceManager.GetString("Einstieg_VorabanfrageWS");

        internal static string Einstieg_VorabanfrageInhausWS => ResourceManager.GetString("Einstieg_VorabanfrageInhausWS");
    }
}
