using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug
{
    /// <summary>
    /// Zugriff auf einen schweren LKW; die Werte liefern die gemeinsamen Fahrzeugzugriffe.
    /// </summary>
    public interface IBiPROZugriffLKWSchwer : IBiPROZugriffFahrzeug, IBiPROZugriffGegenstand
    {
    }
}
