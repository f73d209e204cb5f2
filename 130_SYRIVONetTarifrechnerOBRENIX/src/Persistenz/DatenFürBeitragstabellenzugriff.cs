using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Enthält die Daten, um auf die Beitragstabelle zuzugreifen.
    /// </summary>
    internal struct DatenFürBeitragstabellenzugriff
    {
        #region Felder

        /// <summary>
        /// Backing field, so that the setter can normalise every date that is assigned.
        /// </summary>
        private DateTime tarifgeneration;

        #endregion Felder

        #region Properties

        /// <summary>
        /// Die Besitragsset, die für die Häusermodelle beim KompositHAUS, RechtschutzHAUS und UnfallHAUS benötigt wird.
        /// </summary>
        public int Beitragsset
        { get; set; }

        /// <summary>
        /// Die ElementID, die für die Bausteinmodelle beim KompositOutTALNETIX, RechtschutzLifeOuT und UnfallOuT benötigt wird.
        /// </summary>
        public int ElementId
        { get; set; }

        /// <summary>
        /// Die Gruppe zur Klassenart-WagKzf-Kombination.
        /// </summary>
        public int Gruppe
        { get; set; }

        /// <summary>
        /// Die Konzerngesellschaft des Produkts.
        /// </summary>
        public int Konzerngesellschaft
        { get; set; }

        /// <summary>
        /// Die Tarifgeneration des Tarifs.
        /// </summary>
        public DateTime Tarifgeneration
        {
            get
            {
                return this.tarifgeneration;
            }

            set
            {
                this.tarifgeneration = value;
                // Every assigned value is stored only in normalised form, so two dates that
                // normalise alike compare as equal in the database queries.
                this.tarifgeneration = Datumsnormalisierer.NormalisiereDatum(this.tarifgeneration);
            }
        }

        /// <summary>
        /// Das Tarifjahr des Produkts.
        /// </summary>
        public int Tarifjahr
        { get; set; }

        /// <summary>
        /// Die Tarifvariante.
        /// </summary>
        public int Tarifvariante
        { get; set; }

        /// <summary>
        /// Die Untergruppe zur Klassenart-WagKzf-Kombination.
        /// </summary>
        public int Untergruppe
        { get; set; }

        #endregion Properties

        #region Methoden

        /// <summary>
        /// Erstellt eine Kopie der Instanz.
        /// </summary>
        /// <returns>Die Kopie.</returns>
        public DatenFürBeitragstabellenzugriff ErstelleKopie()
        {
            // A memberwise copy of a struct holding only value types is a full copy; the caches
            // store it as a separate key.
            var kopie = (DatenFürBeitragstabellenzugriff)this.MemberwiseClone();
            return kopie;
        }

        /// <summary>
        /// Liefert den Hashcode der Instanz.
        /// </summary>
        /// <returns>Der Hashcode der Instanz.</returns>
        public override int GetHashCode()
        {
            // The hash leaves out Tarifgeneration, so requests that differ only in generation get
            // the same hash. Example: set 1, element 7, group 3, KG 10, year 2024, variant 2,
            // subgroup 5 becomes "1-7-3-10-2024-2-5".
            var zuGenerieren = string.Format(AllgemeinesPrüfungsModul.Kultur, "{0}-{1}-{2}-{3}-{4}-{5}-{6}", this.Beitragsset, this.ElementId, this.Gruppe, this.Konzerngesellschaft, this.Tarifjahr, this.Tarifvariante, this.Untergruppe);
            int hashCode = zuGenerieren.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Liefert die ZugriffsDaten in Stringform.
        /// </summary>
        /// <returns>Die ZugriffsDaten in Stringform.</returns>
        public override string ToString()
        {
            // The placeholders are not in argument order: Version shows the tariff year and
            // Generation shows the date.
            var zuGenerieren = string.Format(AllgemeinesPrüfungsModul.Kultur, "BtrSet {0}; ElementId {1}; KG {3}; Generation {4}; Version {5}; Variante {6}; Gruppe {2}; Untergruppe {7}", this.Beitragsset, this.ElementId, this.Gruppe, this.Konzerngesellschaft, this.Tarifgeneration, this.Tarifjahr, this.Tarifvariante, this.Untergruppe);
            return zuGenerieren;
        }

        #endregion Methoden
    }
}
