namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Rundung direkt am Betrag: <c>betrag.RundeGemäßRundungsart(rundungsart)</c> entspricht
    /// <see cref="StandardRechenmodul.RundeGemäßRundungsart(decimal, ERundungsart)"/>.
    /// </summary>
    internal static class RundungsErweiterungen
    {
        internal static decimal RundeGemäßRundungsart(this decimal wert, ERundungsart rundungsart)
        {
            return StandardRechenmodul.RundeGemäßRundungsart(wert, rundungsart);
        }
    }
}
