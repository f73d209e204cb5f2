/*
 * Adds the fixed text block 14_A8a.2 for the section 8a contribution variant to m_variantenListe.
 * The block carries no variables and is added only when the promise has a balance-sheet TALDAZA
 * financing with a Rueckdeckungsversicherung.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Druck;

    /// <summary>
    /// Beinhaltet Bausteine in 14. Erläuterungen
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        // -------------------------------------------------------------
        /// <summary>
        /// LiefereBausteinBT014_A8a, Erläuterungen, 8a Zuwendungsvariante,
        /// Baustein <tt>14_A8a.2</tt>
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A8a(BT_Produkt _prod)
        {
            // Abfragen
            if (_prod.BAV.Zusage == null)
            { return; }
            if (_prod.BAV.Zusage.Auslagerung == null)
            { return; }
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza == null)
            { return; }
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig == null)
            { return; }
            // The guards stop at the first missing link on the path Zusage, Auslagerung,
            // FinanzierungTaldaza, TaldazaBilanzfoermig, Rueckdeckungsversicherung, which is the
            // same chain that gates LiefereBausteinBT014_A8.
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung == null)
            { return; }

            // *** Variante
            BT_DruckInfoErweitert lVariante = new BT_DruckInfoErweitert("14_A8a.2");
            lVariante.VariantenNrInReport = 1070;
            lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            m_variantenListe.Add(lVariante);
        }
    }
}
