/*
 * Chooses the element ID for hospital daily allowance from whether recovery money is included in
 * the coverage.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class KrankenhaustagegeldElementIdFabrik : IElementIdFabrik
    {
        private bool genesungsGeldEingeschlossen;

        public KrankenhaustagegeldElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            if (deckungsZugriff == null)
                throw new ArgumentNullException("deckungsZugriff");

            // The flag is read once here, so later changes to the coverage access do not affect
            // the ID.
            this.genesungsGeldEingeschlossen = deckungsZugriff.GenesungsGeldIstAbgeschlossen();
        }

        public int BestimmeElementId()
        {
            // Included recovery money gives 5004002, otherwise 5004001.
            return this.genesungsGeldEingeschlossen ? 5004002 : 5004001;
        }
    }
}
