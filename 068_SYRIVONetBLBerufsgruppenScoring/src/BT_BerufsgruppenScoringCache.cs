/*
 * Computes a BG value for a cluster from six answer codes, using rule tables unpacked from a
 * password-protected zip resource and kept in the process-wide MemoryCache.
 * TryGetBerufsgruppenScoring is the entry point and runs under a static lock. When cache keys are
 * missing it reloads the tables: the resource bytes go through EntpackenZipMitScoringDateien, then
 * the Fuelle* parsers fill the instance lists, then SetCache stores them. It then checks each
 * answer against the answer table, sums date-valid points, maps the sum to a change, caps that
 * change and clamps the result to 1..10. StelleCachesZurueck drops the cached tables so the next
 * call reloads them, and every outcome is returned as a BT_RueckgabeBG status.
 */
namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    using ICSharpCode.SharpZipLib.Core;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Caching;
    using System.Text;
    using SYRIVO.Net.BL.BerufsgruppenScoring.Properties;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Konfiguration;

    public class BT_BerufsgruppenScoringCache
    {
        #region Cache

        /// <summary>
        /// Shared by every instance, so tables loaded by one instance are read by all others until
        /// they expire or are removed.
        /// </summary>
        private static readonly ObjectCache cache = MemoryCache.Default;
        /// <summary>
        /// Static, so all scoring calls in the process are serialized, not just calls on the same
        /// instance.
        /// </summary>
        private static readonly object synchronisationLock = new object();
        /// <summary>
        /// Lifetime in seconds for the cached tables: 86400 seconds is 24 hours of absolute
        /// expiration, counted from the moment SetCache runs.
        /// </summary>
        private static double cachingTime = 86400;
        private const string cacheKonstKeySc = "BT_Scoring";
        private const string cacheKonstKeyVeraenderung = "BT_Veraenderung";
        private const string cacheKonstKeyPunkt = "BT_Punkt";
        private const string cacheKonstKeyFrage = "BT_Frage";
        private const string cacheKonstKeyAntwort = "BT_Antwort";

        #endregion Cache

        /// <summary>
        /// Holds the zip password read in the constructor;
        /// TryGeneriereBerufsgruppenScoringListeAusResource passes its EncryptedPassword to the
        /// unzip step.
        /// </summary>
        private BGScoringConfiguration _config;

        /// <summary>
        /// Parsed rows from the zip are collected here, and SetCache hands these lists to the
        /// cache. The Fuelle* methods only append, so the loader clears them first.
        /// </summary>
        public List<BT_Antwort> antworten = new List<BT_Antwort>();
        public List<BT_Frage> fragen = new List<BT_Frage>();
        public List<BT_Punkt> punkten = new List<BT_Punkt>();
        public List<BT_Scoring> scorings = new List<BT_Scoring>();
        public List<BT_Veraenderung> veraenderungen = new List<BT_Veraenderung>();        

        public BT_BerufsgruppenScoringCache()
        {
            _config = BT_Konfiguration.GetKonfiguration<BGScoringConfiguration>("BGScoringKonfiguration");
        }

        public static void StelleCachesZurueck()
        {
            try
            {
                // The keys are copied into a list first so that entries can be removed without
                // changing the cache while it is being enumerated.
                List<string> cacheKeys = MemoryCache.Default.Select(kvp => kvp.Key).ToList();
                foreach (string cacheKey in cacheKeys)
                {
                    // Only the five table keys are removed; other entries in MemoryCache.Default
                    // are left alone.
                    if (cacheKey == cacheKonstKeySc || cacheKey == cacheKonstKeyPunkt || cacheKey == cacheKonstKeyVeraenderung || cacheKey == cacheKonstKeyAntwort || cacheKey == cacheKonstKeyFrage)
                        MemoryCache.Default.Remove(cacheKey);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so a reset never throws to the caller.
                Log4BT.Fehler(BT_LogBereich.Debug, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }

        public BT_RueckgabeBG TryGetBerufsgruppenScoring(int _clusterId, int _aktuelleBG, int _berufsausbildungSl, int _bildungsabschlussSl, int _umfangBueroTaetigkeitSl, int _leitungsfunktionUnterstellteMitarbeiterSl, int _beruflicherStatusSl, int _raucherSl, out string meldung, bool _fakeDaten = false, DateTime? _datum = null)
        {
            // Cleared up front because the early returns below leave it unset otherwise.
            meldung = string.Empty;

            // With no date given, a fixed far-future date is used, so only rows whose validity
            // range reaches that far can match.
            var datum = !_datum.HasValue? new DateTime(2100, 12, 31) : _datum.GetValueOrDefault();
            // These checks run before any cache work. A cluster id of 0 or a current BG of 11
            // returns the current BG unchanged with status BerufsgruppeAblehner.
            if (_clusterId == 0 || _aktuelleBG == 11)
                return new BT_RueckgabeBG { BG = _aktuelleBG, Status = BT_Status.BerufsgruppeAblehner };

            // A current BG of 0 cannot be adjusted, so it is reported as ScoringFehlerhaft.
            if (_aktuelleBG == 0)
                return new BT_RueckgabeBG { BG = _aktuelleBG, Status = BT_Status.ScoringFehlerhaft };

            try
            {
                lock (synchronisationLock)
                {

                    // A reload is triggered when any of these four keys has expired or been
                    // removed; the question key is not part of this check.
                    if (cache[cacheKonstKeySc] == null || cache[cacheKonstKeyVeraenderung] == null || cache[cacheKonstKeyPunkt] == null || cache[cacheKonstKeyAntwort] == null)
                    {
                        bool fillSucessfull = false;

                        // With _fakeDaten false the resource is always parsed here. With it true,
                        // parsing happens only if one of the instance lists is empty, which keeps
                        // lists filled by the caller.
                        if (!scorings.Any() || !veraenderungen.Any() || !punkten.Any() || !antworten.Any() || !_fakeDaten)
                        {
                            fillSucessfull = TryGeneriereBerufsgruppenScoringListeAusResource(out meldung);
                        }

                        // With _fakeDaten set, the cache is filled from the instance lists even
                        // when parsing was skipped or failed.
                        if (fillSucessfull || _fakeDaten)
                        {
                            SetCache();
                        }
                        else
                        {
                            // meldung carries the exception message from the load, and this exact
                            // text is the only one mapped to UngueltigePasswort; any other failure
                            // gives ScoringFehlerhaft.
                            if (meldung == "No password set.")
                            {
                                return new BT_RueckgabeBG { BG = 0, Status = BT_Status.UngueltigePasswort };
                            }
                            return new BT_RueckgabeBG { BG = 0, Status = BT_Status.ScoringFehlerhaft };
                        }
                    }

                    // Read back from the cache rather than the instance lists, so a call on an
                    // instance that never loaded still sees tables loaded by another.
                    List<BT_Punkt> punktTable = GetCachedData<List<BT_Punkt>>(cacheKonstKeyPunkt);
                    List<BT_Scoring> scoringTable = GetCachedData<List<BT_Scoring>>(cacheKonstKeySc);
                    List<BT_Veraenderung> veraenderungTable = GetCachedData<List<BT_Veraenderung>>(cacheKonstKeyVeraenderung);
                    List<BT_Antwort> antwortTable = GetCachedData<List<BT_Antwort>>(cacheKonstKeyAntwort);

                    // The cluster must have at least one row in each of the scoring, change and
                    // points tables. Otherwise the result is UngueltigeClusterId, and date ranges
                    // are not considered here.
                    if (!scoringTable.Any(s => s.ClusterId == _clusterId) || !veraenderungTable.Any(v => v.ClusterId == _clusterId) || !punktTable.Any(p => p.ClusterId == _clusterId))
                        return new BT_RueckgabeBG { BG = 0, Status = BT_Status.UngueltigeClusterId };

                    int berechneteBG = 0;

                    if (punktTable.Any() && scoringTable.Any() && veraenderungTable.Any())
                    {
                        // Each answer code must exist in the answer table under its fixed question
                        // number: 1 Berufsausbildung, 2 Bildungsabschluss, 3 Buero, 4 Leitung, 5
                        // Status, 6 Raucher. One unknown code makes the whole request
                        // UngueltigeAntwort.
                        if (BerufsausbildungImGueltigenBereich(1, _berufsausbildungSl, antwortTable) && BildungsabschlussImGueltigenBereich(2, _bildungsabschlussSl, antwortTable)
                            && BueroTaetigkeitImGueltigenBerech(3, _umfangBueroTaetigkeitSl, antwortTable) && LeitungsfunktionImGuelrigenBereich(4, _leitungsfunktionUnterstellteMitarbeiterSl, antwortTable)
                            && BeruflicherStatusImGueltigenBereich(5, _beruflicherStatusSl, antwortTable) && RaucherImGueltigenBereich(6, _raucherSl, antwortTable))
                        {
                            // The question numbers here must match those used by the validators
                            // above and by the BerechnePunkte* helpers.
                            var gesPunkte = BerechneGesPunkte(_clusterId, datum, _berufsausbildungSl, _bildungsabschlussSl, _umfangBueroTaetigkeitSl,
                                _leitungsfunktionUnterstellteMitarbeiterSl, _beruflicherStatusSl, _raucherSl, punktTable);

                            if (!gesPunkte.HasValue)
                                return new BT_RueckgabeBG { BG = 0, Status = BT_Status.PunkteNichtVorhanden };

                            // BerechneBG may step outside the allowed range, so the clamps below
                            // pull it back. For example, current 9 plus a capped change of +2
                            // gives 11, which is clamped to 10; current 1 with -1 gives 0, which
                            // becomes 1.
                            berechneteBG = BerechneBG(_clusterId, datum, gesPunkte, _aktuelleBG, veraenderungTable, scoringTable);

                            if (berechneteBG <= 0)
                                berechneteBG = 1;

                            if (berechneteBG > 10)
                                berechneteBG = 10; 
                        }
                        else
                        {
                            return new BT_RueckgabeBG { BG = 0, Status = BT_Status.UngueltigeAntwort };
                        }
                    }
                    else
                    {
                        return new BT_RueckgabeBG { BG = 0, Status = BT_Status.ScoringFehlerhaft };
                    }

                    var rueckgabe = new BT_RueckgabeBG { BG = berechneteBG, Status = BT_Status.ScoringErfolgreich };

                    // BgGeaendert is compared after clamping, so a change that is fully clamped
                    // away is reported as unchanged.
                    if (_aktuelleBG != berechneteBG)
                        rueckgabe.BgGeaendert = true;

                    return rueckgabe;
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the lock, including during a reload or a lookup, ends as
                // ScoringFehlerhaft with an empty message.
                Log4BT.Fehler(BT_LogBereich.Debug, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = string.Empty;
                return new BT_RueckgabeBG { BG = 0, Status = BT_Status.ScoringFehlerhaft };
            }
        }

        /// <summary>
        /// All five keys share one policy instance, so they expire at the same moment.
        /// </summary>
        private void SetCache()
        {
            CacheItemPolicy cacheItemPolicy = new CacheItemPolicy();
            cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);
            cache.Set(cacheKonstKeySc, scorings, cacheItemPolicy);
            cache.Set(cacheKonstKeyVeraenderung, veraenderungen, cacheItemPolicy);
            cache.Set(cacheKonstKeyPunkt, punkten, cacheItemPolicy);
            cache.Set(cacheKonstKeyFrage, fragen, cacheItemPolicy);
            cache.Set(cacheKonstKeyAntwort, antworten, cacheItemPolicy);
        }

        /// <summary>
        /// Returns default(T) both for a missing key and for an entry of another type, so a caller
        /// gets null for reference types in either case.
        /// </summary>
        private T GetCachedData<T>(string key)
        {
            try
            {
                return cache.Contains(key) ? (T)cache[key] : default(T);
            }
            catch (InvalidCastException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Like the five validators below, this passes only if some answer row has both the given
        /// question number and the given answer code.
        /// </summary>
        private bool RaucherImGueltigenBereich(int _frageSl, int _raucherSl, List<BT_Antwort> antwortListe)
        {
            return antwortListe.Any(a => a.FrageSl == _frageSl && a.AntwortSl == _raucherSl);
        }

        private bool BeruflicherStatusImGueltigenBereich(int _frageSl, int _beruflicherStatusSl, List<BT_Antwort> antwortListe)
        {
            return antwortListe.Any(a => a.FrageSl == _frageSl && a.AntwortSl == _beruflicherStatusSl);
        }

        private bool LeitungsfunktionImGuelrigenBereich(int _frageSl, int _leitungsfunktionUnterstellteMitarbeiterSl, List<BT_Antwort> antwortListe)
        {
            return antwortListe.Any(a => a.FrageSl == _frageSl && a.AntwortSl == _leitungsfunktionUnterstellteMitarbeiterSl);
        }

        private bool BueroTaetigkeitImGueltigenBerech(int _frageSl, int _umfangBueroTaetigkeitSl, List<BT_Antwort> antwortListe)
        {
            return antwortListe.Any(a => a.FrageSl == _frageSl && a.AntwortSl == _umfangBueroTaetigkeitSl);
        }

        private bool BildungsabschlussImGueltigenBereich(int _frageSl, int _bildungsabschlussSl, List<BT_Antwort> antwortListe)
        {
            return antwortListe.Any(a => a.FrageSl == _frageSl && a.AntwortSl == _bildungsabschlussSl);
        }

        private bool BerufsausbildungImGueltigenBereich(int _frageSl, int _berufsausbildungSl, List<BT_Antwort> antwortListe)
        {
            return antwortListe.Any(a => a.FrageSl == _frageSl && a.AntwortSl == _berufsausbildungSl);
        }

        /// <summary>
        /// Reads every entry of the zip stream with the given password. Only the four known file
        /// names are kept, mapped to the keys SCORING, VERAENDERUNG, PUNKT and ANTWORT, and other
        /// entries are read and discarded. A second entry with the same known name makes
        /// Dictionary.Add throw.
        /// </summary>
        private static Dictionary<String, String> EntpackenZipMitScoringDateien(byte[] _bytes, Encoding _encoding = null, string _passwort = null)
        {
            string content = "";
            Dictionary<String, String> filecontents = new Dictionary<String, String>();

            using (var streamReader = new MemoryStream(_bytes))
            {

                using (var zipInputStream = new ZipInputStream(streamReader))
                {
                    // The password is set before the first GetNextEntry so that encrypted entries
                    // can be read.
                    zipInputStream.Password = _passwort;
                    ZipEntry nextEntry;
                    while ((nextEntry = zipInputStream.GetNextEntry()) != null)
                    {
                        _ = nextEntry.Name;
                        // The 4096-byte array is only the copy buffer. After the copy it is
                        // replaced by the full entry contents.
                        byte[] array = new byte[4096];
                        using (var fileStreamReader = new MemoryStream())
                        {
                            StreamUtils.Copy(zipInputStream, fileStreamReader, array);
                            array = fileStreamReader.ToArray();
                        }
                        // A null encoding decodes with Encoding.Default, while any non-null
                        // encoding decodes as UTF-8, whatever encoding was passed.
                        if (_encoding == null)
                        {
                            content = Encoding.Default.GetString(array.ToArray());
                        }
                        else
                        {
                            content = Encoding.UTF8.GetString(array.ToArray());
                        }
                        if (nextEntry.Name == "scoring.csv")
                        {
                            filecontents.Add("SCORING", content);
                        }
                        if (nextEntry.Name == "veraenderung.csv")
                        {
                            filecontents.Add("VERAENDERUNG", content);
                        }
                        if (nextEntry.Name == "punkt.csv")
                        {
                            filecontents.Add("PUNKT", content);
                        }
                        if (nextEntry.Name == "antwort.csv")
                        {
                            filecontents.Add("ANTWORT", content);
                        }
                    }
                }
            }
            return filecontents;
        }

        /// <summary>
        /// Finds the first change row for the cluster whose date range contains _datum and whose
        /// inclusive point range contains the sum, and takes its ScVeraenderung. It then caps that
        /// value by the first date-valid scoring row of the cluster.
        /// </summary>
        private int BerechneBG(int _clusterId, DateTime _datum, int? _gesPunkte, int aktuelleBG, List<BT_Veraenderung> veraenderungListe, List<BT_Scoring> scListe)
        {
            int veraenderung = 0;
            int maxVeraenderung = 0;
            int minVeraenderung = 0;
            // Comparisons against the nullable sum are false when it is null, so no row matches
            // then and the change stays 0.
            BT_Veraenderung bT_Veraenderung = veraenderungListe.FirstOrDefault((BT_Veraenderung v) => v.ClusterId == _clusterId && v.GueltigAb <= _datum && v.GueltigBis >= _datum && v.PunktMinIncl <= _gesPunkte && v.PunktMaxIncl >= _gesPunkte);
            if (bT_Veraenderung != null)
            {
                veraenderung = bT_Veraenderung.ScVeraenderung;
            }
            BT_Scoring bT_Scoring = scListe.FirstOrDefault((BT_Scoring s) => s.ClusterId == _clusterId && s.GueltigAb <= _datum && s.GueltigBis >= _datum);
            if (bT_Scoring != null)
            {
                maxVeraenderung = bT_Scoring.MaxBgBesser;
                minVeraenderung = bT_Scoring.MaxBgSchlechter;
            }
            int bgVeranderungWert = 0;
            // A positive change is capped by MaxBgSchlechter; for example, change 3 with limit 2
            // gives +2. If that limit is 0 or no scoring row matched, the value stays 0 and the
            // current BG is returned.
            if (veraenderung > 0 && minVeraenderung > 0)
            {
                bgVeranderungWert = Math.Min(veraenderung, minVeraenderung);
            }
            // A negative change is capped by MaxBgBesser as a negative bound; for example, change
            // -3 with limit 1 gives Math.Max(-3, -1) = -1.
            if (maxVeraenderung > 0 && veraenderung < 0)
            {
                bgVeranderungWert = Math.Max(veraenderung, maxVeraenderung * -1);
            }
            if (veraenderung == 0)
            {
                return aktuelleBG;
            }
            return aktuelleBG + bgVeranderungWert;
        }
        /// <summary>
        /// Adds the points of all six answers. Each helper returns 0 when it finds no date-valid
        /// row, so an answer without a points row adds nothing to the sum.
        /// </summary>
        private int? BerechneGesPunkte(int _clusterId, DateTime _datum, int _berufsausbildungSl, int _bildungsabschlussSl, int _umfangBueroTaetigkeit, int _leitungsfunktionUnterstellteMitarbeiterSl, int _beruflicherStatusSl, int _raucherSl, List<BT_Punkt> punktListe)
        {
            int? _berufsausbildung = BerechnePunkteBerufsausbildung(_clusterId, _datum, _berufsausbildungSl, punktListe);
            int? _bildungsabschluss = BerechnePunkteBildungsabschluss(_clusterId, _datum, _bildungsabschlussSl, punktListe);
            int? _umfangBueroTaetigkeitResult = BerechnePunkteUmfangBueroTaetigkeit(_clusterId, _datum, _umfangBueroTaetigkeit, punktListe);
            int? _leitungsfunktionUnterstellteMitarbeiterResult = BerechnePunkteLeitungsfunktion(_clusterId, _datum, _leitungsfunktionUnterstellteMitarbeiterSl, punktListe);
            int? _beruflicherStatusResult = BerechnePunkteBeruflicherStatus(_clusterId, _datum, _beruflicherStatusSl, punktListe);
            int? _raucherResult = BerechnePunkteRaucher(_clusterId, _datum, _raucherSl, punktListe);
            if (_berufsausbildung.HasValue && _bildungsabschluss.HasValue && _umfangBueroTaetigkeitResult.HasValue && _raucherResult.HasValue && _leitungsfunktionUnterstellteMitarbeiterResult.HasValue && _beruflicherStatusResult.HasValue)
            {
                return _berufsausbildung + _bildungsabschluss + _umfangBueroTaetigkeitResult + _leitungsfunktionUnterstellteMitarbeiterResult + _beruflicherStatusResult + _raucherResult;
            }
            return null;
        }

        private int? BerechnePunkteRaucher(int _clusterId, DateTime _datum, int _raucherSl, List<BT_Punkt> punktListe)
        {
            // Question 6. The first row matching cluster, date range and answer code wins, so
            // overlapping rows resolve by file order.
            BT_Punkt bT_Punkt = punktListe.FirstOrDefault((BT_Punkt p) => p.ClusterId == _clusterId && p.GueltigAb <= _datum && p.GueltigBis >= _datum && p.FrageSl == 6 && p.AntwortSl == _raucherSl);
            if (bT_Punkt != null)
            {
                return bT_Punkt.Punkte;
            }
            return 0;
        }

        private int? BerechnePunkteBeruflicherStatus(int _clusterId, DateTime _datum, int _beruflicherStatusSl, List<BT_Punkt> punktListe)
        {
            // Question 5, looked up the same way as the other point helpers; a missing row counts
            // as 0 points.
            BT_Punkt bT_Punkt = punktListe.FirstOrDefault((BT_Punkt p) => p.ClusterId == _clusterId && p.GueltigAb <= _datum && p.GueltigBis >= _datum && p.FrageSl == 5 && p.AntwortSl == _beruflicherStatusSl);
            if (bT_Punkt != null)
            {
                return bT_Punkt.Punkte;
            }
            return 0;
        }

        private int? BerechnePunkteLeitungsfunktion(int _clusterId, DateTime _datum, int _leitungsfunktionUnterstellteMitarbeiterSl, List<BT_Punkt> punktListe)
        {
            // Question 4, looked up the same way as the other point helpers; a missing row counts
            // as 0 points.
            BT_Punkt bT_Punkt = punktListe.FirstOrDefault((BT_Punkt p) => p.ClusterId == _clusterId && p.GueltigAb <= _datum && p.GueltigBis >= _datum && p.FrageSl == 4 && p.AntwortSl == _leitungsfunktionUnterstellteMitarbeiterSl);
            if (bT_Punkt != null)
            {
                return bT_Punkt.Punkte;
            }
            return 0;
        }

        private int? BerechnePunkteUmfangBueroTaetigkeit(int _clusterId, DateTime _datum, int _umfangBueroTaetigkeit, List<BT_Punkt> punktListe)
        {
            // Question 3, looked up the same way as the other point helpers; a missing row counts
            // as 0 points.
            BT_Punkt bT_Punkt = punktListe.FirstOrDefault((BT_Punkt p) => p.ClusterId == _clusterId && p.GueltigAb <= _datum && p.GueltigBis >= _datum && p.FrageSl == 3 && p.AntwortSl == _umfangBueroTaetigkeit);
            if (bT_Punkt != null)
            {
                return bT_Punkt.Punkte;
            }
            return 0;
        }

        private int? BerechnePunkteBildungsabschluss(int _clusterId, DateTime _datum, int _bildungsabschlussSl, List<BT_Punkt> punktListe)
        {
            // Question 2, looked up the same way as the other point helpers; a missing row counts
            // as 0 points.
            BT_Punkt bT_Punkt = punktListe.FirstOrDefault((BT_Punkt p) => p.ClusterId == _clusterId && p.GueltigAb <= _datum && p.GueltigBis >= _datum && p.FrageSl == 2 && p.AntwortSl == _bildungsabschlussSl);
            if (bT_Punkt != null)
            {
                return bT_Punkt.Punkte;
            }
            return 0;
        }

        private int? BerechnePunkteBerufsausbildung(int _clusterId, DateTime _datum, int _berufsausbildungSl, List<BT_Punkt> punktListe)
        {
            // Question 1, looked up the same way as the other point helpers; a missing row counts
            // as 0 points.
            BT_Punkt bT_Punkt = punktListe.FirstOrDefault((BT_Punkt p) => p.ClusterId == _clusterId && p.GueltigAb <= _datum && p.GueltigBis >= _datum && p.FrageSl == 1 && p.AntwortSl == _berufsausbildungSl);
            if (bT_Punkt != null)
            {
                return bT_Punkt.Punkte;
            }
            return 0;
        }

        /// <summary>
        /// Loads the four tables from the embedded resource into the instance lists. It returns
        /// false with the exception message in meldung on any failure, which the caller uses to
        /// pick the status.
        /// </summary>
        private bool TryGeneriereBerufsgruppenScoringListeAusResource(out string meldung)
        {
            meldung = string.Empty;
            try
            {
                byte[] bytes = Resource.LVBerufsgruppenScoringDateien;
                Dictionary<String, String> sourceStrings = EntpackenZipMitScoringDateien(bytes, Encoding.UTF8, _config.EncryptedPassword);

                // An archive with none of the known files leaves the lists untouched and still
                // returns true.
                if (sourceStrings.Any())
                {
                    // Records are separated by '$' and fields by ';'. If one of the four files is
                    // absent, FirstOrDefault yields a pair with a null Value, and the resulting
                    // exception sends the load to the catch block as a failure.
                    string[] scoringLines = sourceStrings.Where(x => x.Key == "SCORING").FirstOrDefault().Value.Split('$');
                    string[] veraenderungLines = sourceStrings.Where(x => x.Key == "VERAENDERUNG").FirstOrDefault().Value.Split('$');
                    string[] punktLines = sourceStrings.Where(x => x.Key == "PUNKT").FirstOrDefault().Value.Split('$');
                    string[] antwortLines = sourceStrings.Where(x => x.Key == "ANTWORT").FirstOrDefault().Value.Split('$');

                    // The Fuelle* methods append to the instance lists, so the lists are emptied
                    // first and a reload on the same instance replaces rows already loaded.
                    scorings.Clear();
                    veraenderungen.Clear();
                    punkten.Clear();
                    antworten.Clear();
                    FuelleScoringListe(scoringLines);
                    FuelleVeraenderungsliste(veraenderungLines);
                    FuellePunkteListe(punktLines);                    
                    FuelleAntwortListe(antwortLines);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Debug, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = ex.Message;
                return false;
            }
        }

        #region FuelleListen

        /// <summary>
        /// Parses rows of the form question;answer;text. Fields that fail to parse keep their
        /// default of 0.
        /// </summary>
        private void FuelleAntwortListe(string[] antwortLines)
        {
            foreach (string antwortLine in antwortLines)
            {
                var antwort = new BT_Antwort();
                if (!string.IsNullOrEmpty(antwortLine))
                {
                    string[] valArray = antwortLine.Split(';');
                    if (valArray.Length > 1)
                    {
                        int val = 0;
                        // For a quoted first field only the single character after the quote is
                        // parsed; for example, "3 gives FrageSl 3.
                        if (valArray[0].Substring(0, 1) == "\"")
                        {
                            if (!string.IsNullOrEmpty(valArray[0].Substring(1, 1)) && int.TryParse(valArray[0].Substring(1, 1), out val))
                            {
                                antwort.FrageSl = val;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(valArray[0]) && int.TryParse(valArray[0], out val))
                            {
                                antwort.FrageSl = val;
                            }
                        }
                        if (!string.IsNullOrEmpty(valArray[1]) && int.TryParse(valArray[1], out val))
                        {
                            antwort.AntwortSl = val;
                        }
                        // A text starting with two quote characters keeps at most the next 21
                        // characters, trimmed.
                        if (valArray[2].Substring(0, 2) == "\"\"")
                        {
                            antwort.AntwortText = valArray[2].Substring(2, Math.Min(21, valArray[2].Length - 2)).Trim();
                        }
                        else
                        {
                            antwort.AntwortText = valArray[2].Trim();
                        }
                        antworten.Add(antwort);
                    }
                }
            }
        }

        /// <summary>
        /// Parses rows of the form question;text into the question list; a number that fails to
        /// parse leaves FrageSl at 0.
        /// </summary>
        private void FuelleFrageListe(string[] frageLines)
        {
            foreach (string frageLine in frageLines)
            {
                var frage = new BT_Frage();
                if (!string.IsNullOrEmpty(frageLine))
                {
                    string[] valArray = frageLine.Split(';');
                    if (valArray.Length > 1)
                    {
                        int val = 0;
                        if (!string.IsNullOrEmpty(valArray[0]) && int.TryParse(valArray[0], out val))
                        {
                            frage.FrageSl = val;
                        }
                        frage.FrageText = valArray[1].Trim();
                        fragen.Add(frage);
                    }
                }
            }
        }

        /// <summary>
        /// Field order is cluster;question;answer;valid-from;valid-to;points. Dates are parsed with
        /// DateTime.TryParse in the current culture, and a date that fails to parse stays
        /// DateTime.MinValue, so that row never matches a lookup.
        /// </summary>
        private void FuellePunkteListe(string[] punktLines)
        {
            foreach (string punktLine in punktLines)
            {
                var punkt = new BT_Punkt();
                if (!string.IsNullOrEmpty(punktLine))
                {
                    string[] valArray = punktLine.Split(';');
                    if (valArray.Length > 1)
                    {
                        int val = 0;
                        if (!string.IsNullOrEmpty(valArray[0]))
                        {
                            if (int.TryParse(valArray[0], out val))
                            {
                                punkt.ClusterId = val;
                            }
                            else if (valArray[0].IndexOf('.') > 0 && int.TryParse(valArray[0].Remove(valArray[0].IndexOf('.'), 1), out val))
                            {
                                punkt.ClusterId = val;
                            }
                        }
                        if (!string.IsNullOrEmpty(valArray[1]) && int.TryParse(valArray[1], out val))
                        {
                            punkt.FrageSl = val;
                        }
                        if (!string.IsNullOrEmpty(valArray[2]) && int.TryParse(valArray[2], out val))
                        {
                            punkt.AntwortSl = val;
                        }
                        if (!string.IsNullOrEmpty(valArray[3]) && DateTime.TryParse(valArray[3], out DateTime gueltigAb))
                        {
                            punkt.GueltigAb = gueltigAb;
                        }
                        if (!string.IsNullOrEmpty(valArray[4]) && DateTime.TryParse(valArray[4], out DateTime gueltigBis))
                        {
                            punkt.GueltigBis = gueltigBis;
                        }
                        if (!string.IsNullOrEmpty(valArray[5]) && int.TryParse(valArray[5], out val))
                        {
                            punkt.Punkte = val;
                        }
                        punkten.Add(punkt);
                    }
                }
            }
        }

        /// <summary>
        /// Field order is cluster;point-min;point-max;change;valid-from;valid-to. The point bounds
        /// are inclusive in BerechneBG.
        /// </summary>
        private void FuelleVeraenderungsliste(string[] veraenderungLines)
        {
            foreach (string veraenderungLine in veraenderungLines)
            {
                var veraenderung = new BT_Veraenderung();
                if (!string.IsNullOrEmpty(veraenderungLine))
                {
                    string[] valArray = veraenderungLine.Split(';');
                    if (valArray.Length > 1)
                    {
                        int val = 0;
                        if (!string.IsNullOrEmpty(valArray[0]))
                        {
                            if (int.TryParse(valArray[0], out val))
                            {
                                veraenderung.ClusterId = val;
                            }
                            else if (valArray[0].IndexOf('.') > 0 && int.TryParse(valArray[0].Remove(valArray[0].IndexOf('.'), 1), out val))
                            {
                                veraenderung.ClusterId = val;
                            }
                        }
                        if (!string.IsNullOrEmpty(valArray[1]) && int.TryParse(valArray[1], out val))
                        {
                            veraenderung.PunktMinIncl = val;
                        }
                        if (!string.IsNullOrEmpty(valArray[2]) && int.TryParse(valArray[2], out val))
                        {
                            veraenderung.PunktMaxIncl = val;
                        }
                        if (!string.IsNullOrEmpty(valArray[3]) && int.TryParse(valArray[3], out val))
                        {
                            veraenderung.ScVeraenderung = val;
                        }
                        if (!string.IsNullOrEmpty(valArray[4]) && DateTime.TryParse(valArray[4], out DateTime gueltigAb))
                        {
                            veraenderung.GueltigAb = gueltigAb;
                        }
                        if (!string.IsNullOrEmpty(valArray[5]) && DateTime.TryParse(valArray[5], out DateTime gueltigBis))
                        {
                            veraenderung.GueltigBis = gueltigBis;
                        }
                        veraenderungen.Add(veraenderung);
                    }
                }
            }
        }

        /// <summary>
        /// Field order is cluster;valid-from;valid-to;MaxBgBesser;MaxBgSchlechter. A limit that
        /// fails to parse stays 0, and BerechneBG then applies no change in that direction.
        /// </summary>
        private void FuelleScoringListe(string[] scoringLines)
        {
            foreach (string scoringLine in scoringLines)
            {
                var scoring = new BT_Scoring();
                if (!string.IsNullOrEmpty(scoringLine))
                {
                    string[] valArray = scoringLine.Split(';');
                    if (valArray.Length > 1)
                    {
                        int val = 0;
                        if (!string.IsNullOrEmpty(valArray[0]))
                        {
                            if (int.TryParse(valArray[0], out val))
                            {
                                scoring.ClusterId = val;
                            }
                            else if (valArray[0].IndexOf('.') > 0 && int.TryParse(valArray[0].Remove(valArray[0].IndexOf('.'), 1), out val))
                            {
                                scoring.ClusterId = val;
                            }
                        }
                        if (!string.IsNullOrEmpty(valArray[1]) && DateTime.TryParse(valArray[1], out DateTime gueltigAb))
                        {
                            scoring.GueltigAb = gueltigAb;
                        }
                        if (!string.IsNullOrEmpty(valArray[2]) && DateTime.TryParse(valArray[2], out DateTime gueltigBis))
                        {
                            scoring.GueltigBis = gueltigBis;
                        }
                        if (!string.IsNullOrEmpty(valArray[3]) && int.TryParse(valArray[3], out val))
                        {
                            scoring.MaxBgBesser = val;
                        }
                        if (!string.IsNullOrEmpty(valArray[4]) && int.TryParse(valArray[4], out val))
                        {
                            scoring.MaxBgSchlechter = val;
                        }
                        scorings.Add(scoring);
                    }
                }
            }
        }
        #endregion
    }
}
