using System.Data.Common;

namespace SYRIVO.Net.DB.DataProvider
{
    /// <summary>
    /// Datenprovider für die Datenbank der OnlineBT; die Verbindung steht im Konfigurationsabschnitt
    /// <see cref="KONFIGURATION"/>.
    /// </summary>
    public class BT_dbOnlineBTDataProvider : BT_DataProvider
    {
        /// <summary>
        /// Name des Konfigurationsabschnitts (BT_DBKonfiguration) der OnlineBT-Datenbank.
        /// </summary>
        public const string KONFIGURATION = "dbOnlineBT_DB_Konfiguration";

        /// <summary>
        /// Erzeugt die noch geschlossene Verbindung zur OnlineBT; das Entity Framework öffnet sie bei Bedarf.
        /// </summary>
        public BT_dbOnlineBTDataProvider()
            : base(KONFIGURATION)
        {
        }

        /// <summary>
        /// Die Verbindung zur OnlineBT als DbConnection (für die EntityConnection).
        /// </summary>
        public new DbConnection Connection
        {
            get { return (DbConnection)base.Connection; }
        }
    }
}
