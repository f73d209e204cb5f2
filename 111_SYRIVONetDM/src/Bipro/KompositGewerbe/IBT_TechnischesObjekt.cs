using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Technical object with location zones, maintenance, ownership status, the MKZ value and the
    /// setup site. Zones form a list of nullable integers, so single entries may be null.
    /// </summary>
    public  interface IBT_TechnischesObjekt
    {
        /// <summary>
        /// Zone in welcher Lage das Objekt aufgestellt ist. (Z.B. für Umweltversicherung von Bedeutung)
        /// </summary>
        BT_List<System.Nullable<int>> LageDesObjekts { get; set; }
        /// <summary>
        /// Angabe ob eine regelmässige Wartung vorhanden ist.
        /// </summary>
        Nullable<BT_ST_WartungUndPflege> WartungUndPflege { get; set; }
        /// <summary>
        /// Eigentumsverhältnis am Objekt
        /// </summary>
        Nullable<BT_ST_Eigentumsverhaeltnis> Status { get; set; }
        /// <summary>
        /// Angaben zum MKZ-Block
        /// </summary>
        Nullable<int> MKZ { get; set; }
        /// <summary>
        /// Angabe zum Aufstellort des Objekts
        /// </summary>
        BT_Risikoort Risikoort { get; set; }
    }
}
