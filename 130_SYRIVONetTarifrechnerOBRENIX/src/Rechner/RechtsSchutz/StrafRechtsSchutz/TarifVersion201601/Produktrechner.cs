/*
 * Computes the base premium for this product from the driver legal protection base-premium
 * function. InitialisiereProduktBerechnung validates the inputs, starts a new calculation path and
 * fills beitragsTabellenDaten with the general key plus Beitragsset, Gruppe and Untergruppe from
 * the imported factories. BerechneGrundBeitrag then reads that key and records the result, so the
 * initialisation must have run first.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.FahrerRechtsSchutz_22.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.StrafRechtsSchutz.TarifVersion201601
{
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            // Wraps the raw product data in the legal-protection accessor held in the inherited
            // field; the checks and every factory in the initialisation read from this wrapper,
            // not from produktDaten.
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // The result becomes the base premium, is recorded as a step of the calculation path
            // and becomes the running subtotal, so any later step builds on the base premium.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragFahrerRechtsSchutz(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }

        protected override void InitialisiereProduktBerechnung()
        {
            // Validation runs before anything else, so missing inputs stop the calculation before
            // a factory reads them.
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);
            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();
            letztesZwischenErgebnis = new Zwischenergebnis();
            // The general part of the table key is built first; the three factory results below
            // complete it.
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            IGruppeFabrik gruppenFabrik = new GruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Gruppe = gruppenFabrik.BestimmeGruppe();
            IUntergruppeFabrik untergruppenFabrik = new UntergruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();
            // Both sums start at zero for each calculation, and BerechneGrundBeitrag overwrites
            // them.
            grundBeitrag = 0.0M;
            aktuelleZwischenSumme = grundBeitrag;
        }
    }
}
