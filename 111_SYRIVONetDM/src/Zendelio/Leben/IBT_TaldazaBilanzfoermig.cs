using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Valuation inputs for pension fund funding in balance-sheet form.
    /// </summary>
    public interface IBT_TaldazaBilanzfoermig
    {
        /// <summary>   Abschlusskosten</summary>
        [DataMember]
        decimal? Abschlusskosten { get; set; }

        /// <summary>   Betreuungskosten</summary>
        [DataMember]
        decimal? Betreuungskosten { get; set; }

        /// <summary>   Kalkulationszins</summary>
        [DataMember]
        decimal? Kalkulationszins { get; set; }

        /// <summary>   Es handelt sich um eine Teilzahlung zur Ablösung (nicht alles)</summary>
        [DataMember]
        BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart> NichtBewertung { get; set; }

        /// <summary>   Teilzahlung Einlösebeitrag ist wesentlich.</summary>
        [DataMember]
        decimal? TeilzahlungEinloesebeitrag { get; set; }

        /// <summary>   Rueckdeckungsversicherung</summary>
        BT_Rueckdeckungsversicherung Rueckdeckungsversicherung { get; set; }

        /// <summary>   Ratenzahlung</summary>
        BT_Ratenzahlung Ratenzahlung { get; set; }

        /// <summary>   Ergebnis TALDAZA Bilanzförmig</summary>
        BT_TaldazaErgebnis TaldazaErgebnis { get; set; }
    }
}
