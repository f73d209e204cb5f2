/*
 * Computes the base premium for this product with its own base-premium function. The
 * initialisation validates the inputs, starts the calculation path and builds the table key with
 * Beitragsset and Gruppe from factories and a fixed Untergruppe. BerechneGrundBeitrag then reads
 * that key, so the initialisation must run before it.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufsRechtSchutz_25.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzAllePKWVN_21.TarifVersion201601
{
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            // The constructor wraps the product data for the legal-protection checks and
            // factories.
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // The result is stored as the base premium, added to the calculation path and taken as
            // the new running subtotal.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragVerkehrsRechtsSchutzAllePKWVN(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }

        protected override void InitialisiereProduktBerechnung()
        {
            // Validation comes first, so missing inputs stop the calculation before the key is
            // built.
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);
            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();
            letztesZwischenErgebnis = new Zwischenergebnis();
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            IGruppeFabrik gruppenFabrik = new GruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Gruppe = gruppenFabrik.BestimmeGruppe();
            // This product uses no subgroup factory; the subgroup part of the key is always 0.
            beitragsTabellenDaten.Untergruppe = 0;
            // Both sums start at zero before the base premium is read.
            grundBeitrag = 0.0M;
            aktuelleZwischenSumme = grundBeitrag;
        }
    }
}
