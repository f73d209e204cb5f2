namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner
{
    /// <summary>
    /// Gemeinsame Schnittstelle der Zugriffe auf zusätzliche Partnerdaten (z.B. Führerschein),
    /// die einer Person über AddZusaetzlichePartnerdaten angehängt werden.
    /// </summary>
    public interface IBiPROZugriffZusaetzlichePartnerdaten
    {
    }
}
