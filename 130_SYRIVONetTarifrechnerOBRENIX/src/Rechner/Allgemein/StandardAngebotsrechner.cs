using System.Collections.Generic;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Dies ist ein konkreter Angebotsrechner, der eine eingebettete Angebots-Id an eine Liste konkreter Produktrechner übergibt
    /// und abschließend alle Produktberechnungen verprobt.
    /// Vorher muss dem Angebotsrechner mitgeteilt werden, welche Produktrechner benutzt werden sollen.
    /// </summary>
    internal class StandardAngebotsrechner : IAngebotsrechner
    {
        #region Öffentliche Methoden
        #region Allgemein

        /// <summary>
        /// Berechnet die im Angebot enthaltenen Produkte an Hand verschiedener Tabellen.
        /// </summary>
        /// <param name="angebotsDaten">
        /// Entspricht dem Angebot mit der einzigen Ausnahme, dass nicht alle BiPRO-Objekte im Detail, wie sie im Angebot benutzt werden,
        /// definiert werden müssen.
        /// </param>
        public void BerechneAngebot(BiPROZugriffAngebot angebotsDaten)
        {
            // The detailed calculation record is discarded here; only the side effects on the
            // offer remain, so both entry points must run the same steps.
            BerechneAngebotMitDetailErgebnissen(angebotsDaten);
        }

        /// <summary>
        /// Berechnet die im Angebot enthaltenen Produkte an Hand verschiedener Tabellen.
        /// </summary>
        /// <param name="angebotsDaten">
        /// Entspricht dem Angebot mit der einzigen Ausnahme, dass nicht alle BiPRO-Objekte im Detail, wie sie im Angebot benutzt werden,
        /// definiert werden müssen.
        /// </param>
        /// <returns>Bietet einen detaillierten Rechenweg an. Der Detaillierte Rechenweg verlässt sich auf alle Zeichenketten, die im Rahmen von
        /// Datenbankabfragen gefunden werden, die benutzt wurden, um die geforderte Prämie zu ermitteln.</returns>
        public Gesamtrechenweg BerechneAngebotMitDetailErgebnissen(BiPROZugriffAngebot angebotsDaten)
        {
            // A fresh record is built per call, so repeated calculations never mix lines from
            // earlier runs into the returned record.
            var gesamtrechenweg = new Gesamtrechenweg();
            gesamtrechenweg.Bezeichnung = AllgemeineMeldungstexte.Angebotsbezeichnung;

            // Ermittlung aller Produkte
            foreach (var rechner in produktRechner)
            {
                // Each product must be calculated before its documentation is read, because the
                // detailed results are only filled by this call. The calculators run in the order
                // they were added.
                rechner.BerechneProdukt();
                // Adds the product's documentation to the record right after its own calculation,
                // so the record lists products in calculator order.
                gesamtrechenweg.FügeProduktDokumentationHinzu(rechner.Produktdaten.DetaillierteErgebnisse);
            }

            // Nachdem alle Produkte berechnet sind, müssen die Ergebnisse wieder ins Angebot zurückgewandert werden.
            AggregiereProduktErgebnisseInsAngebot(angebotsDaten);

            // With no calculators registered, the record holds only its title, but the aggregation
            // into the offer has still run.
            return gesamtrechenweg;
        }

        /// <summary>
        /// Diese Methode wird benutzt, um dem konkreten Angebotsrechner mitzuteilen, welche Produktrechner (bzw. Berechnungstabellen)
        /// zur Berechnung benutzt werden.
        /// </summary>
        /// <param name="neuerRechner">Die Datenkomponente, welche die Berechnung eines speziellen Produkts übernimmt.</param>
        public void FügeProduktrechnerHinzu(IProduktrechner neuerRechner)
        {
            // Calculators must be added before the offer is calculated. Nothing prevents adding
            // the same calculator twice, in which case it is calculated and documented twice.
            produktRechner.Add(neuerRechner);
        }

        #endregion Allgemein

        #endregion Öffentliche Methoden

        #region Private Methoden
        #region Allgemeine Methoden

        /// <summary>
        /// Diese Methode gibt alle Produktberechnungen an das Angebot zurück.
        /// </summary>
        private static void AggregiereProduktErgebnisseInsAngebot(BiPROZugriffAngebot angebotsDaten)
        {
            // Runs only after all product calculators are done, so each sales product sums the
            // final product premiums rather than partial ones.
            foreach (var verkaufsprodukt in angebotsDaten.Angebotsdaten.Verkaufsprodukt)
            {
                // A new access wrapper is created for every sales product; the aggregation writes
                // through it into the offer's own sales product object.
                var verkaufsproduktDaten = new BiPROZugriffVerkaufsprodukt(verkaufsprodukt);
                verkaufsproduktDaten.AggregiereProduktBeiträgeInsVerkaufsProdukt();
            }
        }

        #endregion Allgemeine Methoden
        #endregion Private Methoden

        #region Private Felder

        /// <summary>
        /// The list only grows: calculators stay registered across calls, so every calculation of
        /// the offer reruns all of them.
        /// </summary>
        private List<IProduktrechner> produktRechner = new List<IProduktrechner>();

        #endregion Private Felder
    }
}
