using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Diese Klasse ermittelt Id, Gruppe und Untergruppe des Faktors "Überspannungsschutz Selbstbehalt".
    /// Sie setzt auf die Struktur BiPRO (VUNr 200) des Hausrats.
    /// </summary>
    /// <remarks> 
    /// OBRENIX Hausrat-Tarif
    /// Rechengrundlage Version 2004.03
    /// Bezeichnung aus der Rechengrundlage:
    /// FA/72 Selbstbehalt Überspannung
    /// </remarks>
    internal class FaktorÜberspannungsSchutzSelbstbehaltZugriffsdatenFabrik : FaktorAllgemeineSelbstbehaltZugriffsdatenFabrik
    {
        #region Felder

        /// <summary>
        /// Filled from the surge deductible elements; the base class reads them only through the
        /// overridden getters.
        /// </summary>
        private BT_EnumSelbstbeteiligungBasis selbstbehaltArt;
        private decimal? selbstbehaltMaximum;
        private decimal? selbstbehaltMinimum;
        private decimal? selbstbehaltWert;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor der Klasse FaktorÜberspannungsSchutzSelbstbehaltZugriffsdatenFabrik.
        /// </summary>
        /// <param name="produktZugriff">
        /// Der Produktzugriff auf Basis BiPRO der zu verrechnenden Bedingungsstruktur.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Wird geworfen, wenn folgende Argumente fehlen:
        ///  - produktZugriff
        /// </exception>
        public FaktorÜberspannungsSchutzSelbstbehaltZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
            : base(produktZugriff)
        {
            // Runs after the base constructor has rejected a null produktZugriff.
            selbstbehaltArt = produktZugriff.GetSelbstbeteiligungsArtÜberspannung();
            // Values may be null here; the base class checks them when the group or subgroup is
            // determined.
            selbstbehaltWert = produktZugriff.GetSelbstbeteiligungÜberspannungWert();
            selbstbehaltMinimum = produktZugriff.GetSelbstbeteiligungÜberspannungMinimum();
            selbstbehaltMaximum = produktZugriff.GetSelbstbeteiligungÜberspannungMaximum();
        }

        #endregion

        #region Bestimme Id, Gruppe, Untergruppe

        /// <summary>
        /// Bestimmt die ElementId des Selbstbehalts.
        /// </summary>
        /// <returns>
        /// Die ElementId des Selbstbehalts.
        /// </returns>
        public override int BestimmeElementId()
        {
            // Must differ from the general (5006000) and bicycle theft (5006020) deductible IDs
            // that share the base class.
            return 5006011;
        }

        #endregion

        #region Getter für die Daten aus der BiPRO-Datei

        /// <summary>
        /// Gibt die für die Tarifierung gewählte Selbstbehaltsart zurück.
        /// </summary>
        /// <returns>
        /// Die für die Tarifierung gewählte Selbstbehaltsart.
        /// </returns>
        protected override BT_EnumSelbstbeteiligungBasis GetSelbstbeteiligungsArt()
        {
            return selbstbehaltArt;
        }

        /// <summary>
        /// Gibt den Wert des für die Tarifierung gewählten Selbstbehalts zurück.
        /// </summary>
        /// <returns>
        /// Der Wert des für die Tarifierung gewählten Selbstbehalts.
        /// </returns>
        protected override decimal? GetSelbstbeteiligungsWert()
        {
            return selbstbehaltWert;
        }

        /// <summary>
        /// Gibt das Mindestlimit des für die Tarifierung gewählten Selbstbehalts zurück.
        /// </summary>
        /// <returns>
        /// Das Mindestlimit des für die Tarifierung gewählten Selbstbehalts.
        /// </returns>
        protected override decimal? GetSelbstbeteiligungsMinimum()
        {
            return selbstbehaltMinimum;
        }

        /// <summary>
        /// Gibt das Maximallimit des für die Tarifierung gewählten Selbstbehalts zurück.
        /// </summary>
        /// <returns>
        /// Das Maximallimit des für die Tarifierung gewählten Selbstbehalts.
        /// </returns>
        protected override decimal? GetSelbstbeteiligungsMaximum()
        {
            return selbstbehaltMaximum;
        }

        #endregion
    }
}
