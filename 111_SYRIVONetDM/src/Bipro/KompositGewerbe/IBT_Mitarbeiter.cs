using System;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Staff entry. Umsatzanteil is the percentage of turnover for this activity, and Inhaber marks
    /// staff who are also owners.
    /// </summary>
    public  interface IBT_Mitarbeiter
    {
        /// <summary>
        /// Angabe des prozentualen Umsatzanteils in Bezug auf die einzelne Tätigkeit
        /// </summary>
        Nullable<Decimal> Umsatzanteil { get; set; }
        /// <summary>
        /// Gibt an, ob die Mitarbeiter auch Inhaber des Betriebes sind.
        /// </summary>
        Nullable<bool> Inhaber { get; set; }
    }
}
