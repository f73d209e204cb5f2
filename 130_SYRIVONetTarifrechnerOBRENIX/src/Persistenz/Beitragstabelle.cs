using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Loads all premium rates of a group and subgroup in one go and caches them per ElementId, so
    /// later requests for other elements of the same group are answered without another query.
    /// </summary>
    internal class Beitragstabelle : IDisposable
    {
        #region Felder

        private Dictionary<DatenFürBeitragstabellenzugriff, DatenAusBeitragstabelle> ergebnisCache = new Dictionary<DatenFürBeitragstabellenzugriff, DatenAusBeitragstabelle>();
        private TarifrechnerOBRENIXEntitäten tarifrechnerDB;

        #endregion Felder

        #region Konstruktoren

        public Beitragstabelle()
        {
            this.tarifrechnerDB = new TarifrechnerOBRENIXEntitäten();
            // Read-only, so change detection is switched off.
            this.tarifrechnerDB.Configuration.AutoDetectChangesEnabled = false;
        }

        /// <summary>
        /// Destruktor.
        /// </summary>
        ~Beitragstabelle()
        {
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
                this.tarifrechnerDB = null;
            }
        }

        #endregion Interface IDisposable

        #region Methoden

        /// <summary>
        /// Führt einen Datenbankzugriff aus.
        /// Dabei wird nur der letzte Datensatz den Haustarifsatz mit den angegebenen Tarifgeneration, Tarifjahr, Konzerngesellschaft,
        /// Beitragsset und Tarifvariante gewählt.
        /// </summary>
        /// <param name="datenFürBeitragsTabelle">Die Daten für den Datenbankzugriff.</param>
        public void FühreDatenbankzugriffAus(DatenFürBeitragstabellenzugriff datenFürBeitragsTabelle)
        {
            // Sorted from newest to oldest validity so that the loop below caches the newest valid
            // row for each ElementId first.
            var beitraege = this.tarifrechnerDB.BEITRAG
                .Where(b =>
                    b.KG == datenFürBeitragsTabelle.Konzerngesellschaft &&
                    b.BTRSET == datenFürBeitragsTabelle.Beitragsset &&
                    b.TARIFJAHR == datenFürBeitragsTabelle.Tarifjahr &&
                    b.GUELTIGAB <= datenFürBeitragsTabelle.Tarifgeneration &&
                    b.VARIANTE == datenFürBeitragsTabelle.Tarifvariante &&
                    b.GRUPPE == datenFürBeitragsTabelle.Gruppe &&
                    b.UNTERGRUPPE == datenFürBeitragsTabelle.Untergruppe)
                .OrderByDescending(b => b.GUELTIGAB).ToList<BEITRAG>();

            if (beitraege != null)
            {
                // ContainsKey skips older rows with the same ElementId, so the first row in the
                // sort order wins. Example: rows for element 7 valid from January and from June
                // give the June row.
                foreach (var beitragssatz in beitraege)
                {
                    // The request's ElementId is replaced by the row's ElementId; the cache key
                    // does not contain the generation, see GetHashCode.
                    DatenFürBeitragstabellenzugriff cacheKey = datenFürBeitragsTabelle.ErstelleKopie();
                    cacheKey.ElementId = beitragssatz.ELEMENTID;

                    if (!this.ergebnisCache.ContainsKey(cacheKey))
                    {
                        this.ergebnisCache.Add(cacheKey, erstelleDatenAusBeitragstabelle(beitragssatz));
                    }
                }
            }
        }

        /// <summary>
        /// Greift auf die Beitragstabelle zu und gibt das Ergebnis zurück.
        /// </summary>
        /// <param name="datenFürBeitragsTabelle">Die Daten für die Haustarifsuche.</param>
        /// <returns>Der aus der Datenbank ermittelte Beitrag.</returns>
        public DatenAusBeitragstabelle GreifeAufBeitragstabelleZu(DatenFürBeitragstabellenzugriff datenFürBeitragsTabelle)
        {
            // The lookup uses the caller's ElementId, so it only succeeds if the database holds a
            // row for exactly that element.
            if (this.ergebnisCache.ContainsKey(datenFürBeitragsTabelle))
            {
                return this.ergebnisCache[datenFürBeitragsTabelle];
            }

            FühreDatenbankzugriffAus(datenFürBeitragsTabelle);

            if (this.ergebnisCache.ContainsKey(datenFürBeitragsTabelle))
            {
                return this.ergebnisCache[datenFürBeitragsTabelle];
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeineDatenInBeitragstabelleGefunden,
                datenFürBeitragsTabelle.Konzerngesellschaft,
                datenFürBeitragsTabelle.Beitragsset,
                datenFürBeitragsTabelle.Tarifjahr,
                datenFürBeitragsTabelle.Tarifgeneration,
                datenFürBeitragsTabelle.Tarifvariante,
                datenFürBeitragsTabelle.Gruppe,
                datenFürBeitragsTabelle.Untergruppe,
                datenFürBeitragsTabelle.ElementId);
        }

        #endregion Methoden

        #region statische Methoden

        /// <summary>
        /// Erstellt aus den Angaben einen Datensatz mit den Beiträgen.
        /// </summary>
        /// <param name="beitragssatz">Die Daten für den Datensatz.</param>
        /// <returns>Der Datensatz mit den Beiträgen.</returns>
        private static DatenAusBeitragstabelle erstelleDatenAusBeitragstabelle(BEITRAG beitragssatz)
        {
            // The explicit decimal casts fail on a null column if the entity properties are
            // nullable.
            var datenAusBeitragsTabelle = new DatenAusBeitragstabelle()
            {
                BeitragssatzEuro = (decimal)beitragssatz.BEITRAGSSATZ_IN_EURO,
                BeitragssatzPromille = (decimal)beitragssatz.BEITRAGSSATZ_IN_PROMILLE,
                Maximalbeitrag = (decimal)beitragssatz.MAXIMALBEITRAG_IN_EURO,
                Mindestbeitrag = (decimal)beitragssatz.MINDESTBEITRAG_IN_EURO,
                Faktor = (decimal)beitragssatz.FAKTOR,
                Erläuterung = beitragssatz.ERLAEUTERUNG
            };

            return datenAusBeitragsTabelle;
        }

        #endregion statische Methoden
    }
}
