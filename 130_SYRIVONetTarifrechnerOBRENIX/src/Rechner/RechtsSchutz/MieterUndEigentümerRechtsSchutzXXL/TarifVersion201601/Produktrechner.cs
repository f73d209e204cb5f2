/*
 * Calculates the XXL Baustein premium for Mieter und Eigentümer in one table step. Initialization
 * validates the input and starts a new Rechenweg. It then sets Beitragsset and Gruppe from the
 * factories and fixes Untergruppe at 0. BerechneGrundBeitrag reads that lookup data and stores the
 * single result as both base premium and subtotal. It does not write the result back to the
 * product data.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufsRechtSchutz_25.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.MieterUndEigentümerRechtsSchutzXXL.TarifVersion201601
{
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            this.produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // Uses only the table data, not the running subtotal, so the result replaces the 0
            // subtotal.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneGrundbeitragMieterUndEigentümerXXLBaustein(this.beitragsTabellenDaten);
            this.grundBeitrag = this.letztesZwischenErgebnis.Ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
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
            this.beitragsTabellenDaten.Gruppe = gruppeFabrik.BestimmeGruppe();
            // No subgroup factory is used for this product, so every lookup uses subgroup 0.
            this.beitragsTabellenDaten.Untergruppe = 0;

            // Grundbeitrag ist noch nicht vorhanden, wird im Folgenden Schritt bestimmt
            this.grundBeitrag = 0.0m;
            // Starts at 0 until BerechneGrundBeitrag sets the real value.
            this.aktuelleZwischenSumme = this.grundBeitrag;
        }
    }
}
