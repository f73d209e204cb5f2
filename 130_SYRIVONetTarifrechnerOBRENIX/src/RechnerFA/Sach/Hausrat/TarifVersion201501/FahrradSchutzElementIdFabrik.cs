/*
 * Provides a constant base element id for the zone-based factory it extends, handing the product
 * access through to the base class constructor unchanged.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
    class FahrradSchutzElementIdFabrik : ZonenbezogeneElementIdFabrik
    {
        public FahrradSchutzElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff) : base(produktZugriff)
        {
        }

        protected override int GetBasisElementId()
        {
            return 5004000;
        }
    }
}
