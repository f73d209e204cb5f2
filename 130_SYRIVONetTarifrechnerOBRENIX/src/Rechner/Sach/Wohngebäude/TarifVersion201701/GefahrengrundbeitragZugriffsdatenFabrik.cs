/*
 * Base for the per-peril base-premium table keys. The element id is always 1001000, and subclasses
 * supply the group, the subgroup and the allowed zone values.
 */
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	abstract class GefahrengrundbeitragZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik {

		public int BestimmeElementId() {
			return 1001000;
		}

		public abstract int BestimmeGruppe();

		public abstract int BestimmeUntergruppe();

		protected abstract System.Collections.ObjectModel.ReadOnlyCollection<int> GetZulässigeWerte();

		/// <summary>
		/// Fills in only the zone label. Passing "{0}" and "{1}" as arguments puts those
		/// placeholders back, so the formatted text still contains them.
		/// </summary>
		protected void PrüfeZoneAufZulässigkeit(int zone, string bezeichnung) {
			AllgemeinesPrüfungsModul.PrüfeObElementInListe(zone, GetZulässigeWerte(), string.Format(AllgemeinesPrüfungsModul.Kultur, WohngebäudeSpezifischeMeldungsTexte.KeineUntergruppeFürZone, bezeichnung, "{0}", "{1}"));
		}
	}
}
