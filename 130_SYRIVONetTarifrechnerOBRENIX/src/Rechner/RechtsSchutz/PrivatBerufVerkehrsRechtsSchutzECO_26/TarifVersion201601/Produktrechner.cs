using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufVerkehrsRechtsSchutzECO_26.TarifVersion201601
{
    // Produktrechner für "PrivatBerufVerkehrsRechtsSchutzECO"
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {

        /// <summary>
        /// The same product data feeds the base class and the rights-protection view.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        // Grundbeitrag des Produktes berechnen
        protected override void BerechneGrundBeitrag()
        {
            // Needs the table data from initialisation; the subgroup is always 0 for this product.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzECO(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;

        }

        /* Produktspezifisch:
         * ##################
         */
        // Lese produktspezifische Eingangsgrößen aus und initialisiere ggf. produktspezifische Lokale Variablen
        protected override void InitialisiereProduktBerechnung()
        {
            // Inputs are validated before any derived data is created, so errors surface as check
            // messages.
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

            // Untergruppe ist für dieses Produkt immer 0
            beitragsTabellenDaten.Untergruppe = 0;

            // Reset so that a repeated calculation starts from zero until the table lookup sets
            // the base premium.
            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;

            return;
        }

        /* Ende: Produktspezifisch
         * ############################*/
    }
}
