/*
 * Base for the two business-in-building table keys, Feuer and Leitungswasser. The constructor
 * checks that both tariff groups and the floor-area share are present and copies them into fields.
 * Each subclass chooses which tariff group counts through GetRelevanteTarifgruppe and adds its own
 * fixed base to BestimmeVariablenElementIdAnteil. The subgroup is 0 for both subclasses.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	abstract class BetriebImGebäudeZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik
	{
		public BetriebImGebäudeZugriffsdatenFabrik(BiPROZugriffBetriebImGebäude betriebsZugriff) {
			if(betriebsZugriff == null) {
				throw new ArgumentNullException(nameof(betriebsZugriff));
			}

			// Each value must be present before .Value is read below. Both groups are checked,
			// even though each subclass later uses only one of them.
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(betriebsZugriff.GetTarifgruppeFeuer(), WohngebäudeSpezifischeMeldungsTexte.TarifgruppeFeuer);
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(betriebsZugriff.GetTarifgruppeLeitungswasser(), WohngebäudeSpezifischeMeldungsTexte.TarifgruppeLeitungswasser);
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<decimal?>(betriebsZugriff.GetProzentualerAnteilAnNutzfläche(), WohngebäudeSpezifischeMeldungsTexte.ProzentualerAnteilAnNutzfläche);

			this.prozentualerAnteilAnNutzfläche= betriebsZugriff.GetProzentualerAnteilAnNutzfläche().Value;
			this.tarifgruppeFeuer = betriebsZugriff.GetTarifgruppeFeuer().Value;
			this.tarifgruppeLeitungswasser = betriebsZugriff.GetTarifgruppeLeitungswasser().Value;
		}

		public abstract int BestimmeElementId();

		public abstract int BestimmeGruppe();

		public int BestimmeUntergruppe() {
			return 0;
		}
		

		protected abstract int GetRelevanteTarifgruppe();


		/// <summary>
		/// Both bounds are inclusive: with min 1 and max 4, the values 1 to 4 pass and 0 or 5
		/// throw.
		/// </summary>
		protected static void PrüfeTarifgruppeAufZulässigkeit(int tarifgruppe, int min, int max, string bezeichnungDerTarifgruppe) {

			if(tarifgruppe < min || tarifgruppe > max) {
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.KeineElementIdFürTarifgruppe, bezeichnungDerTarifgruppe, tarifgruppe, min, max);
			}

		}

		protected int BestimmeVariablenElementIdAnteil() {
			// The tariff group fills the tens place. GetRelevanteTarifgruppe runs its range check
			// first, so an invalid group throws before the share is examined.
			int elementIdAnteil = 10 * GetRelevanteTarifgruppe();

			// A share of zero or below has no element id and throws.
			if(this.prozentualerAnteilAnNutzfläche <= 0) {
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.KeineElementIdFürAnteilAnNutzfläche, this.prozentualerAnteilAnNutzfläche);
			}

			// Share bands: above 0 up to 25 gives ones digit 1, above 25 up to 50 gives 2, and
			// anything above 50 falls through to the throw. Example: group 3 with a share of 40
			// gives 30 + 2 = 32.
			if(this.prozentualerAnteilAnNutzfläche <= 25M) {
				elementIdAnteil += 1;
				return elementIdAnteil;
			}
			if(this.prozentualerAnteilAnNutzfläche <= 50M) {
				elementIdAnteil += 2;
				return elementIdAnteil;
			}

			throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.KeineElementIdFürAnteilAnNutzfläche, this.prozentualerAnteilAnNutzfläche);
		}

		protected int tarifgruppeFeuer;
		protected int tarifgruppeLeitungswasser;
		private decimal prozentualerAnteilAnNutzfläche;
	}
}
