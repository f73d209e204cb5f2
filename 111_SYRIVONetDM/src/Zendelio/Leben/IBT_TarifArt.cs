/*
 * ArtID packs several product type IDs into one string separated by '|', so reading it takes a
 * split on that character.
 */
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_TarifArt
    {
        /// <summary>   Produktart IDs durch | getrennt</summary>
        [DataMember]
        string ArtID { get; set; }
    }
}
