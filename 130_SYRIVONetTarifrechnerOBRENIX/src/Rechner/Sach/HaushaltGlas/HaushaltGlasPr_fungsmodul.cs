/*
 * Declares an internal class that has no members.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas
{
	using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
	using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
	using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

	internal class HaushaltGlasPrüfungsModul
	{
	}
}
