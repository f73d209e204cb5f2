using System;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufVerkehrsRechtsSchutzTOP_26.TarifVersion201601
{
    // Produktrechner für "PrivatBerufVerkehrsRechtsSchutzTOP"
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {

        /// <summary>
        /// Wraps the product data in the rights-protection view used by validation, the factories
        /// and the insured-persons check.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }


        /// <summary>
        /// The table function depends on the insured-persons type. Only FamilieMitfahrzeug and
        /// Single call a table function; for any other type, no step is recorded and the base
        /// premium stays at the 0 set during initialisation.
        /// </summary>
        protected override void BerechneGrundBeitrag()
        {

            // Überprüfung versichertenkreis auf Vorhandensein
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetVersichertenkreis(), RechtsSchutzSpezifischeMeldungsTexte.Versichertenkreis);

            // Privat oder Privat/Verkehr
            BT_ST_Versichertenkreis? versichertenkreis = produktDatenRechtsSchutz.GetVersichertenkreis();
            // The subgroup is written here rather than during initialisation, so the value is only
            // set on the branch that uses it.
            if (versichertenkreis == BT_ST_Versichertenkreis.Familie)
            {
                // Die untergruppe wird auf ZB gesetzt (Privat)
                // Diese Untergruppe macht in diesem Tarif noch einen Sinn da sich in der Tabelle noch die Mehrjahreswerte befinden
                beitragsTabellenDaten.Untergruppe = 0;

                // The family table function is used for FamilieMitfahrzeug.
                letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzTOPFamilie(beitragsTabellenDaten);
                grundBeitrag = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
            // The type is read again. The two branches exclude each other, so at most one
            // base-premium step is recorded.
            versichertenkreis = produktDatenRechtsSchutz.GetVersichertenkreis();
            if (versichertenkreis == BT_ST_Versichertenkreis.Single)
            {
                // Die untergruppe wird auf ZB gesetzt (Privat)
                // Diese Untergruppe macht in diesem Tarif noch einen Sinn da sich in der Tabelle noch die Mehrjahreswerte befinden
                beitragsTabellenDaten.Untergruppe = 0;

                // The single table function is used for Single, with the same subgroup 0 as the
                // family branch.
                letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzTOPSingle(beitragsTabellenDaten);
                grundBeitrag = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }

        }

        /* Produktspezifisch:
         * ##################
         */
        // Lese produktspezifische Eingangsgrößen aus und initialisiere ggf. produktspezifische Lokale Variablen
        protected override void InitialisiereProduktBerechnung()
        {
            // The standard checks run here; the insured-persons type is checked again separately
            // in BerechneGrundBeitrag.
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

            // This zero is kept as the base premium when neither insured-persons branch applies.
            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;

            return;
        }

        /* Ende: Produktspezifisch
         * ############################*/
    }
}
