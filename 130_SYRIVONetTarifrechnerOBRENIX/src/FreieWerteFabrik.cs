using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using AllgemeinesPrüfungsModul =
    SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein.AllgemeinesPrüfungsModul;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.
    AbTarifVersion201303
{
    /// <summary>
    /// Diese Klasse implementiert die Regelungen für Pakete in der BestimmeGruppe-Methode (Bestimmt die Berechnungs-Gruppennummer des Risikos) und der BestimmeUntergruppe-Methode (Bestimmt die Berechnungs-Untergruppennummer des Risikos), 
    /// die von Risiken im Allgemeinen Tarif vorkommen.
    /// </summary>
    /// <remarks>
    /// BestimmeGruppe():
    ///     Bestimmt bei der Bildung der Liste der Versicherungsinformationen für:
    ///         das Unfall-Paket Komfort und das Risiko Invaliditätsstaffel für den Invaliditäts-Grad,
    ///         das Unfall-Paket Komfort und die Karenzzeit,
    ///         das Unfall-Paket Kompakt und das Risiko Invaliditätsstaffel für den Invaliditäts-Grad,
    ///         das Unfall-Paket Kompakt und die Karenzzeit,
    ///         das Unfall-Paket Mobil und das Risiko Invaliditätsstaffel für den Invaliditäts-Grad,
    ///         das Unfall-Paket Mobil und die Karenzzeit,
    ///         den BKS-Vertrags-Bestand,
    ///         das Vertriebsweg-Grid, die Vertriebsweg-Gruppe und
    ///             das Zahlungsweg.
    /// BestimmeUntergruppe():
    ///     Bestimmt bei der Bildung der Liste der Versicherungsinformationen für:
    ///         das Unfall-Paket Komfort und das Risiko Invaliditätsstaffel für den Invaliditäts-Grad,
    ///         das Unfall-Paket Komfort und die Karenzzeit,
    ///         das Unfall-Paket Kompakt und das Risiko Invaliditätsstaffel für den Invaliditäts-Grad,
    ///         das Unfall-Paket Kompakt und die Karenzzeit,
    ///         das Unfall-Paket Mobil und das Risiko Invaliditätsstaffel für den Invaliditäts-Grad,
    ///         das Unfall-Paket Mobil und die Karenzzeit,
    ///         den BKS-Vertrags-Bestand,
    ///         das Vertriebsweg-Grid, die Vertriebsweg-Gruppe und
    ///             das Zahlungsweg.
    /// </remarks>
    /// <para>
    /// Paketübergreifende Tarif Version: 2013-03
    /// </para>
    internal class FreieWerteFabrik : IGruppeFabrik, IUntergruppeFabrik
    {
        #region Felder
        /// <summary>
        /// The value is never checked. Whatever the caller passes, including zero or a negative
        /// number, is returned unchanged.
        /// </summary>
        private int wert;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Initialisiert ein neues Objekt der <see cref="FreieWerteFabrik"/>-Klasse.
        /// </summary>
        /// <param name="freierWert">Übergibt die Gruppen- oder Untergruppen-ID</param>
        public FreieWerteFabrik(int freierWert)
        {
            // One value serves as both group and subgroup, so this instance cannot give different
            // numbers for the two.
            wert = freierWert;
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Bestimmt die Gruppennummer für die verschiedenen Pakete des Allgemeinen Tarifs.
        /// </summary>
        /// <returns>Die bestimmte Gruppennummer.</returns>
        public int BestimmeGruppe()
        {
            // This returns the value passed to the constructor, so for example new
            // FreieWerteFabrik(3) gives 3 here and in BestimmeUntergruppe.
            return wert;
        }

        /// <summary>
        /// Bestimmt die Untergruppennummer für die verschiedenen Pakete des Allgemeinen Tarifs.
        /// </summary>
        /// <returns>Die bestimmte Untergruppennummer.</returns>
        public int BestimmeUntergruppe()
        {
            return wert;
        }
        #endregion
    }
}
