using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Reads control data such as risk codes and the kind of base premium calculation per vehicle
    /// type and use, and caches it per request for the lifetime of the instance.
    /// </summary>
    internal class Steuerungstabelle : IDisposable
    {
        #region Felder

        private TarifrechnerOBRENIXEntitäten tarifrechnerDB;
        private Dictionary<DatenFürSteuerungstabellenZugriff, DatenAusSteuerungstabelle> ergebnisCache = new Dictionary<DatenFürSteuerungstabellenZugriff, DatenAusSteuerungstabelle>();

        #endregion Felder

        #region Konstruktoren

        public Steuerungstabelle()
        {
            this.tarifrechnerDB = new TarifrechnerOBRENIXEntitäten();
            // Read-only access, so automatic change detection is switched off.
            this.tarifrechnerDB.Configuration.AutoDetectChangesEnabled = false;
        }

        /// <summary>
        /// Destruktor.
        /// </summary>
        ~Steuerungstabelle()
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
        /// </summary>
        /// <param name="datenFürSteuerTabelle">Die Daten für den Datenbankzugriff.</param>
        public void FühreDatenbankzugriffAus(DatenFürSteuerungstabellenZugriff datenFürSteuerTabelle)
        {
            // The newest tariff year at or before the requested one applies. Example: rows for
            // 2019 and 2021 and a request for 2022 give 2021; a request for 2020 gives 2019.
            KFZ_STEUERUNGSTABELLE steuerTabelleneintrag = this.tarifrechnerDB.KFZ_STEUERUNGSTABELLE
                .Where(s =>
                    s.TARIFJAHR <= datenFürSteuerTabelle.Tarifjahr &&
                    s.GRUPPE == datenFürSteuerTabelle.Gruppe &&
                    s.BTRSET == datenFürSteuerTabelle.Beitragsset &&
                    s.FAHRZEUGART == datenFürSteuerTabelle.Fahrzeugart &&
                    s.FAHRZEUGVERWENDUNG == datenFürSteuerTabelle.Fahrzeugverwendung)
                .OrderByDescending(b => b.TARIFJAHR)
                .FirstOrDefault();

            if (steuerTabelleneintrag != null)
            {
                // The cache key is the request, not the year that was found, so requests for 2022
                // and 2023 that hit the same row are cached separately.
                var cacheKey = datenFürSteuerTabelle.ErstelleKopie();

                if (!this.ergebnisCache.ContainsKey(cacheKey))
                {
                    this.ergebnisCache.Add(cacheKey, ErstelleSteuerungsTabellenEintrag(steuerTabelleneintrag));
                }
            }
        }

        /// <summary>
        /// Greift auf die Steuerungstabelle zu und gibt das Ergebnis der Abfrage zurück.
        /// </summary>
        /// <param name="datenFürSteuerungsTabelle">Die Informationen, um auf die Steuerungstabelle zuzugreifen.</param>
        /// <returns>Die gewünschten Ergebnisinformationen aus der Steuerungstabelle.</returns>
        public DatenAusSteuerungstabelle GreifeAufSteuerungstabelleZu(DatenFürSteuerungstabellenZugriff datenFürSteuerungsTabelle)
        {
            // Same three-step order as in the base premium table: cache, load, check again,
            // otherwise throw.
            if (this.ergebnisCache.ContainsKey(datenFürSteuerungsTabelle))
            {
                return this.ergebnisCache[datenFürSteuerungsTabelle];
            }

            FühreDatenbankzugriffAus(datenFürSteuerungsTabelle);
            if (this.ergebnisCache.ContainsKey(datenFürSteuerungsTabelle))
            {
                return this.ergebnisCache[datenFürSteuerungsTabelle];
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeineDatenInSteuerungstabelleGefunden,
                datenFürSteuerungsTabelle.Tarifjahr,
                datenFürSteuerungsTabelle.Gruppe,
                datenFürSteuerungsTabelle.Beitragsset,
                datenFürSteuerungsTabelle.Fahrzeugart,
                datenFürSteuerungsTabelle.Fahrzeugverwendung);
        }

        #endregion Methoden

        #region statische Methoden

        /// <summary>
        /// Erstellt aus dem Datensatz mit KFZ_STEUERUNGSTABELLE einen Eintrag mit den Steuerungsdaten.
        /// </summary>
        /// <param name="datensatz">Dieser Datensatz enthält die Daten.</param>
        /// <returns>Ein Datensatz mit den Informationen zu dem angegebenen Datensatz.</returns>
        private static DatenAusSteuerungstabelle ErstelleSteuerungsTabellenEintrag(KFZ_STEUERUNGSTABELLE datensatz)
        {
            // The explicit int casts fail on a null column if the entity properties are nullable.
            DatenAusSteuerungstabelle datenAusSteuerTabelle = new DatenAusSteuerungstabelle()
            {
                Wagniskennziffer = (int)datensatz.WKZ,
                WagniskennzifferFürGrundbeitragsermittlung = (int)datensatz.WKZ_GRUNDBEITRAG,
                UntergruppeFürInsassenunfall = (int)datensatz.UNTERGRUPPE_KIU,
                Grundbeitragsermittlungsart = (int)datensatz.TYP_BERECHNUNG_GB
            };

            return datenAusSteuerTabelle;
        }

        #endregion statische Methoden
    }
}
