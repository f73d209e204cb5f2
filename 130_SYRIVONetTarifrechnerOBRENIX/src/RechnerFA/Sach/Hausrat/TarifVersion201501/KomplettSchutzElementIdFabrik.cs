/*
 * Returns a fixed base element id to the zone-based factory it derives from; the constructor does
 * nothing beyond passing the product access to that base.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
    class KomplettSchutzElementIdFabrik : ZonenbezogeneElementIdFabrik
    {
        public KomplettSchutzElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff) : base(produktZugriff)
        {
        }

        protected override int GetBasisElementId()
        {
            return 1005000;
        }
    }
}
