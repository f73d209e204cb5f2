/*
 * Computes the base premium for this product with the XXL module base-premium function.
 * InitialisiereProduktBerechnung validates the inputs, starts a new calculation path and completes
 * the table key with Beitragsset, Gruppe and an Untergruppe from the family XXL subgroup factory.
 * BerechneGrundBeitrag reads that key, so the initialisation has to come first.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufsRechtSchutz_25.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFürFamilieXXL.TarifVersion201601;
using UntergruppeFabrik = SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFürFamilieXXL.TarifVersion201601.UntergruppeFabrik;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzAllePKWVNXXL.TarifVersion201601
{
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            // Stores the legal-protection view of the product data in the inherited field, where
            // the checks and factories read it.
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // The same XXL module function serves the vehicle XXL product; the result becomes the
            // base premium, a calculation step and the running subtotal.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragVerkehrsRechtsSchutzXXLBaustein(beitragsTabellenDaten);
            grundBeitrag = letztesZwischenErgebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }

        protected override void InitialisiereProduktBerechnung()
        {
            // Inputs are checked before any factory touches them.
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);
            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();
            letztesZwischenErgebnis = new Zwischenergebnis();
            // The general key fields come from the base class, and the three factories below add
            // the product-specific parts.
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            IGruppeFabrik gruppenFabrik = new GruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Gruppe = gruppenFabrik.BestimmeGruppe();
            // Untergruppe comes from the aliased family XXL factory.
            IUntergruppeFabrik untergruppenFabrik = new UntergruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();
            // Sums restart at zero; BerechneGrundBeitrag replaces them with the base premium.
            grundBeitrag = 0.0M;
            aktuelleZwischenSumme = grundBeitrag;
        }
    }
}
