/*
 * Ties each building feature that carries a surcharge to three things: the product-model flag
 * saying whether it applies, the product-model setter that stores the surcharge amount with its
 * per-mille rate, and the premium-table element id. The static methods take the feature as an
 * argument, while the instance methods use the one given to the constructor. All three switches
 * cover the same seven EGebäudetyp values and throw UnbekannterGebäudetyp for any other, so a new
 * feature must be added to each switch.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class GebäudetypenDatenMapper : IEnumZugriffsdatenMapper {

		public GebäudetypenDatenMapper(EGebäudetyp gebäudetyp){
			this.eigenschaft = gebäudetyp;
		}

		/// <summary>
		/// Each feature is read from its own product-model query. Gebäudeleerstand asks whether the
		/// vacancy surcharge is due, not whether the building is empty.
		/// </summary>
		public static bool IstGebäudetypVorhanden(EGebäudetyp gebäudetyp, BiPROZugriffProduktWohngebäude produktzugriff) {

			switch(gebäudetyp) {
				case EGebäudetyp.FerienWochenendhaus:
					return produktzugriff.IstFerienWochenendhaus();
				case EGebäudetyp.Fußbodenheizung:
					return produktzugriff.HatFußbodenheizung();
				case EGebäudetyp.Holzbauweise:
					return produktzugriff.IstHolzbauweise();
				case EGebäudetyp.Gebäudeleerstand:
					return produktzugriff.IstZuschlagLeerstehendesGebäudeFällig();
				case EGebäudetyp.SchwimmbeckenImGebäude:
					return produktzugriff.IstEinSchwimmbadImGebäude();
				case EGebäudetyp.Terror:
					return produktzugriff.IstTerrorAbgeschlossen();
				case EGebäudetyp.WeicheDachung:
					return produktzugriff.HatWeicheDachung();
				default: {
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.UnbekannterGebäudetyp, gebäudetyp);
				}
			}
            
        }

		/// <summary>
		/// Both betrag and promillesatz are passed unchanged to the setter that matches the
		/// feature.
		/// </summary>
		public static void SetZuschlagImBiPROModell(decimal betrag, decimal promillesatz, EGebäudetyp gebäudetyp, BiPROZugriffProduktWohngebäude produktzugriff) {

			switch(gebäudetyp) {
				case EGebäudetyp.FerienWochenendhaus: {
					produktzugriff.SetZuschlagFerienWochenendhaus(betrag, promillesatz);
					break;
				}
				case EGebäudetyp.Fußbodenheizung: {
					produktzugriff.SetZuschlagFußbodenheizung(betrag, promillesatz);
					break;
				}
				case EGebäudetyp.Holzbauweise: {
					produktzugriff.SetZuschlagHolzgebäude(betrag, promillesatz);
					break;
				}
				case EGebäudetyp.Gebäudeleerstand: {
					produktzugriff.SetZuschlagLeerstehendesGebäude(betrag, promillesatz);
					break;
				}
				case EGebäudetyp.SchwimmbeckenImGebäude: {
					produktzugriff.SetZuschlagSchwimmbeckenImGebäude(betrag, promillesatz);
					break;
				}
				case EGebäudetyp.Terror: {
					produktzugriff.SetZuschlagTerror(betrag,promillesatz);
					break;
				}
				case EGebäudetyp.WeicheDachung: {
					produktzugriff.SetZuschlagWeicheDachung(betrag, promillesatz);
					break;
				}
				default: {
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.UnbekannterGebäudetyp, gebäudetyp);
				}
			}
        }
    	
        /// <summary>
        /// Each feature has a fixed element id. Most fall in the 3000000 range, while Terror uses
        /// 5002000.
        /// </summary>
        public int BestimmeElementId() {

			switch(eigenschaft) {
				case EGebäudetyp.FerienWochenendhaus: {
					return 3001000;
				}
				case EGebäudetyp.Fußbodenheizung: {
					return 3008000;
				}
				case EGebäudetyp.Holzbauweise: {
					return 3007000;
				}
				case EGebäudetyp.Gebäudeleerstand: {
					return 3002000;
				}
				case EGebäudetyp.SchwimmbeckenImGebäude: {
					return 3005000;
                }
				case EGebäudetyp.Terror: {
					return 5002000;
                }
				case EGebäudetyp.WeicheDachung: {
					return 3003000;
                }
				default: {
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.UnbekannterGebäudetyp, eigenschaft);
				}
			}
			
        }

		/// <summary>
		/// Uses the enum member name as the label, so renaming a member changes this text.
		/// </summary>
		public string GetBezeichnung() {
			return eigenschaft.ToString();
		}

		private EGebäudetyp eigenschaft;
	}
}
