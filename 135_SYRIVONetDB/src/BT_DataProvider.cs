using System;
using System.Data;
using System.Data.Common;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Security.Crypto;

namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Basis aller Datenprovider. Hält die Verbindung zur Datenbank, die aus einem Konfigurationsabschnitt
    /// <see cref="BT_DBKonfiguration"/> erzeugt wird (Datenbankart und Connectionstring mit verschlüsseltem Passwort).
    /// </summary>
    public class BT_DataProvider : IDisposable
    {
        #region Konstanten

        /// <summary>
        /// Name des Konfigurationsabschnitts, den die Datenprovider ohne eigene Konfigurationsbezeichnung verwenden.
        /// </summary>
        public const string STANDARD_KONFIGURATION = "DB_Konfiguration";

        /// <summary>
        /// Schlüssel im Connectionstring, unter denen ein Passwort stehen kann.
        /// </summary>
        private static readonly string[] PASSWORT_SCHLUESSEL = new[] { "Password", "Pwd" };

        #endregion

        #region private Mitglieder

        /// <summary>
        /// Die Verbindung zur Datenbank
        /// </summary>
        private IDbConnection m_connection;

        /// <summary>
        /// Die Art der Datenbank
        /// </summary>
        private readonly BT_DbConnectionFactory.VerbindungsArt m_verbindungsArt;

        private bool m_disposed;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erzeugt die Verbindung aus dem Konfigurationsabschnitt <see cref="STANDARD_KONFIGURATION"/>.
        /// </summary>
        public BT_DataProvider()
            : this(STANDARD_KONFIGURATION)
        {
        }

        /// <summary>
        /// Erzeugt die Verbindung aus dem Konfigurationsabschnitt mit der angegebenen Bezeichnung.
        /// </summary>
        /// <param name="konfigurationsBezeichnung">Name des Abschnitts BT_DBKonfiguration in der Konfigurationsdatei.</param>
        public BT_DataProvider(string konfigurationsBezeichnung)
        {
            var konfiguration = BT_Konfiguration.GetKonfiguration(konfigurationsBezeichnung) as BT_DBKonfiguration;
            if (konfiguration == null || konfiguration.DB_Konfig == null)
            {
                throw new BT_DataProviderException(
                    string.Format(Strings.FEHLER_KONFIGURATION_FEHLT, konfigurationsBezeichnung));
            }

            m_verbindungsArt = konfiguration.DB_Konfig.DatenbankTyp;
            m_connection = BT_DbConnectionFactory.CreateConnection(m_verbindungsArt);
            try
            {
                m_connection.ConnectionString = EntschluesselePasswortAusConString(konfiguration.DB_Konfig.ConnectionString);
            }
            catch (ArgumentException)
            {
                // Die Meldung nennt den Connectionstring so, wie er in der Konfiguration steht.
                throw new BT_DataProviderException(
                    string.Format(Strings.FEHLER_CONNECTIONSTRING_FALSCH, konfiguration.DB_Konfig.ConnectionString));
            }
        }

        /// <summary>
        /// Legt nur die Art der Datenbank fest; die abgeleitete Klasse setzt die Verbindung selbst.
        /// </summary>
        /// <param name="_verbindungsArt">Die Art der Datenbank.</param>
        public BT_DataProvider(BT_DbConnectionFactory.VerbindungsArt _verbindungsArt)
        {
            m_verbindungsArt = _verbindungsArt;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Die Verbindung zur Datenbank.
        /// </summary>
        public IDbConnection Connection
        {
            get { return m_connection; }
            protected set { m_connection = value; }
        }

        /// <summary>
        /// Die Art der Datenbank.
        /// </summary>
        public BT_DbConnectionFactory.VerbindungsArt VerbindungsArt
        {
            get { return m_verbindungsArt; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Öffnet die Verbindung zur Datenbank, sofern sie noch nicht offen ist.
        /// </summary>
        protected virtual void oeffneConnection()
        {
            if (m_connection != null && m_connection.State != ConnectionState.Open)
            {
                m_connection.Open();
            }
        }

        /// <summary>
        /// Liefert den Connectionstring mit entschlüsseltem Passwort (Schlüssel Password bzw. Pwd).
        /// Ein Connectionstring ohne Passwort wird unverändert zurückgegeben.
        /// </summary>
        /// <param name="_connectionString">Connectionstring mit verschlüsseltem Passwort.</param>
        /// <returns>Der Connectionstring mit Passwort im Klartext.</returns>
        public static string EntschluesselePasswortAusConString(string _connectionString)
        {
            if (string.IsNullOrEmpty(_connectionString))
            {
                return _connectionString;
            }

            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = _connectionString;

            bool passwortGefunden = false;
            foreach (string schluessel in PASSWORT_SCHLUESSEL)
            {
                object wert;
                if (builder.TryGetValue(schluessel, out wert) && wert != null && wert.ToString().Length > 0)
                {
                    // Die Verschlüsselung füllt mit Nullzeichen auf, diese gehören nicht zum Passwort.
                    builder[schluessel] = SecuredString.ToInsecureString(SecuredString.DecryptString(wert.ToString())).TrimEnd('\0');
                    passwortGefunden = true;
                }
            }

            return passwortGefunden ? builder.ConnectionString : _connectionString;
        }

        #endregion

        #region IDisposable Member

        /// <summary>
        /// Schließt und gibt die Verbindung zur Datenbank frei.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Schließt und gibt die Verbindung zur Datenbank frei.
        /// </summary>
        /// <param name="_disposing">true beim Aufruf aus Dispose().</param>
        protected virtual void Dispose(bool _disposing)
        {
            if (m_disposed)
            {
                return;
            }
            m_disposed = true;

            if (_disposing && m_connection != null)
            {
                if (m_connection.State != ConnectionState.Closed)
                {
                    m_connection.Close();
                }
                m_connection.Dispose();
            }
        }

        #endregion
    }
}
