/*
 * Configures the shared AllgemeinerUnfallrechner for HandwerkerSchutz by supplying three things:
 * the data for the contribution table lookup per insured person, the rounding mode for elementary
 * steps, and the calculation steps that are enabled. The lookup data come from the age-based
 * AltersklassenFabrik of this namespace as group factory and from an UntergruppenFabrik built from
 * the insured person and zugriffUnfallProdukt, combined by ErstelleZugriffsdatenAnhandVonFabriken.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.HandwerkerSchutz.TarifVersion201303
{
    internal class Produktrechner : AllgemeinerUnfallrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
        }

        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            // The person id is validated first because the age lookup below uses it; the message
            // is formatted in AllgemeinesPrüfungsModul.Kultur with the coverage's GetBezeichnung.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetIdDerVersichertenPerson(), string.Format(AllgemeinesPrüfungsModul.Kultur, UnfallspezifischeMeldungstexte.VersichertePerson, deckungsZugriff.GetBezeichnung()));
            // The group factory goes first and the subgroup factory second; with this
            // AltersklassenFabrik, ages outside 16 to 87 have no group.
            return ErstelleZugriffsdatenAnhandVonFabriken(new AltersklassenFabrik(zugriffUnfallProdukt.GetAlterEinerVersichertenPerson(deckungsZugriff.GetIdDerVersichertenPerson())),
                                                          new UntergruppenFabrik(deckungsZugriff.GetVersichertePerson(),zugriffUnfallProdukt));
        }

        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            // Elementary steps are rounded commercially to two decimals.
            return ERundungsart.KaufmännischAufZweiStellenRunden;
        }

        protected override void SetzeBerechenbareSchritteInRechenvektor()
        {
            // Each line enables one step by using its EUnfallspezifischeRechenschritte value, cast
            // to int, as index into rechenVektor; this override sets only these four.
            rechenVektor[(int)EUnfallspezifischeRechenschritte.PrämienanpassungGrößereInvaliditätsleistung] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ZuschlagProgression] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.Progression] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ViertelAufteilung] = true;
        }
    }
}
