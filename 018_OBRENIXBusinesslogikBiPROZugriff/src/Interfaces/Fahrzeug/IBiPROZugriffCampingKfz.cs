using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug
{
    /// <summary>
    /// Zugriff auf ein Camping-Kfz; die Werte liefern die gemeinsamen Fahrzeugzugriffe.
    /// </summary>
    public interface IBiPROZugriffCampingKfz : IBiPROZugriffFahrzeug, IBiPROZugriffGegenstand
    {
    }
}
