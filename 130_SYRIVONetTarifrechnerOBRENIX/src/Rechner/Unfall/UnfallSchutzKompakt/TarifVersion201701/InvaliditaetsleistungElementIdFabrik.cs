/*
 * Supplies the invalidity benefit factory for the Kompakt tariff of 2017 with its accepted
 * progression keys. Besides the linear Progression100_1, only the three M variants are allowed:
 * 225M, 350M and 500M. The shared base class does all other work with the coverage access.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKompakt.TarifVersion201701
{
    class InvaliditätsleistungElementIdFabrik : AllgemeineInvaliditätsleistungElementIdFabrik
    {
        public InvaliditätsleistungElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }

        protected override ReadOnlyCollection<BT_EnumLeistungSchluesselBasis> GetZulässigeWerte()
        {
            return new ReadOnlyCollection<BT_EnumLeistungSchluesselBasis>(new List<BT_EnumLeistungSchluesselBasis>()
            {
                BT_EnumLeistungSchluesselErweitert.Progression100_1,
                BT_EnumLeistungSchluesselErweitert.Progression225M_3,
                BT_EnumLeistungSchluesselErweitert.Progression350M_6,
                BT_EnumLeistungSchluesselErweitert.Progression500M_9
            });
        }
    }
}
