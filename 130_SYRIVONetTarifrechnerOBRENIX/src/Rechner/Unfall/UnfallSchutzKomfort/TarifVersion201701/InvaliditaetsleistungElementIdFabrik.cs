/*
 * Supplies the invalidity benefit factory for the Komfort tariff of 2017 with the progression keys
 * it accepts for this product. The shared base class receives the coverage access and does the
 * actual element ID work. This subclass only fixes the list of allowed keys, which has eight
 * progression variants. The Kompakt tariff's counterpart allows four.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class InvaliditätsleistungElementIdFabrik : AllgemeineInvaliditätsleistungElementIdFabrik
    {
        public InvaliditätsleistungElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }

        /// <summary>
        /// A new read-only list is built on each call, so no caller can change the allowed keys
        /// that another caller sees.
        /// </summary>
        protected override ReadOnlyCollection<BT_EnumLeistungSchluesselBasis> GetZulässigeWerte()
        {
            return new ReadOnlyCollection<BT_EnumLeistungSchluesselBasis>(new List<BT_EnumLeistungSchluesselBasis>()
            {
                BT_EnumLeistungSchluesselErweitert.Progression100_1,
                BT_EnumLeistungSchluesselErweitert.Progression225_2,
                BT_EnumLeistungSchluesselErweitert.Progression250_4,
                BT_EnumLeistungSchluesselErweitert.Progression350_5,
                BT_EnumLeistungSchluesselErweitert.Progression375_7,
                BT_EnumLeistungSchluesselErweitert.Progression500_8,
                BT_EnumLeistungSchluesselErweitert.Progression525_10,
                BT_EnumLeistungSchluesselErweitert.Progression1000_11
            });
        }
    }
}
