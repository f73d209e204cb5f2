using System;
using System.Data;
using System.Data.SqlClient;
using SYRIVO.Service;

namespace SYRIVO.tech
{
    /// <summary>
    /// Offene Verbindung zur Analyse_Tool-Datenbank, wie sie der Logger für seine T_*-Tabellen nutzt.
    /// Der Logger hält eine Instanz und holt sich vor jedem Zugriff über GetValidDB eine gültige
    /// (geöffnete) Verbindung; Zugriffe auf dieselbe Instanz werden vom Aufrufer per lock geschützt.
    /// </summary>
    public class DB : IDisposable
    {
        private const string Katalog = "Analyse_Tool";
        private const string Spiegel = "SqlServerSpiegel";

        private SqlConnection _con;

        /// <summary>
        /// Die geöffnete Verbindung.
        /// </summary>
        public SqlConnection Con
        {
            get { return _con; }
        }

        /// <summary>
        /// true, solange die Verbindung geöffnet und damit für Abfragen bereit ist.
        /// </summary>
        public bool DB_ready
        {
            get { return _con != null && _con.State == ConnectionState.Open; }
        }

        /// <summary>
        /// Öffnet die Verbindung aus der ServiceKonfiguration. Schlägt der erste Versuch fehl, wird
        /// ein zweiter mit vertauschtem Spiegel (SqlServerSpiegel als Datenquelle) gemacht.
        /// </summary>
        public DB()
        {
            try
            {
                _con = new SqlConnection(ErzeugeConString(false));
                _con.Open();
            }
            catch (SqlException)
            {
                if (_con != null)
                    _con.Dispose();
                _con = new SqlConnection(ErzeugeConString(true));
                _con.Open();
            }
        }

        /// <summary>
        /// Liefert _db zurück, wenn seine Verbindung offen ist, sonst eine neue, geöffnete DB.
        /// Eine unbrauchbare alte Verbindung wird dabei geschlossen.
        /// </summary>
        public static DB GetValidDB(DB _db)
        {
            if (_db != null && _db._con != null && _db._con.State == ConnectionState.Open)
                return _db;

            if (_db != null)
                _db.Close();

            return new DB();
        }

        /// <summary>
        /// Bereitet einen aus T_DATAs gelesenen XML-Text für allg_helper.XML.XmlStringZuObjekt vor:
        /// führende Leerzeichen/BOM und eine eigene XML-Deklaration werden entfernt, da dort eine
        /// utf-16-Deklaration vorangestellt wird (zwei Deklarationen ließen den Reader scheitern).
        /// </summary>
        public string checkDataString(string _daten)
        {
            if (_daten == null)
                return null;

            string ret = _daten.TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            if (ret.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase))
            {
                int ende = ret.IndexOf("?>", StringComparison.Ordinal);
                if (ende >= 0)
                    ret = ret.Substring(ende + 2).TrimStart(' ', '\t', '\r', '\n');
            }
            return ret;
        }

        /// <summary>
        /// Schließt die Verbindung; Fehler beim Schließen werden ignoriert.
        /// </summary>
        public void Close()
        {
            try
            {
                if (_con != null)
                {
                    _con.Close();
                    _con.Dispose();
                }
            }
            catch { }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Verbindungszeichenfolge zur Analyse_Tool-Datenbank aus der ServiceKonfiguration
        /// (Datasource, Datasource_User = "user;passwort"). Beim ersten Versuch ist SqlServerSpiegel
        /// der Failover-Partner, beim zweiten (secondTry) sind beide vertauscht.
        /// </summary>
        private static string ErzeugeConString(bool secondTry)
        {
            ServiceConfig config = global::SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
            if (config == null)
                throw new InvalidOperationException("Fehler: ServiceConfig nicht gefunden.");

            string[] cred = config.Datasource_User.Split(';');

            SqlConnectionStringBuilder conBuilder = new SqlConnectionStringBuilder()
            {
                DataSource = secondTry ? Spiegel : config.Datasource,
                InitialCatalog = Katalog,
                IntegratedSecurity = false,
                UserID = cred[0],
                Password = cred.Length > 1 ? cred[1] : string.Empty,
                Pooling = false,
                FailoverPartner = secondTry ? config.Datasource : Spiegel
            };
            return conBuilder.ConnectionString;
        }
    }
}
