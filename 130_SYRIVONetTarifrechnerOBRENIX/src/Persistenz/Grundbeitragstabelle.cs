/*
 * Looks up the euro base rate in the KFZ_GRUNDBEITRAG table and keeps every row it finds in a
 * per-instance cache. GreifeAufGrundbeitragstabelleZu first checks the cache. On a miss it calls
 * FühreDatenbankzugriffAus to query the table and fill the cache, then checks the cache again and
 * throws if the entry is still absent. The cache and the database context live as long as the
 * instance, and only an explicit Dispose releases the context.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Each instance owns its own context and cache, so results found by one instance are not seen
    /// by another.
    /// </summary>
    internal class Grundbeitragstabelle : IDisposable
    {
        #region Felder

        private TarifrechnerOBRENIXEntitäten tarifrechnerDB;
        /// <summary>
        /// Holds only hits: a lookup that finds no row adds nothing, so repeating the same lookup
        /// queries the database again.
        /// </summary>
        private Dictionary<DatenFürGrundbeitragstabellenZugriff, DatenAusGrundbeitragstabelle> ergebnisCache = new Dictionary<DatenFürGrundbeitragstabellenZugriff, DatenAusGrundbeitragstabelle>();

        #endregion Felder

        #region Konstruktoren

        public Grundbeitragstabelle()
        {
            this.tarifrechnerDB = new TarifrechnerOBRENIXEntitäten();
            // Turns off Entity Framework's automatic change detection. The shown code only reads
            // from this context, so tracked rows never need to be compared.
            this.tarifrechnerDB.Configuration.AutoDetectChangesEnabled = false;
        }

        /// <summary>
        /// Destruktor.
        /// </summary>
        ~Grundbeitragstabelle()
        {
            // Passes false, so the finalizer leaves the context untouched and only an explicit
            // Dispose releases it.
            Dispose(false);
        }

        #endregion Konstruktoren

        #region Interface IDisposable

        /// <summary>
        /// Gibt die von der Instanz belegten Ressourcen frei.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once the context has been released explicitly, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gibt die von der Instanz belegten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true für expliziten Aufruf, false für Aufruf aus dem Finalizer.</param>
        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.tarifrechnerDB.Dispose();
                // After this the instance can no longer query the database.
                this.tarifrechnerDB = null;
            }
        }

        #endregion Interface IDisposable

        #region Methoden

        /// <summary>
        /// Führt einen Datenbankzugriff aus.
        /// </summary>
        /// <param name="datenFürGrundbeitragsTabelle">Die Daten für den Datenbankzugriff.</param>
        public void FühreDatenbankzugriffAus(DatenFürGrundbeitragstabellenZugriff datenFürGrundbeitragsTabelle)
        {
            var gbTabellenDatum = datenFürGrundbeitragsTabelle.Tarifgeneration;

            // Keeps only rows whose GUELTIGAB is on or before the generation and whose inclusive
            // MERKMAL_VON to MERKMAL_BIS range contains the feature. Sorting by GUELTIGAB
            // descending and taking the first row picks the most recently valid one. Example:
            // feature 7 matches a row with range 5 to 10 but not one with range 8 to 12. Of two
            // matching rows, the one with the later GUELTIGAB wins. If no row matches, the result
            // is null.
            KFZ_GRUNDBEITRAG gbTabellenEintrag = this.tarifrechnerDB.KFZ_GRUNDBEITRAG
                .Where(g =>
                    g.BTRSET == datenFürGrundbeitragsTabelle.Beitragsset &&
                    g.TARIFJAHR == datenFürGrundbeitragsTabelle.Tarifjahr &&
                    g.WKZ == datenFürGrundbeitragsTabelle.WagniskennzifferFürGrundbeitragsermittlung &&
                    g.KG == datenFürGrundbeitragsTabelle.Konzerngesellschaft &&
                    g.GUELTIGAB <= gbTabellenDatum &&
                    g.VARIANTE == datenFürGrundbeitragsTabelle.Tarifvariante &&
                    g.MERKMAL_VON <= datenFürGrundbeitragsTabelle.MerkmalFürGrundbeitragsermittlung &&
                    g.MERKMAL_BIS >= datenFürGrundbeitragsTabelle.MerkmalFürGrundbeitragsermittlung &&
                    g.KILOMETERKLASSE == datenFürGrundbeitragsTabelle.KilometerklasseFürGrundbeitragsermittlung &&
                    g.REGIONALKLASSE == datenFürGrundbeitragsTabelle.RegionalklasseFürGrundbeitragsermittlung &&
                    g.DECKUNGSART == datenFürGrundbeitragsTabelle.Deckungsart)
                .OrderByDescending(g => g.GUELTIGAB)
                .FirstOrDefault();

            // A null result leaves the cache unchanged, which makes
            // GreifeAufGrundbeitragstabelleZu throw.
            if (gbTabellenEintrag != null)
            {
                var cacheKey = datenFürGrundbeitragsTabelle.ErstelleKopie();

                // This guard keeps Add from throwing on a key that is already present, for example
                // when this method is called directly for data that is already cached.
                if (!this.ergebnisCache.ContainsKey(cacheKey))
                {
                    this.ergebnisCache.Add(cacheKey, erstelleDatenAusGrundbeitragstabelle(gbTabellenEintrag));
                }
            }
        }

        /// <summary>
        /// Holt Daten aus der Grundbeitragstabellen und gibt sie zurück.
        /// </summary>
        /// <param name="datenFürGrundbeitragstabelle">Die Daten, für die der Datenbankzugriff ausgeführt werden soll.</param>
        /// <returns>Die gewünschten Daten.</returns>
        public DatenAusGrundbeitragstabelle GreifeAufGrundbeitragstabelleZu(DatenFürGrundbeitragstabellenZugriff datenFürGrundbeitragstabelle)
        {
            if (this.ergebnisCache.ContainsKey(datenFürGrundbeitragstabelle))
            {
                return this.ergebnisCache[datenFürGrundbeitragstabelle];
            }

            // On success this fills the cache, so later calls with equal data are answered without
            // a database query.
            FühreDatenbankzugriffAus(datenFürGrundbeitragstabelle);

            if (this.ergebnisCache.ContainsKey(datenFürGrundbeitragstabelle))
            {
                return this.ergebnisCache[datenFürGrundbeitragstabelle];
            }

            // Reached only when no row matched. ErstelleFehlermeldung returns the exception, and
            // all ten query inputs go into its message.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeineDatenInGrundbeitragstabelleGefunden,
                datenFürGrundbeitragstabelle.Beitragsset,
                datenFürGrundbeitragstabelle.Tarifjahr,
                datenFürGrundbeitragstabelle.WagniskennzifferFürGrundbeitragsermittlung,
                datenFürGrundbeitragstabelle.Konzerngesellschaft,
                datenFürGrundbeitragstabelle.Tarifgeneration,
                datenFürGrundbeitragstabelle.Tarifvariante,
                datenFürGrundbeitragstabelle.MerkmalFürGrundbeitragsermittlung,
                datenFürGrundbeitragstabelle.KilometerklasseFürGrundbeitragsermittlung,
                datenFürGrundbeitragstabelle.RegionalklasseFürGrundbeitragsermittlung,
                datenFürGrundbeitragstabelle.Deckungsart);
        }

        #endregion Methoden

        #region statische Methoden

        /// <summary>
        /// Erstellt aus dem Datensatz mit KFZ_GRUNDBEITRAG einen Eintrag mit den Grundbeitragsdaten.
        /// </summary>
        /// <param name="datensatz">Dieser Datensatz enthält die Daten.</param>
        /// <returns>Ein Datensatz mit den Informationen zu dem angegebenen Datensatz.</returns>
        private static DatenAusGrundbeitragstabelle erstelleDatenAusGrundbeitragstabelle(KFZ_GRUNDBEITRAG datensatz)
        {
            // Only the euro rate is carried over; the row's other columns are dropped.
            var grundbeitragsdaten = new DatenAusGrundbeitragstabelle()
            {
                BeitragssatzEuro = (decimal)datensatz.BEITRAGSSATZ_IN_EURO
            };

            return grundbeitragsdaten;
        }

        #endregion statische Methoden
    }
}
