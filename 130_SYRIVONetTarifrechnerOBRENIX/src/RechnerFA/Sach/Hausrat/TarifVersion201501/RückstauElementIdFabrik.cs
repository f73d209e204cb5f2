/*
 * Supplies the backflow cover base id 5003000 to the zone-based factory, which adds the checked
 * tariff zone, so zone 4 yields element id 5003004.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
	/// <summary>
	/// Produktrisikofabrik für die Rückstauleistungen.
	/// </summary>
	internal class RückstauElementIdFabrik : ZonenbezogeneElementIdFabrik
	{
		#region Konstruktoren

		public RückstauElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff) : base(produktZugriff)
		{
		}

		#endregion

		#region geerbte Methoden

		protected override int GetBasisElementId()
		{
			return 5003000;
		}

		#endregion
	}
}
