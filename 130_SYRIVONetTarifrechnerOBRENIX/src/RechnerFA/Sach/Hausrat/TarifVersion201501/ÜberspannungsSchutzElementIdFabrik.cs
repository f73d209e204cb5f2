/*
 * Element id factory for surge damage cover, where the id depends on both the covered percentage
 * of the sum insured and the tariff zone. The constructor requires the percentage and stores it as
 * an int. GetBasisElementId allows only 5 or 10 and returns 5005000 plus ten times the percentage,
 * and the base class then adds the zone.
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
	/// Produktrisikofabrik für die Überspannungsschutzleistungen.
	/// </summary>
	internal class ÜberspannungsSchutzElementIdFabrik : ZonenbezogeneElementIdFabrik
	{
		#region Statische Felder

		private static ReadOnlyCollection<int> zulässigeProzentsätze = new ReadOnlyCollection<int>(new List<int> {5,10});

		#endregion

		#region Instanzfelder

		private int prozentsatz;

		#endregion

		#region Konstruktoren

		/// <exception cref="ArgumentNullException"><paramref name="produktZugriff"/> ist <see langword="null" />.</exception>
		public ÜberspannungsSchutzElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff) : base(produktZugriff)
		{
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
				produktZugriff.GetÜberspannungsschädenInProzentDerVersicherungssumme(),
				HausratSpezifischeMeldungsTexte.ProzentsatzÜberspannung);

			prozentsatz = (int)produktZugriff.GetÜberspannungsschädenInProzentDerVersicherungssumme().Value;
		}

		#endregion

		#region geerbte Methoden

		protected override int GetBasisElementId()
		{
			AllgemeinesPrüfungsModul.PrüfeObElementInListe(prozentsatz, zulässigeProzentsätze,
				HausratSpezifischeMeldungsTexte.KeineElementIdFürProzentsatzÜberspannung);

			// Example: 10 percent in zone 2 gives 5005000 + 100 + 2 = 5005102, and 5 percent in
			// zone 1 gives 5005051.
			return 5005000 + prozentsatz * 10;
		}

		#endregion
	}
}
