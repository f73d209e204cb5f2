/*
 * Maps the weitere Fahrzeugart of a KFZ product to the short text code that
 * GrundbeitragKfzHaftpflichtKaskoFabrik puts into the Fahrzeugart of its Steuerungstabelle query.
 * The constructor checks that the Fahrzeugart exists and stores its value. BestimmeFahrzeugart
 * then translates that stored value with a fixed switch and raises an error for any member that
 * has no case.
 */
using System;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Fahrzeugart wird beim abgeleiteten Trafiferrechner im Datensatz zum Erstellen des Steuerungsdatensatzes vom Datenbankzugriff gebraucht.
    /// </summary>
    internal class FahrzeugartFabrik : IFahrzeugartFabrik
    {
        /// <summary>
        /// Set once in the constructor; BestimmeFahrzeugart reads only this field and does not go
        /// back to the product data.
        /// </summary>
        private BT_ST_WeitereFahrzeugart fahrzeugart;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FahrzeugartFabrik"/> Klasse.
        /// </summary>
        /// <param name="produktDatenKFZ">Die Produktsdaten KFZ in denen die Fahrzeugart gesucht wird.</param>
        /// <exception cref="System.ArgumentNullException">Fehler beim Abholen der Fahrzeugart.</exception>
        public FahrzeugartFabrik(BiPROZugriffProduktKFZ produktDatenKFZ)
        {
            if (produktDatenKFZ == null)
            {
                throw new ArgumentNullException(nameof(produktDatenKFZ));
            }

            // Existence is checked with the Fahrzeugart message text before Value is read below.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetFahrzeugart(), KFZSpezifischeMeldungsTexte.Fahrzeugart);

            fahrzeugart = produktDatenKFZ.GetFahrzeugart().Value;
        }

        /// <summary>
        /// Berechnet die Fahrzeugart.
        /// </summary>
        /// <returns>Ergebnis</returns>
        public string BestimmeFahrzeugart()
        {
            string wert;
            // Each string becomes the Fahrzeugart value sent to the Steuerungstabelle, so changing
            // one changes that lookup; a code is not always the enum suffix, e.g. Lkw_LKW gives
            // "LKFZ" while LkwAndere_17 gives "LKW".
            switch (fahrzeugart)
            {
                case BT_ST_WeitereFahrzeugart.Pkw_PKW:
                    wert = "PKW";
                    break;
                case BT_ST_WeitereFahrzeugart.Kraftrad_KRAD:
                    wert = "KRAD";
                    break;
                case BT_ST_WeitereFahrzeugart.Lkw_LKW:
                    wert = "LKFZ";
                    break;
                case BT_ST_WeitereFahrzeugart.Trailer_24:
                    wert = "TRIK";
                    break;
                case BT_ST_WeitereFahrzeugart.LkwBis_To_14:
                    wert = "LK14";
                    break;
                case BT_ST_WeitereFahrzeugart.LkwUeber_7_5To_15:
                    wert = "LR14";
                    break;
                case BT_ST_WeitereFahrzeugart.Wohnmobil_5:
                    wert = "CAMP";
                    break;
                case BT_ST_WeitereFahrzeugart.LieferwagenUeber_To_16:
                    wert = "LIEF";
                    break;
                case BT_ST_WeitereFahrzeugart.LkwAndere_17:
                    wert = "LKW";
                    break;
                case BT_ST_WeitereFahrzeugart.Zugmaschine_ZUGM:
                    wert = "WOAN";
                    break;
                case BT_ST_WeitereFahrzeugart.AnhaengerAuflieger_ANH:
                    wert = "ANH";
                    break;
                case BT_ST_WeitereFahrzeugart.Zugfahrzeug_29:
                    wert = "ZUGM";
                    break;
                default:
                    // Reached by every member of BT_ST_WeitereFahrzeugart that has no case above;
                    // the value that could not be mapped is passed into the error message.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.FahrzeugartKonnteNichtBestimmtWerden, fahrzeugart);
            }

            return wert;
        }
    }
}
