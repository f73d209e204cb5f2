/*
 * Maps a chosen add-on cover to the BiPRO product model and to its premium-table element id.
 * Gartenschutz is the only case handled in the three switches, and every other EEinschluss value
 * throws UnbekannterEinschluss. A new add-on therefore needs a case in each switch.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	internal class EinschlussDatenMapper : IEnumZugriffsdatenMapper {

		public EinschlussDatenMapper(EEinschluss gewählterEinschluss) {
			this.einschluss = gewählterEinschluss;
		}

		/// <summary>
		/// Writes the computed amount into the product model as the base premium of the garden
		/// add-on.
		/// </summary>
		public static void SetZuschlagImBiPROModell(decimal betrag, EEinschluss gewählterEinschluss, BiPROZugriffProduktWohngebäude produktzugriff) {

			switch(gewählterEinschluss) {
				case EEinschluss.Gartenschutz:
					produktzugriff.SetGrundbeitragZusatzSchutzGarten(betrag);
					break;
				default: {
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.UnbekannterEinschluss, gewählterEinschluss.ToString());
				}
			}

		}

		public int BestimmeElementId() {

			switch(einschluss) {
				case EEinschluss.Gartenschutz:
					return 5005000;
				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.UnbekannterEinschluss, einschluss.ToString());
			}

		}

		public string GetBezeichnung() {
			return this.einschluss.ToString();
		}

		/// <summary>
		/// Answers from the product model whether the add-on was taken out, with the same single
		/// supported case.
		/// </summary>
		internal static bool IstEinschlussGewählt(EEinschluss gewählterEinschluss, BiPROZugriffProduktWohngebäude produktzugriff) {

			switch(gewählterEinschluss) {
				case EEinschluss.Gartenschutz:
					return produktzugriff.IstZusatzSchutzGartenAbgeschlossen();
				default: {
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.UnbekannterEinschluss, gewählterEinschluss.ToString());
				}
			}
		
		}

		private EEinschluss einschluss;
	}
}
