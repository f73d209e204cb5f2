// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    /// <summary>
    /// Read-only Depot shape: nullable Id, a long Depotnummer and two text fields.
    /// </summary>
    public interface IBT_Depot
    {
        int? Id { get; }

        long Depotnummer { get; }

        string Beschreibung { get; }

        string Depottext { get; }

    }
}
