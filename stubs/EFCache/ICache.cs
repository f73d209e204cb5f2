// Stands in for the EFCache library (second-level query cache for Entity Framework 6), which no
// package registry serves here. Written from its callers in 013_OBRENIXBusinesslogikOBRENIXTALNE
// and 059_SYRIVONetTarifrechnerOBRENIXPers (Configuration.cs): InMemoryCache,
// CacheTransactionHandler, CachingPolicy and CachingProviderServices.
using System;
using System.Collections.Generic;

namespace EFCache
{
    /// <summary>
    /// Speicher für zwischengespeicherte Abfrageergebnisse. Jeder Eintrag kennt die Entitätsmengen
    /// (Tabellen), aus denen er gelesen wurde, damit eine Änderung an diesen Tabellen ihn verwirft.
    /// </summary>
    public interface ICache
    {
        bool GetItem(string key, out object value);

        void PutItem(string key, object value, IEnumerable<string> dependentEntitySets,
            TimeSpan slidingExpiration, DateTimeOffset absoluteExpiration);

        void InvalidateSets(IEnumerable<string> entitySets);

        void InvalidateItem(string key);
    }
}
