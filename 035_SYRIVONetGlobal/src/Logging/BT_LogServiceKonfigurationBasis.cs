using System;
using System.Configuration;
using System.Xml;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Konfiguration eines Logging-Ziels (ein Service-Element im Abschnitt Logging/Services):
    /// Name, Typ des Ziels ("Typ, Assembly"), LogLevel, LogBereich und ob es aktiv ist.
    /// Ziele mit eigenen Einstellungen leiten hiervon ab.
    /// </summary>
    public class BT_LogServiceKonfigurationBasis : ConfigurationElement, IBT_LogServiceKonfiguration
    {
        /// <summary>
        /// Eindeutiger Name des Ziels.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        /// <summary>
        /// Typ des Logging-Ziels in der Form "Typ, Assembly".
        /// </summary>
        [ConfigurationProperty("type", IsRequired = true)]
        public string type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        /// <summary>
        /// Ab diesem Level werden Daten an das Ziel gegeben; ohne Angabe INFO.
        /// </summary>
        [ConfigurationProperty("LogLevel", IsRequired = false, DefaultValue = BT_LogLevel.INFO)]
        public BT_LogLevel LogLevel
        {
            get { return (BT_LogLevel)this["LogLevel"]; }
            set { this["LogLevel"] = value; }
        }

        /// <summary>
        /// Bereich, für den das Ziel arbeitet; ohne Angabe Allgemein.
        /// </summary>
        [ConfigurationProperty("LogBereich", IsRequired = false, DefaultValue = BT_LogBereich.Allgemein)]
        public BT_LogBereich LogBereich
        {
            get { return (BT_LogBereich)this["LogBereich"]; }
            set { this["LogBereich"] = value; }
        }

        /// <summary>
        /// Nur aktive Ziele werden geladen; ohne Angabe aktiv.
        /// </summary>
        [ConfigurationProperty("IstAktiv", IsRequired = false, DefaultValue = true)]
        public bool IstAktiv
        {
            get { return (bool)this["IstAktiv"]; }
            set { this["IstAktiv"] = value; }
        }

        /// <summary>
        /// LogLevel und LogBereich dürfen zur Laufzeit geändert werden, auch wenn das Element aus
        /// der Konfigurationsdatei stammt.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// Liest das Element aus der Konfigurationsdatei (für die Collection, die die Klasse pro
        /// Ziel wählt).
        /// </summary>
        internal void LeseElement(XmlReader _reader)
        {
            DeserializeElement(_reader, false);
        }

        public override string ToString()
        {
            return String.Format("{0} ({1}); LogLevel: {2}; LogBereich: {3}", Name, type, LogLevel, LogBereich);
        }
    }
}
