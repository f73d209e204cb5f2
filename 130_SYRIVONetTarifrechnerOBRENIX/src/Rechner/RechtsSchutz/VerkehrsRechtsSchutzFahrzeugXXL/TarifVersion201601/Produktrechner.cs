/*
 * Computes the base premium for this vehicle XXL product with the XXL module base-premium
 * function. InitialisiereProduktBerechnung checks the inputs, opens a new calculation path and
 * builds the table key, taking Untergruppe from the family XXL factory through the alias.
 * BerechneGrundBeitrag depends on that key and path, so it has to follow the initialisation.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufsRechtSchutz_25.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFürFamilieXXL.TarifVersion201601;
using UntergruppeFabrik = SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFürFamilieXXL.TarifVersion201601.UntergruppeFabrik;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFahrzeugXXL.TarifVersion201601
{
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            // The wrapper is what the checks and factories read, not the raw produktDaten.
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // The result sets the base premium, is logged as a step and becomes the running
            // subtotal.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragVerkehrsRechtsSchutzXXLBaustein(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }

        protected override void InitialisiereProduktBerechnung()
        {
            // Checks run before any key part is read.
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);
            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();
            letztesZwischenErgebnis = new Zwischenergebnis();
            // The general key parts come from the base class; Beitragsset, Gruppe and Untergruppe
            // are filled below.
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            IGruppeFabrik gruppenFabrik = new GruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Gruppe = gruppenFabrik.BestimmeGruppe();
            IUntergruppeFabrik untergruppenFabrik = new UntergruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();
            // Sums are reset to zero for each calculation.
            grundBeitrag = 0.0M;
            aktuelleZwischenSumme = grundBeitrag;
        }
    }
}
