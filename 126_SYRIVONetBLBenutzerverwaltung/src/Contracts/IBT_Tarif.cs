// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    /// <summary>
    /// Read-only Tarif shape with a nullable Id, Name and Beschreibung.
    /// </summary>
    public interface IBT_Tarif
    {
        int? Id { get; }

        string Name { get; }

        string Beschreibung { get; }

    }
}
