/*
 * Maps the coverage type to the element ID of a rehabilitation variant. The constructor checks
 * that a coverage type is present and stores it. BestimmeElementId then matches it against three
 * known variants and throws for any other type.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class RehaPlusElementIdFabrik : IElementIdFabrik
    {
        private BT_EnumDeckungBasis deckungsArt;

        public RehaPlusElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            if (deckungsZugriff == null)
                throw new ArgumentNullException("deckungsZugriff");

            // The coverage type is fetched twice: once for the existence check and once for
            // storing it.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetDeckungsArt(), AllgemeineMeldungstexte.DeckungArtId);

            deckungsArt = deckungsZugriff.GetDeckungsArt();
        }

        public int BestimmeElementId()
        {
            // Plain RehaPlus gives 5031000, with management for adults 5030000, and with
            // management for children 5029000.
            if (deckungsArt == BT_EnumDeckungErweitert.UnfallRehaPlus_0314)
                return 5031000;
            else if (deckungsArt == BT_EnumDeckungErweitert.UnfallRehaPlusMitManagementErwachsene_0313)
                return 5030000;
            else if(deckungsArt == BT_EnumDeckungErweitert.UnfallRehaPlusMitManagementKinder_0312)
                return 5029000;
            else throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürRehaPlus, deckungsArt.Wert);
        }
    }
}
