/*
 * Holds one point of the search: a Vorgabe, the result it produced and the target. The sign of
 * Differenz tells which side of the target the point lies on.
 */
namespace SYRIVO.Net.BL.BAV.Naeherung
{
    public class BT_Naeherungswerte
    {
        #region =====   Konstruktoren   =====

        public BT_Naeherungswerte(decimal vorgabe, decimal zielwert)
        {
            Vorgabe   = vorgabe;
            Zielwert  = zielwert;
        }

        #endregion


        #region =====   Properties   =====

        public decimal Vorgabe  { get; set; }
        public decimal Ergebnis { get; set; }
        public decimal Zielwert { get; set; }
        /// <summary>
        /// Target minus result: a target of 100 and a result of 98 give 2, so IstWertZuNiedrig is
        /// true. An exact hit is neither too high nor too low.
        /// </summary>
        public decimal Differenz
        {
            get 
            {
                return Zielwert - Ergebnis;
            }
        }
        public bool IstWertZuHoch
        {
            get
            {
                return Differenz < 0;
            }
        }
        public bool IstWertZuNiedrig
        {
            get
            {
                return Differenz > 0;
            }
        }
        #endregion


        #region =====   Methoden   =====

        /// <summary>
        /// Overwrites all three values; Naehere uses this to move a bracket end onto the newest
        /// point.
        /// </summary>
        public void CopyTo(BT_Naeherungswerte kopierZiel)
        {
            kopierZiel.Vorgabe   = this.Vorgabe;
            kopierZiel.Ergebnis  = this.Ergebnis;
            kopierZiel.Zielwert  = this.Zielwert;
        }
        #endregion
    }
}
