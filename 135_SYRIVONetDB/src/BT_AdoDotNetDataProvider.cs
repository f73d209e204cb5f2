using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Reflection;
using SYRIVO.Net.DB;


namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Basis für alle Objekte, die unter Verwendung der ADO.Net Entity Framework auf eine Datenbank zugreifen. 
    /// </summary>
    public class BT_AdoDotNetDataProvider : BT_DataProvider
    {
        #region private Mitglieder

        /// <summary>
        /// Die Verbindung zur Datenbank über Entity Framework
        /// </summary>
        private readonly EntityConnection m_connection;

        private readonly BT_DbConnectionFactory.VerbindungsArt m_verbindungsart;
        /// <summary>
        /// ADO.Net Entitydatenmodell Metadaten
        /// </summary>
        private MetadataWorkspace m_workSpace;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Bereitet den DataProvider für die Arbeit mit dem Entity Framework vor.
        /// </summary>
        public BT_AdoDotNetDataProvider()
        {
            // The workspace must exist before the EntityConnection is built, because the
            // connection takes the workspace at construction.
            generiereWorkspace();
            // The cast requires the base Connection to be a DbConnection; any other IDbConnection
            // throws InvalidCastException here.
            m_connection = new EntityConnection(m_workSpace, (DbConnection)Connection);
            oeffneConnection();        
        }

        /// <summary>
        /// Bereitet den DataProvider für die Arbeit mit dem Entity Framework vor.
        /// </summary>
        /// <param name="konfigurationsBezeichnung"></param>
        public BT_AdoDotNetDataProvider(string konfigurationsBezeichnung)
            : base(konfigurationsBezeichnung)
        {
            generiereWorkspace();
            m_connection = new EntityConnection(m_workSpace, (DbConnection)Connection);
            oeffneConnection();
        }

        /// <summary>
        /// Bereitet den DataProvider für die Arbeit mit dem Entity Framework vor.
        /// </summary>
        /// <param name="_connectionString">The _connection string.</param>
        /// <param name="_verbindungsArt">The _verbindungs art.</param>
        public BT_AdoDotNetDataProvider(string _connectionString, BT_DbConnectionFactory.VerbindungsArt _verbindungsArt)
            : base(_verbindungsArt)
        {
            // The password is decrypted first, and the decrypted string is what erzeugeConnection
            // receives as the connection string.
            var passwort = EntschluesselePasswortAusConString(_connectionString);

            // The connection kind must be stored before erzeugeConnection runs, since it picks the
            // connection type from m_verbindungsart.
            m_verbindungsart = _verbindungsArt;

            generiereWorkspace();
            // The base Connection is replaced with one built from the decrypted value before the
            // EntityConnection wraps it.
            Connection = erzeugeConnection(passwort);
            // Unlike the parameterless constructors, this one does not open the connection.
            m_connection = new EntityConnection(m_workSpace, (DbConnection)Connection);
        }

        /// <summary>
        /// Bereitet den DataProvider für die Arbeit mit dem Entity Framework vor.
        /// </summary>
        public BT_AdoDotNetDataProvider(string _connectionString, BT_DbConnectionFactory.VerbindungsArt _verbindungsArt, MetadataWorkspace _workspace)
            : base(_verbindungsArt)
        {
            var passwort = EntschluesselePasswortAusConString(_connectionString);

            m_verbindungsart = _verbindungsArt;

            // The supplied workspace is used instead of generating one from the executing
            // assembly's resources.
            m_workSpace = _workspace;
            Connection = erzeugeConnection(passwort);
            m_connection = new EntityConnection(m_workSpace, (DbConnection)Connection);
        }

        /// <summary>
        /// Erzeugt ein neues BT_ADoDataProvider Objekt für die Arbeit mit dem Entitydatenmodell.
        /// </summary>
        /// <param name="_workspace">The _workspace.</param>
        public BT_AdoDotNetDataProvider(MetadataWorkspace _workspace)
        {
            // Uses the Connection from the base class as it stands; no workspace is generated and
            // no password is decrypted.
            m_workSpace = _workspace;

            m_connection = new EntityConnection(_workspace, (DbConnection)Connection);
            
            oeffneConnection();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Liefert die Verbindung zum EntityDatenmodell.
        /// </summary>
        public EntityConnection EntityConnectionObjekt
        {
            // The same EntityConnection instance is returned for the provider's whole lifetime,
            // since the field is readonly.
            get { return m_connection; }
        }

        /// <summary>
        /// Liefert den Workspace.
        /// </summary>
        public MetadataWorkspace WorkSpace
        {
            // The setter replaces the workspace, but an EntityConnection already built keeps the
            // workspace it was created with.
            set { m_workSpace = value; }
            get { return m_workSpace; }
        }

        #endregion

        #region Protected Methoden

        /// <summary>
        /// Initiiert das WorkSpaceObjekt
        /// </summary>
        protected virtual void generiereWorkspace()
        {
            //Um etwas Performance zu sparen, konkretisieren wir den Ort, an dem unsere Assembly nach der Konfiguration sucht
            WorkSpace = new MetadataWorkspace(new[] { "res://*/" },
                                              new[] { Assembly.GetExecutingAssembly() });

        }

        #endregion

        /// <summary>
        /// Expects the full connection string, not just a password; an invalid string surfaces as a
        /// BT_DataProviderException.
        /// </summary>
        private IDbConnection erzeugeConnection(string _connectionString)
        {
            // The concrete connection type follows m_verbindungsart, so it must be set before this
            // call.
            var conn = BT_DbConnectionFactory.CreateConnection(m_verbindungsart);
            var errormessage = m_verbindungsart.ToString();
            try
            {
                conn.ConnectionString = _connectionString;

            }
            catch (ArgumentException)
            {
                // ArgumentException from an unparseable connection string is turned into the
                // provider's own exception, with the connection kind in the message.
                throw new BT_DataProviderException(
                    string.Format(Strings.FEHLER_CONNECTIONSTRING_FALSCH, errormessage));
            }
                        
            return conn;
        }
    }
}
