using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using System.Collections.ObjectModel;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Rente80Plus.TarifVersion201501
{
    /// <summary>
    /// Implementiert die produktspezifischen Belange der Ermittlung der Element-ID für die Rentendeckung.
    /// </summary>
    internal class UnfallRente80PlusElementIdFabrik : IElementIdFabrik
    {
        #region Felder

        /// <summary>
        /// Die zulässigen Versichrungssummen.
        /// </summary>
        private static readonly ReadOnlyCollection<int> zulässigeVersicherungssummen =
           new ReadOnlyCollection<int>(
               new[]
               {
                    250, 500, 750, 1000,
               });

        /// <summary>
        /// Die Versichrungssumme der Rentendeckung.
        /// </summary>
        private int versicherungssumme;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="UnfallRente80PlusElementIdFabrik"/>-Klasse.
        /// </summary>
        /// <param name="produktZugriff">Der Produktzugriff.</param>
        public UnfallRente80PlusElementIdFabrik(BiPROZugriffProduktUnfall produktZugriff)
        {
            // Existence is checked before .Value is read, so a missing sum insured raises a domain
            // error rather than an InvalidOperationException.
            if (produktZugriff == null)
                throw new System.ArgumentNullException("produktZugriff");

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produktZugriff.GetRenteVersicherungssumme(),
                UnfallspezifischeMeldungstexte.VersicherungssummeUnfallRente);

            // The cast to int drops any fraction, so 250.9 becomes 250 and then passes the list
            // check.
            this.versicherungssumme = (int)(produktZugriff.GetRenteVersicherungssumme().Value);
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Bestimmt die ElementID für die Rentendeckung des Produkts.
        /// </summary>
        /// <returns>Die ElementID.</returns>
        public int BestimmeElementId()
        {
            // Only 250, 500, 750 or 1000 are accepted; any other sum raises the no-element-ID
            // error.
            AllgemeinesPrüfungsModul.PrüfeObElementInListe(
                this.versicherungssumme,
                zulässigeVersicherungssummen,
                UnfallspezifischeMeldungstexte.KeineElementIdFürVersicherungssummeUnfallRente);
            
            // Element ID is 5017000 plus a tenth of the sum insured, for example 500 gives 5017050
            // and 1000 gives 5017100.
            return 5017000 + (this.versicherungssumme / 10);
        }
        #endregion
    }
}
