/*
 * Calculates the Fahrer premium in one table step. InitialisiereProduktBerechnung validates the
 * input and starts a new Rechenweg. It then fills beitragsTabellenDaten with Beitragsset, Gruppe
 * and Untergruppe from the three factories, all reading the same produktDatenRechtsSchutz wrapper.
 * BerechneGrundBeitrag reads that lookup data and the Rechenweg, so it depends on the
 * initialization having run first. It stores the result as base premium and subtotal and writes it
 * back to the product data.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.FahrerRechtsSchutz_22.TarifVersion201601
{
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            // Wraps the same produktDaten given to the base class. The checks, the factories and
            // the write-back in SchließeDeckungsBerechnungAb all go through this wrapper.
            this.produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // Takes only the table data, not the running subtotal, so its Ergebnis replaces the 0
            // subtotal set during initialization.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneGrundbeitragFahrerRechtsSchutz(this.beitragsTabellenDaten);
            this.grundBeitrag = this.letztesZwischenErgebnis.Ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            // Must run after letztesZwischenErgebnis is assigned, because it reads that step's
            // Ergebnis.
            this.SchließeDeckungsBerechnungAb();
        }

        protected override void InitialisiereProduktBerechnung()
        {
            // Prüfungen
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(this.produktDatenRechtsSchutz);

            // Initialisierung
            this.rechenweg = new Rechenweg();
            this.rechenweg.Bezeichnung = this.Produktdaten.GetBezeichnung();
            this.letztesZwischenErgebnis = new Zwischenergebnis();

            // Grunddaten für den Beitragstabellenzugriff zusammenstellen
            this.beitragsTabellenDaten = this.StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(this.produktDatenRechtsSchutz);
            this.beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            IGruppeFabrik gruppeFabrik = new GruppeFabrik(this.produktDatenRechtsSchutz);
            // Each factory throws if its input has no match, so a product without a valid group or
            // deductible stops here before any premium is calculated.
            this.beitragsTabellenDaten.Gruppe = gruppeFabrik.BestimmeGruppe();
            IUntergruppeFabrik untergruppenFabrik = new UntergruppeFabrik(this.produktDatenRechtsSchutz);
            this.beitragsTabellenDaten.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();

            // Grundbeitrag ist noch nicht vorhanden, wird im Folgenden Schritt bestimmt
            this.grundBeitrag = 0.0m;
            // Starts the subtotal at 0 so the base premium step begins from an empty total.
            this.aktuelleZwischenSumme = this.grundBeitrag;
        }

        protected void SchließeDeckungsBerechnungAb()
        {
            // Writes the step's full Ergebnis, not its ÄnderungInEuro, as the premium of the
            // Leistungsart area.
            this.produktDatenRechtsSchutz.SetLeistungsartBereichBeitrag(this.letztesZwischenErgebnis.Ergebnis);
        }
    }
}
