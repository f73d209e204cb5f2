/*
 * Describes an Agenturnummer record through getters only: a nullable Id, text fields and Email,
 * plus lists of the linked Rollen, Rechte, Kennungen and Depots.
 */
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    public interface IBT_Agenturnummer
    {
        int? Id { get; }

        string Agenturnummer { get; }

        string Bezeichnung { get; }

        string Beschreibung { get; }

        string Email { get; }

        List<IBT_Rolle> Rollen { get; }

        List<IBT_Recht> Rechte { get; }

        List<IBT_Kennung> Kennungen { get; }

        List<IBT_Depot> Depots { get; }

    }
}
