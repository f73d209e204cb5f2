/*
 * Base class for FA product calculators. The constructor checks the product data and keeps it, and
 * derived calculators implement BerechneProdukt with the protected helpers. The helpers share
 * Produktdaten and rechenWeg: they read rates and surcharges from Produktdaten, write
 * contributions per Zahlweise back into it, and add intermediate results to rechenWeg.
 * SchliesseBerechnungAb hands rechenWeg to Produktdaten.DetaillierteErgebnisse, so it belongs
 * after the last step.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein
{
    internal abstract class AllgemeinerFAProduktrechner : IProduktrechner
    {
        public AllgemeinerFAProduktrechner(BiPROZugriffProdukt produktDaten)
        {
            // Null is rejected before the general input check, because that check and every helper
            // read this object.
            if (produktDaten == null)
            {
                throw new ArgumentNullException("produktDaten");
            }

            AllgemeinesFAPrüfungsmodul.PrüfeAllgemeineStandardEingangsgrößen(produktDaten);

            this.Produktdaten = produktDaten;
        }

        public BiPROZugriffProdukt Produktdaten { get; set; }

        /// <summary>
        /// Calculation path shared by all helpers; the steps collected here are what
        /// SchliesseBerechnungAb hands to Produktdaten.
        /// </summary>
        protected Rechenweg rechenWeg;

        public abstract void BerechneProdukt();

        /// <summary>
        /// A decimal decision value counts as set only when it is non-null and non-zero: null and
        /// 0.0m give false, 5m gives true.
        /// </summary>
        protected static bool SollBerechnetWerden(decimal? entscheidungsgröße)
        {
            return entscheidungsgröße != null && entscheidungsgröße != 0.0m;
        }

        /// <summary>
        /// Null and false both give false; only true gives true.
        /// </summary>
        protected static bool SollBerechnetWerden(bool? entscheidungsgröße)
        {
            return entscheidungsgröße != null && entscheidungsgröße != false;
        }

        /// <summary>
        /// Spreads the monthly gross over every Zahlweise returned by the rate functions,
        /// unrounded, then derives net amounts with the Versicherungsteuer rate, rounded
        /// commercially to two places. The tax stored per Zahlweise is gross minus net, so gross,
        /// net and tax add up exactly.
        /// </summary>
        protected void BerechneBruttobeiträgeNachZahlweisen(decimal monatlicherBruttoBeitrag)
        {
            var monatsbruttobeiträge = AllgemeineRechenfunktionen.BerechneBeiträgeNachZahlweiseAufBasisMonatsbeitrag(monatlicherBruttoBeitrag, ERundungsart.NichtRunden);

            var monatsnettobeiträge = AllgemeineRechenfunktionen.BerechneNettobeiträgeAusBruttobeiträgen(monatsbruttobeiträge, (decimal) this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), ERundungsart.KaufmännischAufZweiStellenRunden);

            BT_ST_Zahlungsweise[] zahlweisen = new BT_ST_Zahlungsweise[monatsbruttobeiträge.Keys.Count];
            monatsbruttobeiträge.Keys.CopyTo(zahlweisen, 0);
            foreach (BT_ST_Zahlungsweise zahlweise in zahlweisen)
            {
                this.Produktdaten.SetBruttoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(monatsbruttobeiträge[zahlweise], ERundungsart.NichtRunden), zahlweise);

                this.Produktdaten.SetNettoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(monatsnettobeiträge[zahlweise], ERundungsart.NichtRunden), zahlweise);

                this.Produktdaten.SetSteuernFürZahlweise(StandardRechenmodul.RundeGemäßRundungsart(monatsbruttobeiträge[zahlweise] - monatsnettobeiträge[zahlweise], ERundungsart.NichtRunden), this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), zahlweise);
            }

            // Both dictionaries are indexed with Monatlich_8, so the rate functions must return
            // that key or the indexer throws KeyNotFoundException. The tax shown is read back from
            // Produktdaten after the loop has set the tax for each Zahlweise.
            SetzeBenannteZwischensumme(monatsbruttobeiträge[BT_ST_Zahlungsweise.Monatlich_8], AllgemeineMeldungstexte.BruttobeitragMonatlich);
            SetzeBenannteZwischensumme(this.Produktdaten.GetSteuer(BT_ST_Zahlungsweise.Monatlich_8, BT_ST_Steuerart.Versicherungsteuer_1).Betrag.Value, String.Format(AllgemeinesPrüfungsModul.Kultur, AllgemeineMeldungstexte.Versicherungssteuer, this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1)));
        }

        /// <summary>
        /// Converts the sum to a monthly amount without rounding, then passes it with the product's
        /// Versicherungsteuer rate to BerechneVersicherungssteuer, rounded to two places, and
        /// returns that Ergebnis.
        /// </summary>
        protected decimal BerechneMonatsbruttodeckungsbeitrag(decimal zwischensumme)
        {
            decimal beitrag = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(zwischensumme, BT_ST_Zahlungsweise.Monatlich_8, ERundungsart.NichtRunden).Ergebnis;

            return AllgemeineRechenfunktionen.BerechneVersicherungssteuer(beitrag, (decimal) this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis;
        }

        /// <summary>
        /// Stores the incoming result as Tarifgrundbeitrag for each Zahlweise before any surcharge,
        /// so those values never include the Sonder-Zu/Abschlag. If a non-zero percentage is set,
        /// the surcharged result replaces the input, is added to rechenWeg and its euro change is
        /// stored; otherwise the input is returned unchanged.
        /// </summary>
        protected Zwischenergebnis BerechneSonderZuAbschlag(Zwischenergebnis zwischenErgebnis, ERundungsart rundungsart)
        {
            var monatsbeiträge = AllgemeineRechenfunktionen.BerechneBeiträgeNachZahlweiseAufBasisMonatsbeitrag(zwischenErgebnis.Ergebnis, rundungsart);

            foreach (BT_ST_Zahlungsweise zahlweise in monatsbeiträge.Keys)
            {
                this.Produktdaten.SetTarifgrundbeitrag(StandardRechenmodul.RundeGemäßRundungsart(monatsbeiträge[zahlweise], ERundungsart.NichtRunden), zahlweise);
            }

            if (SollBerechnetWerden(this.Produktdaten.GetSonderZuAbschlagInProzent()))
            {
                zwischenErgebnis = AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(zwischenErgebnis.Ergebnis, this.Produktdaten.GetSonderZuAbschlagInProzent().Value, rundungsart);

                this.rechenWeg.FügeRechenschrittHinzu(zwischenErgebnis);

                this.Produktdaten.SetSonderZuAbschlagInEuro(zwischenErgebnis.ÄnderungInEuro);
            }
            return zwischenErgebnis;
        }

        /// <summary>
        /// Call this after the last step has been added to rechenWeg.
        /// </summary>
        protected void SchliesseBerechnungAb()
        {
            this.Produktdaten.DetaillierteErgebnisse = this.rechenWeg;
        }

        /// <summary>
        /// Writes the monthly amount, spread over the Zahlweisen and rounded commercially to two
        /// places, as the Tarifgrundbeitrag for each one.
        /// </summary>
        protected void SetzeBeiträgeVorNachlass(decimal monatsbeitrag)
        {
            Dictionary<BT_ST_Zahlungsweise, decimal> beiträge = AllgemeineRechenfunktionen.BerechneBeiträgeNachZahlweiseAufBasisMonatsbeitrag(monatsbeitrag, ERundungsart.KaufmännischAufZweiStellenRunden);
            foreach (BT_ST_Zahlungsweise zahlweise in beiträge.Keys)
            {
                Produktdaten.SetBeitrag(beiträge[zahlweise], zahlweise, DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Tarifgrundbeitrag);
            }
        }

        /// <summary>
        /// Records a labelled value as an AusweisungWert step in rechenWeg.
        /// </summary>
        protected void SetzeBenannteZwischensumme(decimal wert, string benennung)
        {
            var zwischenergebnis = new Zwischenergebnis()
            {
                Typ = EZwischenergebnistyp.AusweisungWert,
                Text = benennung,
                Ergebnis = wert,
            };
            this.rechenWeg.FügeRechenschrittHinzu(zwischenergebnis);
        }

        /// <summary>
        /// Fills the lookup fields common to all FA products: Konzerngesellschaft and Tarifvariante
        /// are fixed at 2 and 0, and the Beitragsset comes from the given factory. Tarifjahr and
        /// Tarifgeneration must be present in Produktdaten, because .Value is read without a check.
        /// Other lookup fields are left for the caller.
        /// </summary>
        protected SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.DatenFürBeitragstabellenzugriff StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit(IBeitragssetFabrik beitragsSetFabrik)
        {
            var datenFürBeitragstabellenZugriff = new SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.DatenFürBeitragstabellenzugriff()
            {
                Beitragsset = beitragsSetFabrik.BestimmeBeitragsSet(),
                Konzerngesellschaft = 2,
                Tarifvariante = 0,
                Tarifjahr = Produktdaten.GetTarifjahr().Value,
                Tarifgeneration = Produktdaten.GetTarifgeneration().Value,
            };
            return datenFürBeitragstabellenZugriff;
        }
    }
}
