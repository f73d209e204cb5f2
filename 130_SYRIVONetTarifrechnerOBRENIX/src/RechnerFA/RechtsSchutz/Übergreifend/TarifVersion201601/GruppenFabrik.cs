/*
 * Works out the premium-table group from the contract duration, which the constructor validates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;


namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601
{
	class GruppenFabrik : IGruppeFabrik
	{
		private int dauer;


		public GruppenFabrik(BiPROZugriffProduktRechtsSchutz produktdaten)
		{
			if (produktdaten == null)
			{
				throw new ArgumentNullException("produktdaten");
			}

			// The duration must exist and be 1, 2 or 3, or construction fails, so BestimmeGruppe
			// never sees any other value.
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetDauer(), AllgemeineMeldungstexte.Dauer);
			this.dauer = produktdaten.GetDauer().Value;
			AllgemeinesPrüfungsModul.PrüfeObElementInListe(this.dauer, zulässigeDauer, RechtsSchutzSpezifischeMeldungsTexte.FAkeineGruppeFürDauer);
		}


		#region IGruppeFabrik Members
		public int BestimmeGruppe()
		{
			int gruppe = 0;

			// Durations 1 and 2 share group 1, and duration 3 maps to group 3. The initial 0 would
			// only be returned for values the constructor already rejects.
			if (this.dauer == 1 || this.dauer == 2)
			{
				gruppe = 1;
			}
			if (this.dauer == 3)
			{
				gruppe = 3;
			}

			return gruppe;
		}
		#endregion


		#region Static Fields
		private static ReadOnlyCollection<int> zulässigeDauer = new ReadOnlyCollection<int>(new List<int>() { 1, 2, 3 });
		#endregion
	}
}
