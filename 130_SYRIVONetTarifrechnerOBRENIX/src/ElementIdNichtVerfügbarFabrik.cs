using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using AllgemeinesPrüfungsModul =
    SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein.AllgemeinesPrüfungsModul;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.
    AbTarifVersion201303
{
    /// <summary>
    /// Diese Klasse löst eine Fehlermeldung aus, wenn bei der Berechnung von Unfall- und Unfallzusatzversicherungen versucht wird eine Deckung zu berechnen, 
    /// die im gewählten Tarif nicht verfügbar ist.
    /// Diese Eigenschaft haben alle Tarifversionen des Produktes Unfall.
    /// </summary>
    /// <remarks>
    /// BestimmeElementId():
    ///     Löst eine Fehlermeldung aus.
    /// </remarks>
    /// <para>
    /// Tarif Version: 2013-03
    /// </para>
    internal class ElementIdNichtVerfügbarFabrik : IElementIdFabrik
    {
        #region Felder
        /// <summary>
        /// Everything the message needs is captured in the constructor, so BestimmeElementId
        /// depends on nothing else.
        /// </summary>
        private string element;
        private BT_EnumPaketBasis paket;
        private BT_ST_Sparte sparte;
        #endregion
        #region Konstruktoren
        /// <summary>
        /// Initialisiert ein neues Objekt der <see cref="ElementIdNichtVerfügbarFabrik"/>-Klasse.
        /// </summary>
        /// <param name="elementBezeichnung">Die angefragte Deckung.</param>
        /// <param name="produktDaten">Die Produktdaten des Kunden.</param>
        public ElementIdNichtVerfügbarFabrik(string elementBezeichnung, BiPROZugriffProduktUnfall produktDaten)
        {
            // An empty cover name is rejected the same way as null, so the message always names a
            // cover.
            if (produktDaten == null)
            {
                throw new ArgumentNullException(nameof(produktDaten));
            }
            if (string.IsNullOrEmpty(elementBezeichnung))
            {
                throw new ArgumentNullException(nameof(elementBezeichnung));
            }

            // Package and line of business are checked before use, so a missing value gives a
            // domain error here and not in the message later.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetPaket(), AllgemeineMeldungstexte.Paket);
            element = elementBezeichnung;
            paket = produktDaten.GetPaket();
            sparte = produktDaten.GetSparte().Value;
        }
        #endregion
        #region Methoden
        /// <summary>
        /// Löst eine Fehlermeldung aus, da die angefragte Deckung im gewählten Tarif nicht verfügbar ist.
        /// </summary>
        public int BestimmeElementId()
        {
            // This always throws and never returns an ID. The message shows the cover, the line of
            // business and the package value.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.DeckungNichtVerfügbar, element, sparte, paket.Wert);
        }
        #endregion
    }
}
