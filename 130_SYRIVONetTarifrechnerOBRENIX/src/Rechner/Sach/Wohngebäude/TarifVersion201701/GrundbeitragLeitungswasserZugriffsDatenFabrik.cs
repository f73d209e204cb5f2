/*
 * Builds the base-premium table key for Leitungswasser: group 2, with the Leitungswasser zone,
 * read once in the constructor, as the subgroup.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class GrundbeitragLeitungswasserZugriffsDatenFabrik : GefahrengrundbeitragZugriffsdatenFabrik {

		/// <param name="produktZugriff">Darf nicht <code>null</code> sein.</param>
		public GrundbeitragLeitungswasserZugriffsDatenFabrik(BiPROZugriffProduktWohngebäude produktZugriff) {

			if(produktZugriff == null) {
				throw new ArgumentNullException(nameof(produktZugriff));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(produktZugriff.GetLeitungswasserzone(), WohngebäudeSpezifischeMeldungsTexte.Leitungswasserzone);

			this.leitungswasserzone = produktZugriff.GetLeitungswasserzone().Value;
		}

		public override int BestimmeGruppe() {
			return 2;
		}

		/// <summary>
		/// The range check runs here rather than in the constructor, so an out-of-range zone throws
		/// only when the subgroup is requested.
		/// </summary>
		public override int BestimmeUntergruppe() {
			PrüfeZoneAufZulässigkeit(this.leitungswasserzone, WohngebäudeSpezifischeMeldungsTexte.Leitungswasserzone);

			return this.leitungswasserzone;
		}

		/// <summary>
		/// Zones 1 to 4 are accepted.
		/// </summary>
		protected override System.Collections.ObjectModel.ReadOnlyCollection<int> GetZulässigeWerte() {
			return new System.Collections.ObjectModel.ReadOnlyCollection<int>(new List<int>() { 1, 2, 3, 4 });
		}

		private int leitungswasserzone;
	}
}
