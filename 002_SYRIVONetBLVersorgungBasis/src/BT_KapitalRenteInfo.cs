/*
 * Holds one age's monthly annuity amounts for men, women and unisex, and picks the amount that
 * fits a given gender.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.BL.VersorgungBasis
{
    public class BT_KapitalRenteInfo
    {
        /// <summary>
        /// Arguments go in the order male, female, unisex; the values are fixed after construction.
        /// </summary>
        public BT_KapitalRenteInfo(int _alter, decimal _mtlRenteMann, decimal _mtlRenteFrau, decimal _mtlRente)
        {
            Alter = _alter;
            MtlRenteBisexMann = _mtlRenteMann;
            MtlRenteBisexFrau = _mtlRenteFrau;
            MtlRenteUnisex = _mtlRente;
        }

        public int Alter { get; private set; }

        public decimal MtlRenteBisexMann { get; private set; }

        public decimal MtlRenteBisexFrau { get; private set; }

        public decimal MtlRenteUnisex { get; private set; }

        /// <summary>
        /// Only Maennlich_1 and Weiblich_2 choose a gender-specific amount; null or any other value
        /// falls back to MtlRenteUnisex, so a caller with unknown gender still gets a result.
        /// </summary>
        public decimal MtlRente(BT_ST_Geschlecht? _geschlecht)
        {
            var geschlecht = _geschlecht;
            if (geschlecht != null)
            {
                switch (geschlecht)
                {
                    //  Mann
                    case BT_ST_Geschlecht.Maennlich_1:
                        return MtlRenteBisexMann;
                    //  Frau
                    case BT_ST_Geschlecht.Weiblich_2: 
                        return MtlRenteBisexFrau;
                }
            }

            return MtlRenteUnisex;
        }
    }
}
