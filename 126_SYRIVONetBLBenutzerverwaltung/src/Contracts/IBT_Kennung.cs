/*
 * Describes a Kennung with a nullable Id, text and Status fields, and the Rollen, Rechte and
 * Freigaben lists tied to it.
 */
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    public interface IBT_Kennung
    {
        int? Id { get; }

        string Kennung { get; }

        string Beschreibung { get; }

        string Status { get; }

        List<IBT_Rolle> Rollen { get; }

        List<IBT_Recht> Rechte { get; }

        List<IBT_KennungZuFreigabe> Freigaben { get; }

    }
}
