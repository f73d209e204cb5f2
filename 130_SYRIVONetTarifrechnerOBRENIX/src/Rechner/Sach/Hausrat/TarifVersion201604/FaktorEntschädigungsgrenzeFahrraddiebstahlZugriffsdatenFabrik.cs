using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Diese Klasse ermittelt Id, Gruppe und Untergruppe des Faktors
    /// "Entschädigungsgrenze Fahrraddiebstahl". Sie setzt auf die Struktur BiPRO (VuNr 200) des Hausrats.
    /// </summary>
    /// <remarks> 
    /// OBRENIX Hausrat-Tarif
    /// Rechengrundlage Version 2004.03
    /// Bezeichnung aus der Rechengrundlage:
    /// FA/62A Entschädigungsgrenze Fahrraddiebstahl
    /// </remarks>
    internal class FaktorEntschädigungsgrenzeFahrraddiebstahlZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik
    {
        /// <summary>
        /// 99999 stands for every limit above 10000 after the mapping in BestimmeGruppe; the group
        /// is the limit amount itself.
        /// </summary>
        private static readonly IList<int> zulässigeWerte = new ReadOnlyCollection<int>(new List<int> { 500, 1000, 1500, 2000, 2500, 3000, 5000, 7500, 10000, 99999 });

        /// <summary>
        /// Holds the integer part of the insured sum; BestimmeGruppe may overwrite it with 99999.
        /// </summary>
        private int entschädigungsgrenze;

        /// <summary>
        /// Konstruktor der Klasse FaktorEntschädigungsgrenzeFahrraddiebstahlZugriffsdatensFabrik.
        /// </summary>
        /// <param name="produktZugriff">
        /// Der Produktzugriff auf Basis BiPRO, der die zu tarifierende Bedingungsstruktur kapselt.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Wird geworfen, wenn das folgende Argument fehlt:
        ///  - produktZugriff
        /// </exception>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, wenn für die Tarifierung die genutzte Struktur keine Entschädigungsgrenze
        /// für den Fahrraddiebstahl enthält.
        /// </exception>
        public FaktorEntschädigungsgrenzeFahrraddiebstahlZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            // Checked before the cast below, so a missing sum gives the tariff message instead of
            // an InvalidOperationException from Value.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetVersicherungssummeFahrraddiebstahl(), HausratSpezifischeMeldungsTexte.FahrraddiebstahlEntschädigungsgrenze);
            // The explicit cast truncates toward zero, so 1500.9 becomes 1500; a value beyond int
            // range throws OverflowException.
            entschädigungsgrenze = (int)produktZugriff.GetVersicherungssummeFahrraddiebstahl().Value;
        }

        /// <summary>
        /// Bestimmt die ElementId des Faktors "Entschädigungsgrenze Fahrraddiebstahl".
        /// Hier: 5000002
        /// </summary>
        /// <returns>Die ElementId des Faktor "Entschädigungsgrenze Fahrraddiebstahl".</returns>
        public int BestimmeElementId()
        {
            return 5000002;
        }

        /// <summary>
        /// Bestimmt die Gruppe anhand des Wertes der Entschädigungsgrenze Fahrraddiebstahl aus der Rechengrundlage.
        /// </summary>
        /// <returns>Die durch die Rechengrundlage festgelegte Gruppe.</returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls im Element der Entschädigungsgrenze für Fahrraddiebstahl ein verbotener
        /// Werte angegeben ist.
        /// </exception>
        public int BestimmeGruppe()
        {
            // Every limit above 10000 falls into the open-ended group, for example 20000 becomes
            // 99999; values up to 10000 must match the list exactly, so 800 is rejected.
            entschädigungsgrenze = entschädigungsgrenze > 10000 ? 99999 : entschädigungsgrenze;

            // The group number is the limit amount itself, for example 2500 gives group 2500.
            return AllgemeinesPrüfungsModul.PrüfeObElementInListe(
                entschädigungsgrenze, zulässigeWerte, HausratSpezifischeMeldungsTexte.KeineGruppeFürEntschädigungsgrenzeFahrraddiebstahl);
        }

        /// <summary>
        /// Diese Untergruppe gibt es für den Faktor "Entschädigungsgrenze Fahrraddiebstahl" nicht.
        /// </summary>
        /// <returns>Der Wert 0.</returns>
        public int BestimmeUntergruppe()
        {
            return 0;
        }
    }
}
