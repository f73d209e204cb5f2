using System;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Special device of a kind drawn from BT_ST_Geraet, plus a technical object description.
    /// </summary>
    public  interface IBT_Sondergeraet
    {
        /// <summary>
        /// Art des verwendeten Geraetes - aktuell nur für Sondergeraete einsetzbar
        /// </summary>
        Nullable<BT_ST_Geraet> Bezeichnung { get; set; }
        /// <summary>
        /// Beschreibung des technischen Objekts
        /// </summary>
        BT_TechnischesObjektBeschreibung Beschreibung { get; set; }

    }
}
