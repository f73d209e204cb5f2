/*
 * Computes an age in whole years at a reference date, or null when either date is missing.
 */
using System;

namespace BiPROModellFabrik.Fabrik
{
    public class BiPROAllgemeinFabrik
    {
        internal static int? AlterVonGeburtsdatum(DateTime? geburtsDatum, DateTime? referenzDatum)
        {
            if (!geburtsDatum.HasValue || !referenzDatum.HasValue)
                return null;

            var geburtstag = geburtsDatum.Value;
            var tag = referenzDatum.Value;
            var alter = tag.Year - geburtstag.Year;

            // Subtracts one while the birthday, time of day included, is still ahead in the
            // reference year, for example when the reference date is one day before the birthday.
            if (geburtstag > tag.AddYears(-alter)) alter--;

            return alter;
        }
    }
}
