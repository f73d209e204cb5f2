using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Unfallschutz.TarifVersion201707
{
    /// <summary>
    /// Implementiert die produktspezifischen Belange der Ermittlung der Element-ID für die Rentendeckung.
    /// </summary>
    internal class RentenElementIdFabrik : AllgemeineUnfallRentenElementIdFabrik
    {
        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="RentenElementIdFabrik"/>-Klasse.
        /// </summary>
        /// <param name="zugriffDeckung">Der Zugriff auf die Daten der Deckung.</param>
        public RentenElementIdFabrik(BiPROZugriffDeckungUnfall zugriffDeckung):
            base(zugriffDeckung)
        {
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Liefert die produktspezifischen zulässigen Werte für die Rentendeckung.
        /// </summary>
        /// <returns>Die zulässigen Werte.</returns>
        protected override IReadOnlyCollection<int> GetZulässigeWerte()
        {
            // The pension cover of this product allows only the value 50.
            return
                new ReadOnlyCollection<int>(
                new List<int>
                {
                    50,
                });
        }
        #endregion
    }
}
