/*
 * A planned withdrawal as listed by IBT_Wertkonto: its kind, an amount or a percentage, currency
 * and payment frequency, plus an unmarked Zeitraum. Betrag and Prozent are independent, and
 * nothing here requires exactly one of them.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_GeplanteEntnahme
    {
        [DataMember]
        BT_ST_EntnahmeArt? ArtID { get; set; }

        [DataMember]
        decimal? Betrag { get; set; }

        [DataMember]
        decimal? Prozent { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel? Waehrung { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise? Zahlweise { get; set; }

        BT_Zeitraum Zeitraum { get; set; }
    }
}
