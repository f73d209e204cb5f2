/*
 * Formats log messages and sends them to Log4BT, tagging each entry with a Vorgangsnummer. The
 * number is read from the incoming web request header when the object is constructed. Each public
 * method builds log data of one kind and area through the factory, and then Logge attaches the
 * service info that carries the number. Outside a web operation the number is "WarmUp".
 */
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.Plausi.Engine;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;
using BusinesslogikDAO;
using System.ServiceModel.Web;
using SYRIVO.Net.Global.Logging;
using ILogDaten = SYRIVO.Net.Global.Logging.IBT_LogDaten;
using LogDatenFactory = SYRIVO.Net.Global.Logging.BT_LogDatenFactory;
using LogBereich = SYRIVO.Net.Global.Logging.BT_LogBereich;
using LogEintragService = SYRIVO.Net.Global.Logging.BT_LogEintragService;

namespace OBRENIX.Businesslogik.BiPRO.Service
{
    /// <summary>
    /// Klasse für das Log mit Vorgangsnummer.
    /// </summary>
    internal class Log4BTMitVorgangsnummer
    {
        /// <summary>
        /// Set only in the constructor; null when the request has no such header or no incoming
        /// request.
        /// </summary>
        private string Vorgangsnummer;

        public Log4BTMitVorgangsnummer()
        {
            // No web operation context, as when the class is used outside a web request.
            if (WebOperationContext.Current == null)
            {
                Vorgangsnummer = "WarmUp";
                return;
            }
            // The ?. gives null when IncomingRequest is null, and the header indexer gives null
            // when the header is missing.
            Vorgangsnummer = WebOperationContext.Current.IncomingRequest?.Headers["Vorgangsnummer"];
        }

        public void LogInfo(string text, params object[] args)
        {
            // The text always goes through String.Format, even with no args, so a literal brace in
            // it must be doubled, or Format throws.
            string message = String.Format(text, args);
            ILogDaten logDaten = LogDatenFactory.ErzeugeInformation(
                LogBereich.ErweitertesLogging,
                message);

            Logge(logDaten);
        }

        public void LogWarnung(string text, params object[] args)
        {
            string message = String.Format(text, args);
            ILogDaten logDaten = LogDatenFactory.ErzeugeWarnung(
                LogBereich.ErweitertesLogging,
                message);

            Logge(logDaten);
        }

        public void LogFehler(Exception exception, string text, params object[] args)
        {
            string message = String.Format(text, args);
            // Unlike the text-only overload, which uses ErweitertesLogging, entries with an
            // exception go under ErreichbarkeitDesSystems.
            ILogDaten logDaten = LogDatenFactory.ErzeugeFehler(
                LogBereich.ErreichbarkeitDesSystems,
                exception,
                message);

            Logge(logDaten);
        }

        public void LogDebug(string text, params object[] args)
        {
            string message = String.Format(text, args);
            ILogDaten logDaten = LogDatenFactory.ErzeugeDebug(
                LogBereich.LoggingDebug,
                message);

            Logge(logDaten);
        }

        public void LogFehler(string text, params object[] args)
        {
            string message = String.Format(text, args);
            ILogDaten logDaten = LogDatenFactory.ErzeugeFehler(
                LogBereich.ErweitertesLogging,
                message);

            Logge(logDaten);
        }

        private void Logge(ILogDaten logDaten)
        {
            // Each entry gets a fresh service info object carrying the stored number.
            LogDatenFactory.AddServiceInfos(logDaten, new LogEintragService()
            {
                VorgangsNummer = this.Vorgangsnummer
            });

            // Hands the finished entry to Log4BT as a user-defined entry.
            Log4BT.BenutzerDefiniert(logDaten);
        }
    }
}
