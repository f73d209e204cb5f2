using System;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Commercial product narrowed by its kind of cover; null leaves the category open.
    /// </summary>
    public  interface IBT_Produkt
    {
        /// <summary>
        /// Mögliche Spezifikation der Gewerbe-Produkte (Art des Versicherungsschutzes)
        /// </summary>
        Nullable<BT_ST_Kategorie> Kategorie { get; set; }
        

    }
}
