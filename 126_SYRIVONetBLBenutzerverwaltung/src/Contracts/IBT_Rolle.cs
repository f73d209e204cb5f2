/*
 * Describes a Rolle with a nullable Id, texts such as Name, Ersteller, Zielgruppe and Status, and
 * nullable GueltigAb and GueltigBis dates. It also exposes lists of Rechte, Tarife, Rechtegruppen,
 * Kennungen and Depots.
 */
using System;
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    public interface IBT_Rolle
    {
        int? Id { get; }

        string Name { get; }

        string Ersteller { get; }

        string Beschreibung { get; }

        string Bezeichnung { get; }

        string Zielgruppe { get; }

        DateTime? GueltigAb { get; }

        DateTime? GueltigBis { get; }

        /// <summary>
        /// Versionsnummer is typed as a nullable DateTime, not a number.
        /// </summary>
        DateTime? Versionsnummer { get; }

        List<IBT_Recht> Rechte { get; }

        List<IBT_Tarif> Tarife { get; }

        List<IBT_Rechtegruppe> Rechtegruppen { get; }

        List<IBT_Kennung> Kennungen { get; }

        List<IBT_Depot> Depots { get; }

        string Status { get; }
    }
}
