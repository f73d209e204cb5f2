using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug
{
    /// <summary>
    /// Zugriff auf einen Anhänger; die Werte liefern die gemeinsamen Fahrzeugzugriffe.
    /// </summary>
    public interface IBiPROZugriffAnhaenger : IBiPROZugriffFahrzeug, IBiPROZugriffGegenstand
    {
    }
}
