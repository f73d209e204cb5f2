/*
 * Caches occupation criteria per person in the process-wide MemoryCache for one day.
 * GetBezeichnung builds the key from the person's health occupation, Berufsstand, an optional
 * group contract partner, PartnerID, the criteria source and today's date. Add stores a criteria
 * object under that key, and AusCache returns a fresh copy carrying the person's current start-up
 * and employee flags. Reads and writes take separate lock objects, so they do not block each
 * other.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Logging;
using System;
using System.Linq;
using System.Runtime.Caching;

namespace SYRIVO.Net.BL.KrankenBasis
{
    public static class BT_BerufkriterienCacheKV
    {
        static readonly ObjectCache cache = MemoryCache.Default;
        static readonly object synchronisationLockAusCache = new object();
        static readonly object synchronisationLockAdd = new object();

        private const double cachingTime = 86400; // 1 Tag
        private const string cacheKonstKey = "BT_BerufkriterienCacheKV";

        /// <summary>
        /// Example: occupation "Maler", Berufsstand null, no group partner, PartnerID 7 and
        /// criteria from the table give "Maler_7_Berufetabelle_" followed by today's short date.
        /// Since the date is part of the key, an entry is no longer found after midnight, even
        /// though it is kept for 24 hours.
        /// </summary>
        public static string GetBezeichnung(BT_Person _person, string _gruppenVertragspartner)
        {
            string krankenBeruf = _person.GetKVBeruf();
            string berufsstand = _person.GetBerufsstand();
            // berufkrtierien sind (noch) partnerindividuell und nicht abhängig von zugewiesenen Personen (z.B.Kollektiv-) bzw Gruppenvertträgen
            return krankenBeruf + (berufsstand ?? string.Empty) + "_" + (_gruppenVertragspartner != null ? _gruppenVertragspartner + "_" : string.Empty) + _person.PartnerID + "_"  
                + (BT_Berufkriterien.HoleBerufskriterienAusNormRisk(_person) ? "NormRisk" : "Berufetabelle") + "_" + DateTime.Today.ToShortDateString();
        }

        public static BT_Berufkriterien AusCache(BT_Person _person, string _gruppenVertragspartner, DateTime? _beginn)
        {
            if (_person == null) return null;
            BT_Berufkriterien retVal = null;
            try
            {
                string bezeichnung = GetBezeichnung(_person, _gruppenVertragspartner);
                lock (synchronisationLockAusCache)
                {
                    BT_Berufkriterien gecacht = cache[cacheKonstKey + bezeichnung.ToUpperInvariant()] as BT_Berufkriterien;
                    // Each caller gets its own copy of the cached lookup, so the person's fields
                    // set below and by the caller stay with this call.
                    if (gecacht != null)
                    {
                        retVal = new BT_Berufkriterien(gecacht.Daten) { BerufsbezeichnungKranken = gecacht.BerufsbezeichnungKranken, WerteListe = gecacht.WerteListe,
                            Quelle = gecacht.Quelle, BerufGefunden = gecacht.BerufGefunden, HatMitarbeiter = gecacht.HatMitarbeiter, IstNeugruendung = gecacht.IstNeugruendung };
                    }
                    // These two flags come from the current person and the given start date, not
                    // from the cached object, so persons sharing one key still get their own
                    // values. Without a Berufstaetigkeit, the cached flags are kept.
                    if (retVal != null && _person.Berufstaetigkeit != null)
                    {
                        retVal.IstNeugruendung = _person.Berufstaetigkeit.IstNeugruendung(_beginn);
                        retVal.HatMitarbeiter = (_person.Berufstaetigkeit.Mitarbeiteranzahl != null && _person.Berufstaetigkeit.Mitarbeiteranzahl.Value > 0);
                    }

                    return retVal;
                }
            }
            catch (Exception e)
            { Log4BT.Fehler(BT_LogBereich.Kern, e, "Fehler" + " " + System.Reflection.MethodInfo.GetCurrentMethod().Name); return retVal; }
        }

        public static void Add(BT_Person _person, string _gruppenVertragspartner, BT_Berufkriterien _berufkriterien)
        {
            try
            {
                if (_person == null) return;
                string bezeichnung = GetBezeichnung(_person, _gruppenVertragspartner);
                lock (synchronisationLockAdd)
                {
                    // The first object stored under a key wins; later Add calls for the same key
                    // leave it unchanged until it expires.
                    if (!cache.Contains(cacheKonstKey + bezeichnung.ToUpperInvariant()))
                    {
                        CacheItemPolicy cip = new CacheItemPolicy();
                        cip.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);
                        cache.Set(cacheKonstKey + bezeichnung.ToUpperInvariant(), _berufkriterien, cip);
                    }
                }
            }
            catch (Exception e)
            { Log4BT.Fehler(BT_LogBereich.Kern, e, "Fehler" + " " + System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }
    }
}
