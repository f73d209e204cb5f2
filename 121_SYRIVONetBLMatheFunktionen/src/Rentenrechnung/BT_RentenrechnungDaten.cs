/*
 * Plain data holder with settable properties: three text choices, a rate, a term, a text and a
 * value for the given input, and two nullable results that stay null until assigned.
 */
namespace SYRIVO.Net.BL.MatheFunktionen.Rentenrechnung
{
    public class BT_RentenrechnungDaten
    {
        public string ArtDerBerechnung { get; set; }
        public string Rentenperiode { get; set; }
        public string ArtDerRente { get; set; }
        public decimal ZinssatzRentenrechnung { get; set; }
        public int LaufzeitRentenrechnung { get; set; }
        public string VorgabeRentenrechnung { get; set; }
        public decimal Vorgabewert { get; set; }
        public decimal? ErgebnisBarwertRentenrechnung { get; set; }
        public decimal? ErgebnisEndwertRentenrechnung { get; set; }

    }
}
