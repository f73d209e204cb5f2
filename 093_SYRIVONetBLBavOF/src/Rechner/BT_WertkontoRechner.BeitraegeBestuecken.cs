/*
 * Converts the value account's savings blocks between one-off premiums and top-ups, and rebuilds
 * the contribution entries of the product returned by BavProdukt() from the account's amounts.
 * EinmalbeitraegeInZuzahlungenUmwandeln rewrites one-off blocks in place as top-ups and keeps
 * clones of their earlier state. ZuzahlungenInEinmalbeitraegeUmwandeln swaps those clones back in,
 * and it only acts after a conversion has stored them. The lists listeEinmalbeitragZuzahlung and
 * listeUmgewandelteZuzahlung carry this state between the two calls. BeitraegeBestuecken aligns
 * regular blocks with the payment end, fills a missing product end date, refills the product's
 * contribution list and adds one combined top-up entry to the main insurance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;


using SYRIVO.Net.BL;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// Rechnen für das Wertkonto
    /// </summary>
    public partial class BT_WertkontoRechner : BT_BavOF
    {
        /// <summary>
        /// Die Einträge des Wertkontos, die aus Einmalbeiträgen in Zuzahlungen gewandelt wurden.
        /// </summary>
        private List<BT_Ansparbaustein> listeUmgewandelteZuzahlung = new List<BT_Ansparbaustein>();

        /// <summary>
        /// Bei Wandel eines Beitrags von Laufend auf Einmalbeitrag müssen die Einmalbeiträge in Zuzahlungen gewandelt werden.
        /// </summary>
        private void EinmalbeitraegeInZuzahlungenUmwandeln()
        {
            // Goes on only if at least one block has a contribution that is neither a top-up nor a
            // one-off premium, so a purely one-off account is never converted.
            if (Wertkonto.Ansparbaustein.Select(x => x.Beitrag).Any(x => x.ArtID != BT_EnumBeitragErweitert.Zuzahlung && ! istEinmalbeitrag(x)) == false) return;
            //
            var liste = Wertkonto.Ansparbaustein.Where(x => istEinmalbeitrag(x.Beitrag)).ToList();
            // The clones keep the pre-conversion state for a later restore, while the originals
            // below are changed in place.
            listeEinmalbeitragZuzahlung = liste.Select(x => x.Clone() as BT_Ansparbaustein).ToList();
            // The original references are kept so the restore can find exactly these objects again
            // by reference.
            listeUmgewandelteZuzahlung = liste;
            //
            foreach (var x in liste.Select(x => x.Beitrag))
            {
                // Each converted entry becomes a top-up that starts at the product begin and uses
                // the one-off duration and collection period.
                x.ArtID = BT_EnumBeitragErweitert.Zuzahlung;
                x.Beginn_DateTime = BavProdukt().Beginn_DateTime;
                x.Dauer = DauerEinmalbeitrag;
                x.Erhebung = ErhebungszeitraumEinmalbeitrag;
            }
        }
        /// <summary>
        /// Bei Wandel eines Beitrags von Einmalbeitrag auf Laufender Beitrag müssen die Zuzahlungen in Einmalbeiträge gewandelt werden
        /// </summary>
        private void ZuzahlungenInEinmalbeitraegeUmwandeln()
        {
            // Without stored clones there is nothing to restore, so a second call, or a call with
            // no prior conversion, does nothing.
            if (listeEinmalbeitragZuzahlung.Any() == false) return;
            //
            Wertkonto.Ansparbaustein.RemoveAll(x => listeUmgewandelteZuzahlung.Any(y => ReferenceEquals(x, y)));
            // The restored clones replace only the top-ups that were converted from one-off
            // premiums.
            Wertkonto.Ansparbaustein.AddRange(listeEinmalbeitragZuzahlung);
            // Both lists are emptied so the next conversion starts from a fresh snapshot; the
            // restored clones now sit at the end of Ansparbaustein.
            listeEinmalbeitragZuzahlung.Clear();
            listeUmgewandelteZuzahlung.Clear();
        }

        /// <summary>
        /// Bestückt die Beiträge des BAV-Produkt
        /// </summary>
        private void BeitraegeBestuecken()
        {
            var bavp = BavProdukt();
            //
            decimal summeBeitrag = decimal.Zero;
            decimal? summeB1 = null;
            decimal? summeB2 = null;
            decimal? summeB3 = null;
            decimal? summeB4 = null;
            DateTime? neuErhebungEnde = null;
            //
            var einz = Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == false);
            var einm = Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag));
            var urlz = Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == false);
            var urlm = Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag));
            var ueberz = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == false);
            var ueberm = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag));
            // A planned withdrawal is only considered here if it has a period.
            var angz = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Auszahlung && x.Zeitraum != null);
            var angm = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Verrentung && x.Zeitraum != null);
            neuErhebungEnde = Beitragszahlungsende;
            // When a payout or annuity withdrawal with a period is planned, every regular block
            // ends at Beitragszahlungsende, and its duration is measured from the product begin
            // rather than from the block's own begin.
            if (angm != null || angz != null)
            {
                if (einz != null)
                {
                    einz.Beitrag.Ablauf_DateTime = neuErhebungEnde;
                    einz.Beitrag.Dauer = bavp.Beginn_DateTime.Differenz(neuErhebungEnde);

                }
                if (urlz != null)
                {
                    urlz.Beitrag.Ablauf_DateTime = neuErhebungEnde;
                    urlz.Beitrag.Dauer = bavp.Beginn_DateTime.Differenz(neuErhebungEnde);
                }
                if (ueberz != null)
                {
                    ueberz.Beitrag.Ablauf_DateTime = neuErhebungEnde;
                    ueberz.Beitrag.Dauer = bavp.Beginn_DateTime.Differenz(neuErhebungEnde);
                }
            }
            //
            var beitragsrechner = Wertkonto.Ansparbaustein.FirstOrDefault(x => x.Beitrag != null && x.Beitrag.Ablauf_DateTime != null);
            // Without such a block the method stops before the product's contributions are
            // cleared, so the existing entries and the product end date stay as they were.
            if (beitragsrechner == null) return;
            //
            if (bavp.Ablauf_DateTime == null)
            {
                // Any payout withdrawal, with or without a period, sets the end to the date at age
                // 67. Otherwise an annuity withdrawal with a period sets it to that period's end,
                // and if neither exists the end stays empty.
                var bu = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Auszahlung);
                if (bu != null)
                {
                    bavp.Ablauf_DateTime = DatumBeiAlter(67);
                }
                else
                {
                    bu = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Verrentung);
                    if (bu != null && bu.Zeitraum != null)
                    {
                        bavp.Ablauf_DateTime = bu.Zeitraum.Bis_DateTime;
                    }
                }
            }
            //
            //Summe Beitrag für das Wertkonto
            if (EinzahlungArbeitnehmer.HasValue)
            {
                // Example: employee 100, employer 50, overtime 30, no vacation gives a total of
                // 180, summeB1 100 and summeB2 50; overtime and vacation only count in the total.
                summeBeitrag += EinzahlungArbeitnehmer.Value;
                summeB1 = EinzahlungArbeitnehmer.Value;
            }
            if (EinzahlungArbeitgeber.HasValue)
            {
                summeBeitrag += EinzahlungArbeitgeber.Value;
                summeB2 = EinzahlungArbeitgeber.Value;
            }
            if (UeberstundenWert.HasValue) summeBeitrag += UeberstundenWert.Value;
            if (UrlaubWert.HasValue) summeBeitrag += UrlaubWert.Value;
            //
            //
            //
            bavp.Beitrag.Clear();
            // Regular premiums produce a total entry plus separate employee and employer entries
            // where those amounts exist, all sharing the template block's dates.
            if (HatLaufendenBeitrag == true)
            {
                bavp.Beitrag.Add(new BT_Beitrag()
                {
                    ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                    Zahlungsweise = bavp.GewuenschteZahlungsweise,
                    Beginn_DateTime = beitragsrechner.Beitrag.Beginn_DateTime,
                    Ablauf_DateTime = beitragsrechner.Beitrag.Ablauf_DateTime,
                    Betrag = summeBeitrag,
                    Dauer = beitragsrechner.Beitrag.Beginn_DateTime.Differenz(beitragsrechner.Beitrag.Ablauf_DateTime),
                });
                if (summeB1.HasValue == true) bavp.Beitrag.Add(new BT_Beitrag()
                {
                    ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag,
                    Zahlungsweise = bavp.GewuenschteZahlungsweise,
                    Beginn_DateTime = beitragsrechner.Beitrag.Beginn_DateTime,
                    Ablauf_DateTime = beitragsrechner.Beitrag.Ablauf_DateTime,
                    Betrag = summeB1.Value,
                    Dauer = beitragsrechner.Beitrag.Beginn_DateTime.Differenz(beitragsrechner.Beitrag.Ablauf_DateTime),
                });
                if (summeB2.HasValue == true) bavp.Beitrag.Add(new BT_Beitrag()
                {
                    ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag,
                    Zahlungsweise = bavp.GewuenschteZahlungsweise,
                    Beginn_DateTime = beitragsrechner.Beitrag.Beginn_DateTime,
                    Ablauf_DateTime = beitragsrechner.Beitrag.Ablauf_DateTime,
                    Betrag = summeB2.Value,
                    Dauer = beitragsrechner.Beitrag.Beginn_DateTime.Differenz(beitragsrechner.Beitrag.Ablauf_DateTime),
                });
            }
            else if (HatEinmalbeitrag == true)
            {
                // If any block pays one-off, two one-off entries carrying the same total are
                // written: one as the overall contribution and one under Beitragsart.
                if (Wertkonto.Ansparbaustein.Select(x => x.Beitrag).Any(x => x.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) == true)
                {
                    bavp.Beitrag.Clear();
                    //
                    bavp.Beitrag.Add(new BT_Beitrag() { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6, Erhebung = ErhebungszeitraumEinmalbeitrag, Betrag = summeBeitrag, Dauer = DauerEinmalbeitrag });
                    bavp.Beitrag.Add(new BT_Beitrag() { ArtID = Beitragsart, Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6, Erhebung = ErhebungszeitraumEinmalbeitrag, Betrag = summeBeitrag, Dauer = DauerEinmalbeitrag });
                }
                else
                {
                    // This entry uses the product's desired payment method instead of a forced
                    // one-off one.
                    bavp.Beitrag.Add(new BT_Beitrag() { ArtID = HatLaufendenBeitrag == true ? BT_EnumBeitragErweitert.Zuzahlung : BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Zahlungsweise = bavp.GewuenschteZahlungsweise, Erhebung = ErhebungszeitraumEinmalbeitrag, Betrag = HatLaufendenBeitrag ? WertDerZuzahlungen : summeBeitrag, Dauer = DauerEinmalbeitrag });
                }
            }

            // Finds the first block of each of the three top-up kinds.
            var AnspU = Wertkonto.Ansparbaustein.FirstOrDefault(x => istZuzahlungBetrag(x));
            var AnspUS = Wertkonto.Ansparbaustein.FirstOrDefault(x => istZuzahlungUeberstunden(x));
            var SondU = Wertkonto.Ansparbaustein.FirstOrDefault(x => istZuzahlungUrlaub(x));
            //
            summeBeitrag = decimal.Zero;
            BT_Zeitraum zuz = null;
            // Runs after the three lookups and before any top-up amount is read.
            zuzahlungswerteAktualisieren();
            //
            if (AnspU != null)
            {
                // A missing amount counts as zero here.
                summeBeitrag += AnspU.Beitrag.Betrag ?? decimal.Zero;
                // The collection period runs from the block's begin to one calendar month later
                // via AddMonths; the first block found, in the order amount, overtime, vacation,
                // sets it.
                zuz = new BT_Zeitraum() { Von_DateTime = AnspU.Beitrag.Beginn_DateTime, Bis_DateTime = AnspU.Beitrag.Beginn_DateTime.Value.AddMonths(1) };
            }
            if (AnspUS != null)
            {
                // Unlike the amount above, this reads Betrag.Value, so the block must have an
                // amount set.
                summeBeitrag += AnspUS.Beitrag.Betrag.Value;
                if (zuz == null) zuz = new BT_Zeitraum() { Von_DateTime = AnspUS.Beitrag.Beginn_DateTime, Bis_DateTime = AnspUS.Beitrag.Beginn_DateTime.Value.AddMonths(1) };
            }
            if (SondU != null)
            {
                summeBeitrag += SondU.Beitrag.Betrag.Value;
                if (zuz == null) zuz = new BT_Zeitraum() { Von_DateTime = SondU.Beitrag.Beginn_DateTime, Bis_DateTime = SondU.Beitrag.Beginn_DateTime.Value.AddMonths(1) };
            }
            //
            if (summeBeitrag > decimal.Zero)
            {
                var zuz1 = new BT_Beitrag()
                {
                    ArtID = BT_EnumBeitragErweitert.Zuzahlung,
                    Betrag = summeBeitrag,
                    Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
                    Erhebung = zuz,
                };
                // The entry goes to the main insurance rather than to bavp.Beitrag, and that list
                // is not cleared here, so the entry is appended to whatever it already holds.
                bavp.GetHauptVersicherung().Beitrag.Add(zuz1);
            }
        }

    }
}
