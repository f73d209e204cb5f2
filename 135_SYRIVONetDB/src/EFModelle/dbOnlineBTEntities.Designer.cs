using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;

namespace SYRIVO.Net.DB.EFModelle {
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class dbOnlineBTEntities : ObjectContext {
        #region Konstruktoren
        
        /// <summary>
        /// Initialisieren Sie ein neues dbOnlineBTEntities-Objekt.
        /// </summary>
        public dbOnlineBTEntities() :
            base("name=dbOnlineBTEntities", "dbOnlineBTEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Initialisieren Sie ein neues dbOnlineBTEntities-Objekt.
        /// </summary>
        public dbOnlineBTEntities(string connectionString) : 
                base(connectionString, "dbOnlineBTEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        /// <summary>
        /// Initialisieren Sie ein neues dbOnlineBTEntities-Objekt.
        /// </summary>
        public dbOnlineBTEntities(EntityConnection connection) : 
                base(connection, "dbOnlineBTEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        #endregion

        #region Partielle Methoden
    
        partial void OnContextCreated();
    
        #endregion
    }
    #endregion
    
}
