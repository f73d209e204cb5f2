using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using SYRIVO.Net.DB;

namespace SYRIVO.Net.DB.DataProvider
{
    /// <summary>
    /// Entity Framework Datenprovider für die Verbindung zur OnlineBT
    /// </summary>
    public class BT_dbOnlineBTDataProviderEF : IDisposable
    {
        #region Private Felder
        /// <summary>
        /// Replaced on every Verbinden call; the previous instance is disposed first, so only one
        /// underlying connection is held at a time.
        /// </summary>
        private BT_dbOnlineBTDataProvider _onlineBTDataProvider;
        private MetadataWorkspace m_workSpace;
        private EntityConnection m_connection;
        private bool _isDisposing;
        #endregion
        #region Konstruktoren
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_dbOnlineBTDataProviderEF"/>.
        /// </summary>
        public BT_dbOnlineBTDataProviderEF()
        {
            generiereWorkspace();
        }
        #endregion
        #region Methoden

        /// <summary>
        /// Erstellt den Workspace
        /// </summary>
        protected void generiereWorkspace()
        {
            // Loads the model metadata embedded as resources in this assembly; the
            // EntityConnection needs it to map the entity models onto the store connection.
            m_workSpace = new MetadataWorkspace(new string[] { "res://*/" }, new System.Reflection.Assembly[] { System.Reflection.Assembly.GetExecutingAssembly() });
        }
        /// <summary>
        /// Erstellt die Entity Connection zur onlineBT.
        /// <seealso cref="EntityConnectionObjekt"/>
        /// </summary>
        public void Verbinden()
        {
            // Verbinden may be called repeatedly; without this the prior provider and its
            // connection would stay open.
            if (_onlineBTDataProvider != null)
            {
                _onlineBTDataProvider.Dispose();
            }
            _onlineBTDataProvider = new BT_dbOnlineBTDataProvider();
            _isDisposing = false;
            // Wraps the provider's store connection, so the EntityConnection is only valid until
            // that provider is disposed.
            m_connection = new EntityConnection(m_workSpace, _onlineBTDataProvider.Connection);
        }

        /// <summary>
        /// Trennt die Datenbankverbindungen.
        /// </summary>
        public void Trennen()
        {
            // Set before releasing so that a later Dispose call does not run Trennen a second
            // time.
            _isDisposing = true;
            if (m_connection != null && m_connection.State == System.Data.ConnectionState.Open)
            {
                m_connection.Close();
            }
            if (_onlineBTDataProvider != null)
            {
                _onlineBTDataProvider.Dispose();
            }
        }

        #endregion
        #region Eigenschaften
        /// <summary>
        /// Entity Framework Datenbank Verbindung zu OnlineBT
        /// </summary>
        public EntityConnection EntityConnectionObjekt
        {
            get
            {
                // Null until Verbinden has been called.
                return m_connection;
            }
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Führt anwendungsabhängige Aufgaben durch, die mit dem Freigeben, Zurückgeben oder Zurücksetzen von nicht verwalteten Ressourcen zusammenhängen.
        /// </summary>
        public void Dispose()
        {
            // Guards against running Trennen twice, whether Dispose is called again or after an
            // explicit Trennen.
            if (!_isDisposing)
            {
                _isDisposing = true;
                Trennen();
            }
        }

        #endregion
    }
}
