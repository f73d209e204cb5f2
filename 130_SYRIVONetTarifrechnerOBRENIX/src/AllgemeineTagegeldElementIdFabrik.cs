using System.Linq;
using System.Collections.Generic;
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using AllgemeinesPrüfungsModul =
    SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein.AllgemeinesPrüfungsModul;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.
    AbTarifVersion201303
{

    /// <summary>
    /// Diese Klasse implementiert die allgemeinen Regelungen für die BestimmeElementId-Methode der ElementIdFabrik der Deckung Tagegeld im Produkt Unfall, 
    /// die sich zwischen verschiedenen Paketten nicht unterscheiden. Es wird von den Subklassen erwartet das sie die zulässigen Karenzzeiten liefern.
    /// 
    /// Paketübergreifende Tarif Version: 2013-03
    /// </summary>
    internal abstract class AllgemeineTagegeldElementIdFabrik : IElementIdFabrik
    {
        
        /// <summary>
        /// Read once in the constructor, so a change to the cover after construction does not reach
        /// BestimmeElementId.
        /// </summary>
        private int karenzzeit;
     

        /// <summary>
        /// Initialisiert ein neues Objekt der <see cref="AllgemeineTagegeldElementIdFabrik"/>-Klasse.
        /// </summary>
        /// <param name="deckungsZugriff">Die Unfall-Deckung für die eine Fabrik gebildet werden soll.</param>
        /// <exception cref="System.ArgumentNullException">Das Argument deckungsZugriff ist null.</exception>
        /// <exception cref="BTFehlermitErgebnis">Die Karenzzeit für das Unfall-Tagegeld ist nicht vorhanden.</exception>
        public AllgemeineTagegeldElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            if (deckungsZugriff == null)
            {
                throw new ArgumentNullException(nameof(deckungsZugriff));
            }

            // The check must run before the Value access, which would otherwise throw
            // InvalidOperationException on a missing waiting period instead of the domain error.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetKarenzzeitUnfallTagegeld(), UnfallspezifischeMeldungstexte.KarenzzeitUnfallTagegeld);
            karenzzeit = deckungsZugriff.GetKarenzzeitUnfallTagegeld().Value; 
        }

        /// <summary>
        /// Subclasses supply the waiting periods their package allows; any value outside this set
        /// fails before the switch, even if the switch maps it.
        /// </summary>
        protected abstract IReadOnlyCollection<int> GetZulässigeKarenzzeiten();


        /// <summary>
        /// Ermittelt die ElementId der Unfall Tagegeld Deckung. 
        /// </summary>
        /// <exception cref="BTFehlermitErgebnis">Für die Karenzzeit ist keine elementId vorhanden.</exception>
        public int BestimmeElementId()
        {            
            // The package check comes first so a waiting period that has an ID but is not offered
            // in this package is rejected. The message lists the allowed values, for example "1,
            // 8, 43".
            if (!GetZulässigeKarenzzeiten().Contains(karenzzeit)) {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürKarenzzeitTagegeld, karenzzeit, string.Join(", ", GetZulässigeKarenzzeiten())); 
            }

            // Only 1, 8 and 43 have IDs. An allowed period without a case here still reaches the
            // default and gets the same error.
            switch(karenzzeit)
            {
                case 1:
                    return 5003003;
                case 8:
                    return 5003001;
                case 43:
                    return 5003002;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineElementIdFürKarenzzeitTagegeld, karenzzeit, string.Join(", ", GetZulässigeKarenzzeiten()));
            }
        }
    }
}
