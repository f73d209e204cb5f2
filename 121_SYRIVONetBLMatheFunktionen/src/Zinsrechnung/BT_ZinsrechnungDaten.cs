/*
 * Holds the inputs of one interest calculation as plain settable properties: target, interest
 * kind, rate, term and capital. Alongside them are nullable slots for the computed end value and
 * present value.
 */
namespace SYRIVO.Net.BL.MatheFunktionen.Zinsrechnung
{
    public class BT_ZinsrechnungDaten
    {
        // AuswahlZielBerechnung.
        public string ZielDerBerechnung { get; set; }

        // AuswahlArtDerBerechnung
        public string ArtDerVerzinsung { get; set; }

        // ZinssatzZinsrechnung.
        public decimal? ZinssatzZinsrechnung { get; set; }

        // LaufzeitZinsrechnung
        public int? LaufzeitZinsrechnung { get; set; }

        // Kapital
        public decimal? Kapital { get; set; }

        public decimal? ErgebnisEndwert { get; set; }

        public decimal? ErgebnisBarwert { get; set; }

   
    }
}
