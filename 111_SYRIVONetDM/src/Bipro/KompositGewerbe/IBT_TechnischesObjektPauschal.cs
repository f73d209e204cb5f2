using System;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Technical equipment insured at a flat rate, covering mobile test gear and special devices at
    /// the top level.
    /// </summary>
    public  interface IBT_TechnischesObjektPauschal
    {
        /// <summary>
        /// Angabe zur Mitversicherung von mobiler Mess- und Prüftechnik
        /// </summary>
        Nullable<bool> MobilMessUndPrueftechnik { get; set; }
        /// <summary>
        /// Angaben auf der übergeordneter Ebene, die nicht zu einer speziell Summengruppe (Betriebseinrichtung/ Ertragsausfall/ Vorraete) zugeordnet werden kann.
        /// </summary>
        BT_List<BT_Sondergeraet> Sondergeraet { get; set; }
    }
}
