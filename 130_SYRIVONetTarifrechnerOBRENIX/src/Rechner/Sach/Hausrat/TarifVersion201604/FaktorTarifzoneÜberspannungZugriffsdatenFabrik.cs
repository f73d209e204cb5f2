using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Diese Klasse ermittelt Id, Gruppe und Untergruppe des Faktors "Tarfizone-Überspannung".
    /// Sie setzt auf die Struktur BiPRO (VuNr 200) des Hausrats auf.
    /// </summary>
    /// <remarks> 
    /// OBRENIX Hausrat-Tarif
    /// Rechengrundlage Version 2004.03
    /// Bezeichnung aus der Rechengrundlage:
    /// FA/68 Tarifzone Überspannung
    /// </remarks>
    internal class FaktorTarifzoneÜberspannungZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik
    {
        /// <summary>
        /// The zone number is the group, so only zones 1 to 4 have a table group.
        /// </summary>
        private static readonly IList<int> zulässigeWerte = new ReadOnlyCollection<int>(new List<int> { 1, 2, 3, 4 });

        private int zoneÜberspannung;

        /// <summary>
        /// Konstruktor der Klasse FaktorTarifzoneÜberspannungZugriffsdatenFabrik.
        /// </summary>
        /// <param name="produktZugriff">
        /// Der Produktzugriff auf Basis BiPRO der zu verrechnenden Bedingungsstruktur.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Wird geworfen, wenn folgendes Argument fehlt:
        ///  - produktZugriff
        /// </exception>
        public FaktorTarifzoneÜberspannungZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            // Checked before Value is read, so a missing zone gives the tariff message rather than
            // an InvalidOperationException.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetÜberspannungszone(), HausratSpezifischeMeldungsTexte.TarifzoneÜberspannung);

            zoneÜberspannung = produktZugriff.GetÜberspannungszone().Value;
        }

        /// <summary>
        /// Bestimmt die ElemendId des Faktors "Tarifzone Überspannung".
        /// Hier: 5006010
        /// </summary>
        /// <returns>Die ElementId des Fakor "Tarifzone Überspannung".</returns>
        public int BestimmeElementId()
        {
            return 5006010;
        }

        /// <summary>
        /// Bestimmt die Gruppe anhand des Wertes Tarifzone Überspannung aus der Rechengrundlage.
        /// </summary> 
        /// <returns>Die durch die Rechengrundlage festgelegte Gruppe.</returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls im Element der Tarfizone FA/68 Überspannung ein verbotener Wert angegeben ist.
        /// </exception>
        public int BestimmeGruppe()
        {
            // The zone is returned as the group unchanged when listed; any zone outside 1 to 4
            // throws.
            return AllgemeinesPrüfungsModul.PrüfeObElementInListe(
                zoneÜberspannung, zulässigeWerte, HausratSpezifischeMeldungsTexte.KeineGruppeFürÜberspannungszone);
        }

        /// <summary>
        /// Diese Untergruppe gibt es für den Faktor "Tarifzone Überspannung" nicht.
        /// </summary>
        /// <returns>Der Wert 0.</returns>
        public int BestimmeUntergruppe()
        {
            return 0;
        }
    }
}
