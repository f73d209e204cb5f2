/*
 * Builds the input fields for one legal-protection contract inside a group the caller supplies,
 * taking the contract from the parameter list. A quick check adds only the end date and the block
 * of risk-line choices. The full form also adds start date, an unlimited-coverage flag, coverage
 * sum, deductible, premium, payment mode and note. Both paths add the insurer query, the policy
 * number and a follow-up field. SetWertRechtschutzVertraege reads the fields back and hands every
 * key except VertragVorhanden and WeitereEingabe on to SetWertBestehenderVertragObj.
 */
namespace SYRIVO.Net.BL.AnalyseOF
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// Meldung: Die Meldungen kommen beim Versicherungscheck. In der Versorgung activeMeldungsBasis = custMeldungsBasis. In Versorgung verwendet activeMeld.
    /// </summary>
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// The add efi rechtsschutz vertrag.
        /// </summary>
        /// <param name="efiGruppeRechtsschutz">
        /// The efi gruppe rechtsschutz.
        /// </param>
        /// <param name="parameterliste">
        /// The parameterliste.
        /// </param>
        /// <param name="istSchnellCheck">
        /// The ist schnell check.
        /// </param>
        public void AddEfiRechtsschutzVertrag(BT_ErfassungsfeldInfo efiGruppeRechtsschutz, BT_Analyseparameter parameterliste, bool istSchnellCheck)
        {
            // The cast yields null when the parameter list holds no contract or a contract of
            // another type. The result is used only for the coverage check and the follow-up
            // field.
            var rechtschutz = parameterliste.Vertrag as BT_RechtschutzVertrag;
            this.AddEfiAbfrageEvradorUndGesellschaft(efiGruppeRechtsschutz, parameterliste);

            BT_AnalyseEfiFactory.Vsnr.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);

            if (istSchnellCheck)
            {
                BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);

                // The quick check skips the start date, sums, premium and note, but it still
                // offers the risk-line choices.
                this.AddRechtschutzversicherungArt(efiGruppeRechtsschutz, parameterliste);
            }
            else
            {
                BT_AnalyseEfiFactory.VertragBeginn().AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);
                BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);
                this.AddRechtschutzversicherungArt(efiGruppeRechtsschutz, parameterliste);
                BT_AnalyseEfiFactory.VertragSummeUnbegrenzt.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);

                // The field is kept in a variable so the hidden flag can be set on it after it has
                // been added to the group.
                var efiEigenbeteiligungWert = BT_AnalyseEfiFactory.VertragSumme;
                efiEigenbeteiligungWert.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);
                // The sum field is hidden unless the contract's unlimited-coverage check returns
                // false, so it shows only for limited coverage.
                if (rechtschutz.IstDeckungUnbegrenzt() != false)
                {
                    efiEigenbeteiligungWert.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                BT_AnalyseEfiFactory.SbWert.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);
                BT_AnalyseEfiFactory.Beitrag.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);
                BT_AnalyseEfiFactory.Zahlweise.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);
                BT_AnalyseEfiFactory.Notiz.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag);
            }


            // This field reads its value through the general contract getter
            // GetWertBestehenderVertragObj, not GetWertRechtsschutzVertrag like the fields above.
            BT_AnalyseEfiFactory.Wiedervorlage(rechtschutz).AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertBestehenderVertragObj);
        }

        /// <summary>
        /// The add rechtschutzversicherung art.
        /// </summary>
        /// <param name="efiGruppeRechtsschutz">
        /// The efi gruppe rechtsschutz.
        /// </param>
        /// <param name="parameterliste">
        /// The parameterliste.
        /// </param>
        private void AddRechtschutzversicherungArt(BT_ErfassungsfeldInfo efiGruppeRechtsschutz, BT_Analyseparameter parameterliste)
        {
            // The bold heading "Art" is added first so the five risk-line entries appended after
            // it appear beneath it.
            var efiArtText = BT_ErfassungsfeldFabrik.InfoOberpunkt("OberpunktRechtschutz", "Art");
            efiArtText.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
            efiArtText.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
            efiArtText.AddTo(efiGruppeRechtsschutz);

            // All five risk lines use the same getter, the same flags and
            // SetStandartWertKompositVertraege as their extra callback; only the factory entry
            // differs.
            BT_AnalyseEfiFactory.RisikoSparteVerkehr.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag, false, this.SetStandartWertKompositVertraege, false);
            BT_AnalyseEfiFactory.RisikoSparteBeruf.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag, false, this.SetStandartWertKompositVertraege, false);
            BT_AnalyseEfiFactory.RisikoSpartePrivat.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag, false, this.SetStandartWertKompositVertraege, false);
            BT_AnalyseEfiFactory.RisikoSparteGrundstueckMiete.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag, false, this.SetStandartWertKompositVertraege, false);
            BT_AnalyseEfiFactory.RisikoSparteStrafrecht.AddTo(efiGruppeRechtsschutz, parameterliste, this.GetWertRechtsschutzVertrag, false, this.SetStandartWertKompositVertraege, false);
        }
    }
}
