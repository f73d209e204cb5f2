namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Liefert den vollständigen Schlüssel eines Beitragstabellenzugriffs: ElementId, Gruppe und
    /// Untergruppe. Wird z.B. für Kosten- und Anpassungsfaktoren verwendet, deren Zeile in der
    /// Beitragstabelle anhand dieser drei Werte gelesen wird.
    /// </summary>
    internal interface IBeitragstabellenZugriffsdatenFabrik : IElementIdFabrik, IGruppeFabrik, IUntergruppeFabrik
    {
    }
}
