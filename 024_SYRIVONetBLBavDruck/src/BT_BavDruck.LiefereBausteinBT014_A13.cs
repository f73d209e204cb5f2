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
        /// LiefereBausteinBT014_A13, Erläuterungen, 13. Beitragszusage mit Mindestzins
        /// besonderer variabler Text im Baustein <tt>14_A13.3</tt>: 
        /// <list type="number">
        /// <term><tt>&lt;kGesZins&gt;</tt> Höhe des Rechnungszinses</term>
        /// <term><tt>&lt;kIProz&gt;</tt> Anteil fondsgebundener Vertrag</term>
        /// </list>
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A13(BT_Produkt _prod)
        {
            // *** Abfrage
            if (_prod == null) { return; }
            if (_prod.BAV == null) { return; }
            // Only products with a contribution-oriented benefit promise (HatBolz) get this
            // section.
            if (!_prod.HatBolz()) { return; }

            // Festsetzungsdatum der Überschussbeteiligung
            this.ResetUeberschuesse(_prod);

            BT_DruckInfo lVariante = null;
            if (_prod.HatKonzeptTarif())
            {
                lVariante = new BT_DruckInfo("14_A13.3");
                lVariante.VariantenNrInReport = 1121;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }
            else
            {
                lVariante = new BT_DruckInfo("14_A13.2");
                lVariante.VariantenNrInReport = 1120;
                lVariante.Abstand = BT_BausteinAbstand.EineZeile;
            }

            // Höhe des Zinses
            lVariante.VariablenListe.Add(new BT_DruckVarWert("GesZins", (this.Gesamtzins() ?? 0).ToString("N2")));

            // Anteil fondsgebundener Vertrag
            lVariante.VariablenListe.Add(new BT_DruckVarWert("IProz", m_lebenDruck.ProzentsatzFondsanteile(_prod, this.GetSzenario())));

            m_variantenListe.Add(lVariante);
        }
    }
}
