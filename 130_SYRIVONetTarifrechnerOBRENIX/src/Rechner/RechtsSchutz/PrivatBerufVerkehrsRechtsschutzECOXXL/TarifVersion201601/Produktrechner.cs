using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufVerkehrsRechtsschutzECOXXL.TarifVersion201601
{
    // Produktrechner für "PrivatBerufVerkehrsRechtsschutzECOXXL"
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {

        /// <summary>
        /// Provides the rights-protection view for the checks and the group factory.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // Uses the same XXL module function as PrivatBerufVerkehrsRechtsSchutzTOPXXL; only the
            // table data distinguishes them.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzXXLBaustein(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }

        protected override void InitialisiereProduktBerechnung()
        {
            // The standard checks run before any factory is created.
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

            // Untergruppe ist für XXL Produkte immer 0
            beitragsTabellenDaten.Untergruppe = 0;

            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;

            return;
        }

        /* Ende: Produktspezifisch
         * ############################*/
    }
}
