/*
 * Settable Recht entry for responses: Name, Beschreibung and BTplus fields, plus a DepotListe of
 * IDepot and a TarifListe of plain strings.
 */
using System;
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts.RequestResponse
{
    public interface IRecht
    {
        string Name { get; set; }

        string Beschreibung { get; set; }

        string BTplusName { get; set; }

        int? BTplusId { get; set; }

        List<IDepot> DepotListe { get; set; }

        List<String> TarifListe { get; set; }

    }
}
