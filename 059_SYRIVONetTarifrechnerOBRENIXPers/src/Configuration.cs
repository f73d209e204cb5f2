/*
 * Sets up query-result caching by registering a transaction handler and, on load, wrapping the
 * provider services with that handler and a caching policy.
 */
using System.Data.Entity;
using EFCache;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    [DbConfigurationType("TarifrechnerOBRENIXEntitäten")]
    public class Configuration : DbConfiguration
    {
        public Configuration()
        {
            var transactionHandler = new CacheTransactionHandler(TarifrechnerOBRENIXEntitäten.Cache);
            AddInterceptor(transactionHandler);

            var cachingPolicy = new CachingPolicy();

            // The original provider services s stay as the inner provider, and the same handler
            // instance is passed in so both share one cache.
            Loaded +=
            (sender, args) => args.ReplaceService<System.Data.Entity.Core.Common.DbProviderServices>(
                              (s, _) => new CachingProviderServices(s, transactionHandler, cachingPolicy));
        }
        public class TarifrechnerOBRENIXEntitäten : DbContext
        {
            /// <summary>
            /// Static, so one cache is shared across all context instances for the lifetime of the
            /// process.
            /// </summary>
            internal static readonly InMemoryCache Cache = new InMemoryCache();
        }
    }
    
}
