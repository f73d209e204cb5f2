/*
 * Describes a Recht with an Id, texts, a StandardRecht flag, a three-state RechtVorhanden (true,
 * false or null), BTplus fields and a WergibtFrei list.
 */
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    public interface IBT_Recht
    {
        int? Id { get; }

        string Name { get; }

        string Beschreibung { get; }

        bool StandardRecht { get; }

        bool? RechtVorhanden { get; }

        string BTplusName { get; }

        int? BTplusId { get; }

        List<IBT_WergibtFrei> WergibtFrei { get; }

    }
}
