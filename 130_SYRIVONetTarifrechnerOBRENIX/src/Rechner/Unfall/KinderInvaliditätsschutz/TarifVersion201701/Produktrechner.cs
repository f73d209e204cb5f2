/*
 * Configures AllgemeinerUnfallrechner for KinderInvaliditätsschutz with table lookup data that do
 * not depend on the coverage, no rounding of elementary steps, and nine enabled calculation steps.
 * Unlike the age-based calculators, ErstelleZugriffsdatenFürVersichertePerson ignores
 * deckungsZugriff and passes two FreieWerteFabrik instances built with constants to
 * ErstelleZugriffsdatenAnhandVonFabriken.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.KinderInvaliditätsschutz.TarifVersion201701
{
    /// <summary>
    /// Implementierung für Rechner KinderInvaliditätsschutz
    /// </summary>

    internal class Produktrechner : AllgemeinerUnfallrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
        }

        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            // The same class fills both roles: it is built with 1 for the subgroup factory and
            // with 16 for the group factory, the same for every insured person.
            IUntergruppeFabrik freierWert = new FreieWerteFabrik(1);
            IGruppeFabrik sonstige = new FreieWerteFabrik(16);
            // The group factory goes first and the subgroup factory second, as in the other
            // calculators; swapping the two variables would exchange 1 and 16.
            return ErstelleZugriffsdatenAnhandVonFabriken(sonstige, freierWert);
        }

        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            // Elementary steps keep full precision here, whereas HandwerkerSchutz,
            // ReitsportUnfallSchutz and SportbootUnfallSchutz round them to two decimals.
            return ERundungsart.NichtRunden;
        }

        protected override void SetzeBerechenbareSchritteInRechenvektor()
        {
            // Each line enables one step by using its EUnfallspezifischeRechenschritte value, cast
            // to int, as index into rechenVektor; this override sets only these nine.
            rechenVektor[(int)EUnfallspezifischeRechenschritte.Pauschalierung25TeilweiseBerücksichtigung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.MehrfachdeckungBeachtet] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.FaktorPflichtversicherteErwerbstätige70] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.Insassenunfallversicherung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.MultitarifGruppenschlüssel523] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.PersonengruppenRabatt] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ZuschlagKinderInvaliditätsschutz] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ZuschlagProgression] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ProgressionAb225Prozent] = true;
        }
    }
}
