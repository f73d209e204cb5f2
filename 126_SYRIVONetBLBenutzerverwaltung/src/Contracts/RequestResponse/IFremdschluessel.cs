// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts.RequestResponse
{
    /// <summary>
    /// Wraps a single settable Fremdschluessel string, and both IRequest and IResponse carry it.
    /// </summary>
    public interface IFremdschluessel
    {
        string Fremdschluessel { get; set; }

    }
}
