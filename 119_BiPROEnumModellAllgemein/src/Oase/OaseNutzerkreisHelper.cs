/*
 * Overrides NutzerkreisHelper with a stricter mapping. Code 2 gets its own case, and any code
 * other than 0, 2 or 3, null included, returns null instead of the base class's regional fallback.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Oase ist im Nutzerkreis anders belegt.
    /// </summary>
    public class OaseNutzerkreisHelper : NutzerkreisHelper
    {
        public override BT_ST_Nutzerkreis? GetNutzerkreis(int? nutzerkreis)
        {
            switch (nutzerkreis)
            {
                case 0:
                    return BT_ST_Nutzerkreis.ohneMitfahrer;
                case 2:
                    return BT_ST_Nutzerkreis.mitfahrerInAllerRegionOhneQualifizierteAnforderungenStellen;
                case 3:
                    return BT_ST_Nutzerkreis.mitfahrerMitAnforderungen;
            }
            return null;
        }
    }
}
