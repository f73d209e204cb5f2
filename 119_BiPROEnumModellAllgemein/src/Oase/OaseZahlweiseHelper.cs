/*
 * Overrides the base helper to turn an optional int payment-frequency code into a nullable
 * BT_ST_Zahlungsweise, with null for codes it does not map.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein.Oase
{
    public class OaseZahlweiseHelper : ZahlweiseHelper
    {
        public override BT_ST_Zahlungsweise? GetZahlungsweise(int? zahlweise)
        {
            switch(zahlweise)
            {
                // Code 3 breaks out of the switch and so returns null.
                case 3:
                    break;
                case 1:
                    return BT_ST_Zahlungsweise.Einmalig_6;
                case 2:
                    return BT_ST_Zahlungsweise.Monatlich_8;
                case 4:
                    return BT_ST_Zahlungsweise.Vierteljaehrlich_4;
                case 12:
                    return BT_ST_Zahlungsweise.unterjhrg;
                case 99:
                    return BT_ST_Zahlungsweise.Sonstiges_5;
            }

            // Reached for null input, for code 3 and for any unlisted code such as 6.
            return null;
        }
    }
}
