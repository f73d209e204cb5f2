// Stands in for the EFCache library (second-level query cache for Entity Framework 6), which no
// package registry serves here: wraps the store provider so that its commands run through the cache.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Spatial;

namespace EFCache
{
    /// <summary>
    /// Umhüllt die Provider-Dienste der Datenbank. Alles außer der Befehlserzeugung wird
    /// unverändert an den eigentlichen Provider weitergegeben.
    /// </summary>
    public class CachingProviderServices : DbProviderServices
    {
        private readonly DbProviderServices _providerServices;
        private readonly CacheTransactionHandler _cacheTransactionHandler;
        private readonly CachingPolicy _cachingPolicy;

        public CachingProviderServices(DbProviderServices providerServices, CacheTransactionHandler cacheTransactionHandler,
            CachingPolicy cachingPolicy = null)
        {
            if (providerServices == null)
                throw new ArgumentNullException("providerServices");
            if (cacheTransactionHandler == null)
                throw new ArgumentNullException("cacheTransactionHandler");

            _providerServices = providerServices;
            _cacheTransactionHandler = cacheTransactionHandler;
            _cachingPolicy = cachingPolicy ?? new CachingPolicy();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new CachingCommandDefinition(
                _providerServices.CreateCommandDefinition(providerManifest, commandTree),
                new CommandTreeFacts(commandTree),
                _cacheTransactionHandler,
                _cachingPolicy);
        }

        public override DbCommandDefinition CreateCommandDefinition(DbCommand prototype)
        {
            return _providerServices.CreateCommandDefinition(prototype);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return _providerServices.GetProviderManifestToken(connection);
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return _providerServices.GetProviderManifest(manifestToken);
        }

        public override void RegisterInfoMessageHandler(DbConnection connection, Action<string> handler)
        {
            _providerServices.RegisterInfoMessageHandler(connection, handler);
        }

        protected override DbSpatialDataReader GetDbSpatialDataReader(DbDataReader fromReader, string manifestToken)
        {
            return _providerServices.GetSpatialDataReader(fromReader, manifestToken);
        }

        protected override DbSpatialServices DbGetSpatialServices(string manifestToken)
        {
            return _providerServices.GetSpatialServices(manifestToken);
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            _providerServices.SetParameterValue(parameter, parameterType, value);
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            return _providerServices.CreateDatabaseScript(providerManifestToken, storeItemCollection);
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            _providerServices.CreateDatabase(connection, commandTimeout, storeItemCollection);
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return _providerServices.DatabaseExists(connection, commandTimeout, storeItemCollection);
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, Lazy<StoreItemCollection> storeItemCollection)
        {
            return _providerServices.DatabaseExists(connection, commandTimeout, storeItemCollection);
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            _providerServices.DeleteDatabase(connection, commandTimeout, storeItemCollection);
        }

        public override object GetService(Type type, object key)
        {
            return _providerServices.GetService(type, key);
        }

        public override IEnumerable<object> GetServices(Type type, object key)
        {
            return _providerServices.GetServices(type, key);
        }
    }

    /// <summary>
    /// Erzeugt zu jedem Befehl des Providers einen zwischenspeichernden Befehl.
    /// </summary>
    internal class CachingCommandDefinition : DbCommandDefinition
    {
        private readonly DbCommandDefinition _commandDefintion;
        private readonly CommandTreeFacts _commandTreeFacts;
        private readonly CacheTransactionHandler _cacheTransactionHandler;
        private readonly CachingPolicy _cachingPolicy;

        public CachingCommandDefinition(DbCommandDefinition commandDefinition, CommandTreeFacts commandTreeFacts,
            CacheTransactionHandler cacheTransactionHandler, CachingPolicy cachingPolicy)
        {
            _commandDefintion = commandDefinition;
            _commandTreeFacts = commandTreeFacts;
            _cacheTransactionHandler = cacheTransactionHandler;
            _cachingPolicy = cachingPolicy;
        }

        public override DbCommand CreateCommand()
        {
            return new CachingCommand(_commandDefintion.CreateCommand(), _commandTreeFacts, _cacheTransactionHandler, _cachingPolicy);
        }
    }
}
