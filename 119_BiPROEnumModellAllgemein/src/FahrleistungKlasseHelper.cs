/*
 * Sorts an annual mileage into one of eight classes, using the thresholds from the table in the
 * method, where each upper bound is inclusive.
 */
namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für die Klasse der Fahrleistungsstaffeln.
    /// </summary>
    public static class FahrleistungKlasseHelper
    {
        /// <summary>
        /// Class 1 covers 0 to 6000, and each later band starts just above the previous bound. For
        /// example, 15000 gives 4, 15001 gives 5, and 30001 upward gives 8.
        /// </summary>
        public static int GetFahrleistungKlasse(int? fahrleistung)
        {
            /* Fahrleistung              Klasse
                6.000                   1
                9.000                   2
                12.000                  3
                15.000                  4
                20.000                  5
                25.000                  6
                30.000                  7
                30.000 bis unbegrenzt   8
               */
            if (fahrleistung >= 0 && fahrleistung <= 6000)
            {
                return 1;
            }
            else if (fahrleistung > 6000 && fahrleistung <= 9000)
            {
                return 2;
            }
            else if (fahrleistung > 9000 && fahrleistung <= 12000)
            {
                return 3;
            }
            else if (fahrleistung > 12000 && fahrleistung <= 15000)
            {
                return 4;
            }
            else if (fahrleistung > 15000 && fahrleistung <= 20000)
            {
                return 5;
            }
            else if (fahrleistung > 20000 && fahrleistung <= 25000)
            {
                return 6;
            }
            else if (fahrleistung > 25000 && fahrleistung <= 30000)
            {
                return 7;
            }
            else if (fahrleistung > 30000)
            {
                return 8;
            }
            // Null and negative values satisfy no comparison and end here; 0 is not one of the
            // table's classes.
            return 0;
        }
    }
}
