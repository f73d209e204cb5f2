// Stands in for the EFCache library (second-level query cache for Entity Framework 6), which no
// package registry serves here: ties the cache to database transactions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;

namespace EFCache
{
    /// <summary>
    /// Vermittelt zwischen Befehlen und Zwischenspeicher. Außerhalb einer Transaktion wird sofort
    /// gelesen, gespeichert und verworfen. Innerhalb einer Transaktion wird der Zwischenspeicher
    /// weder gelesen noch gefüllt (die Daten sind noch nicht festgeschrieben); geänderte
    /// Entitätsmengen werden gesammelt und erst nach dem Commit verworfen.
    /// </summary>
    public class CacheTransactionHandler : IDbTransactionInterceptor
    {
        private readonly ICache _cache;
        private readonly Dictionary<DbTransaction, HashSet<string>> _offeneMengen =
            new Dictionary<DbTransaction, HashSet<string>>();
        private readonly object _sperre = new object();

        public CacheTransactionHandler(ICache cache)
        {
            if (cache == null)
                throw new ArgumentNullException("cache");

            _cache = cache;
        }

        public virtual bool GetItem(DbTransaction transaction, string key, out object value)
        {
            if (transaction != null)
            {
                value = null;
                return false;
            }

            return _cache.GetItem(key, out value);
        }

        public virtual void PutItem(DbTransaction transaction, string key, object value, IEnumerable<string> dependentEntitySets,
            TimeSpan slidingExpiration, DateTimeOffset absoluteExpiration)
        {
            if (transaction != null)
                return;

            _cache.PutItem(key, value, dependentEntitySets, slidingExpiration, absoluteExpiration);
        }

        public virtual void InvalidateSets(DbTransaction transaction, IEnumerable<string> entitySets)
        {
            if (transaction == null)
            {
                _cache.InvalidateSets(entitySets);
                return;
            }

            lock (_sperre)
            {
                HashSet<string> mengen;
                if (!_offeneMengen.TryGetValue(transaction, out mengen))
                {
                    mengen = new HashSet<string>();
                    _offeneMengen[transaction] = mengen;
                }
                mengen.UnionWith(entitySets);
            }
        }

        public void Committed(DbTransaction transaction, DbTransactionInterceptionContext interceptionContext)
        {
            var mengen = EntnehmeOffeneMengen(transaction);
            if (mengen != null && interceptionContext.Exception == null)
                _cache.InvalidateSets(mengen);
        }

        public void RolledBack(DbTransaction transaction, DbTransactionInterceptionContext interceptionContext)
        {
            // Zurückgerollte Änderungen erreichen die Datenbank nicht: der Zwischenspeicher bleibt gültig.
            EntnehmeOffeneMengen(transaction);
        }

        public void Disposed(DbTransaction transaction, DbTransactionInterceptionContext interceptionContext)
        {
            // Eine ohne Commit freigegebene Transaktion wird zurückgerollt.
            EntnehmeOffeneMengen(transaction);
        }

        // Die übrigen Stellen der Schnittstelle betreffen den Zwischenspeicher nicht.
        void IDbTransactionInterceptor.ConnectionGetting(DbTransaction transaction, DbTransactionInterceptionContext<DbConnection> interceptionContext) { }
        void IDbTransactionInterceptor.ConnectionGot(DbTransaction transaction, DbTransactionInterceptionContext<DbConnection> interceptionContext) { }
        void IDbTransactionInterceptor.IsolationLevelGetting(DbTransaction transaction, DbTransactionInterceptionContext<IsolationLevel> interceptionContext) { }
        void IDbTransactionInterceptor.IsolationLevelGot(DbTransaction transaction, DbTransactionInterceptionContext<IsolationLevel> interceptionContext) { }
        void IDbTransactionInterceptor.Committing(DbTransaction transaction, DbTransactionInterceptionContext interceptionContext) { }
        void IDbTransactionInterceptor.Disposing(DbTransaction transaction, DbTransactionInterceptionContext interceptionContext) { }
        void IDbTransactionInterceptor.RollingBack(DbTransaction transaction, DbTransactionInterceptionContext interceptionContext) { }

        private HashSet<string> EntnehmeOffeneMengen(DbTransaction transaction)
        {
            lock (_sperre)
            {
                HashSet<string> mengen;
                if (!_offeneMengen.TryGetValue(transaction, out mengen))
                    return null;

                _offeneMengen.Remove(transaction);
                return mengen;
            }
        }
    }
}
