namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    /// <summary>
    /// XML-Namensräume der BiPRO-Tarifierung, wie sie die übrigen Klassen dieses Namensraums
    /// (XmlType/XmlElement) als Zeichenkette tragen.
    /// </summary>
    internal static class NameSpace
    {
        /// <summary>
        /// Namensraum der BiPRO-Tarifierung.
        /// </summary>
        public const string Tarifierung = "http://www.bipro.net/namespace/tarifierung";
    }
}
