using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Optimisation type and the object to take data from.
    /// </summary>
    public interface IBT_VorgabeBerechnungErweiterung
    {
        [DataMember]
        BT_ST_Optimierungsart? Optimierung { get; set; }

        /// <summary>
        /// ID des Objektes, von dem Daten übernommen werden sollen (Im allgemeinen VersichertePersonID oder MitversichertePersonID)
        /// </summary>
        [DataMember]
        string ReferenzAufObjektID { get; set; }
    }
}
