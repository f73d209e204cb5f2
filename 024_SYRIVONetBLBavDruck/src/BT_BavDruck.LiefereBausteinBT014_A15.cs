/*
 * Picks one section 15 text block from the NichtBewertung list of the balance-sheet TALDAZA
 * financing and appends it to m_variantenListe. The guards walk BAV, Zusage, Auslagerung,
 * FinanzierungTaldaza and TaldazaBilanzfoermig, and stop at the first missing link. Two flags then
 * record whether Aktive (pensioners) and Unverfallbarkeit (departed candidates) are excluded from
 * valuation.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using System;
    using System.Linq;
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Druck;

    /// <summary>
    /// Beinhaltet Bausteine in 14. Erläuterungen
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        // -------------------------------------------------------------
        /// <summary>
        /// LiefereBausteinBT014_A15, Erläuterungen, 15. Gruppe DuZ
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A15(BT_Produkt _prod)
        {
            // *** Abfrage
            if (_prod.BAV == null) { return; }
            if (_prod.BAV.Zusage == null) { return; }
            if (_prod.BAV.Zusage.Auslagerung == null) { return; }
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza == null) { return; }
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig == null) { return; }
            // An empty list ends the method without a block. Any non-empty list leads to exactly
            // one block below, even one that holds neither Aktive nor Unverfallbarkeit.
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Count == 0) { return; }

            // Bestimmung NichtBewertung Pensionierte
            Boolean lPens = false;
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Contains(BT_ST_Versorgungsart.Aktive))
            {
                lPens = true;
            }

            // Bestimmung NichtBewertung ausgeschiedene Anwärter
            Boolean lAusgeschieden = false;
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Contains(BT_ST_Versorgungsart.Unverfallbarkeit))
            {
                lAusgeschieden = true;
            }

            BT_DruckInfo lVariante = null;
            // Both flags give 14_A15.4 (1162) and only Unverfallbarkeit gives 14_A15.2 (1160).
            // Every other case falls to 14_A15.3 (1161): for example, a list holding just Aktive,
            // or just Anwaerter, prints 14_A15.3. The non-short-circuit & gives the same result as
            // && here because both operands are plain locals.
            if (lAusgeschieden & lPens)
            {
                lVariante = new BT_DruckInfo("14_A15.4");
                lVariante.VariantenNrInReport = 1162;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }
            else if (lAusgeschieden)
            {
                lVariante = new BT_DruckInfo("14_A15.2");
                lVariante.VariantenNrInReport = 1160;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }
            else
            {
                lVariante = new BT_DruckInfo("14_A15.3");
                lVariante.VariantenNrInReport = 1161;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }

            m_variantenListe.Add(lVariante);
        }
    }
}
