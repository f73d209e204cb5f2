using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung
{
    /// <summary>
    /// Zugriff auf ein Elementarprodukt (Deckung) eines Produktes; es ist selbst ein Produktbaustein.
    /// </summary>
    public interface IBiPROZugriffElementarprodukt : IBiPROZugriffProduktbaustein
    {
        /// <summary>
        /// Das gekapselte Elementarprodukt.
        /// </summary>
        BT_Elementarprodukt Elementarprodukt { get; }
    }
}
