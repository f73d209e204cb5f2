/*
 * Picks the element id for the household glass premium table from the glazing cover flags and the
 * glass risk type, all read once in the constructor. The constructor throws when the two cover
 * flags are equal, so exactly one of them is set once it returns. It also checks that a glass risk
 * value exists before reading it. BestimmeElementId then gives the rental-flat risk type its own
 * id and otherwise chooses by the combined furniture-and-building flag.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.HaushaltGlas.TarifVersion201501
{
	/// <summary>
	/// Fabrik, um Element Ids zu bestimmen.
	/// </summary>
	internal class ElementIdFabrik : IElementIdFabrik
	{
		#region Instanzfelder

		private bool mobiliarUndGebäudeglas;

		private bool nurMobiliarglas;
		private BT_ST_Glasrisiko objekttyp;

		#endregion

		#region Konstruktoren

		/// <exception cref="ArgumentNullException"><paramref name="produktZugriff"/> ist <see langword="null" />.</exception>
		public ElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff)
		{
			if (produktZugriff == null)
			{
				throw new ArgumentNullException("produktZugriff");
			}

			mobiliarUndGebäudeglas = produktZugriff.IstMobiliarUndGebäudeVerglasungVersichert();
			nurMobiliarglas = produktZugriff.IstMobiliarverglasungVersichert();

			// Equal flags mean that both covers or neither are set, and neither case maps to a
			// group, so both throw.
			if (mobiliarUndGebäudeglas == nurMobiliarglas)
			{
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
					HaushaltGlasSpezifischeMeldungsTexte.FAKeineGruppeFürFalscheDeckungskombination);
			}

			// The existence check comes before the .Value read below, which would otherwise run on
			// a missing value.
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetGlasrisiko(),
				HausratSpezifischeMeldungsTexte.Gebäudeeinheit);

			objekttyp = produktZugriff.GetGlasrisiko().Value;
		}

		#endregion

		#region geerbte Methoden

		public int BestimmeElementId()
		{
			// The risk type is checked before the cover flags, so a rental flat gets 1001003 even
			// when combined cover is set.
			if (objekttyp == BT_ST_Glasrisiko.Mietwohnung_03)
			{
				return 1001003;
			}

			if (mobiliarUndGebäudeglas)
			{
				return 1001001;
			}

			return 1001002;
		}

		#endregion
	}
}
