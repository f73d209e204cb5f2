/*
 * Supplies the premium-table keys for the Feuer part of a business in the building: group 1, and
 * element ids of 3006000 plus digits from the base class.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class BetriebImGebäudeFeuerZugriffsdatenFabrik : BetriebImGebäudeZugriffsdatenFabrik {

		public BetriebImGebäudeFeuerZugriffsdatenFabrik(BiPROZugriffBetriebImGebäude betriebsZugriff) : base(betriebsZugriff) { }

		public override int BestimmeElementId() {

			// The Feuer tariff group must be 1 to 4. Example: group 4 with a share of 10 gives 41,
			// so the result is 3006041.
			return 3006000 + BestimmeVariablenElementIdAnteil();
		}

		public override int BestimmeGruppe() {
			return 1;
		}

		protected override int GetRelevanteTarifgruppe() {
			PrüfeTarifgruppeAufZulässigkeit(this.tarifgruppeFeuer, 1, 4, WohngebäudeSpezifischeMeldungsTexte.TarifgruppeFeuer);

			return tarifgruppeFeuer;
		}
	}
}
