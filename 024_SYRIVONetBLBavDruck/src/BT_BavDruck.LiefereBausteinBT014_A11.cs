/*
 * Checks that the product has a Zusage with an Auslagerung and returns early when either is
 * missing; when both exist the method also ends without adding anything to m_variantenListe, so it
 * produces no block for section 11.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.DM.Bipro.Leben;

    /// <summary>
    /// Beinhaltet Bausteine in 14. Erläuterungen
    /// </summary>
    public partial class BT_BavDruck
    {
        // -------------------------------------------------------------
        /// <summary>
        /// LiefereBausteinBT014_A11, Erläuterungen, 11.
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A11(BT_Produkt _prod)
        {
            // *** Abfragen
            if (_prod.BAV.Zusage == null)
            {
                return;
            }
            if (_prod.BAV.Zusage.Auslagerung == null)
            {
                return;
            }
        }
    }
}
