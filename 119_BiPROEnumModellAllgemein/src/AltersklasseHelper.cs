/*
 * Derives an age class from the distance in whole calendar months between two dates, but only for
 * the key "112"; every other key yields null. The distance ignores days and is taken as an
 * absolute value, so swapping the two dates gives the same class.
 */
using System;

namespace BiPROEnumModell.Allgemein
{
    public static class AltersklasseHelper
    {
        public static int? GetAltersklasse(string wkz, DateTime erstzulassung, DateTime beginn)
        {
            switch (wkz)
            {
                case "112":
                    // The distance uses year and month only. For example, erstzulassung March 2015
                    // and beginn July 2018 give 3 - 7 + 12 * (2015 - 2018) = -40, and abs 40 falls
                    // into class 3.
                    var abs = Math.Abs(erstzulassung.Month - beginn.Month + 12 * (erstzulassung.Year - beginn.Year));
                    // The first band spans 0 to 12, which is thirteen months; each later band
                    // spans twelve.
                    if (abs >= 0 && abs <= 12)
                    {
                        return 0;
                    }
                    if (abs >= 13 && abs <= 24)
                    {
                        return 1;
                    }
                    if (abs >= 25 && abs <= 36)
                    {
                        return 2;
                    }
                    if (abs >= 37 && abs <= 48)
                    {
                        return 3;
                    }
                    if (abs >= 49 && abs <= 60)
                    {
                        return 4;
                    }
                    if (abs >= 61 && abs <= 72)
                    {
                        return 5;
                    }
                    if (abs >= 73 && abs <= 84)
                    {
                        return 6;
                    }
                    if (abs >= 85 && abs <= 96)
                    {
                        return 7;
                    }
                    if (abs >= 97 && abs <= 108)
                    {
                        return 8;
                    }
                    if (abs >= 109 && abs <= 120)
                    {
                        return 9;
                    }
                    if (abs >= 121 && abs <= 132)
                    {
                        return 10;
                    }
                    if (abs >= 133 && abs <= 999)
                    {
                        return 11;
                    }
                    // A distance above 999 months matches no band and ends in null.
                    break;
                default:
                    return null;
            }
            return null;
        }
    }
}
