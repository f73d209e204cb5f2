/*
 * Plain data holder pairing one string with three nullable decimal values.
 */
namespace SYRIVO.Service
{
    public class grafikErfassungsfeldInfos
    {
        public string str { get; set; }

        public decimal? wert1 { get; set; }

        public decimal? wert2 { get; set; }

        public decimal? wertS { get; set; }
    }
}
