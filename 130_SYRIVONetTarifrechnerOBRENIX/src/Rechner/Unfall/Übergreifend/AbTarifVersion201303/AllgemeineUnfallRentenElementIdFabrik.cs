/*
 * Base class for factories that turn an accident pension's starting disability degree into an
 * element ID. The constructor reads the degree. Subclasses supply the permitted degrees, and
 * BestimmeElementId checks against them before mapping 40 and 50 to their IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303
{
	internal abstract class AllgemeineUnfallRentenElementIdFabrik : IElementIdFabrik
	{
		#region Instanzvariablen

		private decimal leistungAbInvaliditätsgrad;

		#endregion

		#region Konstruktoren

		public AllgemeineUnfallRentenElementIdFabrik(BiPROZugriffDeckungUnfall zugriffDeckung)
		{
			if ( zugriffDeckung == null )
			{
				throw new ArgumentNullException("zugriffDeckung");
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffDeckung.GetUnfallRentenInvaliditätsgrad(),
			                                                 UnfallspezifischeMeldungstexte.UnfallRentenInvaliditätsgrad);

			leistungAbInvaliditätsgrad = zugriffDeckung.GetUnfallRentenInvaliditätsgrad().Value;
		}
		#endregion

		#region Implementierung der Schnittstelle IElementIdFabrik

		public int BestimmeElementId()
		{
			// Convert.ToInt32 rounds a decimal to the nearest integer, with ties going to the even
			// number. For example, 40.5 becomes 40 and 49.6 becomes 50, and this happens before
			// the list check.
			int leistungAbInvaliditätsgradAlsInteger = Convert.ToInt32(leistungAbInvaliditätsgrad);
			if ( !GetZulässigeWerte().Contains(leistungAbInvaliditätsgradAlsInteger) )
			{
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürUnfallRente, leistungAbInvaliditätsgrad, String.Join(", ", GetZulässigeWerte()));
			}

			// A degree that a subclass permits but that is neither 40 nor 50 still reaches the
			// default branch and gets the same error as an unpermitted degree.
			switch ( leistungAbInvaliditätsgradAlsInteger )
			{
				case 50:
					return (int) UnfallspezifischeElementIds.UnfallRente50;
				case 40:
					return (int) UnfallspezifischeElementIds.UnfallRente40;
				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürUnfallRente, leistungAbInvaliditätsgrad, String.Join(", ", GetZulässigeWerte()));
			}
		}

		/// <summary>
		/// The permitted degrees also feed the error text, joined with ", ".
		/// </summary>
		protected abstract IReadOnlyCollection<int> GetZulässigeWerte();	

		#endregion
	}
}
