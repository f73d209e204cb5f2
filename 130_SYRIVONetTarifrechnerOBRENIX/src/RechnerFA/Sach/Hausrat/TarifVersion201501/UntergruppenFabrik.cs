/*
 * Builds the home contents subgroup as a sum of flags: 2 for a three-year duration, 1 for the
 * premium waiver on unemployment and 4 for the active-and-experienced flag. The constructor
 * requires a duration, reads the flags and checks at once that the duration is 1, 2 or 3. That
 * check therefore runs at creation rather than in BestimmeUntergruppe. Results range from 0 to 7.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
	/// <summary>
	/// Fabrik für Untergruppen.
	/// </summary>
	internal class UntergruppenFabrik : IUntergruppeFabrik
	{
		#region Statische Felder

		private static ReadOnlyCollection<int> zulässigeDauer = new ReadOnlyCollection<int>(new List<int>{1,2,3});

		#endregion

		#region Instanzfelder

		private bool aktivUndErfahren;

		private bool beitragsbefreiungBeiArbeitslosigkeit;

		private int dauer;

		#endregion

		#region Konstruktoren

		/// <exception cref="ArgumentNullException"><paramref name="produktZugriff"/> ist <see langword="null" />.</exception>
		public UntergruppenFabrik(BiPROZugriffProduktHausrat produktZugriff)
		{
			if (produktZugriff == null)
			{
				throw new ArgumentNullException("produktZugriff");
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetDauer(),
				AllgemeineMeldungstexte.Dauer);

			dauer = produktZugriff.GetDauer().Value;

			beitragsbefreiungBeiArbeitslosigkeit = produktZugriff.GetBeitragsbefreiungBeiArbeitslosigkeit();
			aktivUndErfahren = produktZugriff.GetAktivUndErfahren();

			AllgemeinesPrüfungsModul.PrüfeObElementInListe(dauer, zulässigeDauer,
				AllgemeineMeldungstexte.FAKeineUntergruppeFürDauer);
		}

		#endregion

		#region geerbte Methoden

		public int BestimmeUntergruppe()
		{
			// Example: duration 3 with the waiver but without active-and-experienced gives 2 + 1 =
			// 3, and duration 1 with both flags gives 1 + 4 = 5.
			int untergruppe = 0;

			if (dauer == 3)
			{
				untergruppe += 2;
			}

			if (beitragsbefreiungBeiArbeitslosigkeit)
			{
				++untergruppe;
			}

			if (aktivUndErfahren)
			{
				untergruppe += 4;
			}

			return untergruppe;
		}

		#endregion
	}
}
