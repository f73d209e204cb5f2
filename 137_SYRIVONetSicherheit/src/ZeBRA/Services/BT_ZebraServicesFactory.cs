namespace SYRIVO.Net.Sicherheit.ZeBRA.Services
{
    /// <summary>
    /// Liefert den Zugriff auf den ZeBRA-Server.
    /// </summary>
    public static class BT_ZebraServicesFactory
    {
        /// <summary>
        /// Erzeugt einen ZeBRA-Zugriff, der den Server unter der Einstellung ZebraServerUrl anspricht.
        /// </summary>
        public static IBT_ZebraServices Erzeuge()
        {
            return new BT_ZebraServices(System.Configuration.ConfigurationManager.AppSettings["ZebraServerUrl"]);
        }
    }
}
