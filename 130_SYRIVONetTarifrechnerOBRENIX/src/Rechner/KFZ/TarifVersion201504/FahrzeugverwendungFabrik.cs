using System;
using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Fahrzeugverwendung wird beim abgeleiteten Trafiferrechner im Datensatz zum Erstellen des Steuerungsdatensatzes vom Datenbankzugriff gebraucht.
    /// </summary>
    internal class FahrzeugverwendungFabrik : IFahrzeugverwendungFabrik
    {
        private BT_ST_Fahrzeugverwendung fahrzeugverwendung;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FahrzeugverwendungFabrik"/> Klasse.
        /// </summary>
        /// <param name="produktDatenKFZ">Die Produktsdaten KFZ in denen die Fahrzeugverwendung gesucht wird.</param>
        /// <exception cref="System.ArgumentNullException">Fehler beim Abholen der Fahrzeugverwendung.</exception>
        public FahrzeugverwendungFabrik(BiPROZugriffProduktKFZ produktDatenKFZ)
        {
            if (produktDatenKFZ == null)
            {
                throw new ArgumentNullException(nameof(produktDatenKFZ));
            }

            // A missing vehicle use is reported with the KFZ message text before .Value is read.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetFahrzeugverwendung(), KFZSpezifischeMeldungsTexte.Fahrzeugverwendung);
            fahrzeugverwendung = produktDatenKFZ.GetFahrzeugverwendung().Value;
        }

        /// <summary>
        /// Berechnet die Fahrzeugverwendung.
        /// </summary>
        /// <returns>Ergebnis</returns>
        public string BestimmeFahrzeugverwendung()
        {
            // The resulting string is used as the vehicle-use key in the control table, so it must
            // match that table's spelling.
            string fahrzeugverwendungAlsString = EnumUtility.ConvertToEnumString(fahrzeugverwendung);
            return fahrzeugverwendungAlsString;
        }
    }
}
