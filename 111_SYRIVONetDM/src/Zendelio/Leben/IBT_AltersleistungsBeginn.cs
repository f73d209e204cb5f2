/*
 * Holds how the benefit start is set: a nullable BT_ST_VorgabeRentenbeginn rule, an optional
 * DateTime and an age as BT_Dauer.
 */
using System;

using SYRIVO.Net.DM.Bipro.Tarifierung;


namespace SYRIVO.Net.DM.Zendelio.Leben
{

    /// <summary>
    /// Art und Beginn der Altersleistung.
    /// </summary>
    public interface IBT_AltersleistungsBeginn
    {

        BT_ST_VorgabeRentenbeginn? ArtID { get; set; }
        DateTime? Termin_DateTime        { get; set; }

        BT_Dauer Alter                   { get; set; }

    }

}
