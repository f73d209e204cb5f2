namespace SYRIVO.Net.BL.BavDruck
{
    using System.Linq;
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
        /// LiefereBausteinBT014_A14, Erläuterungen, 14. Gruppe duz
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        /// <param name="_raldator">zuständige RALDATOR-Kasse</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A14(BT_Produkt _prod, BT_Produkt _raldator)
        {
            // *** Abfrage
            if (_prod.BAV == null) { return; }
            if (_prod.BAV.Zusage == null)
            {
                return;
            }
            if (_prod.BAV.Zusage.Auslagerung == null) { return; }

            BT_Auslagerung lAusl = _prod.BAV.Zusage.Auslagerung;

            // TALDAZA
            BT_DruckInfo lVariante = null;
            // The order matters: contribution-oriented benefit promise with support fund first,
            // then any other set TALDAZA form with support fund. Without _raldator, 14_A14.1 is always
            // used.
            if (lAusl.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.beitragsorientierteLeistungszusage &&
                _raldator != null)
            {
                // Beitragsbezogene Leistungszusage, mit RALDATOR
                lVariante = new BT_DruckInfo("14_A14.2");
                lVariante.VariantenNrInReport = 1131;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }
            else if (lAusl.AuslagerungTaldaza != null &&
                _raldator != null)
            {
                // Beitragszusage mit Mindestzins, mit RALDATOR
                lVariante = new BT_DruckInfo("14_A14.4");
                lVariante.VariantenNrInReport = 1133;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }
            else
            {
                // Gesamtzins
                lVariante = new BT_DruckInfo("14_A14.1");
                lVariante.VariantenNrInReport = 1130;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }

            // Struktur
            lVariante.AnGruppeAnhaengen = true;
            // This block opens the group, and the Z21 calls below add the members. Their order is
            // prospective, departed prospective, pensioners.
            lVariante.ErsterBausteinInGruppe = true;

            m_variantenListe.Add(lVariante);

            // Anwärter
            this.LiefereVariableBT014_Z21(_prod, _raldator, BT_ST_Versorgungsart.Anwaerter);

            // ausgeschiedene Anwärter
            this.LiefereVariableBT014_Z21(_prod, _raldator, BT_ST_Versorgungsart.Unverfallbarkeit);

            // Pensionierte
            this.LiefereVariableBT014_Z21(_prod, _raldator, BT_ST_Versorgungsart.Aktive);

            // Struktur letzter Baustein
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }
    }
}
