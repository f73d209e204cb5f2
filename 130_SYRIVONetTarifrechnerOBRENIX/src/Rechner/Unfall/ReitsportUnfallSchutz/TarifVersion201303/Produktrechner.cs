/*
 * Configures AllgemeinerUnfallrechner for ReitsportUnfallSchutz. The table lookup group comes from
 * GruppenFabrik, which distinguishes an insured person from an insured object, while the subgroup
 * comes from a FreieWerteFabrik built with 0. Elementary steps are rounded commercially to two
 * decimals, and six calculation steps are enabled.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.ReitsportUnfallSchutz.TarifVersion201303
{
    internal class Produktrechner : AllgemeinerUnfallrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
        }

        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            // GruppenFabrik checks the coverage while it is built, so a null deckungsZugriff
            // throws ArgumentNullException here, before any lookup data exist.
            IGruppeFabrik gruppenFabrik = new GruppenFabrik(deckungsZugriff); 
            IUntergruppeFabrik freierWert = new FreieWerteFabrik(0);
            return ErstelleZugriffsdatenAnhandVonFabriken(gruppenFabrik, freierWert);
        }

        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            return ERundungsart.KaufmännischAufZweiStellenRunden;
        }

        protected override void SetzeBerechenbareSchritteInRechenvektor()
        {
            // Each line enables one step by using its EUnfallspezifischeRechenschritte value, cast
            // to int, as index into rechenVektor; unlike HandwerkerSchutz,
            // ZuschlagRückwirkendeKinderInvaliditätsleistung and MehrfachdeckungBeachtet are
            // included.
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ViertelAufteilung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ZuschlagRückwirkendeKinderInvaliditätsleistung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.PrämienanpassungGrößereInvaliditätsleistung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ZuschlagProgression] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.Progression] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.MehrfachdeckungBeachtet] = true;
        }
    }
}
