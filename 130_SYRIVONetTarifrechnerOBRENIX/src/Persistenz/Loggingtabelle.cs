using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Owns one database context for reading and writing the exception log table; dispose it so the
    /// context is released, because the finalizer path does not touch the context.
    /// </summary>
    internal class Loggingtabelle : IDisposable
    {
        #region Felder

        private TarifrechnerOBRENIXEntitäten tarifrechnerDB;

        #endregion Felder

        #region Konstruktoren

        public Loggingtabelle()
        {
            this.tarifrechnerDB = new TarifrechnerOBRENIXEntitäten();
        }

        /// <summary>
        /// Destruktor.
        /// </summary>
        ~Loggingtabelle()
        {
            // Finalizer path passes false, so the managed context is left to its own finalization
            // and is not disposed here.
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
            // After an explicit dispose the finalizer is no longer needed, because the context has
            // already been released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gibt die von der Instanz belegten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true für expliziten Aufruf, false für Aufruf aus dem Finalizer.</param>
        public void Dispose(bool disposing)
        {
            // The context is only touched on the explicit path; calling Dispose(true) a second
            // time fails because the field is null by then.
            if (disposing)
            {
                this.tarifrechnerDB.Dispose();
                this.tarifrechnerDB = null;
            }
        }

        #endregion Interface IDisposable

        #region Methoden

        /// <summary>
        /// Sucht in der Loggingtabelle nach einem Logbucheintrag mit der ID und gibt ihn zurück.
        /// </summary>
        /// <param name="Id">Die ID des gesuchten Logbucheintrags.</param>
        /// <returns>Die gesuchten Daten.</returns>
        public DatenAusLoggingtabelle HoleLogbuchEintragMitID(int Id)
        {
            // Find looks up by primary key and may answer from entities already tracked by this
            // context before querying the database.
            EXCEPTION_LOG logbuchEintrag = this.tarifrechnerDB.EXCEPTION_LOG.Find(Id);

            // An unknown ID is an error for the caller, not an empty result.
            if (logbuchEintrag == null)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeineDatenInLoggingtabelleGefunden, Id);
            }

            return ErstelleDatenAusLoggingtabelle(logbuchEintrag);
        }

        /// <summary>
        /// Schreibt den besonderen Sachverhalt in die Loggingtabelle.
        /// </summary>
        /// <param name="datenFürLoggingTabelle">Die Information, die in die Loggingtabelle geschrieben werden soll.</param>
        public void SchreibeInLoggingtabelle(DatenFürLoggingTabelle datenFürLoggingTabelle)
        {
            // Any failure while building or saving the entry is rethrown as a message that carries
            // all log data, so the content is not lost when the log table cannot be written.
            EXCEPTION_LOG hinzugefügterLogbuchEintrag = null;
            try
            {
                var neuerLogbuchEintrag = ErstelleNeuenLogbuchEintrag(datenFürLoggingTabelle);

                this.tarifrechnerDB.EXCEPTION_LOG.Add(neuerLogbuchEintrag);
                hinzugefügterLogbuchEintrag = neuerLogbuchEintrag;
                // Save right away so each log entry is stored on its own and does not wait for a
                // later call.
                this.tarifrechnerDB.SaveChanges();
            }
            catch (Exception schreibenFehlgeschlagenException)
            {
                if (hinzugefügterLogbuchEintrag != null)
                {
                    this.tarifrechnerDB.EXCEPTION_LOG.Remove(hinzugefügterLogbuchEintrag);
                }

                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.FehlerBeimSchreibenInLoggingtabelle,
                    datenFürLoggingTabelle.Nutzerkennung,
                    datenFürLoggingTabelle.Serverkennung,
                    datenFürLoggingTabelle.ZeitpunktDesFehlerauftritts,
                    datenFürLoggingTabelle.GetFehlermeldungsNachricht(),
                    datenFürLoggingTabelle.GetStackTrace(),
                    datenFürLoggingTabelle.BiPROModellAlsString,
                    schreibenFehlgeschlagenException.Message);
            }
        }

        #endregion Methoden

        #region statische Methoden

        /// <summary>
        /// Erstellt ein neues Objekt vom Typ DatenAusLoggingtabelle mit den Eigenschaften des Parameters.
        /// </summary>
        /// <param name="logbuchEintrag">Aus dieser Instanz werden die Eigenschaften bestimmt.</param>
        /// <returns>Eine neue Instanz des Typs DatenAusLoggingtabelle.</returns>
        private static DatenAusLoggingtabelle ErstelleDatenAusLoggingtabelle(EXCEPTION_LOG logbuchEintrag)
        {
            // The stack trace is written to the table but not read back into the result.
            var datenAusLoggingtabelle = new DatenAusLoggingtabelle
            {
                Id = logbuchEintrag.ID,
                BiPROModellAlsString = logbuchEintrag.BIPRO_XML,
                Fehlermeldungstext = logbuchEintrag.FEHLERMELDUNG,
                Nutzerkennung = logbuchEintrag.BENUTZER,
                Serverkennung = logbuchEintrag.SERVER,
                ZeitpunktDesFehlerauftritts = logbuchEintrag.ERSTELLUNGZEITPUNKT,
                Fehlermeldungstyp = logbuchEintrag.FEHLERTYP
            };

            return datenAusLoggingtabelle;
        }

        /// <summary>
        /// Erstellt einen neuen Logbucheintrag, der in die Datenbank geschrieben wird.
        /// </summary>
        /// <param name="fehler">Die Informationen, die in die Datenbank geschrieben werden sollen.</param>
        /// <returns>Der Logbucheintrag.</returns>
        private static EXCEPTION_LOG ErstelleNeuenLogbuchEintrag(DatenFürLoggingTabelle fehler)
        {
            var logbuchEintrag = new EXCEPTION_LOG()
            {
                BENUTZER = fehler.Nutzerkennung,
                SERVER = fehler.Serverkennung,
                ERSTELLUNGZEITPUNKT = fehler.ZeitpunktDesFehlerauftritts,
                FEHLERMELDUNG = fehler.GetFehlermeldungsNachricht(),
                STACKTRACE = fehler.GetStackTrace(),
                BIPRO_XML = fehler.BiPROModellAlsString,
                FEHLERTYP = fehler.GetFehlermeldungsTyp()
            };

            return logbuchEintrag;
        }

        #endregion statische Methoden
    }
}
