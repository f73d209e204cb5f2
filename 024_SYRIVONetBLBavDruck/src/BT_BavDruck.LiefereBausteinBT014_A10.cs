namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.BavBasis;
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
        /// LiefereBausteinBT014_A10, Erläuterungen, 10. Finanzierung past service
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A10(BT_Produkt _prod)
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

            // When the support fund is on and ongoing allocations follow the outsourcing, fully or
            // reduced, no past-service text is printed.
            if (_prod.BAV.Zusage.Auslagerung.AuslagerungRaldator == true &&
                (_prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.voll_entsprechend_Auslagerung ||
                _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.gekuerzt_entsprechend_Auslagerung))
            {
                return;
            }

            // This branch reads FinanzierungTaldaza without a null check. 14_A10.2 is printed only
            // without a support fund and when past service is not externally financed.
            if (_prod.BAV.Zusage.Auslagerung.AuslagerungRaldator == false &&
                (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.FinanzierungPastService != BT_ST_FinanzierungPastService.fremdfinanziert))
            {
                BT_DruckInfo lVariante = new BT_DruckInfo("14_A10.2");
                lVariante.VariantenNrInReport = 1090;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
                m_variantenListe.Add(lVariante);
            }
        }
    }
}
