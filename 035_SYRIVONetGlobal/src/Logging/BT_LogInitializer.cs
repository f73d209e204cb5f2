/*
 * Reads the logging section of the application configuration, keeps the active logging service
 * configurations and turns each one into an IBT_LoggingService instance created by reflection. If
 * no active configuration is found, a single file logger is used instead, with its level taken
 * from an environment variable. The constructor and the configuration-change handler run the same
 * sequence: clear LoggingServices, call leseConfig, then call ladeLogAssemblies. The order matters
 * because leseConfig fills m_serviceConfiguration, which ladeLogAssemblies reads. After a reload,
 * the LoggingKonfigurationGeaendert event tells subscribers that the service list has been
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging.Aspekte;

namespace SYRIVO.Net.Global.Logging
{
    internal class BT_LogInitializer
    {
        /// <summary>
        /// Standard-Eventhandler für LoggingKonfigurationGeaendert
        /// </summary>
        /// <param name="_sender">Verursacher</param>
        public delegate void LoggingKonfigurationGeaendertEventHandler(BT_LogInitializer _sender);

        /// <summary>
        /// Wird ausgelöst wenn in der Vorhandenen Konfiguration Änderungen festgestellt werden.
        /// </summary>
        public event LoggingKonfigurationGeaendertEventHandler LoggingKonfigurationGeaendert;

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public BT_LogInitializer()
        {
            // Cleared first, so if ladeLogAssemblies throws, LoggingServices stays null instead of
            // keeping an older list.
            LoggingServices = null;
            leseConfig();
            ladeLogAssemblies();

            // The static event holds a reference to this instance, so every later configuration
            // file change reloads this initializer.
            BT_Konfiguration.KonfigurationDateiGeaendert += BT_Konfiguration_KonfigurationDateiGeaendert;
        }

        private void BT_Konfiguration_KonfigurationDateiGeaendert()
        {
            LoggingServices = null;
            leseConfig();
            ladeLogAssemblies();
            // The event field is null when nobody has subscribed, hence the check before Invoke.
            if (LoggingKonfigurationGeaendert != null)
            {
                LoggingKonfigurationGeaendert.Invoke(this);
            }
        }

        /// <summary>
        /// Die Liste aller verfügbaren Loggingservices.
        /// </summary>
        /// <remarks>
        /// Schlüsselwort "get" muss aus technischen Gründen öffentlich gehalten werden,
        /// aber nicht MEHR benutzt werden - sollte jedoch belassen werden um uralt-
        /// applikationen im Original kompilieren zu können.
        /// </remarks>
        public IEnumerable<IBT_LoggingService> LoggingServices { get; set; }

        /// <summary>
        /// der allgemeine Konfigurationabschnitt
        /// </summary>
        public BT_LogAllgemeinKonfiguration AllgemeineKonfiguration
        {
            get { return m_allgemeineKonfiguration; }
            set { m_allgemeineKonfiguration = value; }
        }
        private BT_LogAllgemeinKonfiguration m_allgemeineKonfiguration;


        [BT_NoTrace]
        private void leseConfig()
        {
            try
            {
                var btSection = (BT_CalneDexKonfigurationSection)ConfigurationManager.GetSection(KonfigurationStrings.CalneDexSection);
                // Clearing before refilling stops repeated reloads from piling up duplicate
                // entries. GetSection runs before this line, so a ConfigurationErrorsException
                // there leaves the previous entries in place. A missing section fails only at
                // btSection.Logging, after the clear, and leaves the list empty.
                m_serviceConfiguration.Clear();
                foreach (BT_LogServiceKonfigurationBasis item in btSection.Logging.Services)
                {
                    if (item.IstAktiv)
                    {
                        m_serviceConfiguration.Add(item);
                    }
                }

                m_allgemeineKonfiguration = btSection.Logging.Allgemein;
            }
            catch (ConfigurationErrorsException)
            {
                // Airbag
            }
            catch (NullReferenceException)
            {
                // Airbag
            }
            if (m_serviceConfiguration == null || m_serviceConfiguration.Count == 0)
            {
                // GetEnvironmentVariable returns null for an unset variable, and null differs from
                // string.Empty, so the fallback logger is also created when the variable does not
                // exist.
                if (Environment.GetEnvironmentVariable(LogStrings.DEFAULT_LOGGER_ENVIRONMENTVARIABLE) != string.Empty)
                {
                    m_serviceConfiguration = new List<IBT_LogServiceKonfiguration>(1) { getDefaultLogKonfiguration() };
                    BT_LogLevel logLevel;
                    // The value is parsed case-insensitively: "warnung" gives WARNUNG, while an
                    // unset or unparsable value gives DEBUG.
                    m_serviceConfiguration[0].LogLevel = (Enum.TryParse(Environment.GetEnvironmentVariable(LogStrings.DEFAULT_LOGGER_ENVIRONMENTVARIABLE), true, out logLevel)) ? logLevel : BT_LogLevel.DEBUG;
                }
            }
        }

        static IBT_LogServiceKonfiguration getDefaultLogKonfiguration()
        {
            var konfiguration = new BT_LogToDateiKonfiguration { Name = LogStrings.DEFAULT_LOGGER_NAME, type = LogStrings.DEFAULT_LOGGER_TYPE };
            konfiguration.Datei = System.IO.Path.Combine(IO.DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, LogStrings.DEFAULT_LOGGER_DATEINAME);
            // On the leseConfig path this INFO level is replaced straight away by the level taken
            // from the environment variable.
            konfiguration.LogLevel = BT_LogLevel.INFO;
            konfiguration.LogBereich = BT_LogBereich.Allgemein;
            return konfiguration;
        }

        private List<IBT_LogServiceKonfiguration> m_serviceConfiguration = new List<IBT_LogServiceKonfiguration>();

        private void ladeLogAssemblies()
        {
            var services = new List<IBT_LoggingService>(m_serviceConfiguration.Count);
            foreach (IBT_LogServiceKonfiguration item in m_serviceConfiguration)
            {
                try
                {
                    // The configured type is resolved by BT_AssemblyLoader. Its
                    // AssemblyLoaderException is wrapped below, and any other exception passes
                    // through unchanged.
                    var assemblyLoader = new BT_AssemblyLoader(item.type);
                    // Activator.CreateInstance needs a parameterless constructor. The "as" cast
                    // yields null for a type that does not implement IBT_LoggingService, and that
                    // null is turned into the exception below.
                    var obj = Activator.CreateInstance(assemblyLoader.Type) as IBT_LoggingService;
                    if (obj != null)
                    {
                        obj.Konfiguration = item;
                    }
                    else
                    {
                        throw new BT_LogInitializerException(LogStrings.FEHLERMELDUNG_INSTANZIIERUNG_FEHLGESCHLAGEN);
                    }
                    services.Add(obj);
                }
                catch (BT_AssemblyLoader.AssemblyLoaderException _assemblyLoader)
                {
                    throw new BT_LogInitializerException(_assemblyLoader.Message, _assemblyLoader);
                }
            }
            // Assigned only after every configured service has been created, so a single failure
            // aborts the whole list.
            LoggingServices = services;
        }

        /// <summary>
        /// Basisexceptionklasse für die LogInitializer-Fehler.
        /// </summary>
        public class BT_LogInitializerException : Exception
        {
            /// <summary>
            /// Standardkonstruktor
            /// </summary>
            /// <param name="_message">Meldung</param>
            public BT_LogInitializerException(String _message)
                : base(_message)
            {
            }
            /// <summary>
            /// Standardkonstruktor
            /// </summary>
            /// <param name="_message">Meldung</param>
            /// <param name="_innerException">innere Exception</param>
            public BT_LogInitializerException(String _message, Exception _innerException)
                : base(_message, _innerException)
            {
            }
        }
    }
}
