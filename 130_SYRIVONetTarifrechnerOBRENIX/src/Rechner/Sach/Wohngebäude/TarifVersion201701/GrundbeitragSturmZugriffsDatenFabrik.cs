/*
 * Builds the base-premium table key for storm: group 4, with the storm zone, read once in the
 * constructor, as the subgroup.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class GrundbeitragSturmZugriffsDatenFabrik : GefahrengrundbeitragZugriffsdatenFabrik {

		/// <param name="produktZugriff">Darf nicht <code>null</code> sein.</param>
		public GrundbeitragSturmZugriffsDatenFabrik(BiPROZugriffProduktWohngebäude produktZugriff) {
			if(produktZugriff == null) {
				throw new ArgumentNullException(nameof(produktZugriff));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(produktZugriff.GetSturmzone(), WohngebäudeSpezifischeMeldungsTexte.Sturmzone);

			this.sturmzone = produktZugriff.GetSturmzone().Value;

		}

		public override int BestimmeGruppe() {
			return 4;
		}

		/// <summary>
		/// The range check happens here, so a bad zone survives construction and throws only when
		/// the subgroup is requested.
		/// </summary>
		public override int BestimmeUntergruppe() {
			PrüfeZoneAufZulässigkeit(this.sturmzone, WohngebäudeSpezifischeMeldungsTexte.Sturmzone);

			return this.sturmzone;
		}

		protected override System.Collections.ObjectModel.ReadOnlyCollection<int> GetZulässigeWerte() {
			// Only zones 1 and 2 are accepted.
			return new System.Collections.ObjectModel.ReadOnlyCollection<int>(new List<int>() { 1, 2 });
		}

		private int sturmzone;
	}
}
