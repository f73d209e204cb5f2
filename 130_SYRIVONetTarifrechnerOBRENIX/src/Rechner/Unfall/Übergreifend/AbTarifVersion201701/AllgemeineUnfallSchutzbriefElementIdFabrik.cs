using System;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701
{
	/// <summary>
	/// Ermittelt die ElementId des Unfall-Schutzbriefs: Basis des Pakets (z.B. 5032000) plus der in
	/// der Deckung angegebene Wert, der in der Liste des Pakets stehen muss (z.B. 3, 6 oder 9).
	/// </summary>
	internal abstract class AllgemeineUnfallSchutzbriefElementIdFabrik : IElementIdFabrik
	{
		#region Instanzvariablen

		private int wert;

		#endregion

		#region Konstruktoren

		public AllgemeineUnfallSchutzbriefElementIdFabrik(BiPROZugriffDeckungUnfall schutzBriefDeckung)
		{
			if ( schutzBriefDeckung == null )
			{
				throw new ArgumentNullException(nameof(schutzBriefDeckung));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(schutzBriefDeckung.GetVersicherungssumme(), UnfallspezifischeMeldungstexte.VersicherungssummeUnfallSchutzbrief);
			wert = (int) schutzBriefDeckung.GetVersicherungssumme().Value;
		}

		#endregion

		#region Implementierung der Schnittstelle IElementIdFabrik

		public int BestimmeElementId()
		{
			AllgemeinesPrüfungsModul.PrüfeObElementInListe(wert, GetZulässigeWerte(), UnfallspezifischeMeldungstexte.KeineElementIdFürUnfallSchutzbrief);
			return GetBasisFürElementId() + wert;
		}

		#endregion

		/// <summary>
		/// Basis-ElementId des Pakets.
		/// </summary>
		protected abstract int GetBasisFürElementId();

		/// <summary>
		/// Die Werte, die das Paket zulässt.
		/// </summary>
		protected abstract ReadOnlyCollection<int> GetZulässigeWerte();
	}
}
