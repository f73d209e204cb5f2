namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Konstanten des Zendelio-Leben-Modells (XML-Namensraum der NVG-Leben-Erweiterungen, wie ihn
    /// auch FinanzierungPastService in BT_FinanzierungTaldaza/BT_FinanzierungRaldator schreibt).
    /// </summary>
    internal static class BT_Konstanten
    {
        /// <summary>
        /// XML-Namensraum der NVG-Leben-Klassen (Auslagerung, PastService, FirmenProdukt).
        /// </summary>
        public const string NamespaceNvgLeben = "http://services.evrador.de/bipro/nvg-leben";
    }
}
