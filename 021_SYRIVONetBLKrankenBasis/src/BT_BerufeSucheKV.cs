/*
 * Searches the health-insurance occupation titles and returns matches in one of three forms: plain
 * strings, weighted result elements, or a leading index number paired with its title. The title
 * list is a newline-separated text read from BT_BerufsbezeichnungenCache for
 * Krankenversicherung_020. When that cache is empty or fails, the text is unpacked from a zipped
 * embedded resource and then put into that cache. KrankenBerufsbezeichnungen turns the text into a
 * list that keeps empty lines, and the search methods hand this list to
 * BT_StringlistenSuche.GewichteteSuche. Berufesuche runs the search with both the given term and
 * its umlaut-converted form and merges the hits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Suche;

namespace SYRIVO.Net.BL.KrankenBasis
{
    public static class BT_BerufeSucheKV
    {

         /// <summary>
         /// Both lookups go through BT_Basis.Suche, and _sucheTrotzExaktemTreffer picks which of
         /// the two search delegates below it uses. Hits for the unchanged term come first. Union
         /// then appends only those hits of the converted term that are not already present, so a
         /// title found by both searches appears once.
         /// </summary>
         public static List<string> Berufesuche(string _suchbegriff, bool _sucheTrotzExaktemTreffer = false)
        {
            // suche mit normalem und mit umlautsubstitutionem suchbgriff und mischung mit doppelten Treffern bereinigt
            string _sb = BT_AllgemeineFunktionen.ZuUmlautmachen(_suchbegriff);
            List<string> ergebnissbezeichnungenFuerSuchbegriffMitUmlauten = _sucheTrotzExaktemTreffer ? BT_Basis.Suche(_sb, SucheTrotzExaktemTrefferBerufesuche) : BT_Basis.Suche(_sb, EinfacheBerufesuche);

            // When the conversion changes nothing, a second search would give the same hits, so it
            // is skipped.
            if (_sb == _suchbegriff) return ergebnissbezeichnungenFuerSuchbegriffMitUmlauten; // kein unterschied!

            return (_sucheTrotzExaktemTreffer ? BT_Basis.Suche(_suchbegriff, SucheTrotzExaktemTrefferBerufesuche) : BT_Basis.Suche(_suchbegriff, EinfacheBerufesuche))
                .Union(ergebnissbezeichnungenFuerSuchbegriffMitUmlauten).ToList();
        }


        /// <summary>
        /// Loads the title list on every call and keeps only the hit strings of the weighted
        /// search, dropping their relevance.
        /// </summary>
        public static List<string> EinfacheBerufesuche(string _suchbegriff)
        {
            List<string> bezeichnungenAlsListe = KrankenBerufsbezeichnungen();
            return BT_StringlistenSuche.GewichteteSuche(_suchbegriff, bezeichnungenAlsListe, Suchmodi.Exact, 65, true, true, true).Select((_se) => { return _se.Treffer; }).ToList();
        }

        public static List<string> SucheTrotzExaktemTrefferBerufesuche(string _suchbegriff)
        {
            List<string> bezeichnungenAlsListe = KrankenBerufsbezeichnungen();
            // Same search as EinfacheBerufesuche except for the three trailing flags passed to
            // GewichteteSuche.
            return BT_StringlistenSuche.GewichteteSuche(_suchbegriff, bezeichnungenAlsListe, Suchmodi.Exact, 65, true, true, true, false, false, true).Select((_se) => { return _se.Treffer; }).ToList();
        }

        public static List<string> KrankenBerufsbezeichnungen()
        {
            string[] bezeichnungenAlsArray = KrankenBerufsbezeichnungenAlsArray();
            // A null array has already been logged by KrankenBerufsbezeichnungenAlsArray; here it
            // is logged again and null goes back to the caller.
            if (bezeichnungenAlsArray != null)
            {
                List<string> bezeichnungenAlsListe = bezeichnungenAlsArray.ToList(); // Anzahl muss erhalten werden, deshalb wird dier nicht doch gefiltert auf leere sonst kann die Position nicht gehalten werden 
                // es gibt sehr viele leere Eintraege manchmal auch durch negative Suffix Listen verursacht 
                // die berufsbezeichnung ist vollstaendig in eigener Datei und kann nicht aus Datenbank kommen

                if (bezeichnungenAlsListe.Count < 10000) Log4BT.Fehler(BT_LogBereich.Kern, "Fehler in KrankenBerufsbezeichnungen(): bezeichnungenAlsListe.Count==" + bezeichnungenAlsListe.Count);

                // A list with fewer than 10000 entries is only logged as an error; it is still
                // returned and searched.
                return bezeichnungenAlsListe;
            }
            else
            {
                Log4BT.Fehler(BT_LogBereich.Kern, "Fehler in KrankenBerufsbezeichnungen(): bezeichungenAlsArray==null");
                return null;
            }
        }

        /// <summary>
        /// Returns the raw title text split at '\n', or null when neither the cache nor the
        /// resource yields non-whitespace text. A failure to read the cache is logged and treated
        /// like an empty cache, while a failure to unpack the resource is logged and rethrown.
        /// </summary>
        public static string[] KrankenBerufsbezeichnungenAlsArray()
        {
            string bezeichnungenUnaufgeteilt;
            // These two strings only feed the error messages below; each stays "nicht erzeugt"
            // when its source was not used.
            string listeAusCache = "nicht erzeugt";
            string listeAusDatei = "nicht erzeugt";
            try { bezeichnungenUnaufgeteilt = BT_BerufsbezeichnungenCache.AusCache(BT_ST_Sparte.Krankenversicherung_020); listeAusCache = bezeichnungenUnaufgeteilt; }
            catch (Exception e) { bezeichnungenUnaufgeteilt = null; Log4BT.Fehler(BT_LogBereich.Kern, "Exception aus KrankenBerufsbezeichungenAlsArray nach AusCache: " + e.Message); }
            // hier wird schon auf "" und WhiteSpace gepruft, weil im Fehlerfall " " erzeugt wird. Das soll aber trotzdem versucht werden, wieder in die Datei Ressources.resx zu laden. 
            if (string.IsNullOrEmpty(bezeichnungenUnaufgeteilt) || string.IsNullOrWhiteSpace(bezeichnungenUnaufgeteilt))
            {
                try
                {
                    bezeichnungenUnaufgeteilt = BT_AllgemeineFunktionen.EntpackenZip(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.KVBerufsbezeichnungen, Encoding.UTF8, SYRIVO.Net.BL.Basis.Druck.PdfHelfer.BtpdfPasswort);
                }
                catch (Exception e)
                {
                    Log4BT.Fehler(BT_LogBereich.Kern, e, "Fehler in KrankenBerufsbezeichnungenAlsArray bei EntpackenZip");
                    throw;
                }
                listeAusDatei = bezeichnungenUnaufgeteilt;
                // Storing the unpacked text lets later calls skip unpacking as long as the cache
                // entry exists.
                BT_BerufsbezeichnungenCache.Add(bezeichnungenUnaufgeteilt, BT_ST_Sparte.Krankenversicherung_020);
            }

            if (!string.IsNullOrWhiteSpace(bezeichnungenUnaufgeteilt))
            {
                // Only '\n' is split on, so a '\r' before it stays at the end of the entry, and
                // empty lines become empty entries.
                string[] arr = bezeichnungenUnaufgeteilt.Split(new char[] { '\n' });
                if (arr.Count() < 1000)
                {
                    // Count() on these strings counts characters, so the message reports text
                    // lengths, not entry counts.
                    Log4BT.Fehler(BT_LogBereich.Kern, "Fehler in KrankenBerufsbezeichungenAlsArray:\nlisteAusCache Anzahl = " + (listeAusCache != null ? listeAusCache.Count().ToString() : "null") + "\nlisteAusDatei Anzahl = " + (listeAusDatei != null ? listeAusDatei.Count().ToString() : "null"));
                    if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                }
                // A result with fewer than 1000 entries is still returned after logging.
                return arr;
            }

            Log4BT.Fehler(BT_LogBereich.Kern, "Fehler in KrankenBerufsbezeichungenAlsArray:\nlisteAusCache Anzahl = " + (listeAusCache != null ? listeAusCache.Count().ToString() : "null") + "\nlisteAusDatei Anzahl = " + (listeAusDatei != null ? listeAusDatei.Count().ToString() : "null"));
            if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();

            return null;
        }

        public static IEnumerable<BT_Suchergebniselement> GetLebenBeruf(string _suche)
        {
            return null;
        }
        /// <summary>
        /// Unlike the string-only searches, this keeps the relevance of each hit and does not try
        /// the umlaut-converted term. Null or empty input gives null, and any search failure is
        /// logged and rethrown.
        /// </summary>
        public static IEnumerable<BT_Suchergebniselement> GetKrankenBeruf(string _suche)
        {
            if (string.IsNullOrEmpty(_suche)) return null;
            try
            {
                return BT_StringlistenSuche.GewichteteSuche(_suche, KrankenBerufsbezeichnungen(), Suchmodi.Exact, 65, true, true, true, false, true, false);
            }catch(Exception e){ Log4BT.Fehler(BT_LogBereich.Kern, e, "Fehler in GetKrankenBeruf(string _suche)");throw;}
        }
        public static IEnumerable<BT_Suchergebniselement> GetLebenBerufOhneIndex(string _suche)
        {
            return GetBerufOhneIndex(GetLebenBeruf(_suche));
        }

        public static IEnumerable<BT_Suchergebniselement> GetKrankenBerufOhneIndex(string _suche)
        {
            return GetBerufOhneIndex(GetKrankenBeruf(_suche));
        }

        /// <summary>
        /// Strips a leading number of up to five digits from each hit. Null or empty input gives
        /// null, while an input whose hits are all null gives an empty array. Each input element's
        /// Treffer is trimmed in place before the new elements are built.
        /// </summary>
        static private IEnumerable<BT_Suchergebniselement> GetBerufOhneIndex(IEnumerable<BT_Suchergebniselement> _berufeliste)
        {
            if (_berufeliste == null || _berufeliste.Count() == 0) return null;
            try
            {
                List<BT_Suchergebniselement> retVal = new List<BT_Suchergebniselement>();

                foreach (BT_Suchergebniselement item in _berufeliste)
                {
                    if (item.Treffer != null)
                    {
                        item.Treffer = item.Treffer.Trim();
                        int i;
                        // Tries prefixes of length 5 down to 1 and stops at the longest one that
                        // int.TryParse accepts, leaving at least one character after it. Because
                        // TryParse allows trailing white space, "12 Maler" fails at lengths 5 and
                        // 4 but parses at 3 ("12 "), leaving "Maler". If no prefix parses, i ends
                        // at 0 and the whole text is kept.
                        for (i = 5; i > 0; i--)
                        {
                            int Indexnummer;
                            if (item.Treffer.Length > i && int.TryParse(item.Treffer.Substring(0, i), out Indexnummer))
                            {
                                break;
                            }
                        }
                        retVal.Add(new BT_Suchergebniselement
                        {
                            Relevanz = item.Relevanz,
                            Treffer = item.Treffer.Substring(i).Trim()
                        });
                    }
                }
                return retVal.ToArray<BT_Suchergebniselement>();

            }
            catch (Exception e) { Log4BT.Fehler(BT_LogBereich.Kern, e, "Fehler in GetBerufOhneIndex(IEnumerable<BT_Suchergebniselement> _berufeliste)"); throw; }
        }

        public static IEnumerable<Tuple<int, string>> GetLebenBerufMitIndex(string _suche)
        {
            return GetBerufMitIndex(GetLebenBeruf(_suche));
        }
        public static IEnumerable<Tuple<int, string>> GetKrankenBerufMitIndex(string _suche)
        {
            return GetBerufMitIndex(GetKrankenBeruf(_suche));
        }

        /// <summary>
        /// Uses the same prefix handling as GetBerufOhneIndex but also returns the parsed number
        /// with each title. Null input gives null. Unlike GetBerufOhneIndex, an empty list gives an
        /// empty array, and exceptions are not caught here.
        /// </summary>
        static private IEnumerable<Tuple<int, string>> GetBerufMitIndex(IEnumerable<BT_Suchergebniselement> _berufeliste)
        {
            if (_berufeliste == null) return null;
            List<Tuple<int, string>> retVal = new List<Tuple<int, string>>();

            foreach (BT_Suchergebniselement item in _berufeliste)
            {
                if (item.Treffer != null)
                {
                    item.Treffer = item.Treffer.Trim();
                    // A failed TryParse sets Indexnummer to 0, so a title with no numeric prefix
                    // comes back with index 0; for example, "Maler" gives (0, "Maler").
                    int Indexnummer = 0;
                    int i;
                    for (i = 5; i > 0; i--)
                    {

                        if (item.Treffer.Length > i && int.TryParse(item.Treffer.Substring(0, i), out Indexnummer))
                        {
                            break;
                        }
                    }
                    retVal.Add(new Tuple<int, string>(Indexnummer, item.Treffer.Substring(i).Trim()));
                }
            }
            return retVal.ToArray<Tuple<int, string>>();
        }


    }
}
