/*
 * Top of the Bestandsaktion result tree: a Beschreibung, overall entries in Gesamtergebnisdaten,
 * and per-item results in Einzelergebnisse, each with its own entry list.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_BestandsaktionGesamtErgebnis
    {
        [DataMember]
        string Beschreibung { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Basis.BT_List<BT_BestandsaktionErgebnisElement> Gesamtergebnisdaten { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Basis.BT_List<BT_BestandsaktionEinzelErgebnis> Einzelergebnisse { get; set; }
    }
}
