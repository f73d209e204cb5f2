/*
 * Supplies the premium-table keys for the Leitungswasser part of a business in the building: group
 * 2, and element ids of 3007000 plus the tariff-group and floor-area-share digits worked out in
 * the base class.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class BetriebImGebäudeLeitungswasserZugriffsdatenFabrik : BetriebImGebäudeZugriffsdatenFabrik {

		public BetriebImGebäudeLeitungswasserZugriffsdatenFabrik(BiPROZugriffBetriebImGebäude betriebsZugriff) : base(betriebsZugriff) { }

		public override int BestimmeElementId() {

			// Example: tariff group 2 with a share of 30 gives 21, so the result is 3007021.
			return 3007000 + BestimmeVariablenElementIdAnteil();
		}

		public override int BestimmeGruppe() {
			return 2;
		}

		protected override int GetRelevanteTarifgruppe() {
			// The Leitungswasser tariff group must lie in 1 to 4, or the call throws before the
			// floor-area share is looked at.
			PrüfeTarifgruppeAufZulässigkeit(this.tarifgruppeLeitungswasser, 1, 4, WohngebäudeSpezifischeMeldungsTexte.TarifgruppeLeitungswasser);

			return tarifgruppeLeitungswasser;
		}
	}
}
