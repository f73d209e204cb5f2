// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts.RequestResponse
{
    /// <summary>
    /// Wraps one settable Kennung string, and IRequest carries it.
    /// </summary>
    public interface IKennung
    {
        string Kennung { get; set; }

    }
}
