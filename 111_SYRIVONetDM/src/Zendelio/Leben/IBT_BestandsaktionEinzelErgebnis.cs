/*
 * One individual Bestandsaktion result: a Beschreibung plus a list of
 * BT_BestandsaktionErgebnisElement entries.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_BestandsaktionEinzelErgebnis
    {
        [DataMember]
        string Beschreibung { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Basis.BT_List<BT_BestandsaktionErgebnisElement> Einzelergebnisdaten { get; set; }
    }
}
