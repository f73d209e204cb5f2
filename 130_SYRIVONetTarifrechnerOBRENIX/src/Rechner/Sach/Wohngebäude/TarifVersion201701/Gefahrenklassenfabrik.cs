/*
 * Turns a BiPRO peril into its premium-table group number for this tariff version.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class Gefahrenklassenfabrik : IGruppeFabrik {

		/// <param name="gefahrenklasse">Darf nicht null sein.</param>
		public Gefahrenklassenfabrik(BT_EnumGefahrBasis gefahrenklasse) {
			if(gefahrenklasse == null) {
				throw new ArgumentNullException(nameof(gefahrenklasse));
			}
			this.gefahr = gefahrenklasse;
		}

		/// <summary>
		/// Feuer gives 1, Leitungswasser 2, Sturm 4 and all natural hazards 5. No peril maps to 3,
		/// and any other peril throws with its Wert in the message.
		/// </summary>
		public int BestimmeGruppe() {

			if(gefahr.Equals(BT_EnumGefahrBasis.Feuer_F)) {
				return 1;
			}
			if(gefahr.Equals(BT_EnumGefahrBasis.Leitungswasser_L)) {
				return 2;
			}
			if(gefahr.Equals(BT_EnumGefahrBasis.Sturm_S)) {
				return 4;
			}
			if(gefahr.Equals(BT_EnumGefahrBasis.ElementarschaedenAlle_M)) {
				return 5;
			}

			throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.KeineGruppeFürGefahr, gefahr.Wert.ToString());
		}

		private BT_EnumGefahrBasis gefahr;
	}
}
