/*
 * Derives the new-building discount row from the building's age at the start of insurance. The age
 * counts from the later of the build year and the core renovation year. Group and subgroup are
 * both 0.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class NeubaunachlassZugriffsDatenFabrik : IBeitragstabellenZugriffsdatenFabrik {

		/// <param name="produktZugriff">Darf nicht <code>null</code> sein.</param>
		public NeubaunachlassZugriffsDatenFabrik(BiPROZugriffProduktWohngebäude produktZugriff) {

			if(produktZugriff == null) {
				throw new ArgumentNullException(nameof(produktZugriff));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(produktZugriff.GetBaujahr(), WohngebäudeSpezifischeMeldungsTexte.Baujahr);
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<int?>(produktZugriff.GetJahrDesVersicherungsbeginns(), WohngebäudeSpezifischeMeldungsTexte.Versicherungsbeginn);

			this.versicherungsbeginnJahr = produktZugriff.GetJahrDesVersicherungsbeginns().Value;

			this.baujahr = produktZugriff.GetBaujahr().Value;
			// Without a core renovation year the field is 0, so any positive build year wins the
			// comparison below.
			if(produktZugriff.GetKernsanierungsjahr().HasValue) {
				this.kernsanierung = produktZugriff.GetKernsanierungsjahr().Value;
			}
			else {
				this.kernsanierung = 0;
			}
		}

		public int BestimmeElementId() {
			// Example: built 2005, renovated 2012, insurance starting 2017 gives a reference year
			// of 2012 and a difference of 5, so the result is 1003005.
			int gültigesGebaeudealter = kernsanierung > baujahr ? kernsanierung : baujahr;
			int yearDiff = versicherungsbeginnJahr - gültigesGebaeudealter;
			// A start year before the reference year has no row and throws.
			if(yearDiff < 0) {
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.KeineElementIdNeubaunachlass, gültigesGebaeudealter);
			}
			// Ages of 20 and above share the last row, so ids run from 1003000 to 1003020.
			if(yearDiff > 19) {
				yearDiff = 20;
			}
			return 1003000 + yearDiff;
		}

		public int BestimmeGruppe() {
			return 0;
		}

		public int BestimmeUntergruppe() {
			return 0;
		}

		private int versicherungsbeginnJahr;
		private int kernsanierung;
		private int baujahr;
	}
}
