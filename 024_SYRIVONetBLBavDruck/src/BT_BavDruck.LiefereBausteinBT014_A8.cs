namespace SYRIVO.Net.BL.BavDruck
{
    using System;
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.DM.Bipro.Analyse;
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
        /// LiefereBausteinBT014_A8, Erläuterungen, 8. Zuwendungsvariante
        /// besonderer variabler Text im Baustein <tt>14_A8.2</tt>: 
        /// <list type="number">
        /// <term><tt>&lt;kBT014_Z8b&gt;</tt> Text mit oder ohne Antragsteller:in</term>
        /// <term><tt>&lt;kBT014_Z9&gt;</tt> Text mit oder ohne Beteiligung BB2</term>
        /// <term><tt>&lt;kBT014_Z10&gt;</tt> Text mit oder ohne Rückdeckung <tt>RALDATOR</tt>
        /// </term>
        /// <term><tt>&lt;kWert&gt;</tt> Betrag einmalige Zuweisung oder erste Rate</term>
        /// </list>
        /// </summary>
        /// <param name="_prod">zuständige Sparte</param>
        // -------------------------------------------------------------
        public void LiefereBausteinBT014_A8(BT_Produkt _prod)
        {
            // Abfragen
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
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung == null)
            { return; }

            // ***  Nutzung
            BT_Elementarprodukt lSparte = _prod.GetHauptVersicherung();
            // Only the path down to FinanzierungTaldaza is cached; the guards above have already
            // ensured that TaldazaBilanzfoermig and its Rueckdeckungsversicherung are non-null, so the
            // later dereferences through lTaldaza rely on them.
            BT_FinanzierungTaldaza lTaldaza = _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza;

            // -----------------------
            // --- Variante
            // -----------------------
            BT_DruckInfo lVariante = new BT_DruckInfoErweitert("14_A8.2");
            lVariante.VariantenNrInReport = 1060;
            lVariante.Abstand = BT_BausteinAbstand.EineZeile;

            // Text mit oder ohne Antragsteller:in
            lVariante.VariablenListe.Add(
                new BT_DruckVarWert("BT014_Z8b", this.LiefereVariableBT014_Z8b(_prod)));

            // Text mit oder ohne Beteiligung BB2
            lVariante.VariablenListe.Add(
                new BT_DruckVarWert("BT014_Z9", this.LiefereVariableBT014_Z9(_prod)));

            // Text mit oder ohne Rückdeckung RALDATOR
            lVariante.VariablenListe.Add(
                new BT_DruckVarWert("BT014_Z10", this.LiefereVariableBT014_Z10(_prod)));

            // Betrag einmaliger Beitrag
            decimal? lBeitrag = 0M;
            // Both amounts start at zero, so any branch that finds no data still prints
            // "0,00"-style values rather than leaving the placeholders empty.
            decimal? lErsteRate = 0M;

            // -------------------------------------------------
            // *** Einmalbeitrag
            // -------------------------------------------------
            if (_prod.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                // For a single premium, Wert2 receives the single premium amount. Wert is only
                // overwritten when the reinsurance history entry carries a Betrag; otherwise it
                // stays 0.
                lErsteRate = BT_BavBasis.GetEinmalbeitragTaldaza(_prod);
                if (lTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung.VerlaufsEintrag != null)
                {
                    if (lTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung.VerlaufsEintrag.Betrag != null)
                    {
                        lBeitrag = lTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung.VerlaufsEintrag.Betrag;
                    }
                }
            }
            else
            {
                // -------------------------------------------------
                // *** erste Rate
                // -------------------------------------------------
                if (lTaldaza.TaldazaBilanzfoermig.Ratenzahlung != null)
                {
                    BT_Ratenzahlung lRatenzahlung = lTaldaza.TaldazaBilanzfoermig.Ratenzahlung;
                    // With no instalments, or an empty list, both amounts stay 0.
                    if (lRatenzahlung.Rate != null && lRatenzahlung.Rate.Count > 0)
                    {
                        BT_TaldazaBilanzfoermig lNpfbilanz = _prod.BAV.Zusage.Auslagerung.GetTaldazaBilanzfoermig(false);
                        if (lNpfbilanz != null)
                        {
                            // A missing Rueckdeckungsversicherung, VerlaufsEintrag or Betrag on the
                            // balance-sheet object returned by GetTaldazaBilanzfoermig(false)
                            // falls back to 0.
                            lBeitrag = lNpfbilanz.Rueckdeckungsversicherung?.VerlaufsEintrag?.Betrag ?? 0;
                        }
                        else
                        {
                            lBeitrag = BT_BavBasis.GetErsteRateTaldazaBilanzfoermig(_prod);
                        }
                        // Wert2 always receives the first instalment here, whichever source filled
                        // Wert.
                        lErsteRate = BT_BavBasis.GetErsteRateTaldazaBilanzfoermig(_prod);
                    }
                }
            }

            // Betrag einmaliger Beitrag
            lVariante.VariablenListe.Add(new BT_DruckVarWert("Wert", (lBeitrag ?? 0).ToString("N2")));

            // Betrag erste Rate im Fall BB-F
            lVariante.VariablenListe.Add(new BT_DruckVarWert("Wert2", (lErsteRate ?? 0).ToString("N2")));

            // Erstbeitrag, saldiert
            lErsteRate = this.GetSaldierterErstbeitrag(_prod);
            // lErsteRate is reused at this point: Wert3 carries the netted first premium,
            // independent of the branch-specific value already written to Wert2.
            lVariante.VariablenListe.Add(new BT_DruckVarWert("Wert3", (lErsteRate ?? 0).ToString("N2")));

            // Datum Rate (Datum des Einmalbeitrags)
            DateTime? lDatum = _prod.IstTaldazaBilanzfoermig()
                ? _prod.BAV.Zusage.Auslagerung.GetUebertragungstermin()
                : lSparte.Beginn_DateTime;
            // DatumRate and FaelligkeitDat always receive the same date. When neither the transfer
            // date nor the main contract start is known, both placeholders get the same fallback
            // text.
            if (lDatum != null)
            {
                lVariante.VariablenListe.Add(
                    new BT_DruckVarWert("DatumRate", lDatum.Value.ToString("dd.MM.yyyy")));
                lVariante.VariablenListe.Add(
                    new BT_DruckVarWert("FaelligkeitDat", lDatum.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                lVariante.VariablenListe.Add(new BT_DruckVarWert("DatumRate", "<nicht vorhanden>"));
                lVariante.VariablenListe.Add(new BT_DruckVarWert("FaelligkeitDat", "<nicht vorhanden>"));
            }

            // The surplus data is reset for this product before its Beginn is read, so StandDat
            // reflects _prod and not an earlier product.
            this.ResetUeberschuesse(_prod);

            // Festsetzungsdatum der Überschussbeteiligung
            string lUeberDat = this.Ueberschuesse.Beginn;
            lVariante.VariablenListe.Add(new BT_DruckVarWert("StandDat", lUeberDat));

            // The block is queued before the Z24 variables are requested, so anything Z24 appends
            // lands after it.
            m_variantenListe.Add(lVariante);

            // vordefinierte Variabeln
            this.LiefereVariabelBT014_Z24(_prod);
        }
    }
}
