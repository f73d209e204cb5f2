/*
 * Computes the Torrania premium on its own, without the shared legal-protection base class or a
 * calculation path. BerechneProdukt opens the calculation functions, builds the table key in
 * InitialisiereProduktBerechnung, reads a single result in BerechneBeitragTorrania and writes it
 * back as the annual gross premium. The fields carry the key and the amount between these steps,
 * so the call order inside BerechneProdukt matters.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Torrania.TarifVersion201604
{
    internal class Produktrechner : IProduktrechner
    {
        /// <summary>
        /// Key for the premium table, rebuilt on every call of InitialisiereProduktBerechnung.
        /// </summary>
        private DatenFürBeitragstabellenzugriff beitragsTabellenDaten;

        private BiPROZugriffProduktRechtsSchutz produktDatenTorrania;

        private RechtsSchutzRechenFunktionen rechenFunktionen;

        /// <summary>
        /// Holds the premium between BerechneBeitragTorrania and the write-back of the gross
        /// premium.
        /// </summary>
        private decimal zwischenergebnis;

        public Produktrechner(BiPROZugriffProdukt produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException("produktDaten");
            }
            Produktdaten = produktDaten;
            produktDatenTorrania = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        public BiPROZugriffProdukt Produktdaten { get; set; }

        public void BerechneProdukt()
        {
            // The using block disposes the calculation functions when the calculation ends,
            // including when a check throws; the field still refers to the disposed object
            // afterwards.
            using (rechenFunktionen = new RechtsSchutzRechenFunktionen())
            {
                InitialisiereProduktBerechnung();
                BerechneBeitragTorrania();
                // The premium is always stored as an annual payment.
                produktDatenTorrania.SetBruttoBeitrag(zwischenergebnis, BT_ST_Zahlungsweise.Jaehrlich_1, null);
            }
        }

        private void BerechneBeitragTorrania()
        {
            // Only the amount is kept; the step itself goes to no calculation path.
            Zwischenergebnis zwErgebnis = rechenFunktionen.BerechneBeitragTorrania(beitragsTabellenDaten);
            zwischenergebnis = zwErgebnis.Ergebnis;
        }

        private void InitialisiereProduktBerechnung()
        {
            // These existence checks run before the .Value reads of Tarifgeneration and Tarifjahr
            // below.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenTorrania.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenTorrania.GetKonzerngesellschaft(), AllgemeineMeldungstexte.Konzerngesellschaft);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenTorrania.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenTorrania.GetWeitereSparte(), AllgemeineMeldungstexte.ProduktSparte);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenTorrania.GetTarifvariante(), AllgemeineMeldungstexte.Tarifvariante);

            beitragsTabellenDaten = new DatenFürBeitragstabellenzugriff();
            IKonzerngesellschaftFabrik konzerngesellschaftsFabrik = new KonzerngesellschaftFabrik(produktDatenTorrania);
            beitragsTabellenDaten.Konzerngesellschaft = konzerngesellschaftsFabrik.BestimmeKonzerngesellschaft();
            beitragsTabellenDaten.Tarifgeneration = produktDatenTorrania.GetTarifgeneration().Value;
            beitragsTabellenDaten.Tarifjahr = produktDatenTorrania.GetTarifjahr().Value;
            // Tarifvariante is taken from the raw product data, not from the wrapper.
            beitragsTabellenDaten.Tarifvariante = TarifvarianteAlsIntegerFabrik.konvertiereZuInteger(Produktdaten.GetTarifvariante());
            // Beitragsset is a fixed value here rather than the result of a factory.
            beitragsTabellenDaten.Beitragsset = 77;

            // The Torrania group factory always returns 0.
            IGruppeFabrik gruppenFabrik = new GruppeFabrik();
            beitragsTabellenDaten.Gruppe = gruppenFabrik.BestimmeGruppe();
            // Untergruppe depends on the motorcycle count and throws for counts the factory does
            // not map.
            IUntergruppeFabrik unterGruppenFabrik = new UntergruppeFabrik(produktDatenTorrania);
            beitragsTabellenDaten.Untergruppe = unterGruppenFabrik.BestimmeUntergruppe();
        }
    }
}
