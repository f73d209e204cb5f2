namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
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
        /// LiefereBausteinBT014_A12, Erläuterungen, 12. Beitrag
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        /// <param name="_raldator">Produkt Raldator</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A12(BT_Produkt _prod, BT_Produkt _raldator)
        {
            // *** Abfragen
            if (_prod.BAV == null)
            {
                return;
            }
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

            // Dynamik Regel
            if (_raldator != null && _raldator.BAV != null)
            {
                // The dynamics rule takes priority: when both products have the BolzRaldator benefit
                // promise, only 14_A12.2 is printed and the later rules are skipped.
                if (_raldator.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Leistungszusage_BolzRaldator &&
                    _prod.BAV != null && _prod.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Leistungszusage_BolzRaldator)
                {
                    BT_DruckInfo lVarianteDyn = new BT_DruckInfo("14_A12.2");
                    lVarianteDyn.VariantenNrInReport = 1111;
                    lVarianteDyn.Abstand = BT_BausteinAbstand.EineZeile;

                    m_variantenListe.Add(lVarianteDyn);
                    return;
                }
            }

            // *** nur ein Produkt vorhanden oder Leistungszusage RALDATOR
            if ((_raldator != null && _raldator.BAV != null && _raldator.BAV.Zusageform == BT_ST_Zusageform.LeistungszusageRaldator) ||
                _raldator == null)
            {
                // A missing second product also leads to 14_A12.3, the same as a support-fund
                // benefit promise.
                BT_DruckInfo lRaldatorVariante = new BT_DruckInfo("14_A12.3");
                lRaldatorVariante.VariantenNrInReport = 1112;
                lRaldatorVariante.Abstand = BT_BausteinAbstand.EineZeile;

                m_variantenListe.Add(lRaldatorVariante);
                return;
            }

            // *** Baustein nur hinzufuegen, falls RALDATOR nicht gegen Einmalbeitrag
            if (_raldator != null &&
                _raldator.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
            {
                // At this point _raldator is always non-null; the check is kept for the single-premium
                // exclusion. With a single premium, no 14_A12 block is added.
                BT_DruckInfo lVariante = new BT_DruckInfo("14_A12.1");
                lVariante.VariantenNrInReport = 1110;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;

                m_variantenListe.Add(lVariante);
            }
        }
    }
}
