using System;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303
{
	/// <summary>
	/// Ermittelt die ElementId der Aktiv-Schadenhilfe (auch Such-, Bergungs- und Rettungskosten) aus
	/// der Versicherungssumme. Die Subklassen liefern die zulässigen Summen. Die ElementId ist die Basis
	/// 5018000 plus die Summe in Tausend Euro, z.B. 55000 ergibt 5018055.
	/// </summary>
	internal abstract class AllgemeineAktivSchadenhilfeElementIdFabrik : IElementIdFabrik
	{
		#region Konstanten

		private const int BASIS_ELEMENT_ID = 5018000;

		#endregion

		#region Instanzvariablen

		private int versicherungssumme;

		#endregion

		#region Konstruktoren

		public AllgemeineAktivSchadenhilfeElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
		{
			if ( deckungsZugriff == null )
			{
				throw new ArgumentNullException(nameof(deckungsZugriff));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetVersicherungssumme(), UnfallspezifischeMeldungstexte.VersicherungssummeAktivSchadenhilfe);
			// Nachkommastellen werden abgeschnitten, bevor die Summe gegen die Liste geprüft wird.
			versicherungssumme = (int) deckungsZugriff.GetVersicherungssumme().Value;
		}

		#endregion

		#region Implementierung der Schnittstelle IElementIdFabrik

		public int BestimmeElementId()
		{
			AllgemeinesPrüfungsModul.PrüfeObElementInListe(versicherungssumme, GetZulässigeWerte(), UnfallspezifischeMeldungstexte.KeineElementIdFürAktivSchadenhilfe);
			return BASIS_ELEMENT_ID + versicherungssumme / 1000;
		}

		#endregion

		/// <summary>
		/// Die Versicherungssummen, die das Paket zulässt.
		/// </summary>
		protected abstract ReadOnlyCollection<int> GetZulässigeWerte();
	}
}
