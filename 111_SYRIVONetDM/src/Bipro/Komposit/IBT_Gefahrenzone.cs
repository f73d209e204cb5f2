using System;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Komposit
{
    /// <summary>
    /// Geographic hazard zone of a coverage. Wert is the numeric zone suffix from 1 to 8 and only
    /// makes sense together with the contract type; null leaves both the zone kind and the number
    /// unspecified.
    /// </summary>
    public  interface IBT_Gefahrenzone
    {
        /// <summary>
        /// Art: S=Zone für Sonstige Territorien
        /// </summary>
        Nullable<BT_ST_Gefahrenzone> ArtID { get; set; }
        /// <summary>
        /// Risiko-Zone<br /> Wert: Der im Zonenschlüssel verwendete numerische Zusatz (1-8). Die Bedeutung ist vom Vertragstyp abhängig.
        /// </summary>
        Nullable<int> Wert { get; set; }

    }
}
