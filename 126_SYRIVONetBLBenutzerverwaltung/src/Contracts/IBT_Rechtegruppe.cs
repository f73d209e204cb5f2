/*
 * Groups a read-only list of Rechte under a Name and a Beschreibung.
 */
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    public interface IBT_Rechtegruppe
    {

        string Name { get; }


        string Beschreibung { get; }


        List<IBT_Recht> Rechte { get; }

    }
}
