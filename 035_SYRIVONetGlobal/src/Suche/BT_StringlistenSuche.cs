/*
 * Ranks the strings of a library by how well each one matches a search text, and returns hits with
 * a relevance from 0 to 100. GewichteteSuche first checks parameters and a shared cache, then
 * tries a literal and a standard-spelling exact match. If neither matches, it picks a rating
 * function for the search mode and passes it to DelegatSucheMitGewichtungParallel, which rates
 * every entry in a Parallel.ForEach and keeps those at or above the threshold. Ratings are 100 for
 * exact, 90 for prefix and 80 for containment. Phonetic and abbreviation ratings come from the two
 * scoring functions at the top. The Berufe and Tarife modes chain up to three such passes, and
 * finished results are stored in the lazily created HitCache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SYRIVO.Net.Global.Caching.BasisCache;

namespace SYRIVO.Net.Global.Suche
{
    /// <summary>
    /// Hält Klasse mit Routinen zum Durchsuchen einer Liste nach einem bestimmten Begriff
    /// </summary>
    public static class BT_StringlistenSuche
    {
        #region interne Konstanten

        /// <summary>
        /// Maximale Anzahl an Zeichen, die bei phonetischer Übereinstimmung ausgelassen werden dürfen
        /// Aktuell darf also nur ein Zeichen weggelassen werden
        /// </summary>
        private const int MAXIMALER_WORTABSTAND = 1;
        
        /// <summary>
        /// Cache-Size
        /// </summary>
        private const int CACHE_SIZE = 1000;

        /// <summary>
        /// Grenzwert
        /// </summary>
        private const int DEFAULT_GRENZWERT = 65;

        #endregion

        #region Bewertungsfunktionen

        /// <summary>
        /// Berechnet die Bewertung bei einem phonetischen Treffer
        /// eine exakte Übereinstimmung am Anfang wird dabei höher bewertet
        /// die einzelnen Abweichungsschritte werden mit 15 Punkten Abzug gewichtet
        /// </summary>
        /// <param name="_bestHitPosition">An welcher Position liegt der beste gefundenen Treffer</param>
        /// <param name="_abweichung">Wieviele Buchstabenabstände zwischen Suchergebnis und Listeneintrag liegen</param>
        /// <returns>Bewertung des Ergebnisses</returns>
        private static int PhonetischeBewertungsfunktion(int _bestHitPosition, int _abweichung)
        {
            // A hit at position 0 starts at 90 and any other hit at 80; each step of distance
            // costs 15. Distance 1 at position 0 gives 75, and distance 1 at position 3 gives 65,
            // which still meets the default threshold of 65.
            return (_bestHitPosition == 0 ? 90 : 80) - 15*_abweichung;
        }

        /// <summary>
        /// Fixes the hit position at 0, so the only results are 90 for distance 0 and 75 for
        /// distance 1 as callers use it.
        /// </summary>
        private static int PhonetischAbBeginnBewertungsfunktion(int _abweichung)
        {
            // Delegates with position 0 so the higher base of 90 always applies.
            return PhonetischeBewertungsfunktion(0, _abweichung);
        }

        /// <summary>
        /// Berechnet die Bewertung bei einem Abkürzungstreffer
        /// eine exakte Übereinstimmung am Anfang wird dabei höher bewertet (80 gegenüber 70 bei Imexakt)
        /// außerdem wird die Länge des Treffers einbezogen, d.h. je länger desto besser
        /// bei weniger als 5 Zeichen wird der Wert mit jedem weniger Zeichen mit 5 Malus gewichtet
        /// </summary>
        /// <param name="_firstHitAtStart">Treffer am Richtigen Zeichenfolgenanfang gefunden</param>
        /// <param name="_laenge">Länge des gefundenen Musters</param>
        /// <param name="_wortlaengendifferenz">Längenunterschied zwischen Listeneintrag und Eingabewert</param>
        /// <returns>Bewertung des Ergebnisses</returns>
        private static int AbkuerzungsBewertungsfunktion(bool _firstHitAtStart, int _laenge, int _wortlaengendifferenz)
        {
            // Patterns shorter than 5 characters lose 5 points per missing character, so a
            // 3-character pattern loses 10; 5 or more characters lose nothing.
            var lengthPenaltyFactor = _laenge < 5 ? ((5 - _laenge) * 5) : 0;
            // The length difference is halved with integer division, so a difference of 0 or 1
            // costs nothing. For example, a pattern at the start with 3 characters and a
            // difference of 10 gives 80 - 10 - 5 = 65.
            return (_firstHitAtStart ? 80 : 70) - lengthPenaltyFactor - (_wortlaengendifferenz / 2);
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Routine zur Suche nach einem bestimmten Begriff
        /// Vergleichsmethode (gibt einen den Zahl zurück, die aussagt wie gut die zwei Wörter zueinander passen (0=gar nicht, 100=exakt)
        /// </summary>
        /// <param name="_gesuchterText">Zu suchender Begriff</param>
        /// <param name="_bibliothek">Liste, in der gesucht wird</param>
        /// <param name="_modus">Welche Suchmodus soll verwendet werden</param>
        /// <returns>Liste der Treffer (sortiert nach Relevanz und Alphabet):
        /// Relevanz = Relevanz des Treffers
        /// Treffer = Eintrag in Suchergebnisliste, welcher zu Relevanz passt</returns>
        public static IEnumerable<BT_Suchergebniselement> GewichteteSuche(string _gesuchterText,
                                                                          IEnumerable<string> _bibliothek,
                                                                          Suchmodi _modus)
        {
            // Uses threshold 65 and ignores case. It removes special characters, sorts the result,
            // uses the cache, and leaves the job-title optimisation and the forced search after an
            // exact hit off.
            return GewichteteSuche(_gesuchterText, _bibliothek, _modus, DEFAULT_GRENZWERT, true, true, true, true);
        }

        /// <summary>
        /// Routine zur Suche nach einem bestimmten Begriff
        /// der Vergleichsmethode (gibt einen den Zahl zurück, die aussagt wie gut die zwei Wörter zueinander passen (0=gar nicht, 100=exakt)
        /// </summary>
        /// <param name="_gesuchterText">Zu suchender Begriff</param>
        /// <param name="_bibliothek">Liste, in der gesucht wird</param>
        /// <param name="_modus">Welche Suchmodus soll verwendet werden</param>
        /// <param name="_minimaleUebereinstimmung">Minimalwert, ab dem ein Eintrag noch als Treffer gilt</param>
        /// <param name="_kleinGrossSchreibungIgnorieren">Anspruch an korrekte Groß-Klein-Schreibung: true=beliebig,  false=exakt</param>
        /// <param name="_sonderzeichenEntfernen">Sonderzeichen ignorieren?: true=Sonderzeichen werden vor Suche entfernt,  false=gehen mit in die Suche ein</param>
        /// <param name="_nachRelevanzundAlphabetSortieren">Ausgabeergebnis soll nach Relevanz+Alphabet sortiert sein: true=sortiert, false=wie in Quelle;</param>
        /// <param name="_useCache">Flag, ob der HashCache benutzt werden soll</param>
        /// <param name="_optimierungKVBeruf">Liefert optimierte Liste beim Beruf. Frau wird verschoben / Ausgeschlossen wird Teil nach "/"</param>
        /// <param name="_sucheTrotzExaktemTreffer">Suche trotz exaktem Ergebnis</param>
        /// <returns>Liste der Treffer (optional sortiert nach Relevanz und Alphabet):
        /// Relevanz = Relevanz des Treffers
        /// Treffer = Eintrag in Suchergebnisliste, welcher zu Relevanz passt</returns>
        public static IEnumerable<BT_Suchergebniselement> GewichteteSuche(string _gesuchterText,
                                                                          IEnumerable<string> _bibliothek,
                                                                          Suchmodi _modus,
                                                                          int _minimaleUebereinstimmung,
                                                                          bool _kleinGrossSchreibungIgnorieren,
                                                                          bool _sonderzeichenEntfernen,
                                                                          bool _nachRelevanzundAlphabetSortieren,
                                                                          bool _useCache = true,
                                                                          bool _optimierungKVBeruf = false,
                                                                          bool _sucheTrotzExaktemTreffer = false)
        {
            // An empty or null search text, or a null or empty library, is rejected before any
            // cache or search work; the library is enumerated here once just to count it.
            if (!ParameterOk(_gesuchterText, _bibliothek))
            {
                throw new ArgumentException("Ungültiger Parameter");
            }

            #region Cacheprüfung

            // The cache key combines mode, threshold and flags with the search text, so a result
            // cached by one call is returned only to a later call with the same text and settings.
            var cacheSchluessel = string.Join("|", new object[] { _modus, _minimaleUebereinstimmung, _kleinGrossSchreibungIgnorieren, _sonderzeichenEntfernen, _nachRelevanzundAlphabetSortieren, _optimierungKVBeruf, _sucheTrotzExaktemTreffer, _gesuchterText });
            if (_useCache)
            {
                // A cached result is returned directly without searching again; Pull is treated as
                // giving null when the key is absent.
                var cacheAntwort = (IEnumerable<BT_Suchergebniselement>)HitCache.Value.Pull(cacheSchluessel);
                if (cacheAntwort != null)
                {
                    return cacheAntwort;
                }
            }

            #endregion

            #region Präscreeningsuchversuch

            // The pre-screen runs only when the caller has not asked to search past an exact hit;
            // it ignores mode, threshold, case and special-character settings.
            if (!_sucheTrotzExaktemTreffer)
            {
                // Contains on the library uses default string equality, so only an entry identical
                // to the raw input, case included, gives the early 100 result.
                if (_bibliothek.Contains(_gesuchterText))
                {
                    List<BT_Suchergebniselement> erg =
                        new List<BT_Suchergebniselement>()
                            {
                                new BT_Suchergebniselement()
                                    {
                                        Relevanz = 100,
                                        Treffer = _gesuchterText
                                    }
                            };
                    if (_useCache)
                    {
                        HitCache.Value.Put(cacheSchluessel, erg);
                    }
                    return erg;
                }
                //Pascalcase probieren
                string pascalsuche = BT_Suchbasics.StandardSchreibweise(_gesuchterText);
                // Retries with the text in standard spelling, for example "müller-schmidt" becomes
                // "Müller-Schmidt", and the hit then reports that spelling rather than the input.
                if (_bibliothek.Contains(pascalsuche))
                {
                    List<BT_Suchergebniselement> erg =
                        new List<BT_Suchergebniselement>()
                            {
                                new BT_Suchergebniselement()
                                    {
                                        Relevanz = 100,
                                        Treffer = pascalsuche
                                    }
                            };
                    if (_useCache)
                    {
                        HitCache.Value.Put(cacheSchluessel, erg);
                    }
                    return erg;
                }
            }

            #endregion

            #region Literalsuche
            IEnumerable<BT_Suchergebniselement> ergebnis;
            // Each mode except Berufe, Tarife and AufgeteiltUngenau makes a single rating pass
            // that differs only in the rating function passed as delegate.
            switch (_modus)
            {
                case Suchmodi.Exact:
                    {
                        // After case and special-character normalisation only identical strings
                        // rate 100, so this mode returns exact hits or nothing.
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     ExaktGleichWert, _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                case Suchmodi.StartsWith:
                    {
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     BeginntMitWert, _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                case Suchmodi.Contains:
                    {
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     EnthaeltWert, _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                // Compares the search text with the entry's prefix of the same length and accepts
                // at most one step of distance, giving 90 or 75.
                case Suchmodi.PhoneticStartsWith:
                    {
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     AehnlichAbBeginnWert, _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                // Prefix matches give 100 or 90; otherwise the prefix similarity rating applies,
                // so text found only in the middle of an entry rates 0.
                case Suchmodi.ContainsThenPhoneticStartsWith:
                    {
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     EnthaeltOderAehnlichAbBeginnWert,
                                                                     _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                case Suchmodi.PhoneticContains:
                    {
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     AehnlichkeitsWert, _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                case Suchmodi.ContainsThenPhoneticContains:
                    {
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     EnthaeltOderAehnlichkeitsWert,
                                                                     _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                case Suchmodi.Abbreviation:
                    {
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     IstAbkuerzungVonWert, _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                case Suchmodi.AbbreviationStartsWith:
                    {
                        ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                     IstAbkuerzungVonAbBeginnWert,
                                                                     _minimaleUebereinstimmung,
                                                                     _kleinGrossSchreibungIgnorieren,
                                                                     _sonderzeichenEntfernen,
                                                                     _nachRelevanzundAlphabetSortieren);
                        break;
                    }
                case Suchmodi.Berufe:
                    {
                        // For job titles, the text is expanded through the synonym thesaurus and
                        // then searched in up to three passes. Each pass runs only when the one
                        // before found nothing. Special-character removal is forced off in all
                        // three, so the dots inserted below survive into the comparison.
                        var l = new BT_BerufeSynonyme();
                        // Spaces and hyphens become dots, so "Kfz-Mechaniker" reaches the
                        // thesaurus as "Kfz.Mechaniker".
                        string gesuchterText = _gesuchterText.Replace(' ', '.').Replace('-', '.');

                        ergebnis = DelegatSucheMitGewichtungParallel(
                            BT_Thesaurus.GetMultipartSynonymsAsString(gesuchterText, l), _bibliothek,
                            EnthaeltWert, _minimaleUebereinstimmung,
                            _kleinGrossSchreibungIgnorieren,
                            false,
                            _nachRelevanzundAlphabetSortieren, _optimierungKVBeruf);
                        // Count() forces a sorted result to be evaluated; an empty first pass
                        // falls back to reading the expanded text as an abbreviation, whose dots
                        // the abbreviation rating strips.
                        if (ergebnis == null || ergebnis.Count() == 0)
                        {
                            ergebnis = DelegatSucheMitGewichtungParallel(
                                BT_Thesaurus.GetMultipartSynonymsAsString(gesuchterText, l), _bibliothek,
                                IstAbkuerzungVonWert, _minimaleUebereinstimmung,
                                _kleinGrossSchreibungIgnorieren,
                                false,
                                _nachRelevanzundAlphabetSortieren, _optimierungKVBeruf);
                        }
                        if (ergebnis == null || ergebnis.Count() == 0)
                        {
                            // The last fallback compares the dotted text itself, not the thesaurus
                            // expansion, against entry prefixes with one character of slack in the
                            // prefix length.
                            ergebnis = DelegatSucheMitGewichtungParallel(gesuchterText, _bibliothek,
                                                                         AehnlichAbBeginnMitAuslassungWert,
                                                                         _minimaleUebereinstimmung,
                                                                         _kleinGrossSchreibungIgnorieren,
                                                                         false,
                                                                         _nachRelevanzundAlphabetSortieren, _optimierungKVBeruf);
                        }
                        break;
                    }
                case Suchmodi.Tarife:
                    {
                        // Same three-pass chain as for job titles, but with the product synonym
                        // list, the input text unchanged and the caller's special-character
                        // setting.
                        var l = new BT_ProduktsucheSynonyme();
                        ergebnis = DelegatSucheMitGewichtungParallel(
                            BT_Thesaurus.GetMultipartSynonymsAsString(_gesuchterText, l), _bibliothek,
                            EnthaeltWert, _minimaleUebereinstimmung,
                            _kleinGrossSchreibungIgnorieren,
                            _sonderzeichenEntfernen,
                            _nachRelevanzundAlphabetSortieren, _optimierungKVBeruf);
                        if (ergebnis == null || ergebnis.Count() == 0)
                        {
                            ergebnis = DelegatSucheMitGewichtungParallel(
                                BT_Thesaurus.GetMultipartSynonymsAsString(_gesuchterText, l), _bibliothek,
                                IstAbkuerzungVonWert, _minimaleUebereinstimmung,
                                _kleinGrossSchreibungIgnorieren,
                                _sonderzeichenEntfernen,
                                _nachRelevanzundAlphabetSortieren, _optimierungKVBeruf);
                        }
                        if (ergebnis == null || ergebnis.Count() == 0)
                        {
                            // The final Tarife pass also compares the raw search text rather than
                            // the synonym expansion.
                            ergebnis = DelegatSucheMitGewichtungParallel(_gesuchterText, _bibliothek,
                                                                         AehnlichAbBeginnMitAuslassungWert,
                                                                         _minimaleUebereinstimmung,
                                                                         _kleinGrossSchreibungIgnorieren,
                                                                         _sonderzeichenEntfernen,
                                                                         _nachRelevanzundAlphabetSortieren, _optimierungKVBeruf);
                        }
                        break;
                    }

                case Suchmodi.AufgeteiltUngenau:
                    {
                        // Each word of the search text is looked up on its own by similarity. An
                        // entry is a hit when it matches every word; its relevance is the mean of
                        // the word ratings.
                        var trefferJeWort = _gesuchterText.Split(new[] { ' ', '-', '/' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(_wort => DelegatSucheMitGewichtungUnsortiertParallel(_wort, _bibliothek, AehnlichkeitsWert,
                                                                                         _minimaleUebereinstimmung,
                                                                                         _kleinGrossSchreibungIgnorieren,
                                                                                         _sonderzeichenEntfernen)
                                .GroupBy(_treffer => _treffer.Treffer)
                                .ToDictionary(_gruppe => _gruppe.Key, _gruppe => _gruppe.Max(_treffer => _treffer.Relevanz)))
                            .ToList();
                        // Only entries hit by the first word can qualify, and each must appear in
                        // every word's dictionary. For example, ratings of 80 and 65 for two words
                        // average 72.5, which the int cast truncates to 72. Text made only of
                        // separators yields no words and an empty result.
                        var treffer = trefferJeWort.Count == 0
                            ? new List<BT_Suchergebniselement>()
                            : trefferJeWort[0].Keys.Where(_eintrag => trefferJeWort.All(_woerter => _woerter.ContainsKey(_eintrag)))
                                .Select(_eintrag => new BT_Suchergebniselement() { Relevanz = (int)trefferJeWort.Average(_woerter => _woerter[_eintrag]), Treffer = _eintrag })
                                .ToList();
                        // Sorts by relevance descending and then alphabetically, matching the
                        // order the other modes produce through DelegatSucheMitGewichtungParallel.
                        ergebnis = _nachRelevanzundAlphabetSortieren
                            ? treffer.OrderByDescending(_treffer => _treffer.Relevanz).ThenBy(_treffer => _treffer.Treffer).ToList()
                            : treffer;
                        break;
                    }

                default:
                    // An unsupported mode throws before anything is cached.
                    throw new NotImplementedException("Suchmodus wird nicht unterstützt");
            }

            // Empty results are cached too, so a repeat search with the same text and settings
            // returns the empty result without searching again.
            if (_useCache && ergebnis != null)
            {
                // In the sorted paths this stores the deferred OrderBy query over the filled bag,
                // so each later enumeration sorts again.
                HitCache.Value.Put(cacheSchluessel, ergebnis);
            }

            // Callers receive an empty list rather than null.
            return ergebnis ?? new List<BT_Suchergebniselement>();

            #endregion
        }

        #endregion

        #region interne Vergleichsmethoden

        /// <summary>
        /// Uses ordinal equality; case has already been adjusted by the caller when it is to be
        /// ignored.
        /// </summary>
        private static int ExaktGleichWert(string _gesuchterText, string _listeneintrag)
        {
            if (!_gesuchterText.Equals(_listeneintrag))
            {
                return 0;
            }

            return 100;
        }

        /// <summary>
        /// Returns 100 for equal strings, 90 when the entry starts with the search text, and 0
        /// otherwise.
        /// </summary>
        private static int BeginntMitWert(string _gesuchterText, string _listeneintrag)
        {
            if (ExaktGleichWert(_gesuchterText, _listeneintrag) == 100)
            {
                return 100;
            }

            if (!_listeneintrag.StartsWith(_gesuchterText))
            {
                return 0;
            }

            return 90;
        }

        /// <summary>
        /// Builds on the prefix rating, so the results are 100, 90, 80 when the text only occurs
        /// inside the entry, such as "ANN" in "JOHANNA", or 0.
        /// </summary>
        private static int EnthaeltWert(string _gesuchterText, string _listeneintrag)
        {
            var bewertung = BeginntMitWert(_gesuchterText, _listeneintrag);
            if (bewertung <= 0)
            {
                // Reached only for non-prefix entries, so containment never overrides a higher
                // prefix rating.
                if (!_listeneintrag.Contains(_gesuchterText))
                {
                    return 0;
                }

                return 80;
            }

            return bewertung;
        }

        /// <summary>
        /// The prefix rating wins when it is positive; the similarity check runs only for entries
        /// that neither equal nor start with the search text.
        /// </summary>
        private static int EnthaeltOderAehnlichAbBeginnWert(string _gesuchterText, string _listeneintrag)
        {
            var bewertung = BeginntMitWert(_gesuchterText, _listeneintrag);
            if (bewertung <= 0)
            {
                bewertung = AehnlichAbBeginnWert(_gesuchterText, _listeneintrag);
            }

            return bewertung;
        }

        /// <summary>
        /// Like the plain prefix similarity, but it also tries a prefix one character longer and
        /// then one shorter. A search of 8 characters against an entry of 9 compares prefixes of 8,
        /// 9 and then 7 characters, and accepts the first with distance at most 1.
        /// </summary>
        private static int AehnlichAbBeginnMitAuslassungWert(string _gesuchterText, string _listeneintrag)
        {
            int lg = _gesuchterText.Length;
            int ll = _listeneintrag.Length;
            // The compared prefix is as long as the shorter of the two strings, so Substring never
            // runs past the entry.
            int len = (ll > lg ? lg : ll);

            // The value is a distance despite its name; 0 or 1 rates 90 or 75.
            int posbest = BT_Suchdistanz.DamerauLevenshteinAbstand(_gesuchterText, _listeneintrag.Substring(0, len));
            if (posbest <= 1)
            {
                return PhonetischAbBeginnBewertungsfunktion(posbest);
            }
            else if (_listeneintrag.Length >= len + 1)
            {
                // The longer prefix is tried only when the entry has at least one character beyond
                // the search length, so a dropped letter in the search text can still match.
                posbest = BT_Suchdistanz.DamerauLevenshteinAbstand(_gesuchterText, _listeneintrag.Substring(0, len + 1));
                if (posbest <= 1)
                {
                    return PhonetischAbBeginnBewertungsfunktion(posbest);
                }
            }

            // Guards Substring against a negative length; with len 1 the search text is compared
            // with an empty prefix.
            if (len >= 1)
            {
                posbest = BT_Suchdistanz.DamerauLevenshteinAbstand(_gesuchterText, _listeneintrag.Substring(0, len - 1));
                if (posbest <= 1)
                {
                    return PhonetischAbBeginnBewertungsfunktion(posbest);
                }
            }

            return 0;
        }

        /// <summary>
        /// Compares the search text against the entry prefix of the shorter length only. When the
        /// entry is shorter than the search, the whole entry is the compared prefix.
        /// </summary>
        private static int AehnlichAbBeginnWert(string _gesuchterText, string _listeneintrag)
        {
            int lg = _gesuchterText.Length;
            int ll = _listeneintrag.Length;
            int len = (ll > lg ? lg : ll);

            // Accepts distance 0 or 1 only, giving 90 or 75; anything more rates 0.
            int posbest = BT_Suchdistanz.DamerauLevenshteinAbstand(_gesuchterText, _listeneintrag.Substring(0, len));
            if (posbest <= 1)
            {
                return PhonetischAbBeginnBewertungsfunktion(posbest);
            }

            return 0;
        }

        /// <summary>
        /// Liefert eine Bewertung, wie gut ein Wort zu einem in der Liste passt erst normale Suche, sonst phonetisch
        /// </summary>
        /// <param name="_gesuchterText">Wort ,nach dem gesucht wird</param>
        /// <param name="_listeneintrag">Wort aus Liste, dass verglichen wird</param>
        /// <returns>Bewertung, wie gut ein Wort zu passt</returns>
        private static int EnthaeltOderAehnlichkeitsWert(string _gesuchterText, string _listeneintrag)
        {
            var bewertung = BeginntMitWert(_gesuchterText, _listeneintrag);
            if (bewertung <= 0)
            {
                bewertung = AehnlichkeitsWert(_gesuchterText, _listeneintrag);
            }

            return bewertung;
        }

        /// <summary>
        /// Slides a window of the search length over the entry and keeps the smallest distance and
        /// the earliest position where it occurs. The result is then rated 90 or 80 for distance 0,
        /// or 75 or 65 for distance 1, depending on whether the best window starts at position 0.
        /// </summary>
        private static int AehnlichkeitsWert(string _gesuchterText, string _listeneintrag)
        {
            int lg = _gesuchterText.Length;
            int ll = _listeneintrag.Length;
            // short.MaxValue marks that no window has been measured; if the loop never runs it
            // stays and the entry rates 0.
            int abw = short.MaxValue;
            int posbest = -1;

            // For a search of 4 and an entry of 6 the positions are 0 to 3. When the entry is one
            // character shorter than the search only position 0 runs, and when it is shorter still
            // the loop does not run at all.
            for (int i = 0; i <= ll - lg + 1; i++)
            {
                // Near the end the window shrinks to the remaining characters, so at position 3 of
                // a 6-character entry it holds 3 characters.
                int len = (ll - i > lg ? lg : ll - i);
                int abstand = BT_Suchdistanz.DamerauLevenshteinAbstand(_gesuchterText,
                                                                       _listeneintrag.Substring(i, len));
                // The strict comparison keeps the first position among windows with equal
                // distance, which favours hits nearer the start.
                if (abstand < abw)
                {
                    posbest = i;
                    abw = abstand;
                }
                // The scan stops at the first window with distance 0. A distance-1 window is kept
                // only if no exact window follows.
                if (abw == 0)
                {
                    break;
                }
            }

            // A distance as large as the search length itself is no hit, so a one-character
            // search needs an exact character.
            if (abw > 1 || abw >= lg)
            {
                return 0;
            }

            // For example, distance 1 at position 0 gives 75 and distance 0 at position 2 gives
            // 80.
            return PhonetischeBewertungsfunktion(posbest, abw);
        }

        /// <summary>
        /// Liefert als Bewertung die Bewertung wie gut ein Listeneintrag eine Abkürzung ist, für den erstenen Listeneintrag für den das die Abkürzung passt
        /// </summary>
        /// <param name="_gesuchterText">Wort ,nach dem gesucht wird</param>
        /// <param name="_listeneintrag">Wort aus Liste, dass verglichen wird</param>
        /// <returns>Bewertung, wie gut ein Wort zu passt</returns>
        private static int IstAbkuerzungVonWert(string _gesuchterText, string _listeneintrag)
        {
            // Tests whether the search characters appear in the entry in order, not necessarily
            // adjacent, matching each one greedily at its first possible position. For "KFZ"
            // against "KRAFTFAHRZEUG" the letters sit at 0, 3 and 9, which gives 80 - 10 - 5 = 65.
            // If any character is left unmatched the rating is 0.
            var bewertung = 0;
            bool firstHitAtStart = false;

            // Punkte und Bindestriche werden vor dem Zeichenvergleich entfernt
            var kinput = _gesuchterText.Replace(".", "").Replace("-", "");
            // A search text made only of dots and hyphens leaves an empty pattern, so the loop
            // does not run and the rating is 0.
            var kinputlen = kinput.Length;

            var j = 0;
            // The remaining-count guard keeps j inside the pattern, since j plus the count always
            // equals the pattern length.
            for (int i = 0; kinputlen > 0 && i < _listeneintrag.Length; i++)
            {
                if (_listeneintrag[i] == kinput[j])
                {
                    if (i == 0)
                    {
                        // Only a match at the entry's first character can set this, which means
                        // the first search character equals the first entry character.
                        firstHitAtStart = true;
                    }
                    j++;
                    kinputlen--;
                    if (kinputlen == 0)
                    {
                        // The length difference uses the unstripped search text, so dots and
                        // hyphens removed above still count toward it.
                        bewertung = AbkuerzungsBewertungsfunktion(firstHitAtStart, kinput.Length,
                                                                  _listeneintrag.Length - _gesuchterText.Length);
                        break;
                    }
                }
            }

            return bewertung;
        }

        /// <summary>
        /// Requires the first characters to be equal before any abbreviation check. The caller only
        /// rates non-empty strings, so index 0 exists on both sides.
        /// </summary>
        private static int IstAbkuerzungVonAbBeginnWert(string _gesuchterText, string _listeneintrag)
        {
            var bewertung = 0;
            // The abbreviation check then matches from position 0 again, so the start bonus of 80
            // always applies here.
            if (_gesuchterText[0].Equals(_listeneintrag[0]))
            {
                bewertung = IstAbkuerzungVonWert(_gesuchterText, _listeneintrag);
            }

            return bewertung;
        }
        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Runs the unsorted parallel rating and, when asked, orders by relevance descending and
        /// then by entry text. Without sorting, the caller gets the bag's own enumeration order,
        /// which depends on how the parallel loop ran.
        /// </summary>
        private static IEnumerable<BT_Suchergebniselement> DelegatSucheMitGewichtungParallel(
            string _gesuchterText,
            IEnumerable<string> _bibliothek,
            StimmtUebereinDelegat _vergleichsMethode,
            int _minimaleUebereinstimmung,
            bool _kleinGrossSchreibungIgnorieren,
            bool _sonderzeichenEntfernen,
            bool _nachRelevanzundAlphabetSortieren,
            bool _optimierungKVBeruf = false)
        {
            var ergebnis = DelegatSucheMitGewichtungUnsortiertParallel(_gesuchterText, _bibliothek,
                                                                       _vergleichsMethode,
                                                                       _minimaleUebereinstimmung,
                                                                       _kleinGrossSchreibungIgnorieren,
                                                                       _sonderzeichenEntfernen, _optimierungKVBeruf);
            // Unsorted results are returned as the bag itself, without copying them into a list.
            if (!_nachRelevanzundAlphabetSortieren)
            {
                return ergebnis;
            }
            // OrderBy is deferred, so sorting happens each time the caller enumerates the result.
            var res = ergebnis.OrderByDescending(_treffer => _treffer.Relevanz).ThenBy(_treffer => _treffer.Treffer);
            return res;
        }

        /// <summary>
        /// Rates every non-empty library entry with the given delegate, using case and
        /// special-character normalisation on both sides. Entries at or above the threshold are
        /// collected together with their original text.
        /// </summary>
        private static IEnumerable<BT_Suchergebniselement> DelegatSucheMitGewichtungUnsortiertParallel(
            string _gesuchterText,
            IEnumerable<string> _bibliothek,
            StimmtUebereinDelegat _vergleichsMethode,
            int _minimaleUebereinstimmung,
            bool _kleinGrossSchreibungIgnorieren,
            bool _sonderzeichenEntfernen,
            bool _optimierungKVBeruf = false)
        {
            // Iterations add concurrently, so a thread-safe collection holds the hits; it is the
            // only state the iterations share.
            ConcurrentBag<BT_Suchergebniselement> result = new ConcurrentBag<BT_Suchergebniselement>();

            // The loop state is needed so an exact hit can stop further iterations from being
            // started.
            Parallel.ForEach(_bibliothek, (_wortAusListe, _loopState) =>
            {
                // Null and empty library entries are skipped and never reported.
                if (!string.IsNullOrEmpty(_wortAusListe))
                {
                    // The search text is normalised again in every iteration, giving the same
                    // value each time.
                    string suchtextKlein = BT_Suchbasics.PasseGrossKleinSchreibungAn(_gesuchterText,
                                                                                     _kleinGrossSchreibungIgnorieren);
                    // Keeps the untouched library string, so a hit reports the entry as stored
                    // rather than the trimmed, swapped or upper-cased form that was compared.
                    string ergebniswortAnzeichen = _wortAusListe;

                    if (_optimierungKVBeruf == true)
                    {
                        // Immer nur das erste Wort anschauen, Rest ausschließen
                        var pos = _wortAusListe.IndexOf("/");
                        // Only text before the first slash is compared, for example "Bäcker/in"
                        // becomes "Bäcker"; a slash at index 0 leaves the string whole.
                        if (pos > 0)
                        {
                            _wortAusListe = _wortAusListe.Remove(pos);
                        }
                        // The search text is cut at its first slash the same way, so both sides
                        // compare only their first part.
                        pos = suchtextKlein.IndexOf("/");
                        if (pos > 0)
                        {
                            suchtextKlein = suchtextKlein.Remove(pos);
                        }
                        // bei Berufen mit weiblicher und männlicher Form werden "frau" und "mann" vertauscht
                        if (_wortAusListe.Contains("frau") && _wortAusListe.Contains("mann"))
                        {
                            // Tausch über den Platzhalter 1111
                            _wortAusListe = _wortAusListe.Replace("frau", "1111");
                            // Only lowercase "frau" and "mann" are found, and the swap runs before
                            // case adjustment. For example, "Kauffrau und Kaufmann" is compared as
                            // "Kaufmann und Kauffrau".
                            _wortAusListe = _wortAusListe.Replace("mann", "frau");
                            _wortAusListe = _wortAusListe.Replace("1111", "mann");
                        }
                    }


                    // Upper-cases the entry when case is ignored, matching the treatment of the
                    // search text above.
                    string woertbuchKlein = BT_Suchbasics.PasseGrossKleinSchreibungAn(_wortAusListe,
                                                                                      _kleinGrossSchreibungIgnorieren);

                    // Keeps only letters A–Z, a–z, the German umlauts and ß, so digits, spaces,
                    // dots and hyphens drop out of both sides before rating.
                    if (_sonderzeichenEntfernen)
                    {
                        suchtextKlein = BT_Suchbasics.NurBuchstaben(suchtextKlein);
                        woertbuchKlein = BT_Suchbasics.NurBuchstaben(woertbuchKlein);
                    }
                    // Either side may become empty after trimming or stripping; such pairs are not
                    // rated, which also guarantees the index-0 access in the abbreviation rating.
                    if (suchtextKlein.Length > 0 && woertbuchKlein.Length > 0)
                    {
                        int aktuelleUebereinstimmung = _vergleichsMethode(suchtextKlein, woertbuchKlein);
                        // The threshold is inclusive, so with the default of 65 a rating of
                        // exactly 65 is kept.
                        if (aktuelleUebereinstimmung >= _minimaleUebereinstimmung)
                        {
                            result.Add(new BT_Suchergebniselement() { Relevanz = aktuelleUebereinstimmung, Treffer = ergebniswortAnzeichen });
                        }
                        // Break stops new iterations beyond the current one, while those already
                        // running finish, so further lower-rated hits can be missing from the
                        // result. It fires on 100 even when a threshold above 100 kept that hit
                        // out.
                        if (aktuelleUebereinstimmung == 100) 
                        {
                            _loopState.Break();
                        }
                    }
                }
            });
            return result;
        }

        private static bool ParameterOk(string _gesuchterText, IEnumerable<string> _bibliothek)
        {
            // Count() enumerates the library here, and Contains and Parallel.ForEach enumerate it
            // again later, so the library must be safe to enumerate several times.
            return !string.IsNullOrEmpty(_gesuchterText) && _bibliothek != null && _bibliothek.Count() > 0;
        }

        #endregion

        #region Aufbau des Hash-Cache

        /// <summary>
        /// One cache holding up to 1000 entries is created on first use and shared by every call
        /// and thread. ExecutionAndPublication ensures that concurrent first calls still build only
        /// one instance.
        /// </summary>
        private static readonly Lazy<BT_SimpleCache> HitCache =
            new Lazy<BT_SimpleCache>(() => new BT_SimpleCache(CACHE_SIZE, CachingStrategies.BigOutput),
                                     LazyThreadSafetyMode.ExecutionAndPublication);

        #endregion

        #region Delegaten-Deklarationen

        /// <summary>
        /// Emuliert einen Funktionszeiger, Rückgabe: wie gut stimmen zwei Begriffe überein: 0 kein Treffer .. 100 exakter Treffer
        /// </summary>
        public delegate int StimmtUebereinDelegat(string _gesuchterText, string _listenEintrag);

        #endregion
    }
    
}
