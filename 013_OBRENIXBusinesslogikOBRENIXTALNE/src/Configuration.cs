/*
 * Adds query result caching through EFCache to contexts configured by this class. A transaction
 * handler is registered as an interceptor. Once configuration loads, the provider services are
 * wrapped so queries pass through the cache and policy.
 */
namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    using EFCache;
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Infrastructure.DependencyResolution;
    using System.Data.Entity.Infrastructure.Interception;

    public class Configuration : DbConfiguration
    {
        public Configuration()
        {
            var transactionHandler = new CacheTransactionHandler(TALNETIX_BLEntität.Cache);
            AddInterceptor(transactionHandler);

            var cachingPolicy = new CachingPolicy();

            // Runs after loading so the wrapper receives the provider actually resolved (s) rather
            // than one chosen here.
            Loaded += (sender, args) => args.ReplaceService<DbProviderServices>(
                (s, _) => new CachingProviderServices(s, transactionHandler, cachingPolicy));
        }

        /// <summary>
        /// Nested and distinct from the namespace-level context of the same name. The name on the
        /// first constructor line resolves to this nested class.
        /// </summary>
        public class TALNETIX_BLEntität : DbContext
        {
            /// <summary>
            /// Static, so every context in the application domain shares one cache.
            /// </summary>
            internal static readonly InMemoryCache Cache = new InMemoryCache();

            public TALNETIX_BLEntität()
            {
            }
        }
    }
}
