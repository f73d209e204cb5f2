/*
 * Builds the base-premium table key for natural hazards: group 5, with a subgroup that combines
 * the ZÜRS zone and the earthquake zone. The constructor checks that both zones are present, and
 * BestimmeUntergruppe checks their ranges when the subgroup is requested.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class GrundbeitragElementarZugriffsDatenFabrik : GefahrengrundbeitragZugriffsdatenFabrik {

		/// <param name="produktZugriff">Darf nicht <code>null</code> sein.</param>
		public GrundbeitragElementarZugriffsDatenFabrik(BiPROZugriffProduktWohngebäude produktZugriff) {
			if(produktZugriff == null) {
				throw new ArgumentNullException(nameof(produktZugriff));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(produktZugriff.GetErdbebenzone(), SachSpezifischeMeldungsTexte.Erdbebenzone);
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(produktZugriff.GetZÜRSZone(), WohngebäudeSpezifischeMeldungsTexte.ZÜRSzone);

			this.erdbebenzone = produktZugriff.GetErdbebenzone().Value;
			this.zürszone = produktZugriff.GetZÜRSZone().Value;
		}

		public override int BestimmeGruppe() {
			return 5;
		}

		public override int BestimmeUntergruppe() {
			// GetZulässigeWerte reads this field, so the list must be set here before each check.
			// Calling GetZulässigeWerte before BestimmeUntergruppe finds no list.
			zulässigeWerte = new List<int>() { 1, 2, 3 };

			PrüfeZoneAufZulässigkeit(this.erdbebenzone, SachSpezifischeMeldungsTexte.Erdbebenzone);

			// Earthquake zones allow 1 to 3. Adding 4 widens the list for the ZÜRS check, which
			// allows 1 to 4.
			zulässigeWerte.Add(4);
			PrüfeZoneAufZulässigkeit(this.zürszone, WohngebäudeSpezifischeMeldungsTexte.ZÜRSzone);

			// The ZÜRS zone takes the tens place: ZÜRS 2 with earthquake zone 3 gives 23.
			return 10 * this.zürszone + this.erdbebenzone;
		}

		protected override System.Collections.ObjectModel.ReadOnlyCollection<int> GetZulässigeWerte() {
			return new System.Collections.ObjectModel.ReadOnlyCollection<int>(zulässigeWerte);
		}

		private int erdbebenzone;
		private int zürszone;
		private List<int> zulässigeWerte;

	}
}
