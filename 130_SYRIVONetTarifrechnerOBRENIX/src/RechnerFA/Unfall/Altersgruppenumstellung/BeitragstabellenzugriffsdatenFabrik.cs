using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Altersgruppenumstellung
{
    /// <summary>
    /// Implementiert die Ermittlung der Beitragsstabellenzugriffsdaten von Unfallprodukten speziell für die
    /// Altersgruppenumstellung.
    /// </summary>
    internal class BeitragstabellenzugriffsdatenFabrik :
        IBeitragstabellenZugriffsdatenFabrik,
        IElementIdFabrik,
        IUntergruppeFabrik,
        IGruppeFabrik
    {
        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BeitragstabellenzugriffsdatenFabrik" />-Klasse.
        /// </summary>
        /// <param name="elementId">Die feste ElementID.</param>
        /// <param name="gruppe">feste Gruppe.</param>
        /// <param name="untergruppe">feste Untergruppe.</param>
        /// <param name="elementIdFabrik">Die ElementID-Fabrik für die variable ElementID.</param>
        /// <param name="gruppenFabrik">Die Gruppen-Fabrik für die variable Gruppe.</param>
        /// <param name="untergruppenFabrik">Die Untergruppen-Fabrik für die variable Untergruppe.</param>
        public BeitragstabellenzugriffsdatenFabrik(
            int? elementId = null,
            int? gruppe = null,
            int? untergruppe = null,
            IElementIdFabrik elementIdFabrik = null,
            IGruppeFabrik gruppenFabrik = null,
            IUntergruppeFabrik untergruppenFabrik = null)
        {
            // All parameters are optional; a part that has neither a fixed value nor a factory
            // fails only when it is requested.
            this.FesteElementId = elementId;
            this.FesteGruppe = gruppe;
            this.FesteUntergruppe = untergruppe;
            this.ElementIdFabrik = elementIdFabrik;
            this.GruppenFabrik = gruppenFabrik;
            this.UntergruppenFabrik = untergruppenFabrik;
        }
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Die ElementID-Fabrik für die variable ElementID.
        /// </summary>
        internal IElementIdFabrik ElementIdFabrik
        {
            get;
            set;
        }

        /// <summary>
        /// Die feste ElementID.
        /// </summary>
        internal int? FesteElementId
        {
            get;
            set;
        }

        /// <summary>
        /// Die feste Gruppe.
        /// </summary>
        internal int? FesteGruppe
        {
            get;
            set;
        }

        /// <summary>
        /// Die feste Untergruppe.
        /// </summary>
        internal int? FesteUntergruppe
        {
            get;
            set;
        }

        /// <summary>
        /// Die Gruppen-Fabrik für die variable Gruppe.
        /// </summary>
        internal IGruppeFabrik GruppenFabrik
        {
            get;
            set;
        }

        /// <summary>
        /// Die Untergruppen-Fabrik für die variable Untergruppe.
        /// </summary>
        internal IUntergruppeFabrik UntergruppenFabrik
        {
            get;
            set;
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Bestimmt die ElementID.
        /// </summary>
        /// <returns>Die ElementID.</returns>
        public int BestimmeElementId()
        {
            // A fixed element ID takes precedence over the factory; if neither is set, a domain
            // error is raised.
            if (this.FesteElementId.HasValue)
            {
                return this.FesteElementId.Value;
            }
            else if (this.ElementIdFabrik != null)
            {
                return this.ElementIdFabrik.BestimmeElementId();
            }
            else
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    AltersgruppenumstellungsspezifischeMeldungstexte.KeineElementIdFestgelegt);
            }
        }

        /// <summary>
        /// Bestimmt die Gruppe.
        /// </summary>
        /// <returns>Die Gruppe.</returns>
        public int BestimmeGruppe()
        {
            // Same order: fixed group first, then the factory, otherwise an error.
            if (this.FesteGruppe.HasValue)
            {
                return this.FesteGruppe.Value;
            }
            else if (this.GruppenFabrik != null)
            {
                return this.GruppenFabrik.BestimmeGruppe();
            }
            else
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    AltersgruppenumstellungsspezifischeMeldungstexte.KeineGruppeFestgelegt);
            }
        }

        /// <summary>
        /// Bestimmt die Untergruppe.
        /// </summary>
        /// <returns>Die Untergruppe.</returns>
        public int BestimmeUntergruppe()
        {
            // Same order: fixed subgroup first, then the factory, otherwise an error.
            if (this.FesteUntergruppe.HasValue)
            {
                return this.FesteUntergruppe.Value;
            }
            else if (this.UntergruppenFabrik != null)
            {
                return this.UntergruppenFabrik.BestimmeUntergruppe();
            }
            else
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    AltersgruppenumstellungsspezifischeMeldungstexte.KeineUntergruppeFestgelegt);
            }
        }
        #endregion
    }
}
