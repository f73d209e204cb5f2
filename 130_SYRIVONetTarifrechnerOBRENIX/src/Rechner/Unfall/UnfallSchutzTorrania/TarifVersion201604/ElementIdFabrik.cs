/*
 * Picks the element ID for a Torrania accident cover from its cover type. The constructor checks
 * that a cover type is present and stores it. BestimmeElementId then compares the stored type with
 * the two known constants and throws for anything else.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzTorrania.TarifVersion201604
{
	/// <summary>
	/// Maps the Torrania cover type to its element ID. Only Basis (0319) and Comfort (0320) are
	/// supported.
	/// </summary>
	internal class ElementIdFabrik : IElementIdFabrik
    {
        #region Instanzvariablen

        private BT_EnumDeckungBasis deckungsArt;
        #endregion

        #region Konstruktoren

        public ElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            if ( deckungsZugriff == null )
            {
                throw new ArgumentNullException("deckungsZugriff");
            }
            // The type is checked before it is read, so a cover without a type fails when the
            // factory is built rather than later, when the ID is requested.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetDeckungsArt(), AllgemeineMeldungstexte.DeckungArtId);

            deckungsArt = deckungsZugriff.GetDeckungsArt();
        }
        #endregion

        #region Implementierung der Schnittstelle IElementIdFabrik

        public int BestimmeElementId()
        {
            if ( deckungsArt == BT_EnumDeckungErweitert.UnfallTorraniaBasis_0319 )
            {
                return (Int32) UnfallspezifischeElementIds.Torrania;
            }
            if ( deckungsArt == BT_EnumDeckungErweitert.UnfallTorraniaComfort_0320 )
            {
                return (Int32) UnfallspezifischeElementIds.TorraniaComfort;
            }

            // Every other cover type ends here. The error text receives the type's Wert converted
            // to a string.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürDeckungsArt, deckungsArt.Wert.ToString());		
        }

        #endregion
    }
}
