/*
 * Survivor benefit setting: a nullable VorgabeWert and its BT_ST_VorgabeArt kind.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{

    public interface IBT_Hinterbliebenenversorgung
    {
        [DataMember]
        decimal? VorgabeWert { get; set; }

        [DataMember]
        BT_ST_VorgabeArt? VorgabeArt { get; set; }
    }
}
