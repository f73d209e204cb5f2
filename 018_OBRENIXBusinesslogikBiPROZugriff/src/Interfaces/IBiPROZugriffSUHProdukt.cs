using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    /// <summary>
    /// Gemeinsame Schnittstelle der Schaden-Unfall-Haftpflicht-Produkte (Sach, Unfall, Haftpflicht).
    /// Die Produktdaten sind eine BT_SUHVersicherung; der Zugriff erfolgt wie bei jedem Produkt.
    /// </summary>
    public interface IBiPROZugriffSUHProdukt : IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
    {
    }
}
