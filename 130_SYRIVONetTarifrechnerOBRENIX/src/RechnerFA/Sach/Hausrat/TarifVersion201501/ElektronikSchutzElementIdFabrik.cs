/*
 * Overrides the base element id of the zone-based factory with a fixed value; the product access
 * goes straight to the base constructor.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
    class ElektronikSchutzElementIdFabrik : ZonenbezogeneElementIdFabrik
    {
        public ElektronikSchutzElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff) : base(produktZugriff)
        {
        }

        protected override int GetBasisElementId()
        {
            return 5013000;
        }
    }
}
