namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// The order of the members fixes their sbyte values, starting at 0.
    /// </summary>
    internal enum ERundungsart : sbyte
    {
        KaufmännischAufZweiStellenRunden,
        NichtRunden,
        ZweiteNachkommastelleAbschneiden,
        AufGegebeneSchrittweiteAufrunden
    }
}
