/*
 * Walks the businesses in the building once and keeps, per peril, the one whose tariff group for
 * that peril is highest, with the floor-area share breaking ties. The constructor runs the
 * selection right away, so the two getters only hand out what was chosen then. For each peril a
 * new factory is built whenever a business beats the best value so far, and the last one built is
 * kept. If there are no businesses, both getters return null.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class BetriebeImGebäudeFabrikenErmittler {
		public BetriebeImGebäudeFabrikenErmittler(BiPROZugriffProduktWohngebäude produktZugriff) {
			if(produktZugriff == null) {
				throw new ArgumentNullException(nameof(produktZugriff));
			}
			ErmittleZugriffsFabriken(produktZugriff);
		}

		internal IBeitragstabellenZugriffsdatenFabrik GetZugriffsFabrikFeuer() {
			return fabrikFeuer;
		}

		internal IBeitragstabellenZugriffsdatenFabrik GetZugriffsFabrikLeitungswasser() {
			return fabrikLeitungswasser;
		}

		/// <summary>
		/// Packs group and share into one comparable number, with the share cut to its whole part.
		/// Group 2 with share 30.7 gives 200 + 30 = 230, which outranks group 1 with any share
		/// below 100.
		/// </summary>
		private static int ErmittleVergleichsGruppe(int? gruppe, decimal? anteil) {
			return (100 * gruppe.Value) + (int)(anteil.Value);
		}

		private void ErmittleZugriffsFabriken(BiPROZugriffProduktWohngebäude produktZugriff) {
			// Starting at the smallest int lets the first business always win its first
			// comparison.
			int gewählterAnteilFeuer = Int32.MinValue;
			int gewählterAnteilLeitungswasser = Int32.MinValue;
			foreach(BiPROZugriffBetriebImGebäude betriebsZugriff in produktZugriff.GetAlleBetriebeImGebäude()) {
				AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(betriebsZugriff.GetTarifgruppeFeuer(), WohngebäudeSpezifischeMeldungsTexte.TarifgruppeFeuer);
				AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(betriebsZugriff.GetTarifgruppeLeitungswasser(), WohngebäudeSpezifischeMeldungsTexte.TarifgruppeLeitungswasser);
				AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<decimal?>(betriebsZugriff.GetProzentualerAnteilAnNutzfläche(), WohngebäudeSpezifischeMeldungsTexte.ProzentualerAnteilAnNutzfläche);

				// A strictly greater test keeps the earlier business when two of them give the
				// same value.
				if(ErmittleVergleichsGruppe(betriebsZugriff.GetTarifgruppeFeuer(), betriebsZugriff.GetProzentualerAnteilAnNutzfläche()) > gewählterAnteilFeuer) {

					gewählterAnteilFeuer = ErmittleVergleichsGruppe(betriebsZugriff.GetTarifgruppeFeuer(), betriebsZugriff.GetProzentualerAnteilAnNutzfläche());
					this.fabrikFeuer = new BetriebImGebäudeFeuerZugriffsdatenFabrik(betriebsZugriff);
				}

				if(ErmittleVergleichsGruppe(betriebsZugriff.GetTarifgruppeLeitungswasser(), betriebsZugriff.GetProzentualerAnteilAnNutzfläche()) > gewählterAnteilLeitungswasser) {
					gewählterAnteilLeitungswasser = ErmittleVergleichsGruppe(betriebsZugriff.GetTarifgruppeLeitungswasser(), betriebsZugriff.GetProzentualerAnteilAnNutzfläche());
					this.fabrikLeitungswasser = new BetriebImGebäudeLeitungswasserZugriffsdatenFabrik(betriebsZugriff);
				}
			}
		}

		private IBeitragstabellenZugriffsdatenFabrik fabrikFeuer;
		private IBeitragstabellenZugriffsdatenFabrik fabrikLeitungswasser;
	}
}
