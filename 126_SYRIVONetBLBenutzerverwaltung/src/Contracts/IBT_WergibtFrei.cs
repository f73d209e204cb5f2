// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    /// <summary>
    /// Read-only entry with a nullable Id and three strings: Bnummer, Benutzername and Email.
    /// </summary>
    public interface IBT_WergibtFrei
    {
        int? Id { get; }

        string Bnummer { get; }

        string Benutzername { get; }

        string Email { get; }

    }
}
