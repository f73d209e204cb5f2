using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Klasse zur Bestimmung der maximalen Risikoklasse
    /// </summary>
    public interface IBT_RisikoklassenFinder
    {
        /// <summary>
        /// Mögliche maximale Risikoklasse
        /// </summary>
        [DataMember]
        BT_List<BT_Fragenkomplex> Fragenkomplex { get; set; }
    }
}
