/*
 * Adds an optional Risikogruppe, the same member that IBT_VersichertePersonErweiterung declares.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{

    public interface IBT_MitversichertePersonErweiterung
    {
        [DataMember]
        BT_ST_Risikogruppe? Risikogruppe { get; set; }
    }
}
