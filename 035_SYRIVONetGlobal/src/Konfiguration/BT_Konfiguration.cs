using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace SYRIVO.Net.Global.Konfiguration
{
    /// <summary>
    /// Standard-Eventhandler für KonfigurationDateiGeaendert
    /// </summary>
    public delegate void KonfigurationDateiGeaendertEventHandler();

    /// <summary>
    /// Basis aller Konfigurationsabschnitte. Ein Abschnitt steht in der Konfigurationsdatei unter
    /// seinem Namen und wird in configSections mit seiner Klasse eingetragen, z.B.
    /// &lt;section name="BT_Version" type="SYRIVO.Net.Global.Konfiguration.BT_VersionKonfiguration, SYRIVO.Net.Global"/&gt;.
    /// </summary>
    public abstract class BT_Konfiguration : ConfigurationSection
    {
        private static readonly object s_lock = new object();

        /// <summary>
        /// Namen aller bisher gelesenen Abschnitte; sie werden bei einer Dateiänderung neu geladen.
        /// </summary>
        private static readonly HashSet<string> s_geleseneAbschnitte = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private static FileSystemWatcher s_watcher;

        private static KonfigurationDateiGeaendertEventHandler s_konfigurationDateiGeaendert;

        /// <summary>
        /// Nach einer Änderung der Datei die neu gelesene Konfiguration. Mono lädt beim
        /// RefreshSection die Datei nicht neu, deshalb wird sie hier selbst geöffnet.
        /// </summary>
        private static System.Configuration.Configuration s_neuGeleseneKonfiguration;

        /// <summary>
        /// Wird ausgelöst, wenn die Konfigurationsdatei der Anwendung geändert wurde. Die bereits
        /// gelesenen Abschnitte sind dann schon neu geladen.
        /// </summary>
        public static event KonfigurationDateiGeaendertEventHandler KonfigurationDateiGeaendert
        {
            add
            {
                lock (s_lock)
                {
                    s_konfigurationDateiGeaendert += value;
                    starteUeberwachung();
                }
            }
            remove
            {
                lock (s_lock)
                {
                    s_konfigurationDateiGeaendert -= value;
                }
            }
        }

        /// <summary>
        /// Liefert den Konfigurationsabschnitt mit dem Namen; null, wenn es ihn nicht gibt oder er
        /// keine BT_Konfiguration ist.
        /// </summary>
        /// <param name="_name">Name des Abschnitts in der Konfigurationsdatei</param>
        public static BT_Konfiguration GetKonfiguration(string _name)
        {
            if (String.IsNullOrEmpty(_name)) throw new ArgumentNullException("_name");

            System.Configuration.Configuration neuGelesen;
            lock (s_lock)
            {
                s_geleseneAbschnitte.Add(_name);
                neuGelesen = s_neuGeleseneKonfiguration;
            }
            if (neuGelesen != null)
            {
                return neuGelesen.GetSection(_name) as BT_Konfiguration;
            }
            return ConfigurationManager.GetSection(_name) as BT_Konfiguration;
        }

        /// <summary>
        /// Liefert den Konfigurationsabschnitt mit dem Namen in der Klasse T; null, wenn es ihn
        /// nicht gibt oder er von anderer Klasse ist.
        /// </summary>
        public static T GetKonfiguration<T>(string _name) where T : BT_Konfiguration
        {
            return GetKonfiguration(_name) as T;
        }

        /// <summary>
        /// Liefert den Konfigurationsabschnitt der Klasse T unter seinem Standardnamen
        /// (BT_ConfigurationProperty.DefaultName, sonst der Klassenname).
        /// </summary>
        public static T GetKonfiguration<T>() where T : BT_Konfiguration
        {
            return GetKonfiguration<T>(StandardName(typeof(T)));
        }

        /// <summary>
        /// Der Standardname des Abschnitts einer Konfigurationsklasse.
        /// </summary>
        internal static string StandardName(Type _typ)
        {
            var attribute = (BT_ConfigurationPropertyAttribute)Attribute.GetCustomAttribute(_typ, typeof(BT_ConfigurationPropertyAttribute), false);
            if (attribute != null && !String.IsNullOrEmpty(attribute.DefaultName))
            {
                return attribute.DefaultName;
            }
            return _typ.Name;
        }

        /// <summary>
        /// Überwacht die Konfigurationsdatei der Anwendung, sobald sich jemand für Änderungen interessiert.
        /// </summary>
        private static void starteUeberwachung()
        {
            if (s_watcher != null)
            {
                return;
            }

            string datei = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (String.IsNullOrEmpty(datei))
            {
                return;
            }
            string verzeichnis = Path.GetDirectoryName(Path.GetFullPath(datei));
            if (!Directory.Exists(verzeichnis))
            {
                return;
            }

            s_watcher = new FileSystemWatcher(verzeichnis, Path.GetFileName(datei));
            s_watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size | NotifyFilters.FileName;
            s_watcher.Changed += konfigurationsDateiGeaendert;
            s_watcher.Created += konfigurationsDateiGeaendert;
            s_watcher.Renamed += konfigurationsDateiGeaendert;
            s_watcher.EnableRaisingEvents = true;
        }

        private static void konfigurationsDateiGeaendert(object _sender, FileSystemEventArgs _e)
        {
            KonfigurationDateiGeaendertEventHandler handler;
            lock (s_lock)
            {
                // Gelesene Abschnitte verwerfen, damit der nächste Zugriff die neue Datei liest.
                foreach (string abschnitt in s_geleseneAbschnitte)
                {
                    ConfigurationManager.RefreshSection(abschnitt);
                }
                ConfigurationManager.RefreshSection(KonfigurationStrings.CalneDexSection);
                try
                {
                    var dateiZuordnung = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
                    s_neuGeleseneKonfiguration = ConfigurationManager.OpenMappedExeConfiguration(dateiZuordnung, ConfigurationUserLevel.None);
                }
                catch (ConfigurationErrorsException err)
                {
                    // Die Datei wird evtl. gerade noch geschrieben; die nächste Änderung liest sie erneut.
                    System.Diagnostics.Trace.TraceError(err.ToString());
                }
                handler = s_konfigurationDateiGeaendert;
            }
            if (handler != null)
            {
                handler();
            }
        }
    }
}
