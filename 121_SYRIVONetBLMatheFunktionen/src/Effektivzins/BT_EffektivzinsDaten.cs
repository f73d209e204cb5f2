/*
 * Holds the inputs of an effective-interest calculation as nullable numbers and free-form strings,
 * next to four nullable result fields; the class does no checking or calculating itself.
 */
namespace SYRIVO.Net.BL.MatheFunktionen.Effektivzins
{
    public class BT_EffektivzinsDaten
    {
        #region "Eingabe"
        public decimal? Nominalkredit { get; set; }
        public decimal? Disagio { get; set; }
        public decimal? Gebuehr { get; set; }
        public string ArtDesDarlehens { get; set; }
        public decimal? Nominalzins { get; set; }
        public string Vorgabe { get; set; }
        public decimal? Tilgung { get; set; }
        public int? Laufzeit { get; set; }
        public decimal? Annuitaet { get; set; }
        public int? Festschreibung { get; set; }
        public string Zahlweise { get; set; }
        public string ArtDerZahlweise { get; set; }
        public string Tilgungsverrechnung { get; set; }
        #endregion

        #region "Ausgabe"
        /// <summary>
        /// Result fields start as null and are only set by code outside this class.
        /// </summary>
        public decimal? ErgebnisEffektivzins { get; set; }
        public decimal? ErgebnisTilgungssatz { get; set; }
        public int? ErgebnisLaufzeit { get; set; }
        public int? ErgebnisRestmonate { get; set; }
        #endregion
    }
}
