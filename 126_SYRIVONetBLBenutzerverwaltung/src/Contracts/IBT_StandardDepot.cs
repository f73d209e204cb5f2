// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    /// <summary>
    /// Like IBT_Depot but without Depottext: nullable Id, long Depotnummer and Beschreibung.
    /// </summary>
    public interface IBT_StandardDepot
    {
        int? Id { get; }

        long Depotnummer { get; }

        string Beschreibung { get; }

    }
}
