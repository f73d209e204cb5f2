/*
 * Maps the contract duration and the premium waiver on unemployment to the subgroup for the
 * household glass premium table. The constructor requires a duration and reads both inputs.
 * BestimmeUntergruppe checks that the duration is 1, 2 or 3 before it chooses. Durations 1 and 2
 * share a subgroup and 3 has its own, while the waiver selects the odd number of each pair.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.HaushaltGlas.TarifVersion201501
{
	/// <summary>
	/// Untergruppenfabrik für das Hausrat HaushaltsGlas Produkt.
	/// </summary>
	internal class Untergruppenfabrik : IUntergruppeFabrik
	{
		#region Statische Felder

		private static ReadOnlyCollection<int> zulässigeDauer = new ReadOnlyCollection<int>(new List<int>{1,2,3});

		#endregion

		#region Instanzfelder

		private bool beitragsbefreiungBeiArbeitslosigkeit;

		private int dauer;

		#endregion

		#region Konstruktoren

		/// <exception cref="ArgumentNullException"><paramref name="produktZugriff"/> ist <see langword="null" />.</exception>
		public Untergruppenfabrik(BiPROZugriffProduktHausrat produktZugriff)
		{
			if (produktZugriff == null)
			{
				throw new ArgumentNullException("produktZugriff");
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetDauer(),
				AllgemeineMeldungstexte.Dauer);

			dauer = produktZugriff.GetDauer().Value;

			beitragsbefreiungBeiArbeitslosigkeit = produktZugriff.GetBeitragsbefreiungBeiArbeitslosigkeit();
		}

		#endregion

		#region geerbte Methoden

		public int BestimmeUntergruppe()
		{
			AllgemeinesPrüfungsModul.PrüfeObElementInListe(dauer, zulässigeDauer,
				AllgemeineMeldungstexte.FAKeineUntergruppeFürDauer);

			if (beitragsbefreiungBeiArbeitslosigkeit)
			{
				// Example: duration 2 with the waiver gives 1 and duration 3 with the waiver gives
				// 3; without the waiver the same durations give 0 and 2.
				if (dauer < 3)
				{
					return 1;
				}

				return 3;
			}

			if (dauer < 3)
			{
				return 0;
			}

			return 2;
		}

		#endregion
	}
}
