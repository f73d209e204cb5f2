/*
 * Turns the sum insured of a cosmetic-surgery cover into a tariff element ID. The constructor
 * reads the sum once from the cover accessor and stores it. BestimmeElementId later checks the sum
 * against a fixed list and adds an offset to a base enum value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzMobil.TarifVersion201701
{
    internal class KosmetischeOperationenElementIdFabrik : IElementIdFabrik
    {
        #region Konstanten

        /// <summary>
        /// These are the only sums that can produce an ID. Any other value is rejected when
        /// BestimmeElementId runs, not when the factory is constructed.
        /// </summary>
        private static readonly ReadOnlyCollection<int> zulässigeWerte = new ReadOnlyCollection<int>(new List<int>() { 2500, 5000, 10000 });

        #endregion

        #region Instanzvariablen

        private int versicherungssumme;
        #endregion

        #region Konstruktoren

        public KosmetischeOperationenElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            if ( deckungsZugriff == null )
            {
                throw new ArgumentNullException("deckungsZugriff");
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetVersicherungssumme(),
                                                             UnfallspezifischeMeldungstexte.VersicherungssummeKosmetischeOperationen);
			
			// The value is read only after the presence check above, and it is cast to int before
			// being stored.
			versicherungssumme = (int)deckungsZugriff.GetVersicherungssumme().Value;
        }
        #endregion

        #region Implementierung der Schnittstelle IElementIdFabrik

        public int BestimmeElementId()
        {
            AllgemeinesPrüfungsModul.PrüfeObElementInListe(versicherungssumme, zulässigeWerte, UnfallspezifischeMeldungstexte.KeineElementIdFürKosmetischeOperationen);

			// The result is the KosmetischeOperationen_5000 value plus an offset: 2500 adds 1,
			// 5000 adds 2 and 10000 adds 3. Because the list check runs first, one of the three
			// branches always applies.
			int elementId = (int) UnfallspezifischeElementIds.KosmetischeOperationen_5000;
			if ( versicherungssumme == 2500 )
            {
                ++elementId;
            }
            else if ( versicherungssumme == 5000 )
            {
                elementId += 2;
            }
            else if ( versicherungssumme == 10000 )
            {
                elementId += 3;
            }

            return elementId;
        }
        #endregion
    }
}
