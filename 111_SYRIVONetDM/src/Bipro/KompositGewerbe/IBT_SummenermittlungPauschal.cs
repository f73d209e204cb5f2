/*
 * Describes a flat-rate sum determination: nullable sums per group, separate adjustment and
 * insured-value types for equipment and stock, one provision amount, and per-business breakdowns.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    public  interface IBT_SummenermittlungPauschal
    {
        /// <summary>
        /// All sums here are nullable whole numbers, while VorsorgeWert is a decimal.
        /// </summary>
        Nullable<int> GesamtSumme { get; set; }
        Nullable<int> SummeBetriebseinrichtung { get; set; }
        Nullable<int> SummeErtragsausfall { get; set; }
        Nullable<BT_ST_Summenanpassung> SummenanpassungBetriebseinrichtung { get; set; }
        Nullable<BT_ST_Summenanpassung> SummenanpassungVorrat { get; set; }
        Nullable<int> SummeVorraete { get; set; }
        Nullable<BT_ST_Versicherungswert> VersicherungswertBetriebseinrichtung { get; set; }
        Nullable<BT_ST_Versicherungswert> VersicherungwertVorraete { get; set; }
        /// <summary>
        /// Together with VorsorgeWert and VorsorgeWerteinheit this forms one provision amount.
        /// </summary>
        Nullable<BT_ST_Waehrungsschluessel> VorsorgeWaehrung { get; set; }
        Nullable<decimal> VorsorgeWert { get; set; }
        Nullable<BT_ST_Werteinheit> VorsorgeWerteinheit { get; set; }
        /// <summary>
        /// Either without value analysis or with a value-analysis table.
        /// </summary>
        Nullable<BT_ST_Summenermittlung> ArtDerSummenermittlung { get; set; }
        /// <summary>
        /// Es gibt 3 mögliche Summengruppen: Einrichtung, Ertragausfall, Vorrat. Wobei ein Objekt auch mehreren Summengruppen angehören kann.
        /// </summary>
        BT_List<BT_SummenermittlungFuerBetrieb> SummenermittlungFuerBetrieb { get; set; }
    }
}
