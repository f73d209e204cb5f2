/*
 * Chooses the section 9 non-valuation text from the NichtBewertung list of the balance-sheet
 * TALDAZA financing and appends at most one block to m_variantenListe. The guards walk from Zusage
 * down to TaldazaBilanzfoermig. Two flags then note whether Aktive and Unverfallbarkeit are in the
 * list, and that pair selects the block. The pattern matches LiefereBausteinBT014_A15, but here a
 * list containing neither value adds nothing.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.BL.BasisDruck;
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
        // -------------------------------------------------------------
        /// <summary>
        /// LiefereBausteinBT014_A9, Erläuterungen, 9. Nichtbewertung
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A9(BT_Produkt _prod)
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
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza == null)
            {
                return;
            }
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig == null)
            {
                return;
            }
            // An empty list ends here. A non-empty list still reaches the selection, which may end
            // up producing no block.
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Count == 0)
            {
                return;
            }

            bool lAktive = false;
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Contains(BT_ST_Versorgungsart.Aktive))
            {
                lAktive = true;
            }

            bool lUnverfallbarkeit = false;
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Contains(BT_ST_Versorgungsart.Unverfallbarkeit))
            {
                lUnverfallbarkeit = true;
            }

            // *** fasse variable Bausteine zusammen
            BT_DruckInfo lVariante = null;
            // Both flags give 14_A9.3 (1082), only Unverfallbarkeit gives 14_A9.1 (1080), and only
            // Aktive gives 14_A9.2 (1081). A list holding just Anwaerter sets neither flag and
            // leaves lVariante null.
            if (lUnverfallbarkeit & lAktive)
            {
                lVariante = new BT_DruckInfo("14_A9.3");
                lVariante.VariantenNrInReport = 1082;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }
            else if (lUnverfallbarkeit)
            {
                lVariante = new BT_DruckInfo("14_A9.1");
                lVariante.VariantenNrInReport = 1080;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }
            else if (lAktive)
            {
                lVariante = new BT_DruckInfo("14_A9.2");
                lVariante.VariantenNrInReport = 1081;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }

            // lVariante is null only when neither flag is set, so nothing is appended for lists
            // made up solely of other Versorgungsart values.
            if (lVariante != null)
            {
                m_variantenListe.Add(lVariante);
            }
        }
    }
}
