/*
 * Gives the zone-based element id factory it derives from a fixed base id; the constructor only
 * passes the product access on to that base class.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
    class AssistanceSchutzElementIdFabrik : ZonenbezogeneElementIdFabrik
    {
        public AssistanceSchutzElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff) : base(produktZugriff)
        {
        }

        protected override int GetBasisElementId()
        {
            return 5010000;
        }
    }
}
