/*
 * Mutable holder of the KH, KT and KV classes; the CSV loaders never set Jahr.
 */
namespace BusinesslogikDAO
{
    internal class TypOderRegionalKlassen : ITypOderRegionalKlassen
    {
        public int Jahr { get; set; }
        public int KlasseKH { get; set; }
        public int KlasseKT { get; set; }
        public int KlasseKV { get; set; }
    }
}
