using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.Druckausgabesteuerung
{
	/// <summary>
    /// Klasse, mit der auf die für den Druckausgabebereich des SYRIVO-Dokumentenmanagementsystems benötigten Konfigurationsdaten zugegriffen werden kann. Die Werte der Felder 
    /// werden automatisch aus der Konfigurationsdatei ausgelesen bzw. in das XML-Format konvertiert falls die
    /// Klasse mit neuen Werten belegt wird.
    /// </summary>
    [BT_ConfigurationProperty(DefaultName = "DruckausgabeKonfiguration")]
    public class BT_DruckausgabeSteuerungKonfiguration: BT_BasisKonfiguration
	{
        #region Eigenschaften
        /// <summary>
        /// Erhaltet bzw. setzt den Dokumentpfad.
        /// </summary>
        [ConfigurationProperty("Dokument_Pfad", IsRequired = false)]
        public string DokumentPfad
        {
            get
            {
                // The indexer key must match the ConfigurationProperty name exactly; a mismatch
                // makes the indexer throw instead of reading the attribute.
                return (string)this["Dokument_Pfad"];
            }
            set
            {
                this["Dokument_Pfad"] = value;
            }
        }
        /// <summary>
        /// Erhaltet bzw. setzt den Server (die URL) des MELTENEX-Webservices
        /// </summary>
        [ConfigurationProperty("MELTENEX_Server", IsRequired = false)]
        public string MeltenexServer
        {
            get
            {
                // Only the server address is stored here; whether the web service is used is
                // decided separately by MeltenexWebservice.
                return (string)this["MELTENEX_Server"];
            }
            set
            {
                this["MELTENEX_Server"] = value;
            }
        }
        /// <summary>
        /// Erhaltet bzw. setzt den Versionstext der MELTENEX
        /// </summary>
        [ConfigurationProperty("MELTENEX_Version", IsRequired = false)]
        public string MeltenexVersion
        {
            get
            {
                // Stored as free text, so no version format is checked on read or write.
                return (string)this["MELTENEX_Version"];
            }
            set
            {
                this["MELTENEX_Version"] = value;
            }
        }
        /// <summary>
        /// Erhaltet bzw. setzt das Flag, ob der Webservice genutzt werden soll (true) oder nicht.
        /// </summary>
        [ConfigurationProperty("MELTENEX_Webservice", IsRequired = false)]
        public bool MeltenexWebservice
        {
            get
            {
                // The cast assumes the indexer yields a bool; with no explicit default, an absent
                // attribute falls back to the type default of false.
                return (bool)this["MELTENEX_Webservice"];
            }
            set
            {
                this["MELTENEX_Webservice"] = value;
            }
        }

        /// <summary>
        /// Erhaltet bzw. setzt den Verzeichnispfad für die Bausteinbibliothek
        /// </summary>
        [ConfigurationProperty("ELMEVEX_Pfad", IsRequired = false)]
        public string ELMEVEX_Pfad
        {
            get
            {
                // This getter is what ELMEVEX_PfadAusConfigAuslesen tests for length, so the returned
                // value must not be null when that method is called.
                return (string)this["ELMEVEX_Pfad"];
            }
            set
            {
                this["ELMEVEX_Pfad"] = value;
            }
        }

        /// <summary>
        /// Erhaltet bzw. setzt den Verzeichnispfad für globale Bilder
        /// </summary>
        [ConfigurationProperty("IMAGES_Pfad", IsRequired = false)]
        public string IMAGES_Pfad
        {
            get
            {
                return (string)this["IMAGES_Pfad"];
            }
            set
            {
                this["IMAGES_Pfad"] = value;
            }
        }


        /// <summary>
        /// Erhaltet bzw. setzt den Verzeichnispfad für Passwortschutzkomponenten und zugehörige Dateien
        /// </summary>
        [ConfigurationProperty("PW_Pfad", IsRequired = false)]
        public string PW_Pfad
        {
            get
            {
                // The raw value may still contain placeholders; callers resolve them through
                // PW_PfadAusConfigAuslesen.
                return (string)this["PW_Pfad"];
            }
            set
            {
                // Assignments go through the configuration indexer and change the configuration
                // element, not a private field.
                this["PW_Pfad"] = value;
            }
        }
        #endregion
    }
}
