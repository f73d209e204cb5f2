/*
 * Overrides the base helper's mapping from an optional int code to a BT_ST_Zahlungsart; only code
 * 333 is told apart.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein.Oase
{
    public class OaseZahlungsartHelper : ZahlungsartHelper
    {
        public override BT_ST_Zahlungsart GetZahlungsart(int? zahlweg)
        {
            switch(zahlweg)
            {
                case 333:
                    return BT_ST_Zahlungsart.Item6;
            }

            // Null and every code other than 333 end here.
            return BT_ST_Zahlungsart.Item7;
        }
    }
}
