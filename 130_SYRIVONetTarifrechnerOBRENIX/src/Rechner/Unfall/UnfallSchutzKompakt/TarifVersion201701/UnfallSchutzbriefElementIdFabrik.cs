/*
 * Configures the shared accident protection letter factory for the Kompakt tariff of 2017. It
 * supplies the base 5033000 and allows only the value 3, where Komfort allows 3, 6 and 9.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKompakt.TarifVersion201701
{
    class UnfallSchutzbriefElementIdFabrik : AllgemeineUnfallSchutzbriefElementIdFabrik
    {
        public UnfallSchutzbriefElementIdFabrik(BiPROZugriffDeckungUnfall schutzBriefDeckung)
            : base(schutzBriefDeckung)
        {
        }

        protected override int GetBasisFürElementId()
        {
            return 5033000;
        }

        protected override ReadOnlyCollection<int> GetZulässigeWerte()
        {
            return new ReadOnlyCollection<int>(new List<int>
            {
                3
            });
        }
    }
}
