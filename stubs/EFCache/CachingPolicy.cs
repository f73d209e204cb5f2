// Stands in for the EFCache library (second-level query cache for Entity Framework 6), which no
// package registry serves here: decides which query results are kept and for how long.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity.Core.Metadata.Edm;

namespace EFCache
{
    /// <summary>
    /// Standardregel: jedes Leseergebnis wird zwischengespeichert und läuft nicht von selbst ab; es
    /// wird verworfen, sobald eine der gelesenen Tabellen geändert wird. Abgeleitete Klassen können
    /// die Regel einschränken.
    /// </summary>
    public class CachingPolicy
    {
        /// <summary>
        /// Gibt an, ob das Ergebnis dieser Abfrage zwischengespeichert werden darf.
        /// </summary>
        protected internal virtual bool CanBeCached(ReadOnlyCollection<EntitySetBase> affectedEntitySets, string sql,
            IEnumerable<KeyValuePair<string, object>> parameters)
        {
            return affectedEntitySets != null && affectedEntitySets.Count > 0;
        }

        /// <summary>
        /// Höchstzahl an Zeilen, bis zu der ein Ergebnis zwischengespeichert wird.
        /// </summary>
        protected internal virtual int GetMaximumCacheableRows(ReadOnlyCollection<EntitySetBase> affectedEntitySets)
        {
            return int.MaxValue;
        }

        /// <summary>
        /// Fristen, nach denen ein zwischengespeichertes Ergebnis abläuft.
        /// </summary>
        protected internal virtual void GetExpirationTimeout(ReadOnlyCollection<EntitySetBase> affectedEntitySets,
            out TimeSpan slidingExpiration, out DateTimeOffset absoluteExpiration)
        {
            slidingExpiration = TimeSpan.MaxValue;
            absoluteExpiration = DateTimeOffset.MaxValue;
        }
    }
}
