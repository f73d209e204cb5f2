using System;
using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.Compass
{
    /// <summary>
    /// Konfigurationsklasse zur Abfrage der Compass-Konfigurationsparameter aus der Konfigurationsdatei.
    /// </summary>
    public class CompassConfiguration : BT_BasisKonfiguration
    {
        #region ConfigurationMembers

        /// <summary>
        /// Gibt die Url des Compass-Webservices der verwendet werden soll
        /// </summary>
        [ConfigurationProperty("CompassHost", IsRequired = false)]
        public string CompassHost
        {
            get { return (string)this["CompassHost"]; }
            set { this["CompassHost"] = value; }
        }

        /// <summary>
        /// Gibt den Port zurück über den der Compass Service erreichbar ist.
        /// </summary>
        [ConfigurationProperty("CompassPort", IsRequired = false)]
        public short CompassPort
        {
            // Convert.ToInt16 of a missing value yields 0; a text outside -32768..32767 throws
            // OverflowException, a non-numeric text throws FormatException.
            get { return Convert.ToInt16(this["CompassPort"]); }
            // Stored as text so the getter's Convert.ToInt16 round-trips it.
            set { this["CompassPort"] = value.ToString(); }
        }
        /// <summary>
        /// Gibt die SystemID wieder.
        /// </summary>
        [ConfigurationProperty("SystemID", IsRequired = false)]
        public string SystemID
        {
            get { return (string)this["SystemID"]; }
            set { this["SystemID"] = value; }
        }

        /// <summary>
        /// Holt den Logging Bereich des Systems.
        /// </summary>
        [ConfigurationProperty("CompassLoggingArea", IsRequired = false, DefaultValue = "0")]
        public string CompassLoggingArea
        {
            // Defaults to "0"; callers parse it with int.Parse or Convert.ToInt32, so a
            // non-numeric value fails at request time, not at load.
            get { return (string)this["CompassLoggingArea"]; }
            set { this["CompassLoggingArea"] = value; }
        }

        /// <summary>
        /// Gibt die TMS-Url zurück.
        /// </summary>
        [ConfigurationProperty("TmsUrl", IsRequired = true)]
        public Uri TmsUrl
        {
            // Required: loading the section fails if this attribute is absent.
            get { return (Uri)this["TmsUrl"]; }
            set { this["TmsUrl"] = value; }
        }

        /// <summary>
        /// Holt oder setzt den Pfad oder die Url des STS (Secure Token Service) der Triase zur Authentifizierung
        /// </summary>
        [ConfigurationProperty("StsUrl", IsRequired = true)]
        public Uri StsUrl
        {
            // The token service address used by GetNvgToken; required like TmsUrl.
            get { return (Uri)this["StsUrl"]; }
            set { this["StsUrl"] = value; }
        }

        /// <summary>
        /// Holt den UserName für den Compass Service.
        /// </summary>
        [ConfigurationProperty("UserName", IsRequired = true)]
        public string UserName
        {
            get { return (string)this["UserName"]; }
            set { this["UserName"] = value; }
        }

        /// <summary>
        /// Gibt das verschlüsselte Passwort zurück.
        /// </summary>
        [ConfigurationProperty("EncryptedPassword", IsRequired = true)]
        public string EncryptedPassword
        {
            // Decrypted only in GetNvgToken, never held in plain text by this section.
            get { return (string)this["EncryptedPassword"]; }
            set { this["EncryptedPassword"] = value; }
        }

        /// <summary>
        /// Gibt das die Zebra-spezifische SystemId wieder dar.
        /// </summary>
        [ConfigurationProperty("ZebraSystemId", IsRequired = true)]
        public string ZebraSystemId
        {
            // Passed to the token service together with user name and password.
            get { return (string)this["ZebraSystemId"]; }
            set { this["ZebraSystemId"] = value; }
        }
        #endregion
    }
}
