using System;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701
{
	/// <summary>
	/// Ermittelt die ElementId der kosmetischen Operationen aus der Versicherungssumme, gezählt ab der
	/// Basis KosmetischeOperationen_5000: 2500 ergibt Basis + 1, 5000 Basis + 2, 10000 Basis + 3.
	/// Die Subklassen liefern die zulässigen Summen ihres Pakets.
	/// </summary>
	internal abstract class AllgemeineKosmetischeOperationenElementIdFabrik : IElementIdFabrik
	{
		#region Instanzvariablen

		private int versicherungssumme;

		#endregion

		#region Konstruktoren

		public AllgemeineKosmetischeOperationenElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
		{
			if ( deckungsZugriff == null )
			{
				throw new ArgumentNullException(nameof(deckungsZugriff));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetVersicherungssumme(), UnfallspezifischeMeldungstexte.VersicherungssummeKosmetischeOperationen);
			versicherungssumme = (int) deckungsZugriff.GetVersicherungssumme().Value;
		}

		#endregion

		#region Implementierung der Schnittstelle IElementIdFabrik

		public int BestimmeElementId()
		{
			AllgemeinesPrüfungsModul.PrüfeObElementInListe(versicherungssumme, GetZulässigeWerte(), UnfallspezifischeMeldungstexte.KeineElementIdFürKosmetischeOperationen);

			int elementId = (int) UnfallspezifischeElementIds.KosmetischeOperationen_5000;
			switch ( versicherungssumme )
			{
				case 2500:
					return elementId + 1;
				case 5000:
					return elementId + 2;
				case 10000:
					return elementId + 3;
				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürKosmetischeOperationen, versicherungssumme, String.Join(", ", GetZulässigeWerte()));
			}
		}

		#endregion

		/// <summary>
		/// Die Versicherungssummen, die das Paket zulässt.
		/// </summary>
		protected abstract ReadOnlyCollection<int> GetZulässigeWerte();
	}
}
