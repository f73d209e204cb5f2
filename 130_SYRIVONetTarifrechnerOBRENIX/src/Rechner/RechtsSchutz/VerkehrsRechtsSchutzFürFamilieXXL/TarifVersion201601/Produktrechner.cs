/*
 * Computes the base premium for the family traffic legal protection XXL product.
 * InitialisiereProduktBerechnung first validates the inputs. It then fills beitragsTabellenDaten
 * with the Beitragsset, the Gruppe and an Untergruppe from the local UntergruppeFabrik, and resets
 * the running sum to zero. BerechneGrundBeitrag then reads those table keys, records the step in
 * rechenweg, and takes its result as both grundBeitrag and the running sum. It depends on the
 * rechenweg and beitragsTabellenDaten that the init override creates.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFürFamilieXXL.TarifVersion201601
{
    /// <summary>
    /// Produktrechner für Verkehrsrechtschutz Familie XXL
    /// </summary>
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="produktDaten"></param>
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            // Wraps the generic product data in the legal-protection getters that the validation
            // and the fabriks below rely on.
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        /// <summary>
        /// Berechnung des Grundbeitrags durch das SubModul durchführen
        /// </summary>
        protected override void BerechneGrundBeitrag()
        {
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragVerkehrsRechtsSchutzXXLBaustein(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Vorbereitung für die den Produkt-Berechnungsvorgang durchführen
        /// </summary>
        protected override void InitialisiereProduktBerechnung()
        {
            // Validation runs first, so a missing input fails before any table keys are derived.
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);

            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();

            letztesZwischenErgebnis = new Zwischenergebnis();
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();

            IBeitragssetFabrik beitragsSetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Beitragsset = beitragsSetFabrik.BestimmeBeitragsSet();

            // The Gruppe comes from the PrivatBerufsRechtSchutz_25 fabrik, the same one the other
            // rechners in this document use.
            IGruppeFabrik gruppeFabrik = new PrivatBerufsRechtSchutz_25.TarifVersion201601.GruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Gruppe = gruppeFabrik.BestimmeGruppe();

            IUntergruppeFabrik untergruppeFabrik = new UntergruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Untergruppe = untergruppeFabrik.BestimmeUntergruppe();

            // Starts the running sum at zero; BerechneGrundBeitrag later overwrites both values
            // with the table result.
            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;
        }
    }

    /// <summary>
    /// Untergruppenfabrik für das Verkehrsrechtsschutz XXL-Baustein-Produkt
    /// </summary>
    internal class UntergruppeFabrik : IUntergruppeFabrik
    {
        /// <summary>
        /// The constructor reads these flags once, and the order of checks in BestimmeUntergruppe
        /// decides which one wins.
        /// </summary>
        private bool allePKWVNXXL;
        private bool fahrzeugXXL;
        private bool familieXXL;
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="zugriffRechtsschutzDaten"></param>
        public UntergruppeFabrik(BiPROZugriffProduktRechtsSchutz zugriffRechtsschutzDaten)
        {
            if(zugriffRechtsschutzDaten == null)
            {
                throw new ArgumentNullException("zugriffRechtsschutzDaten");
            }

            allePKWVNXXL = zugriffRechtsschutzDaten.GetVerkehrsrechtsschutzAllePKWVersicherungsnehmerXXLBausteinWirdGewählt();
            familieXXL = zugriffRechtsschutzDaten.GetVerkehrsrechtsschutzFamilieXXLBausteinWirdGewählt();
            fahrzeugXXL = zugriffRechtsschutzDaten.GetVerkehrsrechtsschutzEinzelfahrzeugeXXLBausteinWirdGewählt();
        }

        /// <summary>
        /// Bestimmung Untergruppe
        /// </summary>
        /// <returns></returns>
        public int BestimmeUntergruppe() 
        {
            // The flags are checked in a fixed priority: fahrzeugXXL, then familieXXL, then
            // allePKWVNXXL. With the family and all-car flags both chosen the result is 20; with
            // all three chosen it is 10.
            if (fahrzeugXXL)
            {
                return 10;
            }
            else if (familieXXL)
            {
                return 20;
            }
            else if (allePKWVNXXL)
            {
                return 30;
            }
            else 
            {
                // With no XXL flag set there is no Untergruppe, and the built error is thrown, so
                // InitialisiereProduktBerechnung fails before any premium is computed.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.KeineUntergruppeVerkehrXXLBaustein);
            }
        }
    }
}
