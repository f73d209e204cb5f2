using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Diese Klasse ermittelt Id, Gruppe und Untergruppe des Faktors "Tarfizone-Fahrraddiebstahl".
    /// Sie setzt auf die Struktur BiPRO (VuNr 200) des Hausrats.
    /// </summary>
    /// <remarks> 
    /// OBRENIX Hausrat-Tarif
    /// Rechengrundlage Version 2004.03
    /// Bezeichnung aus der Rechengrundlage:
    /// FA/62B Tarifzone Fahrraddiebstahl
    /// </remarks>
    internal class FaktorTarifzoneFahrraddiebstahlZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik
    {
        /// <summary>
        /// The zone number is the group, so only zones 1 to 4 have a table group.
        /// </summary>
        private static readonly IList<int> zulässigeWerte = new ReadOnlyCollection<int>(new List<int> { 1, 2, 3, 4 });

        private int fahrradDiebstahlZone;

        /// <summary>
        /// Konstruktor der Klasse FaktorTarifzoneFahrraddiebstahlZugriffsdatenFabrik.
        /// </summary>
        /// <param name="produktZugriff">
        /// Der Produktzugriff auf Basis BiPRO, der die zu tarifierende Bedingungsstruktur kapselt.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Wird geworfen, wenn folgendes Argument fehlt:
        ///  - produktZugriff
        /// </exception>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls die übergebene Bedingungsstruktur eine FA/62B Tarifzone bis
        /// Fahrraddiebstahl fehlt. 
        /// </exception>
        public FaktorTarifzoneFahrraddiebstahlZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            // Checked before Value is read, so a missing zone gives the tariff message rather than
            // an InvalidOperationException.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetFahrraddiebstahlzone(), HausratSpezifischeMeldungsTexte.TarifzoneFahrradDiebstahl);

            fahrradDiebstahlZone = produktZugriff.GetFahrraddiebstahlzone().Value;
        }

        /// <summary>
        /// Bestimmt die ElemendId des Faktors "Tarifzone Fahrraddiebstahl".
        /// Hier: 5000001.
        /// </summary>
        /// <returns>Die ElementId des Fakor "Tarifzone Fahrraddiebstahl".</returns>
        public int BestimmeElementId()
        {
            return 5000001;
        }

        /// <summary>
        /// Bestimmt die Gruppe anhand des Wertes Tarifzone Fahrraddiebstahl aus der Rechengrundlage.
        /// </summary> 
        /// <returns>Die durch die Rechengrundlage festgelegte Gruppe.</returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls im Element der Tarfizone FA/62B Fahrraddiebstahl
        /// ein verbotener Wert angegeben ist.
        /// </exception>
        public int BestimmeGruppe()
        {
            // The zone is returned as the group unchanged when listed; zone 0 or 5 throws.
            return AllgemeinesPrüfungsModul.PrüfeObElementInListe(
                fahrradDiebstahlZone, zulässigeWerte, HausratSpezifischeMeldungsTexte.KeineGruppeFürTarifzoneFahrraddiebstahl);
        }

        /// <summary>
        /// Diese Untergruppe gibt es für den Faktor "Tarifzone Fahrraddiebstahl" nicht.
        /// </summary>
        /// <returns>Der Wert 0.</returns>
        public int BestimmeUntergruppe()
        {
            return 0;
        }
    }
}
