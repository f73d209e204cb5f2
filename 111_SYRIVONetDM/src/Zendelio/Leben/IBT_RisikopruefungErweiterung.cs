/*
 * Adds the kind of risk questions as an optional BT_ST_ArtRisikofragen.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_RisikopruefungErweiterung
    {
        [DataMember]
        BT_ST_ArtRisikofragen? ArtID { get; set; }
    }
}
