using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Erzeugt die Datenbankverbindung passend zur Art der Datenbank.
    /// </summary>
    public static class BT_DbConnectionFactory
    {
        /// <summary>
        /// Invarianter Name des ADO.Net Providers für SQL Server Compact; der Provider wird über
        /// DbProviderFactories (machine.config bzw. app.config) gefunden.
        /// </summary>
        public const string PROVIDER_SQLCE = "System.Data.SqlServerCe.4.0";

        /// <summary>
        /// Die Arten von Datenbanken, zu denen eine Verbindung aufgebaut werden kann.
        /// </summary>
        public enum VerbindungsArt
        {
            /// <summary>
            /// Microsoft SQL Server
            /// </summary>
            SQLServer,

            /// <summary>
            /// Microsoft SQL Server Compact (lokale Datenbankdatei)
            /// </summary>
            SqlCE
        }

        /// <summary>
        /// Erzeugt eine neue, noch nicht geöffnete Verbindung ohne Connectionstring für die Datenbankart.
        /// </summary>
        /// <param name="_verbindungsArt">Die Art der Datenbank.</param>
        /// <returns>Die Verbindung; der Connectionstring wird vom Aufrufer gesetzt.</returns>
        public static IDbConnection CreateConnection(VerbindungsArt _verbindungsArt)
        {
            switch (_verbindungsArt)
            {
                case VerbindungsArt.SQLServer:
                    return new SqlConnection();
                case VerbindungsArt.SqlCE:
                    return DbProviderFactories.GetFactory(PROVIDER_SQLCE).CreateConnection();
                default:
                    throw new BT_DataProviderException(string.Format(Strings.FEHLER_VERBINDUNGSART_UNBEKANNT, _verbindungsArt));
            }
        }
    }
}
