using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug
{
    /// <summary>
    /// Zugriff auf einen Zugmaschine; die Werte liefern die gemeinsamen Fahrzeugzugriffe.
    /// </summary>
    public interface IBiPROZugriffZugmaschine : IBiPROZugriffFahrzeug, IBiPROZugriffGegenstand
    {
    }
}
