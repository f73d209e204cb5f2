using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.RechtsSchutzAb50.TarifVersion201601
{
    // Produktrechner für "RechtsSchutzAbFünfzig"
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {

        /// <summary>
        /// The rights-protection view is built from the same product data the base class receives,
        /// so the group and subgroup factories read the same inputs as the general checks.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        // Grundbeitrag des Produktes berechnen
        protected override void BerechneGrundBeitrag()
        {
            // Relies on InitialisiereProduktBerechnung having filled beitragsTabellenDaten with
            // premium set, group and subgroup; called before that, the table lookup has no key
            // data.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragRechtsSchutzAb50(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            // The step is recorded before the running subtotal moves on, so the calculation path
            // lists the base premium as its own step.
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }

        /* Produktspezifisch:
         * ##################
         */
        // Lese produktspezifische Eingangsgrößen aus und initialisiere ggf. produktspezifische Lokale Variablen
        protected override void InitialisiereProduktBerechnung()
        {
            // Validation runs first so that missing or invalid inputs raise a message before any
            // factory reads them.
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);

            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();

            letztesZwischenErgebnis = new Zwischenergebnis();
            
            // Das Datenobjekt welches an die Tabellenfunktionen übergeben wird (siehe Mappe 23 "MergeTabellAllgemein")
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            
            // Beitragsset aus Versichertenkreis bestimmen
            IBeitragssetFabrik beitragsSetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            // Beitragsset (in Abhängigkeit des Versichertenkreises) bestimmen
            // Beitragsset wird benötigt für die Zusammenstellung der Parameter für die Tabellenfunktionen
            beitragsTabellenDaten.Beitragsset = beitragsSetFabrik.BestimmeBeitragsSet();

            // Gruppe aus SBH (Selbstbeteiligungshöhe) bestimmen
            IGruppeFabrik GruppeFabrik = new PrivatBerufsRechtSchutz_25.TarifVersion201601.GruppeFabrik(produktDatenRechtsSchutz);
            // Gruppe bestimmen, wird im Bestimmen der Schlüsselnummer benötigt,
            // welche für die Ermimttlung des Grundbeitrags notwendig ist
            beitragsTabellenDaten.Gruppe = GruppeFabrik.BestimmeGruppe();

            // Untergruppe aus Versichertenkreis bestimmen
            IUntergruppeFabrik untergruppeFabrik = new PrivatBerufsRechtSchutz_25.TarifVersion201601.UntergruppeFabrik(produktDatenRechtsSchutz);
            // Untergruppe bestimmen, wird im Bestimmen der Schlüsselnummer benötigt,
            // welche für die Ermimttlung des Grundbeitrags notwendig ist
            beitragsTabellenDaten.Untergruppe = untergruppeFabrik.BestimmeUntergruppe();

            // The base premium starts at zero so that no value from an earlier calculation on this
            // instance leaks in before BerechneGrundBeitrag sets it.
            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;

            return;
        }

        /* Ende: Produktspezifisch
         * ############################*/
    }
}
