using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.TarifrechnerOBRENIX
{
    /// <summary>Öffentliche Schnittstelle der Sach-Tarifrechnung-Rechnung der Kernlogik.</summary>
    public static class Tarifrechner
    {
        #region Methoden

        /// <summary>
        /// Anreicherung von Datenbankobjekt der Berechnungslogik um errechnete Werte. 
        /// Der Aufrufer ist für Bereitstellung der für die Berechnung erforderlichen Eingangsdaten verantwortlich.
        /// </summary>
        /// <param name="datenZurBerechnung">Datenbankobjekt der Berechnungslogik BT_TAA mit Eingabedaten</param>
        /// <exception cref="ArgumentNullException">Parameterfehler</exception>
        /// <exception cref="TarifrechnerException">Tickets 33825, 33984, 37326</exception>
        public static void BerechneAngebot(BT_TAA datenZurBerechnung)
        {
            if (datenZurBerechnung == null)
            {
                throw new ArgumentNullException("datenZurBerechnung");
            }

            try
            {
                // Must run before a calculator is chosen: a handled special transaction ends the
                // call without any premium calculation.
                if (Geschäftsvorgangsteuerung.FühreAbweichendenGeschäftsvorgangAus(datenZurBerechnung))
                {
                    return;
                }

                BiPROZugriffAngebot zugriffAngebot = new BiPROZugriffAngebot(datenZurBerechnung);

                Rechner.Allgemein.IAngebotsrechner angebotsrechner = AngebotsrechnerFabrik.ErstelleAngebotsrechner(zugriffAngebot);
                angebotsrechner.BerechneAngebot(zugriffAngebot);
            }
            catch (Exception ex)
            {
                SchreibeFehlerInLog(ex, datenZurBerechnung);
                throw;
            }
        }

        /// <summary>
        /// Erlaubt die Nachvollziehbarkeit des Rechenweges auf der untersten Ebene der wörtlichen Ausführung der Etappen aus der 
        /// Einreichung.<br/>Der Aufrufer ist für Bereitstellung der für die Berechnung erforderlichen Eingangsdaten verantwortlich.
        /// </summary>
        /// <param name="datenZurBerechnung">Datenbankobjekt der Berechnungslogik BT_TAA mit Eingabedaten</param>
        public static Gesamtrechenweg BerechneAngebotMitDetailErgebnissen(BT_TAA datenZurBerechnung)
        {
            if (datenZurBerechnung == null)
            {
                throw new ArgumentNullException("datenZurBerechnung");
            }

            try
            {
                // Same branching as BerechneAngebot, so both entry points treat special
                // transactions alike.
                if (Geschäftsvorgangsteuerung.FühreAbweichendenGeschäftsvorgangAus(datenZurBerechnung))
                {
                    // leeren Rechenweg zurückgeben
                    return new Gesamtrechenweg();
                }

                BiPROZugriffAngebot zugriffAngebot = new BiPROZugriffAngebot(datenZurBerechnung);

                Rechner.Allgemein.IAngebotsrechner angebotsrechner = AngebotsrechnerFabrik.ErstelleAngebotsrechner(zugriffAngebot);
                return angebotsrechner.BerechneAngebotMitDetailErgebnissen(zugriffAngebot);
            }
            catch (Exception ex)
            {
                SchreibeFehlerInLog(ex, datenZurBerechnung);
                throw;
            }
        }

        /// <summary>
        /// Logging must never hide the original error, so any failure while writing the log is
        /// swallowed. It only raises an assertion in debug builds.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void SchreibeFehlerInLog(Exception fehler, BT_TAA datenZurBerechnung)
        {
            try
            {
                Loggingmodul.SchreibeFehlerInLoggingDatenbank(fehler, datenZurBerechnung);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Fail(ex.Message, ex.ToString());
            }
        }
        #endregion
    }

    /// <summary>Fachliche Ausnahme bei Tarifrechnung</summary>
    [Serializable]
    public class TarifrechnerException : Exception
    {
        public TarifrechnerException()
        {
        }

        public TarifrechnerException(string message)
            : base(message)
        {
        }

        public TarifrechnerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected TarifrechnerException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
