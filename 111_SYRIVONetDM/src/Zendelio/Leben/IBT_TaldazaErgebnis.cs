using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Results of the pension fund calculation.
    /// </summary>
    public interface IBT_TaldazaErgebnis
    {
        /// <summary>   Berechneter Bruttobeitrag pro Jahr bis 10 Jahre nach Ablösetag (in Mathcode 'ZendeLio_Teilablosung_Indiv' von Altersrente Versorgung abgelegt) </summary>
        [DataMember]
        BT_List<decimal?> Bruttobeitrag { get; set; }

        /// <summary>   Einlösebeitrag zum Ablösestichtag</summary>
        [DataMember]
        decimal? Einloesebeitrag { get; set; }

        /// <summary>   Gesamtbewertungssumme nach Abzug bisher gezahlter Entnahmen (gekürzt um Finanzierungsbeträge Rückdeckungsversicherung). Eingehendes Muster: + ZendeLio_Gesamtbewertungssumme  - BT_dovf_Bestandsaktion - cli_Vorvertrag - JB_berechnung - Betrag_Rueckdeckungsversicherung  </summary>
        [DataMember]
        decimal? Gesamtbewertungssumme { get; set; }
    }
}
