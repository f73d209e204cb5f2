using System;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Extra hazard data for a motor trade business. Both counts are capacities, meaning how many
    /// wrecks or small containers could be held, not how many are there.
    /// </summary>
    public  interface IBT_GefahrenKfzBetrieb
    {
        /// <summary>
        /// Lagerung von Oelresten und Betriebsstoffen
        /// </summary>
        Nullable<bool> LeergutAbfallanlage { get; set; }
        /// <summary>
        /// Anzahl der Autowracks, die auf dem Grundstück gelagert werden können.
        /// </summary>
        Nullable<int> AbstellflaechenAutowracks { get; set; }
        /// <summary>
        /// Anzahl der möglichen Kleingebinde für das Lagergut
        /// </summary>
        Nullable<int> MengeKleingebinde { get; set; }
    }
}
