using System;
using System.Collections.ObjectModel;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303
{
	/// <summary>
	/// Ermittelt die ElementId der Invaliditätsleistung aus dem Progressionsschlüssel der Deckung.
	/// Die Subklassen liefern die Progressionen, die ihr Paket zulässt. Die ElementId ist die Basis
	/// der Invaliditätsleistung (5001000) plus der Schlüsselnummer der Progression, z.B.
	/// Progression225_2 ergibt 5001002.
	/// </summary>
	internal abstract class AllgemeineInvaliditätsleistungElementIdFabrik : IElementIdFabrik
	{
		#region Konstanten

		private const int BASIS_ELEMENT_ID = 5001000;

		#endregion

		#region Instanzvariablen

		private BT_EnumLeistungSchluesselBasis progression;

		#endregion

		#region Konstruktoren

		public AllgemeineInvaliditätsleistungElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
		{
			if ( deckungsZugriff == null )
			{
				throw new ArgumentNullException(nameof(deckungsZugriff));
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetProgression(), UnfallspezifischeMeldungstexte.Progression);
			progression = deckungsZugriff.GetProgression();
		}

		#endregion

		#region Implementierung der Schnittstelle IElementIdFabrik

		public int BestimmeElementId()
		{
			ReadOnlyCollection<BT_EnumLeistungSchluesselBasis> zulässigeWerte = GetZulässigeWerte();
			// Verglichen wird über den Enum-Wert, da Basis- und erweiterte Schlüssel verschiedene
			// Klassen mit gleichem Wert sein können.
			if ( !zulässigeWerte.Any(wert => Equals(wert.Wert, progression.Wert)) )
			{
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürProgression, progression.Wert,
				                                                     String.Join(", ", zulässigeWerte.Select(wert => wert.Wert)));
			}

			return BASIS_ELEMENT_ID + BestimmeSchlüsselnummer(progression);
		}

		#endregion

		#region Geschützte und private Methoden

		/// <summary>
		/// Die Progressionen, die das Paket zulässt.
		/// </summary>
		protected abstract ReadOnlyCollection<BT_EnumLeistungSchluesselBasis> GetZulässigeWerte();

		/// <summary>
		/// Liefert die Schlüsselnummer hinter dem letzten Unterstrich des Enum-Namens, z.B. 10 für
		/// Progression525_10.
		/// </summary>
		private static int BestimmeSchlüsselnummer(BT_EnumLeistungSchluesselBasis schlüssel)
		{
			string name = schlüssel.Wert.ToString();
			int trenner = name.LastIndexOf('_');
			int nummer;
			if ( trenner < 0 || !Int32.TryParse(name.Substring(trenner + 1), out nummer) )
			{
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürProgression, name, name);
			}
			return nummer;
		}

		#endregion
	}
}
