using System;
using System.Threading;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Sendet Fortschrittmeldungen mittels Event Delegate.
    /// </summary>
    /// <typeparam name="T">Der EventArgs-Typ.</typeparam>
    public class FortschrittSender<T> : IDisposable
        where T : EventArgs
    {
        #region Delegaten

        /// <summary>
        /// Erzeugt Event-Argument-Objekte für ein Event-Delegat.
        /// </summary>
        /// <param name="anzahlFertig">Anzahl schon erledigt.</param>
        /// <param name="anzahl">Gesamtzahl.</param>
        /// <param name="verbleibendeZeit">Die verbleibende Restdauer.</param>
        /// <returns>Event-Argument-Objekt vom Typ <typeparamref name="T"/>.</returns>
        public delegate T ErzeugeEventArgsObjekt(int anzahlFertig, int anzahl, TimeSpan? verbleibendeZeit);

        #endregion Delegaten

        #region Private Felder

        /// <summary>
        /// Die Ausführung läuft bzw. soll laufen.
        /// </summary>
        private volatile bool _continue;

        /// <summary>
        /// Das Event-Delegat.
        /// </summary>
        private event EventHandler<T> DruckFortschrittEvent;

        /// <summary>
        /// Erzeugt ein Event-Argument-Objekt.
        /// </summary>
        private readonly ErzeugeEventArgsObjekt _erzeugeEventArgsObjekt;

        /// <summary>
        /// Die Gesamtzahl der Arbeiten.
        /// </summary>
        private int _anzahl;

        /// <summary>
        /// Das Zeitintervall für das Senden der Fortschrittmeldungen.
        /// </summary>
        private int _updateFrequenz;

        /// <summary>
        /// Die Anzahl bereits erledigten Arbeiten.
        /// </summary>
        private int _anzahlFertig;

        /// <summary>
        /// Der Thread.
        /// </summary>
        private System.Threading.Thread _worker;

        #endregion Private Felder

        #region Ctor

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FortschrittSender{T}"/>-Klasse.
        /// </summary>
        /// <param name="druckFortschrittEvent">
        /// Der <see cref="EventHandler{T}"/> für den
        /// Fortschritt.
        /// </param>
        /// <param name="erzeugeEventArgsObjekt">
        /// Erzeugt das Event-Argument-Objekt.
        /// </param>
        public FortschrittSender(
            EventHandler<T> druckFortschrittEvent, ErzeugeEventArgsObjekt erzeugeEventArgsObjekt)
        {
            // Both arguments are checked up front because the worker thread calls them without any
            // null check.
            if (druckFortschrittEvent == null)
            {
                throw new ArgumentNullException("druckFortschrittEvent");
            }

            if (erzeugeEventArgsObjekt == null)
            {
                throw new ArgumentNullException("erzeugeEventArgsObjekt");
            }

            // The handler is registered only here, so every instance has exactly one subscriber
            // from construction until Dispose.
            DruckFortschritt += druckFortschrittEvent;
            _erzeugeEventArgsObjekt = erzeugeEventArgsObjekt;
        }

        /// <summary>
        /// Finalisiert dieses Objekt.
        /// </summary>
        ~FortschrittSender()
        {
            Dispose(false);
        }

        #endregion Ctor

        #region Events

        /// <summary>
        /// Tritt ein, wenn eine Sendung des Fortschritts stattgefunden hat.
        /// </summary>
        private event EventHandler<T> DruckFortschritt
        {
            add
            {
                DruckFortschrittEvent += value;
            }

            remove
            {
                DruckFortschrittEvent -= value;
            }
        }

        #endregion Events

        #region Properties

        private int AnzahlFertig
        {
            get
            {
                int val = 0;
                // The current count is copied into a local under Interlocked.Exchange, so the
                // worker thread reads the value written by UpdateFortschritt.
                System.Threading.Interlocked.Exchange(ref val, _anzahlFertig);
                return val;
            }

            set
            {
                System.Threading.Interlocked.Exchange(ref _anzahlFertig, value);
            }
        }

        private Thread Worker
        {
            get
            {
                // The thread is created lazily on first access. A Thread can be started only once,
                // so a second Start after Stop needs _worker reset to null first.
                return _worker ?? (_worker = new Thread(SendeFortschritt));
            }

            set
            {
                _worker = value;
            }
        }

        #endregion Properties

        #region Interface

        /// <summary>
        /// Updated den Fortschritt der Sendung.
        /// </summary>
        /// <param name="anzahlFertig">Anzahl fertiger Arbeiten.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Der Wert des Parameters <paramref name="anzahlFertig"/> ist kleiner 1 bzw. größer
        /// als die Gesamtzahl.
        /// </exception>
        public void UpdateFortschritt(int anzahlFertig)
        {
            // The range is 1 to the total from the last Start; before Start the total is 0, so
            // every call throws.
            if (anzahlFertig <= 0)
            {
                throw new ArgumentOutOfRangeException("anzahlFertig", "anzahlFertig muss größer als 0 sein.");
            }

            if (anzahlFertig > _anzahl)
            {
                throw new ArgumentOutOfRangeException("anzahlFertig", "anzahlFertig darf nicht größer als Anzahl sein.");
            }

            AnzahlFertig = anzahlFertig;
        }

        #endregion Interface

        /// <summary>
        /// Sendet den Fortschritt der Arbeit.
        /// </summary>
        private void SendeFortschritt()
        {
            // The wait handle is never signalled; WaitOne only serves as an interval wait, so Stop
            // can take up to one interval to take effect.
            using (var _finishedHandle = new AutoResetEvent(false))
            using (var _restdauerGen = new RestdauerGenerator(_anzahl))
            {
                // The clock starts together with the send loop, so the remaining-time estimate
                // covers only the time since Start.
                _restdauerGen.Start();

                while (_continue)
                {
                    // If creating the event args throws, data stays default (null) and a progress
                    // event is still sent, with null as its argument.
                    T data = default(T);

                    try
                    {
                        data = _erzeugeEventArgsObjekt(
                            AnzahlFertig, _anzahl, _restdauerGen.GetVerbleibendeZeit(AnzahlFertig));
                    }
                    catch (Exception)
                    {
                    }

                    // BeginInvoke runs the handler asynchronously, so a slow subscriber does not
                    // delay the next interval. This works only with a single subscriber, which the
                    // constructor ensures.
                    DruckFortschrittEvent.BeginInvoke(this, data, null, null);
                    _finishedHandle.WaitOne(_updateFrequenz);
                }
            }
        }

        /// <summary>
        /// Startet die Fortschrittsmeldungs-Sendung.
        /// </summary>
        /// <param name="anzahl">Gesamtzahl der Arbeiten.</param>
        /// <param name="updateFrequenz">
        /// Zeitlicher Abstand zwischen 2 Fortschrittsmeldungen (bitte in ms angeben).
        /// </param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Der Wert des Parameters <paramref name="anzahl"/> ist kleiner 1 bzw. der Parameter
        /// <paramref name="updateFrequenz"/> ist kleiner 1.
        /// </exception>
        public void Start(int anzahl, int updateFrequenz)
        {
            if (anzahl <= 0)
            {
                throw new ArgumentOutOfRangeException("anzahl", "anzahl muss größer als 0 sein.");
            }

            if (updateFrequenz <= 0)
            {
                throw new ArgumentOutOfRangeException("updateFrequenz", "updateFrequenz muss größer als 0 sein.");
            }

            // A repeated Start while already running is ignored; the total and interval from the
            // first call stay in effect.
            if (!_continue)
            {
                _continue = true;
                _anzahl = anzahl;
                _updateFrequenz = updateFrequenz;
                // The count is reset before the thread starts, so the first message shows 0 done
                // and no remaining time.
                _anzahlFertig = 0;
                Worker.Start();
            }
        }

        /// <summary>
        /// Stoppt die Fortschrittsmeldungs-Sendung.
        /// </summary>
        public void Stop()
        {
            if (_continue)
            {
                // The loop checks the volatile flag once per interval; Join then blocks until that
                // interval has passed and the loop has ended.
                _continue = false;

                Worker.Join();
                Worker = null;
            }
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
                // Stop runs first so the thread has finished before the handler and thread
                // reference are cleared.
                Stop();
                DruckFortschritt -= DruckFortschrittEvent;
                DruckFortschrittEvent = null;
                Worker = null;
            }
        }
    }
}
