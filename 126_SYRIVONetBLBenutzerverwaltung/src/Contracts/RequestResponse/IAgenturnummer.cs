// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts.RequestResponse
{
    /// <summary>
    /// Mutable request and response part that carries Vertriebsdirektion, Bezirksdirektion and
    /// Agentur as separate strings.
    /// </summary>
    public interface IAgenturnummer
    {
        string Vertriebsdirektion { get; set; }

        string Bezirksdirektion { get; set; }

        string Agentur { get; set; }

    }
}
