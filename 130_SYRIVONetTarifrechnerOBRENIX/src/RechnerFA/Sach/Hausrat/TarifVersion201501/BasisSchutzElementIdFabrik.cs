/*
 * Supplies a constant base element id to the zone-based factory it derives from, which receives
 * the product access through the constructor unchanged.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
    class BasisSchutzElementIdFabrik : ZonenbezogeneElementIdFabrik
    {
        public BasisSchutzElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff) : base(produktZugriff)
        {
        }

        protected override int GetBasisElementId()
        {
            return 1001000;
        }
    }
}
