using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Konfigurationsabschnitt einer Datenbankverbindung, z.B.
    /// &lt;DB_Konfiguration&gt;&lt;DB_Konfig DatenbankTyp="SQLServer" ConnectionString="Data Source=localhost;..." /&gt;&lt;/DB_Konfiguration&gt;.
    /// Das Passwort im Connectionstring steht verschlüsselt darin.
    /// </summary>
    public class BT_DBKonfiguration : BT_BasisKonfiguration
    {
        /// <summary>
        /// Die Angaben zur Datenbankverbindung.
        /// </summary>
        [ConfigurationProperty("DB_Konfig", IsRequired = true)]
        public BT_DBKonfigurationElement DB_Konfig
        {
            get { return (BT_DBKonfigurationElement)this["DB_Konfig"]; }
            set { this["DB_Konfig"] = value; }
        }
    }

    /// <summary>
    /// Element DB_Konfig eines Abschnitts BT_DBKonfiguration.
    /// </summary>
    public class BT_DBKonfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Die Art der Datenbank.
        /// </summary>
        [ConfigurationProperty("DatenbankTyp", IsRequired = false, DefaultValue = BT_DbConnectionFactory.VerbindungsArt.SQLServer)]
        public BT_DbConnectionFactory.VerbindungsArt DatenbankTyp
        {
            get { return (BT_DbConnectionFactory.VerbindungsArt)this["DatenbankTyp"]; }
            set { this["DatenbankTyp"] = value; }
        }

        /// <summary>
        /// Der Connectionstring der Datenbank (Passwort verschlüsselt).
        /// </summary>
        [ConfigurationProperty("ConnectionString", IsRequired = true)]
        public string ConnectionString
        {
            get { return (string)this["ConnectionString"]; }
            set { this["ConnectionString"] = value; }
        }
    }
}
