using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufVerkehrsRechtsSchutzTOPXXL.TarifVersion201601
{
    // Produktrechner für "PrivatBerufVerkehrsRechtsSchutzTOPXXL"
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {

        /// <summary>
        /// Provides the rights-protection view that the checks and the group factory read.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        
        /// <summary>
        /// The XXL module table function is also used by the ECO XXL calculator, so changes to it
        /// affect both products.
        /// </summary>
        protected override void BerechneGrundBeitrag()
        {
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzXXLBaustein(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;

        }

        protected override void InitialisiereProduktBerechnung()
        {
            // Inputs are checked before the calculation path and the table data are built.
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
