/*
 * Result of a risk check: its kind, checked data, a Hinweis, source and check type, raw Compass
 * result data, two lists of BT_DetailPruefergebnis, and the G&D check outcome with its
 * description.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Prüfergebnis zur Risikoprüfung
    /// </summary>
    public interface IBT_Pruefergebnis
    {
        //
        // Attribute
        // 
        [DataMember]
        BT_ST_ArtPruefergebnis? ArtID { get; set; }
    
        /// <summary>
        /// gepruefteDaten and CompassErgebnisdaten are free strings, so this contract imposes no
        /// structure on them.
        /// </summary>
        [DataMember]
        string gepruefteDaten { get; set; }

        [DataMember]
        string Hinweis { get; set; }

        [DataMember]
        BT_ST_QuellePruefergebnis? Quelle { get; set; }

        [DataMember]
        BT_ST_ArtRisikopruefung? ArtRisikopruefung { get; set; }

        [DataMember]
        string CompassErgebnisdaten { get; set; }

        //
        // Assoziationen
        //

        /// <summary>
        /// Risikozuschlag: aufgeschlüsselte Gesundheitsdaten 
        /// </summary>
        BT_List<BT_DetailPruefergebnis> DetailPruefergebnis { get; set; }

        /// <summary>
        /// Zusammenfassung uses the same element type as DetailPruefergebnis, and neither list
        /// carries [DataMember].
        /// </summary>
        BT_List<BT_DetailPruefergebnis> Zusammenfassung { get; set; }

        /// <summary>
        /// G&amp;D - Prüfung Ergebnis?
        /// </summary>
        [DataMember]
        bool? PruefungGD { get; set; }

        /// <summary>
        /// G&amp;D - Prüfung Ergebnis Beschreibung
        /// </summary>
        [DataMember]
        string BeschreibungPruefungGD { get; set; }
    }
}
