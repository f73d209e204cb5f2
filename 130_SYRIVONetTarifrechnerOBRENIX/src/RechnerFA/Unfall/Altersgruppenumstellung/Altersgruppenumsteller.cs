/*
 * Recalculates the accident products of a BiPRO offer when an insured person moves from an earlier
 * age class to the current one. The constructor goes through every product of the offer and keeps
 * those whose product calculator implements IAltersklassenUmstellbar. It throws if none qualify.
 * StelleAltersgruppenUm then handles each kept product. It sets the insured age from the
 * pre-change age class and recalculates the product. For every coverage with a sum insured, it
 * reads the premium rate under the old and the new age class and derives a new sum from both
 * rates. A coverage whose new-class lookup throws a TarifrechnerException gets sum 0 and loses its
 * premiums.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using System.Collections.Generic;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Altersgruppenumstellung
{
    /// <summary>
    /// Übernimmt die Administration der Altersgruppenumstellung unserer Unfallprodukte
    /// auf den BiPRO-TAA - Datenbestand.
    /// </summary>
    internal class Altersgruppenumsteller
    {
        #region Felder
        
        /// <summary>
        /// Die für die Altersgruppenumstellung relevanten Produkte.
        /// </summary>
        internal List<BiPROZugriffProduktUnfall> UmzustellendeProdukte =
            new List<BiPROZugriffProduktUnfall>();
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Altersgruppenumsteller"/>-Klasse.
        /// </summary>
        /// <param name="angebotsdaten">Die angebotsdaten.</param>
        public Altersgruppenumsteller(BT_TAA angebotsdaten)
        {
            // A null offer is rejected before any BiPRO access.
            if (angebotsdaten == null)
                throw new System.ArgumentNullException("angebotsdaten");

            // The offer wrapper yields generic product accesses. They are wrapped as accident
            // products only after the filter below.
            var angebotsZugriff = new BiPROZugriffAngebot(angebotsdaten);
            var produktzugriffe =
                angebotsZugriff.ZugriffeAufDieEnthaltenenProdukte();

            // Checks that the product list exists in the BiPRO data and reports the product-list
            // message otherwise, before the loop iterates it.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produktzugriffe,
                AllgemeineMeldungstexte.Produktliste);

            foreach (var produktzugriff in produktzugriffe)
            {
                // A calculator is built here only to test its type. Products whose calculator
                // lacks IAltersklassenUmstellbar are skipped without error.
                if (IstUmstellbaresProdukt(produktzugriff))
                {
                    this.UmzustellendeProdukte.Add(
                        new BiPROZugriffProduktUnfall(produktzugriff));
                }
            }

            // Skipped products are not an error, but an offer with nothing to convert is.
            // Construction succeeds only with at least one product in the list.
            if (this.UmzustellendeProdukte.Count < 1)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    AltersgruppenumstellungsspezifischeMeldungstexte.KeineProdukteZurUmstellungGefunden);
            }
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Stellt die zu ändernden Parameter um.
        /// </summary>
        internal void StelleAltersgruppenUm()
        {
            // Products are converted one after another in list order. An exception from one
            // product stops the loop, and products handled before it stay changed.
            foreach (var produktzugriff in this.UmzustellendeProdukte)
            {
                StelleAltersgruppeUm(produktzugriff);
            }
        }

        /// <summary>
        /// Findet geeignete Produktrechner für das Produkt.
        /// </summary>
        /// <param name="produktzugriff">Der Produktzugriff.</param>
        /// <returns>Der Produktrechner.</returns>
        private static IProduktrechner FindeProduktrechner(
            BiPROZugriffProdukt produktzugriff)
        {
            // The factory is chosen from the product's Sparte and weitere Sparte pair.
            // ErstelleTarifrechner then returns a calculator bound to this product access.
            var factory = ProduktrechnerFabrikFinder.FindeProduktrechnerFabrik(
               produktzugriff.GetSparte(),
               produktzugriff.GetWeitereSparte());

            return factory.ErstelleTarifrechner(produktzugriff);
        }

        /// <summary>
        /// Prüft, ob ein Produkt für die Altersgruppenumstellung geeignet ist.
        /// </summary>
        /// <param name="produktzugriff">Der Produktzugriff.</param>
        /// <returns>True, falls ein umstellbares Produkt vorliegt.</returns>
        private static bool IstUmstellbaresProdukt(BiPROZugriffProdukt produktzugriff)
        {
            var rechner = FindeProduktrechner(produktzugriff);

            // Only the runtime type matters here. The calculator is not run.
            return rechner is IAltersklassenUmstellbar;
        }

        /// <summary>
        /// Stellt die Parameter des Produkts um.
        /// </summary>
        /// <param name="produkt">Der produktzugriff.</param>
        private static void StelleAltersgruppeUm(BiPROZugriffProduktUnfall produkt)
        {
            // The current, entry and pre-change age classes are checked up front. The pre-change
            // and current classes are later read with .Value.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produkt.GetAltersklasseAktuell(),
                AltersgruppenumstellungsspezifischeMeldungstexte.AltersklasseAktuell);

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produkt.GetAltersklasseBeiEintritt(),
                AltersgruppenumstellungsspezifischeMeldungstexte.AltersklasseEintritt);

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produkt.GetAltersklasseVorUmstellung(),
                AltersgruppenumstellungsspezifischeMeldungstexte.AltersklasseVorUmstellung);

            // This calculator performs the product calculation. The object from the next line,
            // obtained by a second FindeProduktrechner call, supplies the age-class operations.
            var rechner = FindeProduktrechner(produkt);

            // The cast relies on the constructor filter, because every listed product passed the
            // same type test. The age is derived from the pre-change age class.
            var altersklassenRechner = FindeProduktrechner(produkt) as IAltersklassenUmstellbar;
            produkt.SetAlterDerVersichertenPersonFürFA(
                altersklassenRechner.GetAlterZuAltersgruppe(
                produkt.GetAltersklasseVorUmstellung().Value));

            // The children's disability-on-illness coverage is removed before the recalculation
            // and before the coverages are enumerated below.
            produkt.EntferneKinderInvaliditätsschutzBeiKrankheit();

            // The product is recalculated only after the age was set and that coverage removed, so
            // the calculation sees both changes.
            rechner.BerechneProdukt();

            // Basic table-access data are built once per product and shared by both rate lookups
            // of every coverage.
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff =
                altersklassenRechner.ErstelleGrunddatenFürBeitragstabellenzugriff();

            // One set of calculation functions serves all coverages. It is disposed when the loop
            // ends, including on an exception.
            using (var rechenfunktionen =
                new UnfallspezifischeRechenfunktionen())
            {
                IBeitragstabellenZugriffsdatenFabrik zugriffsdatenfabrik;
                foreach (var deckung in produkt.GetAlleDeckungen())
                {
                    // Coverages without a sum insured are left untouched: no rate is read and no
                    // sum is written.
                    if (!deckung.GetVersicherungssumme().HasValue)
                    {
                        continue;
                    }

                    // These are the access data for the pre-change age class. The two factories
                    // built per coverage differ only in the age class passed.
                    zugriffsdatenfabrik =
                        altersklassenRechner.ErstelleZugriffsdatenFürDeckung(
                            deckung,
                            produkt,
                            produkt.GetAltersklasseVorUmstellung().Value);

                    // The old rate is read outside the try. A TarifrechnerException here is
                    // therefore not absorbed and aborts the conversion of this product.
                    var beitragssatzVorumstellung =
                        rechenfunktionen.LeseBeitragssatzFürAltersklassenumstellung(
                            zugriffsdatenfabrik,
                            datenFürBeitragstabellenZugriff).
                            Beitragssatz;

                    // The variable is reused for the current age class, since the old-class data
                    // are no longer needed once the old rate is held.
                    zugriffsdatenfabrik =
                        altersklassenRechner.ErstelleZugriffsdatenFürDeckung(
                            deckung,
                            produkt,
                            produkt.GetAltersklasseAktuell().Value);

                    decimal vsNeu;

                    // Only the lookup and calculation for the new age class are guarded.
                    try
                    {
                        var beitragssatzUndSchrittweiteNeu =
                            rechenfunktionen.LeseBeitragssatzFürAltersklassenumstellung(
                                zugriffsdatenfabrik,
                                datenFürBeitragstabellenZugriff);

                        // The new sum is computed from the old rate, the new rate, the existing
                        // sum and the step width returned with the new rate.
                        vsNeu = UnfallspezifischeRechenfunktionen.BestimmeVersicherungssummeFürAltersklassenanpassung(
                                beitragssatzVorumstellung,
                                beitragssatzUndSchrittweiteNeu.Beitragssatz,
                                deckung.GetVersicherungssumme().Value,
                                beitragssatzUndSchrittweiteNeu.Schrittweite);

                        // Only the new rate is stored on the coverage. The old rate serves just as
                        // input to the sum.
                        deckung.SetBeitragssatz(
                            beitragssatzUndSchrittweiteNeu.Beitragssatz);
                    }
                    catch (TarifrechnerException)
                    {
                        // If the new class has no usable rate, the coverage is kept but emptied:
                        // its premiums are removed and its sum becomes 0.
                        vsNeu = 0;
                        deckung.EntferneBeiträge();
                    }

                    // Both branches meet here, so every coverage that had a sum receives either
                    // the recalculated sum or 0.
                    deckung.SetVersicherungssumme(
                        vsNeu);
                }
            }
        }
        #endregion
    }
}
