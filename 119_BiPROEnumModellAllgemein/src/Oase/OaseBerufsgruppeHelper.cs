/*
 * Overrides BerufsgruppeHelper with its own group codes: 0 and 10 to 12 give Angestellter_01, 8
 * and 9 give public-sector employee, and 13 gives Beamter_03.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Hilfsklasse für das Mapping der Berufsgruppe.
    /// </summary>
    public class OaseBerufsgruppeHelper : BerufsgruppeHelper
    {
        public override BT_EnumStellungImBerufBasis GetStellungImBeruf(int? berufsgruppe)
        {
            switch (berufsgruppe)
            {
                case 0:
                case 10:
                case 11:
                case 12:
                    return BT_EnumStellungImBerufBasis.Angestellter_01;
                case 8:
                case 9:
                    return BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23;
                case 13:
                    return BT_EnumStellungImBerufBasis.Beamter_03;
                // Null and all other codes get the same result as in the base class.
                default:
                    return BT_EnumStellungImBerufBasis.Unbekannt_00;
            }
        }
    }
}
