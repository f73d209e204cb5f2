/*
 * Configures AllgemeinerUnfallrechner for SportbootUnfallSchutz with three things: table lookup
 * data that ignore the coverage, commercial two-decimal rounding for elementary steps, and six
 * enabled calculation steps.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.SportbootUnfallSchutz.TarifVersion201303
{
    internal class Produktrechner : AllgemeinerUnfallrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
        }

        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            // One FreieWerteFabrik built with 0 is passed as both group and subgroup factory, so
            // giving one of them another value needs a second instance.
            FreieWerteFabrik keine = new FreieWerteFabrik(0);

            return ErstelleZugriffsdatenAnhandVonFabriken(keine, keine);
        }

        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            return ERundungsart.KaufmännischAufZweiStellenRunden;
        }

        protected override void SetzeBerechenbareSchritteInRechenvektor()
        {
            // This is the same set as ReitsportUnfallSchutz, except that
            // RückwirkendeKinderInvaliditätsleistung takes the place of
            // PrämienanpassungGrößereInvaliditätsleistung; each enum value, cast to int, is the
            // index into rechenVektor.
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ViertelAufteilung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ZuschlagRückwirkendeKinderInvaliditätsleistung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.RückwirkendeKinderInvaliditätsleistung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ZuschlagProgression] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.Progression] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.MehrfachdeckungBeachtet] = true;
        }
    }
}
