/*
 * Fixes the values that the shared accident pension factory accepts in the Komfort tariff of 2017.
 * The allowed values are 40 and 50, and all other logic is inherited from the base class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class UnfallRentenElementIdFabrik : AllgemeineUnfallRentenElementIdFabrik
    {
        public UnfallRentenElementIdFabrik(BiPROZugriffDeckungUnfall zugriffDeckung)
            : base(zugriffDeckung)
        {
        }

        protected override IReadOnlyCollection<int> GetZulässigeWerte()
        {
            return new ReadOnlyCollection<int>(new List<int>()
                {
                    40, 50
                });
        }
    }
}
