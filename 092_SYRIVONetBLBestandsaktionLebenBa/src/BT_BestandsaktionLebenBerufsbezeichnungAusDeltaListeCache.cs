/*
 * Looks up an occupation label for an ID in a semicolon-separated list that is unpacked from an
 * embedded zip resource and kept in the process-wide MemoryCache. TryGetBerufsbezeichnungAktionen
 * checks the cache under a lock, builds and stores the list through
 * TryGeneriereBerufeListeFuerAktionenAusResource when the entry is missing, and then searches it.
 * Errors are logged and returned as false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Sicherheit;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    public static class BT_BestandsaktionLebenBerufsbezeichnungAusDeltaListeCache
    {
        /// <summary>
        /// Serializes the check, build and search in TryGetBerufsbezeichnungAktionen, so when the
        /// entry is missing only one thread unpacks the resource and the others then read the
        /// stored list.
        /// </summary>
        private static object synchronisationLockAddBerufeAktionenAusCache = new object();
        private static object synchronisationLockAddBerufeAktionenToCache = new object();
        /// <summary>
        /// Key in MemoryCache.Default, which the whole process shares.
        /// </summary>
        private const string CacheKonstKey = "BerufeKomplettAktionenCache_6822a8d4-d5a5-437a-b674-4d5b9b8867eb";

        /// <summary>
        /// Read as seconds by AddSeconds: 360000 s gives an absolute expiry 100 hours after the
        /// list is stored.
        /// </summary>
        private static double cachingTime = 360000;

        private const string zipPassWort = "<ZIP_PASSWORT>";

        #region Chaching Interface für Staff
        /// <summary>
        /// Der Cache für die Berufeliste
        /// </summary> 
        private static ObjectCache cache = MemoryCache.Default;

        #endregion Chaching Interface

        /// <summary>
        /// Bestimmt die Bezeichung aus der Delta Collecton Berufe aus dem Zipfile 
        /// </summary>
        /// <param name="id">Die ID des Berufs</param>
        /// <param name="bezeichnung">Byref: Bezeichnung im Delta</param>
        /// <param name="meldung">Byref: Anwendungsorientierte Info</param>
        /// <returns>True oder false</returns>
        public static bool TryGetBerufsbezeichnungAktionen(string id, out string bezeichnung, out string meldung)
        {
            bezeichnung = string.Empty;
            meldung = string.Empty;
            
            // lese die Kollection an Berufen
            if (string.IsNullOrEmpty(id))
            {
                meldung = "id = null";
                return false;
            }

            try
            {
                lock (synchronisationLockAddBerufeAktionenAusCache)
                {
                    if (cache[CacheKonstKey] == null)
                    {
                        List<SimpleBeruf> berufe = null;
                        // The list is stored only when building succeeded, so after a failure the
                        // next call tries again.
                        if (TryGeneriereBerufeListeFuerAktionenAusResource(out berufe, out meldung))
                        {
                            CacheItemPolicy policy = new CacheItemPolicy();
                            policy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);
                            cache.Set(CacheKonstKey, berufe, policy);
                        }
                    }
                    // Read back from the cache so that a fresh build and an existing entry take
                    // the same path; this stays null when building failed.
                    List<SimpleBeruf> berufeListe = cache[CacheKonstKey] as List<SimpleBeruf>;
                    if (berufeListe != null)
                    {
                        // Ordinal, case-sensitive comparison; with duplicate IDs the first line of
                        // the list wins.
                        SimpleBeruf beruf = berufeListe.FirstOrDefault(item => item.BerufeId == id);
                        if (beruf != null)
                        {
                            bezeichnung = beruf.Berufsbezeichnung;
                            return true;
                        }
                    }
                    // Also reached when no entry matches or no list could be built: bezeichnung
                    // then stays empty, and after a failed build meldung holds the loader's
                    // message.
                    return true;
                }

            }
            catch (Exception ex)
            {
                //Logge den Fehler
                SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.Applikation, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);

                meldung = string.Empty;
                return false;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Lade das Zipfile entpack in und pese die Datei
        /// </summary>
        /// <param name="berufe"></param>
        /// <param name="meldung"></param>
        /// <returns></returns>
        private static bool TryGeneriereBerufeListeFuerAktionenAusResource(out List<SimpleBeruf> berufe, out string meldung)
        {
            berufe = new List<SimpleBeruf>();
            meldung = string.Empty;
            try
            {
                // Unpacks the BerufeListeDelta resource as UTF-8 text using the password constant;
                // an empty result leaves berufe empty and still returns true.
                string liste = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.EntpackenZip(global::SYRIVO.Net.BL.BestandsaktionLebenBasis.Resourcen.BerufeListeDelta, System.Text.Encoding.UTF8, zipPassWort);

                if (string.IsNullOrEmpty(liste) == false)
                {
                    // Splitting on the characters of NewLine treats \r and \n separately, so a
                    // CRLF line end leaves an empty entry that the next check skips.
                    var zeilen = liste.Split(Environment.NewLine.ToCharArray());

                    foreach (var zeile in zeilen)
                    {
                        if (string.IsNullOrEmpty(zeile) == false)
                        {
                            //Zeile darf nicht leer sein
                            var wertePaar = zeile.Split(';');

                            // Needs at least two non-empty fields; further fields are ignored,
                            // e.g. "12;Koch;x" passes "12" and "Koch" to SimpleBeruf.
                            if (wertePaar.Length > 1 && string.IsNullOrEmpty(wertePaar[0]) == false &&
                                string.IsNullOrEmpty(wertePaar[1]) == false)
                            {
                                berufe.Add(new SimpleBeruf(wertePaar[0], wertePaar[1]));
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                //Logge den Fehler
                SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.Applikation, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);

                meldung = ex.Message;
                return false;
            }
            finally
            {

            }
        }       
    }   
}
