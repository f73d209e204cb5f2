// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts.RequestResponse
{
    /// <summary>
    /// Bundles the four settable request parts, each its own one-field interface except
    /// IAgenturnummer, which has three.
    /// </summary>
    public interface IRequest
    {
        IAgenturnummer Agenturnummer { get; set; }

        IFremdschluessel Fremdschluessel { get; set; }

        IZebraRolle ZebraRolle { get; set; }

        IKennung Kennung { get; set; }

    }
}
