// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts.RequestResponse
{
    /// <summary>
    /// Wraps a single settable ZebraRolle string, and IRequest carries it.
    /// </summary>
    public interface IZebraRolle
    {
        string ZebraRolle { get; set; }

    }
}
