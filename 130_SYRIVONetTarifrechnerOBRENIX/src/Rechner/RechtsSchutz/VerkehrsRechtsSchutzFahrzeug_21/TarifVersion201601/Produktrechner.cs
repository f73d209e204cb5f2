/*
 * Computes the vehicle premium as a sum over all Leistungsarten of the product. The initialisation
 * builds the shared part of the table key (Beitragsset and Gruppe) and resets the sums.
 * BerechneGrundBeitrag then sets Untergruppe and ElementId per Leistungsart in the same key object
 * and feeds the running subtotal into each step. Each step's result becomes the new subtotal, and
 * each Leistungsart receives its own change amount.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufsRechtSchutz_25.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFahrzeug_21.TarifVersion201601
{
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // Each Leistungsart adds one step. With no Leistungsarten, no step is recorded and the
            // subtotal stays 0; grundBeitrag is not set here and keeps the 0 from the
            // initialisation.
            foreach (BiPROZugriffProduktRechtsschutzLeistungsart leistungsart in produktDatenRechtsSchutz.GetAlleLeistungsarten())
            {
                BerechneGrundBeitragFahrzeug(leistungsart);
            }
        }

        protected override void InitialisiereProduktBerechnung()
        {
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);
            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();
            letztesZwischenErgebnis = new Zwischenergebnis();
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            IGruppeFabrik gruppenFabrik = new GruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Gruppe = gruppenFabrik.BestimmeGruppe();
            // Only the shared key parts are set here; Untergruppe and ElementId depend on the
            // Leistungsart and are set in the loop.
            grundBeitrag = 0.0M;
            aktuelleZwischenSumme = grundBeitrag;
        }

        /// <summary>
        /// Overwrites Untergruppe and ElementId in the shared key object, so after the loop the key
        /// holds the values of the last Leistungsart.
        /// </summary>
        private void BerechneGrundBeitragFahrzeug(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartDaten)
        {
            // This resolves to the subgroup factory in this product's own namespace, which maps
            // each vehicle type to its own subgroup.
            IUntergruppeFabrik unterGruppenFabrik = new UntergruppeFabrik(leistungsartDaten);
            beitragsTabellenDaten.Untergruppe = unterGruppenFabrik.BestimmeUntergruppe();
            IElementIdFabrik elementIdFabrik = new ElementIdFabrik(leistungsartDaten);
            beitragsTabellenDaten.ElementId = elementIdFabrik.BestimmeElementId();
            // The current subtotal goes in and the result becomes the new subtotal, so the steps
            // accumulate across Leistungsarten.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragVerkehrsRechtsSchutzFahrzeug(beitragsTabellenDaten, aktuelleZwischenSumme, beitragsTabellenDaten.ElementId);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            // The Leistungsart receives only its own change amount, not the accumulated total.
            leistungsartDaten.SetLeistungsArtBeitrag(letztesZwischenErgebnis.ÄnderungInEuro);
        }
    }
}
