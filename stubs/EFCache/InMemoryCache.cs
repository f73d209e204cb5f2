// Stands in for the EFCache library (second-level query cache for Entity Framework 6), which no
// package registry serves here: the process-wide in-memory store of query results.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EFCache
{
    /// <summary>
    /// Threadsicherer Zwischenspeicher im Arbeitsspeicher. Einträge laufen nach der gleitenden oder
    /// der absoluten Frist ab und werden verworfen, sobald eine ihrer Entitätsmengen geändert wird.
    /// </summary>
    public class InMemoryCache : ICache
    {
        private readonly Dictionary<string, CacheEntry> _eintraege = new Dictionary<string, CacheEntry>();
        private readonly Dictionary<string, HashSet<string>> _schluesselJeMenge = new Dictionary<string, HashSet<string>>();
        private readonly object _sperre = new object();

        /// <summary>
        /// Anzahl der gespeicherten (auch bereits abgelaufenen, noch nicht entfernten) Einträge.
        /// </summary>
        public int Count
        {
            get
            {
                lock (_sperre)
                {
                    return _eintraege.Count;
                }
            }
        }

        public bool GetItem(string key, out object value)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            value = null;
            var jetzt = DateTimeOffset.Now;

            lock (_sperre)
            {
                CacheEntry eintrag;
                if (!_eintraege.TryGetValue(key, out eintrag))
                    return false;

                if (eintrag.IstAbgelaufen(jetzt))
                {
                    Entferne(key);
                    return false;
                }

                eintrag.LetzterZugriff = jetzt;
                value = eintrag.Wert;
                return true;
            }
        }

        public void PutItem(string key, object value, IEnumerable<string> dependentEntitySets,
            TimeSpan slidingExpiration, DateTimeOffset absoluteExpiration)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (dependentEntitySets == null)
                throw new ArgumentNullException("dependentEntitySets");

            var mengen = new HashSet<string>(dependentEntitySets);

            lock (_sperre)
            {
                // Ein älterer Eintrag unter demselben Schlüssel wird samt seinen Verweisen ersetzt.
                Entferne(key);

                _eintraege[key] = new CacheEntry
                {
                    Wert = value,
                    Mengen = mengen,
                    GleitendeFrist = slidingExpiration,
                    AbsoluteFrist = absoluteExpiration,
                    LetzterZugriff = DateTimeOffset.Now
                };

                foreach (var menge in mengen)
                {
                    HashSet<string> schluessel;
                    if (!_schluesselJeMenge.TryGetValue(menge, out schluessel))
                    {
                        schluessel = new HashSet<string>();
                        _schluesselJeMenge[menge] = schluessel;
                    }
                    schluessel.Add(key);
                }
            }
        }

        public void InvalidateSets(IEnumerable<string> entitySets)
        {
            if (entitySets == null)
                throw new ArgumentNullException("entitySets");

            lock (_sperre)
            {
                foreach (var menge in entitySets.Distinct())
                {
                    HashSet<string> schluessel;
                    if (!_schluesselJeMenge.TryGetValue(menge, out schluessel))
                        continue;

                    foreach (var key in schluessel.ToList())
                        Entferne(key);

                    _schluesselJeMenge.Remove(menge);
                }
            }
        }

        public void InvalidateItem(string key)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            lock (_sperre)
            {
                Entferne(key);
            }
        }

        /// <summary>
        /// Entfernt alle abgelaufenen Einträge.
        /// </summary>
        public void Purge()
        {
            var jetzt = DateTimeOffset.Now;
            lock (_sperre)
            {
                foreach (var key in _eintraege.Where(e => e.Value.IstAbgelaufen(jetzt)).Select(e => e.Key).ToList())
                    Entferne(key);
            }
        }

        // Nur unter _sperre aufrufen.
        private void Entferne(string key)
        {
            CacheEntry eintrag;
            if (!_eintraege.TryGetValue(key, out eintrag))
                return;

            _eintraege.Remove(key);
            foreach (var menge in eintrag.Mengen)
            {
                HashSet<string> schluessel;
                if (_schluesselJeMenge.TryGetValue(menge, out schluessel))
                {
                    schluessel.Remove(key);
                    if (schluessel.Count == 0)
                        _schluesselJeMenge.Remove(menge);
                }
            }
        }

        private class CacheEntry
        {
            public object Wert;
            public HashSet<string> Mengen;
            public TimeSpan GleitendeFrist;
            public DateTimeOffset AbsoluteFrist;
            public DateTimeOffset LetzterZugriff;

            public bool IstAbgelaufen(DateTimeOffset jetzt)
            {
                return jetzt >= AbsoluteFrist || jetzt - LetzterZugriff > GleitendeFrist;
            }
        }
    }
}
