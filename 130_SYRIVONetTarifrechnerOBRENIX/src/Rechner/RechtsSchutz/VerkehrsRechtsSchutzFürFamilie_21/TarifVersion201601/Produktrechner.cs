/*
 * Computes the base premium for the family traffic legal protection product. The initialisation
 * validates the inputs, sets the Beitragsset and Gruppe on beitragsTabellenDaten, and uses a fixed
 * Untergruppe. BerechneGrundBeitrag then looks up the family premium from those keys, logs the
 * step in rechenweg, and makes it both grundBeitrag and the running sum.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFürFamilie_21.TarifVersion201601
{
    /// <summary>
    /// Produktrechner für Verkehrsrechtsschutz Familie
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
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        /// <summary>
        /// Berechnung des Grundbeitrags durch das SubModul durchführen
        /// </summary>
        protected override void BerechneGrundBeitrag()
        {
            // Uses the table keys set in InitialisiereProduktBerechnung, so that method has to run
            // first.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragVerkehrsRechtsSchutzFürFamilie(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }
        
        /// <summary>
        /// Vorbereitung für die den Produkt-Berechnungsvorgang durchführen
        /// </summary>
        protected override void InitialisiereProduktBerechnung()
        {
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);

            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();

            letztesZwischenErgebnis = new Zwischenergebnis();
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();

            IBeitragssetFabrik beitragsSetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Beitragsset = beitragsSetFabrik.BestimmeBeitragsSet();

            // Uses the same Gruppe fabrik as the XXL and Vermieter rechners, from the
            // PrivatBerufsRechtSchutz_25 namespace.
            IGruppeFabrik gruppeFabrik = new PrivatBerufsRechtSchutz_25.TarifVersion201601.GruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Gruppe = gruppeFabrik.BestimmeGruppe();

            // The Untergruppe is fixed at 0 here, whereas the XXL variant derives 10, 20 or 30
            // from the chosen XXL flag.
            beitragsTabellenDaten.Untergruppe = 0;
            // A zero start, which BerechneGrundBeitrag replaces with the table result.
            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;
        }
    }

}
