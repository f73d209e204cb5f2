using System;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufsRechtSchutz_25.TarifVersion201601
{
    /// <summary>
    /// Fabrik zum Bestimmen der Gruppe für die Zinstabelle ptGetZins()
    /// </summary>
    internal class GruppeFabrik : IGruppeFabrik
    {
        /// <summary>
        /// Holds the deductible as a whole number, truncated from the value read in the
        /// constructor.
        /// </summary>
        private int selbstbehalt;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="produktDatenRechtsSchutz">BiPRO-Produktdaten</param>
        public GruppeFabrik(BiPROZugriffProduktRechtsSchutz produktDatenRechtsSchutz)
        {
            // The deductible is read and checked once in the constructor, so a missing value fails
            // when the factory is created, not when the group is looked up.
            if (produktDatenRechtsSchutz == null)
                throw new ArgumentNullException("produktDatenRechtsSchutz");

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetWertSelbstbeteiligung(), RechtsSchutzSpezifischeMeldungsTexte.KeineGruppeSBFürProdukt);

            // The cast to int drops any fraction, so a value of 150.5 becomes 150 and gives group
            // 1.
            selbstbehalt = (int)produktDatenRechtsSchutz.GetWertSelbstbeteiligung();
        }

        // Berechnung ist in GDV-DM Richtlinie genauer beschrieben
        public int BestimmeGruppe()
        {
            // Only these exact deductibles are accepted. The groups are not consecutive: 300 gives
            // 5, so there is no formula here, only a fixed lookup.
            switch (selbstbehalt)
            {
                case 0:
                    return 0;
                case 150:
                    return 1;
                case 250:
                    return 2;
                case 300:
                    return 5;
                default:
                    // Any other deductible, for example 200, throws with the value in the message
                    // instead of falling back to a default group.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.KeineGruppeSBFürProdukt, selbstbehalt);
            }
        }

    }

    // Produktrechner für "PrivatBerufsRechtSchutz"
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {

        /// <summary>
        /// The group and subgroup factories in this file are also used by the other calculators, so
        /// changes to them affect all those products.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }


        // Grundbeitrag des Produktes berechnen
        protected override void BerechneGrundBeitrag()
        {
            // Uses group and subgroup from this file's factories, both set during initialisation.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragPrivatBerufsRechtsSchutz(beitragsTabellenDaten);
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
            // Validation runs before the factories, which also check their own inputs when they
            // are created.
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
            IGruppeFabrik GruppeFabrik = new GruppeFabrik(produktDatenRechtsSchutz);
            // Gruppe bestimmen, wird im Bestimmen der Schlüsselnummer benötigt,
            // welche für die Ermimttlung des Grundbeitrags notwendig ist
            beitragsTabellenDaten.Gruppe = GruppeFabrik.BestimmeGruppe();

            // Untergruppe aus Versichertenkreis bestimmen
            IUntergruppeFabrik untergruppeFabrik = new UntergruppeFabrik(produktDatenRechtsSchutz);
            // Untergruppe bestimmen, wird im Bestimmen der Schlüsselnummer benötigt,
            // welche für die Ermimttlung des Grundbeitrags notwendig ist
            beitragsTabellenDaten.Untergruppe = untergruppeFabrik.BestimmeUntergruppe();

            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;

            return;
        }


        /* Ende: Produktspezifisch
         * ############################*/

    }

    /// <summary>
    /// Fabrik zum Bestimmen der Untergruppe für die Zinstabelle ptGetZins()
    /// </summary>
    internal class UntergruppeFabrik : IUntergruppeFabrik
    {
        /// <summary>
        /// Nullable because the product data may carry no insured-persons type; the existence check
        /// in the constructor runs on that value.
        /// </summary>
        private BT_ST_Versichertenkreis? versichertenkreis;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="produktDatenRechtsSchutz">BiPRO-Produktdaten</param>
        public UntergruppeFabrik(BiPROZugriffProduktRechtsSchutz produktDatenRechtsSchutz)
        {
            if (produktDatenRechtsSchutz == null)
                throw new ArgumentNullException("produktDatenRechtsSchutz");

            // The check runs before the value is stored, so a missing insured-persons type fails
            // when the factory is created.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetVersichertenkreis(), RechtsSchutzSpezifischeMeldungsTexte.Versichertenkreis);

            versichertenkreis = produktDatenRechtsSchutz.GetVersichertenkreis();
        }

        // Berechnung ist in GDV-DM Richtlinie genauer beschrieben
        public int BestimmeUntergruppe()
        {
            // FamilieMitfahrzeug gives 0 and Single gives 1; any other type, including null,
            // throws with the value in the message.
            switch (versichertenkreis)
            {
                case BT_ST_Versichertenkreis.Familie:
                    return 0;
                case BT_ST_Versichertenkreis.Single:
                    return 1;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.KeineUntergruppeFürVersichertenkreis, versichertenkreis);
            }
        }
    }

}
