using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Diese Klasse ermittelt Id, Gruppe und Untergruppe des Faktors
    /// "Tarifzonen Hausrat" aus der Strukur BiPRO (VuNr 200) des Hausrats.
    /// </summary>
    /// <remarks> 
    /// OBRENIX Hausrat-Tarif
    /// Rechengrundlage Version 2004.03
    /// Bezeichnung aus der Rechengrundlage:
    /// FA/61 Tarifzone Hausrat
    /// </remarks>
    internal class FaktorTarifzoneZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik
    {
        /// <summary>
        /// The zone number is the group, so only zones 1 to 6 have a table group.
        /// </summary>
        private static readonly IList<int> zulässigeWerte = new ReadOnlyCollection<int>(new List<int> { 1, 2, 3, 4, 5, 6 });

        private int tarifzoneHausrat;

        /// <summary>
        /// Konstruktor der Klasse FaktorTarifzoneZugriffsdatenFabrik.
        /// </summary>
        /// <param name="produktZugriff">
        /// Der Produktzugriff auf Basis BiPRO, der die zu tarifierende Bedingungsstruktur kapselt.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Wird geworfen, wenn das folgende Argument fehlt:
        ///  - produktZugriff
        /// </exception>
        public FaktorTarifzoneZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            // Checked before Value is read, so a missing zone gives the tariff message rather than
            // an InvalidOperationException.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetTarifzone(), HausratSpezifischeMeldungsTexte.TarifzoneHausrat);

            tarifzoneHausrat = produktZugriff.GetTarifzone().Value;
        }

        /// <summary>
        /// Bestimmt die ElementId des Faktors "Tarifzone Hausrat".
        /// Hier: 1009000
        /// </summary>
        /// <returns>Die ElementId des Faktors "Tarifzone Hausrat".</returns>
        public int BestimmeElementId()
        {
            return 1009000;
        }

        /// <summary>
        /// Bestimmt die Gruppe anhand des Wertes Tarifzone Hausrat aus der Rechengrundlage.
        /// </summary> 
        /// <returns>Die durch die Rechengrundlage festgeleugte Gruppe.</returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls im Element der Tarfizone Hausrat FA/61 ein verbotener Wert angegeben ist.
        /// </exception>
        public int BestimmeGruppe()
        {
            // The zone is returned as the group unchanged when listed, for example zone 6 gives
            // group 6 and zone 7 throws.
            return AllgemeinesPrüfungsModul.PrüfeObElementInListe(
                tarifzoneHausrat, zulässigeWerte, HausratSpezifischeMeldungsTexte.KeineGruppeFürTarifzoneHausrat);
        }

        /// <summary>
        /// Diese Untergruppe gibt es für den Faktor "Tarifzone Hausrat" nicht.
        /// </summary>
        /// <returns>Der Wert 0.</returns>
        public int BestimmeUntergruppe()
        {
            return 0;
        }
    }
}
