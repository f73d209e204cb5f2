/*
 * Builds the base-premium table key for fire: group 1, with the fire zone, read once in the
 * constructor, as the subgroup.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class GrundbeitragFeuerZugriffsDatenFabrik : GefahrengrundbeitragZugriffsdatenFabrik {

		/// <param name="produktZugriff">Darf nicht <code>null</code> sein.</param>
		public GrundbeitragFeuerZugriffsDatenFabrik(BiPROZugriffProduktWohngebäude produktZugriff) {

			if(produktZugriff == null) {
				throw new ArgumentNullException(nameof(produktZugriff));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(produktZugriff.GetFeuerzone(), WohngebäudeSpezifischeMeldungsTexte.Feuerzone);

			this.feuerzone = produktZugriff.GetFeuerzone().Value;
		}

		public override int BestimmeGruppe() {
			return 1;
		}

		/// <summary>
		/// The zone is checked only here, so a bad zone passes construction and throws only when
		/// the subgroup is requested.
		/// </summary>
		public override int BestimmeUntergruppe() {
			PrüfeZoneAufZulässigkeit(this.feuerzone, WohngebäudeSpezifischeMeldungsTexte.Feuerzone);

			return this.feuerzone;
		}

		/// <summary>
		/// Only zone 1 is accepted.
		/// </summary>
		protected override System.Collections.ObjectModel.ReadOnlyCollection<int> GetZulässigeWerte() {
			return new System.Collections.ObjectModel.ReadOnlyCollection<int>(new List<int>() { 1 });
		}

		private int feuerzone;

	}
}
