/*
 * Base class for element id factories whose id is a base number plus the tariff zone. The
 * constructor requires a tariff zone and stores it. BestimmeElementId checks that the zone is 1 to
 * 4 and adds it to the base id that each subclass returns from GetBasisElementId.
 * GetBasisElementId is called after the zone check, so checks inside a subclass run only for a
 * valid zone.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
	/// <summary>
	/// Fabrik, um zonenbezogene Fabriken herzustellen.
	/// </summary>
	internal abstract class ZonenbezogeneElementIdFabrik : IElementIdFabrik
	{
		#region Statische Felder

		private static ReadOnlyCollection<int> zulässigeZonen = new ReadOnlyCollection<int>(new List<int>{1, 2, 3, 4});

		#endregion

		#region Instanzfelder

		private int zone;

		#endregion

		#region Konstruktoren

		/// <exception cref="ArgumentNullException"><paramref name="produktZugriff"/> ist <see langword="null" />.</exception>
		public ZonenbezogeneElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff)
		{
			if (produktZugriff == null)
			{
				throw new ArgumentNullException("produktZugriff");
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetTarifzone(),
				HausratSpezifischeMeldungsTexte.TarifzoneHausrat);

			zone = produktZugriff.GetTarifzone().Value;
		}

		#endregion

		#region Methoden

		protected abstract int GetBasisElementId();

		#endregion

		#region geerbte Methoden

		public int BestimmeElementId()
		{
			AllgemeinesPrüfungsModul.PrüfeObElementInListe(zone, zulässigeZonen,
				HausratSpezifischeMeldungsTexte.KeineElementIdFürTarifzone);

			// The zone is added to the last digits, so a base id ending in 000 and zone 3 give an
			// id ending in 003.
			return GetBasisElementId() + zone;
		}

		#endregion
	}
}
