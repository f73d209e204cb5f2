// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts.RequestResponse
{
    /// <summary>
    /// Settable Depot entry with a long Depotnummer and a Beschreibung, used in IRecht.DepotListe.
    /// </summary>
    public interface IDepot
    {
        long Depotnummer { get; set; }

        string Beschreibung { get; set; }

    }
}
