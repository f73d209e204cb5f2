/*
 * Fixes the waiting periods that the shared daily allowance factory accepts in the Komfort tariff
 * of 2017. The allowed values are 1, 8 and 43, and everything else stays in the base class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class TagegeldElementIdFabrik : AllgemeineTagegeldElementIdFabrik
    {
        public TagegeldElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }


        protected override IReadOnlyCollection<int> GetZulässigeKarenzzeiten()
        {
            return new ReadOnlyCollection<int>(new List<int>()
                {
                    1,8,43
                });
        }
    }
}
