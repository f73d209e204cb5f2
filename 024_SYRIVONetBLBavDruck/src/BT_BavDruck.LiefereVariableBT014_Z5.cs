/*
 * Returns the financing-form phrase vt14.2.25 for the product's outsourcing. It returns an empty
 * string when BAV, Zusage or Auslagerung is missing, or when none of the three forms applies.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Leben;

    /// <summary>
    /// Beinhaltet Bausteine in 14. Erläuterungen
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// gibt zurück die variable Text <tt>vt14.2.25</tt>
        /// </summary>
        /// <param name="_bav">zuständige Sparte</param>
        /// <returns><tt>vt14.2.25</tt></returns>
        public string LiefereVariableBT014_Z5(BT_Produkt _bav)
        {
            // Abfrage
            if (_bav.BAV == null)
            {
                return "";
            }
            if (_bav.BAV.Zusage == null)
            {
                return "";
            }
            if (_bav.BAV.Zusage.Auslagerung == null)
            {
                return "";
            }

            // The checks run in a fixed order and the first true one wins. A product that is both
            // balance-sheet and insurance-form TALDAZA prints the balance-sheet text, and the
            // Raldator reinsurance text appears only when neither TALDAZA form holds.
            if (_bav.IstTaldazaBilanzfoermig())
            {
                return "bilanzförmig (Pensionsplan L2)";
            }
            if (_bav.IstTaldazaVersicherungsfoermig())
            {
                return "versicherungsförmig (Pensionsplan L)";
            }
            if (_bav.HatAuslagerungRaldator())
            {
                return "Rückdeckung";
            }
            return "";
        }
    }
}
