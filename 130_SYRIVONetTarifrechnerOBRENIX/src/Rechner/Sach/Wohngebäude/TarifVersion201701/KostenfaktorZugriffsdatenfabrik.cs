/*
 * Table key for the cost factor of one peril: a fixed element id of 1000000, subgroup 0, and a
 * group taken from another factory.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701 {
	class KostenfaktorZugriffsdatenfabrik : IBeitragstabellenZugriffsdatenFabrik {

		/// <param name="gefahrenzugriffsfabrik">Darf nicht null sein.</param>
		public KostenfaktorZugriffsdatenfabrik(IBeitragstabellenZugriffsdatenFabrik gefahrenzugriffsfabrik) {
			if(gefahrenzugriffsfabrik == null) {
				throw new ArgumentNullException(nameof(gefahrenzugriffsfabrik));
			}
			// The group is copied once here, and the wrapped factory is not consulted again
			// afterwards.
			this.gruppe = gefahrenzugriffsfabrik.BestimmeGruppe();
		}

		public int BestimmeElementId() {
			return 1000000;
		}

		public int BestimmeGruppe() {
			return this.gruppe;
		}

		public int BestimmeUntergruppe() {
			return 0;
		}

		private int gruppe;
	}
}
