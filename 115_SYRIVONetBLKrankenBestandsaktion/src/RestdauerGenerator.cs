using System;
using System.Diagnostics;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Generiert eine vorrausschauende Restdauer.
    /// </summary>
    public class RestdauerGenerator : IDisposable
    {
        /// <summary>
        /// Created lazily by Stoppuhr and set to null on Dispose; using the object after that
        /// starts a fresh, stopped clock.
        /// </summary>
        private Stopwatch _stoppuhr;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="RestdauerGenerator"/>-Klasse.
        /// </summary>
        /// <param name="anzahl">Anzahl der Schritte.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Der Wert des Parameters <paramref name="anzahl"/> ist kleiner gleich 0.
        /// </exception>
        public RestdauerGenerator(int anzahl)
        {
            if (anzahl <= 0)
            {
                throw new ArgumentOutOfRangeException("anzahl", "anzahl muss größer 0 sein.");
            }

            Anzahl = anzahl;
        }

        #region Private Properties

        private Stopwatch Stoppuhr
        {
            get
            {
                return _stoppuhr ?? (_stoppuhr = new Stopwatch());
            }
        }

        #endregion Private Properties

        #region Properties

        /// <summary>
        /// Ruft die Gesamtzahl der Schritte ab.
        /// </summary>
        public int Anzahl
        {
            get;
            private set;
        }

        #endregion Properties

        /// <summary>
        /// Finalisiert dieses Objekt.
        /// </summary>
        ~RestdauerGenerator()
        {
            Dispose(false);
        }

        /// <summary>
        /// Aktualisiert die Gesamtzahl und startet die Uhr.
        /// </summary>
        /// <param name="anzahl">Gesamte Anzahl der Schritte.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Der Wert des Parameters <paramref name="anzahl"/> ist kleiner gleich 0.
        /// </exception>
        public void Start(int anzahl)
        {
            if (anzahl <= 0)
            {
                throw new ArgumentOutOfRangeException("anzahl", "anzahl muss größer 0 sein.");
            }

            // Changing the total does not reset the clock, so elapsed time keeps counting across
            // calls.
            Anzahl = anzahl;
            Start();
        }

        /// <summary>
        /// Startet die Uhr.
        /// </summary>
        public void Start()
        {
            Stoppuhr.Start();
        }

        /// <summary>
        /// Hält die Uhr an.
        /// </summary>
        public void Stop()
        {
            Stoppuhr.Stop();
        }

        /// <summary>
        /// Ermittelt die verbleibende Zeit.
        /// </summary>
        /// <param name="anzahlFertig">Anzahl der bearbeiteten Objekte.</param>
        /// <returns>Die verbleibende Restdauer bzw. <c>null</c>, wenn keine Restdauer berechnet werden kann.</returns>
        public TimeSpan? GetVerbleibendeZeit(int anzahlFertig)
        {
            // The upper bound is checked first, so a value over Anzahl throws even when negative
            // checks would pass.
            if (anzahlFertig > Anzahl)
            {
                throw new ArgumentOutOfRangeException("anzahlFertig", "anzahlFertig darf nicht größer als Anzahl sein.");
            }

            if (anzahlFertig <= 0)
            {
                return null;
            }

            // The average time per finished step is multiplied by the steps left. For example, 10
            // of 40 done after 20 s gives 30 × 20 s / 10 = 60 s. Multiplying before dividing keeps
            // integer precision.
            var restSchätzung = (Anzahl - anzahlFertig) * Stoppuhr.Elapsed.Ticks / anzahlFertig;
            return new TimeSpan(restSchätzung);
        }

        /// <summary>
        /// Führt anwendungsdefinierte Aufgaben aus, die mit dem Freigeben oder Zurücksetzen von nicht verwalteten Ressourcen zusammenhängen.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Führt anwendungsdefinierte Aufgaben aus, die mit dem Freigeben oder Zurücksetzen von nicht verwalteten Ressourcen zusammenhängen.
        /// </summary>
        /// <param name="disposing">Methode wird durch die <see cref="O:Dispose"/>-Methode aufgerufen.</param>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                Stop();
                _stoppuhr = null;
            }
        }
    }
}
