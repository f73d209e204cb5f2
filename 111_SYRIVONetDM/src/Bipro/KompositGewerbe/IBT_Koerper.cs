using System;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Control-Nummer: 110
    /// </summary>
    public  interface IBT_Koerper
    {
        /// <summary>
        /// Angabe der Größe
        /// </summary>
        Nullable<int> Groesse { get; set; }
        /// <summary>
        /// Angabe des Gewicht in Kg
        /// </summary>
        Nullable<int> Gewicht { get; set; }

    }
}
