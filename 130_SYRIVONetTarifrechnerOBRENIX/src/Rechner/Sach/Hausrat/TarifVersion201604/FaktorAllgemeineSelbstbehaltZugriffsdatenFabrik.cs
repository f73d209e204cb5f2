using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Allgemeine Klasse zur Bestimmung von Gruppe und Untergruppe für den Faktor Selbstbehalt.
    /// Die Faktoren Selbstbehalt und Selbstbehalt Fahrraddiebstahl müssen vom Aufbau gleich sein,
    /// da die Faktoren aber in den BiPRO-Dateien mit unterschiedlichen Strukturen (Elementen)
    /// kommen, müssen sie in verschiedenen Klassen von diesem Typ abgebildet werden.
    /// </summary>
    /// <remarks>
    /// Die Struktur für die Bestimmung des Faktors (Element-Id bestimmen,
    /// Gruppe bestimmen, Untergruppe bestimmen) ist identisch zum Faktor
    /// Überspannungsselbstbehalt, daher wird diese Klasse auch von diesem
    /// Zugriffsdatenfabrik implementiert.
    /// </remarks>
    internal abstract class FaktorAllgemeineSelbstbehaltZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik
    {
        #region Felder

        /// <summary>
        /// The pauschal deductible amount is used directly as the subgroup, so only these amounts
        /// have a row in the premium table; any other amount is rejected rather than rounded.
        /// </summary>
        private static readonly IList<int> zulässigeWertePauschal = new ReadOnlyCollection<int>(new List<int> { 0, 150, 250, 500, 750 });
        /// <summary>
        /// Set only by BestimmeUntergruppe; the percentage branch reads it from here, so that
        /// branch must not run before this field is filled.
        /// </summary>
        private decimal? selbstbehaltWert;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor der Klasse FaktorAllgemeineSelbstbehaltZugriffsdatenFabrik.
        /// </summary>
        /// <param name="produktZugriff">
        /// Der Produktzugriff auf Basis BiPRO der zu verrechnenden Bedingungsstruktur.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Wird geworfen, wenn folgendes Argument fehlt:
        ///  - produktZugriff
        /// </exception>
        public FaktorAllgemeineSelbstbehaltZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            // Derived classes call base first and then dereference produktZugriff, so this check
            // also keeps their constructors from failing with a NullReferenceException.
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
        }

        #endregion

        #region Bestimme ID, Gruppe, Untergruppe

        /// <summary>
        /// Bestimmt die ElementId für den Selbstbehalt.
        /// </summary>
        /// <returns>
        /// Die ElementId des Selbstbehalts.
        /// </returns>
        public abstract int BestimmeElementId();

        /// <summary>
        /// Bestimmt die Gruppe für den Selbstbehalt anhand der Art des Selbstbehalts.
        /// </summary>
        /// <returns>
        /// Die durch die Rechengrundlage festgelegte Gruppe.
        /// </returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls zur Berechnung kein Selbstbehalt angegeben ist
        /// oder die Selbstbehaltart nicht zulässig ist.
        /// </exception>
        public int BestimmeGruppe()
        {
            // The art is read through the abstract getter, so each derived class decides which
            // BiPRO element supplies it.
            var selbstbehaltArt = GetSelbstbeteiligungsArt();
            // A missing art throws here, before any comparison, so the else branch below only sees
            // a present but unsupported art.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(selbstbehaltArt, SachSpezifischeMeldungsTexte.SelbstbehaltArt);

            // Group 1 is the pauschal deductible; BestimmeUntergruppe relies on this number to
            // choose the pauschal subgroup rule.
            if (selbstbehaltArt == BT_EnumSelbstbeteiligungBasis.PauschaleSelbstbeteiligung_01)
            {
                return 1;
            }
            else if (selbstbehaltArt == BT_EnumSelbstbeteiligungErweitert.ProzentualerAnteilAmSchaden)
            {
                // Group 2 is the percentage deductible; any group other than 1 leads to the
                // percentage subgroup rule.
                return 2;
            }
            else
            {
                // Any other art has no table group and stops the rating with an error naming the
                // art value.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    HausratSpezifischeMeldungsTexte.KeineGruppeFürSelbstbehaltArt, selbstbehaltArt.Wert);
            }
        }

        /// <summary>
        /// Bestimmt die Untergruppe für den Selbstbehalt aufgrund der Höhe des Selbstbehalts.
        /// </summary>
        /// <returns>
        /// Die Untergruppe des Selbstbehalts.
        /// </returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, wenn die Berechungsgrundlage keinen Selbstbehalt angibt
        /// oder für den angegebenen Selbstbehalt keine Untergruppe angegeben ist.
        /// </exception>
        public int BestimmeUntergruppe()
        {
            // The value must be stored before either subgroup method runs, because both read the
            // field rather than a parameter.
            selbstbehaltWert = GetSelbstbeteiligungsWert();
            // A missing value throws here, so the conversions and comparisons below never see
            // null.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(selbstbehaltWert, SachSpezifischeMeldungsTexte.SelbstbehaltWert);

            // BestimmeGruppe runs again here, so an unsupported art also makes the subgroup lookup
            // fail with the group error.
            if (BestimmeGruppe() == 1)
            {
                return BestimmeUnterGruppePauschalerSelbstbehalt();
            }
            else
            {
                return BestimmeUnterGruppeProzentualerSelbstbehalt();
            }
        }

        #endregion

        /// <summary>
        /// Gibt die für die Tarifierung gewählte Selbstbehaltsart zurück.
        /// </summary>
        /// <returns>
        /// Die für die Tarifierung gewählte Selbstbehaltsart.
        /// </returns>
        protected abstract BT_EnumSelbstbeteiligungBasis GetSelbstbeteiligungsArt();

        /// <summary>
        /// Bestimmt die Untergruppe für den Selbstbehalt bei pauschalem Selbstbehalt anhand dessen Wert.
        /// </summary>
        /// <returns>
        /// Der für die Tarifierung gewählte Untergruppenwert.
        /// </returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, wenn der angegebene Selbstbehalt mit keiner Untergruppe abgedeckt ist.
        /// </exception>
        private int BestimmeUnterGruppePauschalerSelbstbehalt()
        {
            // Convert.ToInt32 rounds a decimal to the nearest integer with ties to even, so 250.4
            // becomes 250 and passes the list check; a value too large for int throws
            // OverflowException instead of the tariff message.
            int selbstbehaltUntergruppe = Convert.ToInt32(selbstbehaltWert, AllgemeinesPrüfungsModul.Kultur);
            // Only exact members of the list pass, for example 150 gives subgroup 150 and 200 is
            // rejected.
            if (!zulässigeWertePauschal.Contains(selbstbehaltUntergruppe))
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    HausratSpezifischeMeldungsTexte.KeineUntergruppeFürPauschalenSelbstbehalt, selbstbehaltUntergruppe, string.Join(", ", zulässigeWertePauschal));
            }

            return selbstbehaltUntergruppe;
        }

        /// <summary>
        /// Bestimmt die Untergruppe für den Selbstbehalt anhand der prozentualen Selbstbehaltsart und deren Wert.
        /// </summary>
        /// <returns>
        /// Der für die Untergruppe zugrundeliegende Prozentsatz.
        /// </returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, wenn der angegebene Selbstbehalt mit keiner Untergruppe abgedeckt ist.
        /// </exception>
        private int BestimmeUnterGruppeProzentualerSelbstbehalt()
        {
            // The tariff has a single percentage variant: 20 with minimum 300 and maximum 1000,
            // all three must match exactly.
            int mindestbetrag = 20;
            int selbstbehaltMaximum = 300;
            int versicherungssumme = 1000;

            var selbstbehaltMaximumBetrag = GetSelbstbeteiligungsMaximum();
            var selbstbehaltMinimumBetrag = GetSelbstbeteiligungsMinimum();

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(selbstbehaltMinimumBetrag, SachSpezifischeMeldungsTexte.SelbstbehaltMinimum);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(selbstbehaltMaximumBetrag, SachSpezifischeMeldungsTexte.SelbstbehaltMaximum);

            // All three conditions must hold together; for example 20 with minimum 300 and maximum
            // 500 is rejected, and the subgroup returned is 20.
            if ((selbstbehaltWert == mindestbetrag) &&
                selbstbehaltMinimumBetrag == selbstbehaltMaximum && selbstbehaltMaximumBetrag == versicherungssumme)
            {
                return mindestbetrag;
            }
            else
            {
                // The message carries value, minimum and maximum so the rejected combination can
                // be seen in full.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    HausratSpezifischeMeldungsTexte.KeineUntergruppeFürProzentualenSelbstbehalt,
                    selbstbehaltWert, selbstbehaltMinimumBetrag, selbstbehaltMaximumBetrag);
            }
        }

        /// <summary>
        /// Gibt den Wert des für die Tarifierung gewählten Selbstbehalts zurück.
        /// </summary>
        /// <returns>
        /// Der Wert des für die Tarifierung gewählten Selbstbehalts.
        /// </returns>
        protected abstract decimal? GetSelbstbeteiligungsWert();

        /// <summary>
        /// Gibt das Mindestlimit des für die Tarifierung gewählten Selbstbehalts zurück.
        /// </summary>
        /// <returns>
        /// Das Mindestlimit des für die Tarifierung gewählten Selbstbehalts.
        /// </returns>
        protected abstract decimal? GetSelbstbeteiligungsMinimum();

        /// <summary>
        /// Gibt das Maximallimit des für die Tarifierung gewählten Selbstbehalts zurück.
        /// </summary>
        /// <returns>
        /// Das Maximallimit des für die Tarifierung gewählten Selbstbehalts.
        /// </returns>
        protected abstract decimal? GetSelbstbeteiligungsMaximum();
    }
}
