/*
 * Base mapping of an occupational group code to a job position: every input, null included, yields
 * Unbekannt_00 until a subclass such as OaseBerufsgruppeHelper overrides it.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping der Berufsgruppe.
    /// </summary>
    public class BerufsgruppeHelper
    {
        public virtual BT_EnumStellungImBerufBasis GetStellungImBeruf(int? berufsgruppe)
        {
            switch (berufsgruppe)
            {
                default:
                    return BT_EnumStellungImBerufBasis.Unbekannt_00;
            }
        }
    }
}
