/*
 * Returns a constant element id for the overvoltage base contribution; no product data is read.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201707
{
	class GrundbeitragÜberspannungElementIdFabrik : IElementIdFabrik
	{
		public int BestimmeElementId()
		{
			return 1005000;
		}
	}
}
