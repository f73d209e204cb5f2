namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Caching;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

    /// <summary>
    /// Servercache der Benutzerverwaltung. Hält gelesene Benutzer, Kennungen, Rechte, Tarife und Depots
    /// zwischen, damit wiederholte Abfragen nicht mehr an die Datenbank gehen.
    /// Einträge verfallen nach CacheDauer; StelleCachesZurueck verwirft alle Einträge auf einmal
    /// (z.B. nach dem Speichern einer Kennung in der Benutzerverwaltungsoberfläche).
    /// </summary>
    public static class BT_BenutzerverwaltungCache
    {
        /// <summary>
        /// Wie lange ein Eintrag nach dem Ablegen gültig bleibt.
        /// </summary>
        private static readonly TimeSpan CacheDauer = TimeSpan.FromMinutes(30);

        private const string BenutzerByKennungPraefix = "BenutzerByKennung_";
        private const string KennungPraefix = "Kennung_";
        private const string RechteByBenutzerIdPraefix = "RechteByBenutzerId_";
        private const string TarifeByBenutzerIdPraefix = "TarifeByBenutzerId_";
        private const string DepotsByBenutzerIdPraefix = "DepotsByBenutzerId_";
        private const string RechteSchluessel = "Rechte";
        private const string DepotsSchluessel = "Depots";

        private static readonly object sperre = new object();
        private static MemoryCache cache = new MemoryCache("BT_BenutzerverwaltungCache");

        #region Benutzer und Kennungen

        public static IBT_Benutzer BenutzerByKennungAusCache(string _kennung)
        {
            return Hole<IBT_Benutzer>(BenutzerByKennungPraefix + _kennung);
        }

        public static void AddBenutzerByKennung(IBT_Benutzer _benutzer, string _kennung)
        {
            Lege(BenutzerByKennungPraefix + _kennung, _benutzer);
        }

        public static IBT_Kennung BenutzerKennungAusCache(string _kennwort)
        {
            return Hole<IBT_Kennung>(KennungPraefix + _kennwort);
        }

        public static void AddBenutzerkennung(IBT_Kennung _kennung, string _kennwort)
        {
            Lege(KennungPraefix + _kennwort, _kennung);
        }

        #endregion

        #region Rechte, Tarife, Depots

        public static List<IBT_Recht> RechteAusCache()
        {
            return Hole<List<IBT_Recht>>(RechteSchluessel);
        }

        public static void AddRechte(List<IBT_Recht> _rechte)
        {
            Lege(RechteSchluessel, _rechte);
        }

        public static List<IBT_Recht> RechteByBenutzerIdAusCache(int? _id)
        {
            return Hole<List<IBT_Recht>>(RechteByBenutzerIdPraefix + IdText(_id));
        }

        public static void AddRechteByBenutzerId(List<IBT_Recht> _rechte, int? _id)
        {
            Lege(RechteByBenutzerIdPraefix + IdText(_id), _rechte);
        }

        public static List<IBT_Tarif> TarifeByBenutzerIdAusCache(int? _id)
        {
            return Hole<List<IBT_Tarif>>(TarifeByBenutzerIdPraefix + IdText(_id));
        }

        public static void AddTarifeByBenutzerId(List<IBT_Tarif> _tarife, int? _id)
        {
            Lege(TarifeByBenutzerIdPraefix + IdText(_id), _tarife);
        }

        public static List<IBT_Depot> DepotsByBenutzerIdAusCache(int? _id)
        {
            return Hole<List<IBT_Depot>>(DepotsByBenutzerIdPraefix + IdText(_id));
        }

        public static void AddDepotsByBenutzerId(List<IBT_Depot> _depots, int? _id)
        {
            Lege(DepotsByBenutzerIdPraefix + IdText(_id), _depots);
        }

        public static List<IBT_Depot> DepotsAusCache()
        {
            return Hole<List<IBT_Depot>>(DepotsSchluessel);
        }

        public static void AddDepots(List<IBT_Depot> _depots)
        {
            Lege(DepotsSchluessel, _depots);
        }

        #endregion

        /// <summary>
        /// Verwirft alle Einträge des Caches.
        /// </summary>
        public static void StelleCachesZurueck()
        {
            lock (sperre)
            {
                MemoryCache alt = cache;
                cache = new MemoryCache("BT_BenutzerverwaltungCache");
                alt.Dispose();
            }
        }

        #region Hilfsmethoden

        private static string IdText(int? _id)
        {
            return _id.HasValue ? _id.Value.ToString() : "null";
        }

        private static T Hole<T>(string _schluessel) where T : class
        {
            if (_schluessel == null)
                return null;

            lock (sperre)
            {
                return cache.Get(_schluessel) as T;
            }
        }

        private static void Lege(string _schluessel, object _wert)
        {
            // MemoryCache nimmt keine null-Werte an; ein fehlender Wert wird nicht zwischengespeichert.
            if (_schluessel == null || _wert == null)
                return;

            lock (sperre)
            {
                cache.Set(_schluessel, _wert, DateTimeOffset.Now.Add(CacheDauer));
            }
        }

        #endregion
    }
}
