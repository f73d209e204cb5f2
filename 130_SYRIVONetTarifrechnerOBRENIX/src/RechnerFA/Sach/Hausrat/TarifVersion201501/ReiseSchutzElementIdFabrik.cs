/*
 * Supplies the travel cover base id 5014000 to the zone-based factory, which adds the checked
 * tariff zone, so zone 2 yields element id 5014002.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
	/// <summary>
	/// Fabrik Element Id Fabrik für die Reiseschutzleistungen.
	/// </summary>
	internal class ReiseSchutzElementIdFabrik : ZonenbezogeneElementIdFabrik
	{
		#region Konstruktoren

		public ReiseSchutzElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff) : base(produktZugriff)
		{
		}

		#endregion

		#region geerbte Methoden

		protected override int GetBasisElementId()
		{
			return 5014000;
		}

		#endregion
	}
}
