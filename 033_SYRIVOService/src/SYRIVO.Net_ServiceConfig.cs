using System;
using System.ComponentModel;
using System.Configuration;


using SYRIVO.Service;

using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Service {
    /// <summary>
    /// allgemeine Configeinstellungen
    /// </summary>
    public class ServiceConfig : BT_BasisKonfiguration {
        #region Sachbearbeiterpfade

        /// <summary>
        /// Pfad zur Sachbearbeitung
        /// </summary>
        [ConfigurationProperty("PFAD_Verkaufsbuero", IsRequired = false, DefaultValue = "")]
        public string PFAD_Verkaufsbuero {
            // An empty default means the attribute may be left out of the configuration; callers
            // get "" rather than null.
            get { return (string)this["PFAD_Verkaufsbuero"]; }
            set { this["PFAD_Verkaufsbuero"] = value; }
        }

        /// <summary>
        /// Pfad zu den NAI-Daten
        /// </summary>
        [ConfigurationProperty("PFAD_NAIS", IsRequired = false, DefaultValue = "")]
        public string PFAD_NAIS {
            get { return (string)this["PFAD_NAIS"]; }
            set { this["PFAD_NAIS"] = value; }
        }

        /// <summary>
        /// Pfad zu den DOKnet-Daten
        /// </summary>
        [ConfigurationProperty("PFAD_DokNet", IsRequired = false, DefaultValue = "")]
        public string PFAD_DokNet {
            get { return (string)this["PFAD_DokNet"]; }
            set { this["PFAD_DokNet"] = value; }
        }

        /// <summary>
        /// Pfad zur WPF_Senden für die E-Mail
        /// </summary>
        [ConfigurationProperty("PFAD_WpfSenden", IsRequired = false, DefaultValue = "")]
        public string PFAD_WpfSenden {
            get { return (string)this["PFAD_WpfSenden"]; }
            set { this["PFAD_WpfSenden"] = value; }
        }
        #endregion


        #region Datenbankdaten
        /// <summary>
        /// ob die Datenbank verwendet werden soll (z.B. für RichTextboxen wird bisher keine DB benötigt
        /// wenn die folgenden Daten existieren, wird eine Datenbank angesprochen
        /// </summary>
        [ConfigurationProperty("UseDB", IsRequired = false, DefaultValue = true)]
        public bool UseDB {
            // Defaults to true, so a configuration without this attribute still talks to a
            // database.
            get { return (bool)this["UseDB"]; }
            set { this["UseDB"] = value; }
        }

        /// <summary>
        /// Wo die Daten herkommen (sqlserver, access)
        /// </summary>
        [ConfigurationProperty("Datasource", IsRequired = false, DefaultValue = "sqlserver")]
        public string Datasource {
            get {
                // On a machine whose name contains this text (case-insensitive), the configured
                // value is ignored and this fixed instance is returned; the setter still stores
                // the value, so a write followed by a read can differ.
                if (System.Environment.MachineName.IndexOf("WinOhneNBG", StringComparison.CurrentCultureIgnoreCase) > -1) {
                    return @"WINOHNENBG\SQLEXPRESS"; /// für MSS Express auf dem P46 nur, um Fehler aus BLL abzuprüfen
                }
                // Every other machine gets the stored value, "sqlserver" when the attribute is
                // absent.
                return (string)this["Datasource"];
            }
            set { this["Datasource"] = value; }
        }

        /// <summary>
        /// Datenbanknutzername, wenn Datasource = DB verwendet wird
        /// </summary>
        [ConfigurationProperty("Datasource_User", IsRequired = false, DefaultValue = "CALNEDEX;<PASSWORD>")]
        public string Datasource_User {
            // The default packs user and password into one string separated by ';', so consumers
            // must split it the same way.
            get { return (string)this["Datasource_User"]; }
            set { this["Datasource_User"] = value; }
        }
        /// <summary>
        /// Wo die Daten herkommen (sqlserver, access) für die Archivierungsdatenbank
        /// </summary>
        [ConfigurationProperty("Datasource_Archiv", IsRequired = false, DefaultValue = "sqlserver")]
        public string Datasource_Archiv {
            // This getter has no machine-name override, so the archive source always comes from
            // configuration.
            get { return (string)this["Datasource_Archiv"]; }
            set { this["Datasource_Archiv"] = value; }
        }
        #endregion

        #region DATEV-Daten
        /// <summary>
        /// Soll DATEV Produktiv oder Test genutzt werden
        /// </summary>
        [ConfigurationProperty("Datev_Prod", IsRequired = false, DefaultValue = false)]
        public bool Datev_Prod {
            // False by default, so DATEV runs against test unless production is switched on
            // explicitly.
            get { return (bool)this["Datev_Prod"]; }
            set { this["Datev_Prod"] = value; }
        }
        #endregion

        #region alles beim Service
        /// <summary>
        /// wie lange der Service "schlafen" soll (in ms). Default 0
        /// </summary>
        [ConfigurationProperty("ResponseDelayTime", IsRequired = false, DefaultValue = 0)]
        public int ResponseDelayTime {
            // Milliseconds; the default 0 means no delay.
            get { return (int)this["ResponseDelayTime"]; }
            set { this["ResponseDelayTime"] = value; }
        }
        #endregion

        #region vermischtes
        /// <summary>
        /// die Version der Anwendung (z.B. 02.2012)
        /// wäre eventuell auch in den Versionsdaten abgebildet, macht aber wenig Sinn
        /// (Springt dann eventuell automatisch zum nächsten Jahr)
        /// </summary>
        [ConfigurationProperty("Version", IsRequired = false, DefaultValue = "02.2016")]
        public string Version {
            // Plain text, not derived from assembly metadata, so it only changes when the
            // configuration or this default is edited.
            get { return (string)this["Version"]; }
            set { this["Version"] = value; }
        }

        /// <summary>
        /// URL zu dem doknet-Arbeitsplatz
        /// </summary>
        [ConfigurationProperty("DOKnetUrl", IsRequired = false, DefaultValue = "")]
        public string DOKnetUrl {
            get { return (string)this["DOKnetUrl"]; }
            set { this["DOKnetUrl"] = value; }
        }

        /// <summary>
        /// Soll Shrink verwendet werden
        /// </summary>
        [ConfigurationProperty("DS_UseSHRINK", IsRequired = false, DefaultValue = false)]
        public bool DS_UseSHRINK {
            get { return (bool)this["DS_UseSHRINK"]; }
            set { this["DS_UseSHRINK"] = value; }
        }

        /// <summary>
        /// Soll Sneak verwendet werden
        /// </summary>
        [ConfigurationProperty("DS_UseSneak", IsRequired = false, DefaultValue = true)]
        public bool DS_UseSneak {
            // Defaults to true, unlike DS_UseSHRINK which defaults to false.
            get { return (bool)this["DS_UseSneak"]; }
            set { this["DS_UseSneak"] = value; }
        }

        /// <summary>
        /// Maximal-Anzahl der BLs im Speicher
        /// </summary>
        [ConfigurationProperty("DS_MaxBLsInRam", IsRequired = false, DefaultValue = "5")]
        public int DS_MaxBLsInRam {
            // The default is given as the string "5" on an int property; the configuration system
            // converts it to the property type when the default is read.
            get { return (int)this["DS_MaxBLsInRam"]; }
            set { this["DS_MaxBLsInRam"] = value; }
        }

        /// <summary>
        /// Soll nach jeder Berechnung genullt werden
        /// </summary>
        [ConfigurationProperty("DS_AlwaysCleanBL", IsRequired = false, DefaultValue = false)]
        public bool DS_AlwaysCleanBL {
            // Defaults to false, so BLs are not cleared after every calculation unless configured.
            get { return (bool)this["DS_AlwaysCleanBL"]; }
            set { this["DS_AlwaysCleanBL"] = value; }
        }

        /// <summary>
        /// ob SelteNo 2.0 zum Signieren verwendet werden kann
        /// </summary>
        [ConfigurationProperty("DS_AllowIS2", IsRequired = false, DefaultValue = true)]
        public bool DS_AllowIS2 {
            get { return (bool)this["DS_AllowIS2"]; }
            set { this["DS_AllowIS2"] = value; }
        }

        /// <summary>
        /// URL zum Signieren mit SelteNo 2.0
        /// </summary>
        [ConfigurationProperty("DS_Is2Server", IsRequired = false, DefaultValue = @"https://sign01.versicherer.example/selteno-versicherer")]
        public string DS_Is2Server {
            // Only relevant while DS_AllowIS2 is true.
            get { return (string)this["DS_Is2Server"]; }
            set { this["DS_Is2Server"] = value; }
        }

        /// <summary>
        /// URL zum Download des PortComs 
        /// </summary>
        [ConfigurationProperty("DS_DL_PortCom", IsRequired = false, DefaultValue = @"http://ftp.hersteller.example/Sonstiges/CalneDex/PortCommunication.msi")]
        public string DS_DL_PortCom {
            get { return (string)this["DS_DL_PortCom"]; }
            set { this["DS_DL_PortCom"] = value; }
        }

        /// <summary>
        /// ist das IS2  im Testbetrieb
        /// </summary>
        [ConfigurationProperty("DS_Is2Test", IsRequired = false, DefaultValue = true)]
        public bool DS_Is2Test {
            // Defaults to true, so a configuration without this attribute runs SelteNo 2.0 in test
            // mode.
            get { return (bool)this["DS_Is2Test"]; }
            set { this["DS_Is2Test"] = value; }
        }

        /// <summary>
        /// E-Mail-Adresse der Beamtendarlehensbearbeiter
        /// </summary>
        [ConfigurationProperty("DS_BeamtenDarlehen_Mail", IsRequired = false, DefaultValue = @"beamtendarlehen@versicherer.example")]
        public string DS_BeamtenDarlehen_Mail {
            get { return (string)this["DS_BeamtenDarlehen_Mail"]; }
            set { this["DS_BeamtenDarlehen_Mail"] = value; }
        }

        /// <summary>
        /// Gruppenmailadresse Vorabfragen
        /// </summary>
        [ConfigurationProperty("DS_Vorabanfrage_Mail", IsRequired = false, DefaultValue = @"vorabanfrage@versicherer.example")]
        public string DS_Vorabanfrage_Mail {
            get { return (string)this["DS_Vorabanfrage_Mail"]; }
            set { this["DS_Vorabanfrage_Mail"] = value; }
        }

        /// <summary>
        /// Gruppenmailadresse für Krankenversicherung
        /// </summary>
        [ConfigurationProperty("DS_KVPruefergebnisMail", IsRequired = false, DefaultValue = @"MB Krankenversicherung Antrag/Vertrag")]
        public string DS_KVPruefergebnisMail {
            // The default is a display name rather than an address in user@host form, so whatever
            // sends to it must be able to resolve names.
            get { return (string)this["DS_KVPruefergebnisMail"]; }
            set { this["DS_KVPruefergebnisMail"] = value; }
        }

        /// <summary>
        /// SMTPHost
        /// </summary>
        [ConfigurationProperty("SMTPHost", IsRequired = false, DefaultValue = @"mx1.versicherer.example")]
        public string SMTPHost {
            // Used for sending mail; SendeMailServer below is a separate web address for mailto
            // and not an SMTP host.
            get { return (string)this["SMTPHost"]; }
            set { this["SMTPHost"] = value; }
        }

        /// <summary>
        /// Server für mailto
        /// </summary>
        [ConfigurationProperty("SendeMailServer", IsRequired = false, DefaultValue = @"https://www.versicherer.example")]
        public string SendeMailServer {
            get { return (string)this["SendeMailServer"]; }
            set { this["SendeMailServer"] = value; }
        }
        #endregion
    }
}
