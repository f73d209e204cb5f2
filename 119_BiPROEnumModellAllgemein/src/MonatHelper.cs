/*
 * Maps an integer code from 1 to 12 to a BT_ST_Monat value; null and any other integer return
 * null.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein
{
    public static class MonatHelper
    {
        public static BT_ST_Monat? GetMonat(int? monat)
        {
            // The pairing does not follow calendar order (1 yields Maerz_03, 10 yields Januar_01,
            // 12 yields Dezember_12). Each case must therefore be edited on its own; it cannot be
            // derived from an offset.
            switch (monat)
            {
                case 1:
                    return BT_ST_Monat.Maerz_03;
                case 2:
                    return BT_ST_Monat.April_04;
                case 3:
                    return BT_ST_Monat.Mai_05;
                case 4:
                    return BT_ST_Monat.Juni_06;
                case 5:
                    return BT_ST_Monat.Juli_07;
                case 6:
                    return BT_ST_Monat.August_08;
                case 7:
                    return BT_ST_Monat.September_09;
                case 8:
                    return BT_ST_Monat.Oktober_10;
                case 9:
                    return BT_ST_Monat.November_11;
                case 10:
                    return BT_ST_Monat.Januar_01;
                case 11:
                    return BT_ST_Monat.Februar_02;
                case 12:
                    return BT_ST_Monat.Dezember_12;
                default:
                    return null;
            }
        }
    }
}
