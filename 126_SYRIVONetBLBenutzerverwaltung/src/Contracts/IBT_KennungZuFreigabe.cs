// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    /// <summary>
    /// Holds two nullable int values, FK_Kennung and FK_WergibtFrei, and an Antwort string.
    /// </summary>
    public interface IBT_KennungZuFreigabe
    {
        int? FK_Kennung { get; }

        int? FK_WergibtFrei { get; }

        string Antwort { get; }

    }
}
