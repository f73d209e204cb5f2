/*
 * Adds an optional Risikogruppe, the same member that the co-insured person extension declares.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_VersichertePersonErweiterung
    {
        [DataMember]
        BT_ST_Risikogruppe? Risikogruppe { get; set; }
    }
}
