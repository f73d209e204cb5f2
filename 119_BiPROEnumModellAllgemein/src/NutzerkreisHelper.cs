/*
 * Base mapping of a co-user code to a user circle, overridden by OaseNutzerkreisHelper.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping der Mitnutzer
    /// </summary>
    public class NutzerkreisHelper
    {
        public virtual BT_ST_Nutzerkreis? GetNutzerkreis(int? nutzerkreis)
        {
            switch (nutzerkreis)
            {
                case 0:
                    return BT_ST_Nutzerkreis.ohneMitfahrer;
                case 3:
                    return BT_ST_Nutzerkreis.mitfahrerMitAnforderungen;
                // Every code other than 0 and 3, null included, falls back to the regional circle
                // without requirements, so the result is never null.
                default:
                    return BT_ST_Nutzerkreis.mitfahrerInAllerRegionOhneQualifizierteAnforderungenStellen;
            }
        }
    }
}
