using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.Global.Suche
{
    /// <summary>
    /// Klasse zum Suchen in Bibliotheken, welche String, diverse Objekte oder DataRows enthalten.
    /// Unterstützte Suchmodi:
    /// - exakter Vergleich, lässt Groß-/Kleinschreibung ignorieren
    /// - beginnt wie, lässt Groß-/Kleinschreibung ignorieren
    /// - enthält, lässt Groß-/Kleinschreibung ignorieren
    /// - ähnelt ab Wortanfang, lässt Groß-/Kleinschreibung ignorieren
    /// - ähnelt im Wort, lässt Groß-/Kleinschreibung ignorieren
    /// - Ist abkürzung von (Punkte und Bindestriche werden ignoriert)
    /// - Ist abkürzung von ab Wortanfang (Punkte und Bindestriche werden ignoriert)
    /// </summary>
    public static class BT_Suche<Typ>
    {
        #region Attribute
        /// <summary>
        /// Largest Damerau-Levenshtein distance at which the typo-tolerant modes still count a
        /// candidate as similar.
        /// </summary>
        private const int DEFAULT_WORTABSTAND = 1;
        /// <summary>
        /// When true, the first window of the in-word similarity check tolerates one extra edit, so
        /// near-matches at the start of the entry count more easily than ones inside it.
        /// </summary>
        private const Boolean WORTANFANG_HOEHER_GEWICHTEN = true;
        private const string SUCHMODUS_NICHT_UNTERSTUETZT = "Suchmodus wird nicht unterstützt";
        private const string PROPERTY_NICHT_GEFUNDEN = "Angegebenes Property/DataRow existiert nicht, oder ist kein String";
        private const string DATAROW_NICHT_GEFUNDEN = "Angegebene DataRow existiert nicht";
        private const string UNGUELTIGER_LISTENEINTRAG = "Ungültiger Listeneintrag";
        private const string UNGUELTIGER_PARAMETER = "Ungültiger Parameter";
        /// <summary>
        /// Not read anywhere in this class; the overloads without a mode pass Suchmodi.Contains
        /// directly.
        /// </summary>
        private const Suchmodi DEFAULT_SUCHMODUS = Suchmodi.Contains;
        private const Boolean IGNORE_CASE = true;
        /// <summary>
        /// Passing this null as the property name means entries are strings. It is also what
        /// parameterOK compares against to skip the empty-name check.
        /// </summary>
        private const string KEIN_PROPERTY_ODER_DATAROW = null;
        #endregion

        #region Methoden zur Suche in der gesamten Bibliothek

        /// <summary>
        /// Sucht in der gegebenen Bibliothek mit dem gesuchten Text
        /// Suchmodus ist dabei auf Subsequenz gesetzt, Groß- und Kleinschreibung wird ignoriert
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_bibliothek">Die Bibliothek</param>
        /// <returns>Die treffer in der Bibliothek</returns>
        public static IEnumerable<Typ> GenerischeSuche(string _gesuchterText, IEnumerable<Typ> _bibliothek)
        {
            // Defaults: entries are plain strings, contains matching, case ignored.
            return GenerischeSuche(_gesuchterText, _bibliothek, KEIN_PROPERTY_ODER_DATAROW, Suchmodi.Contains, IGNORE_CASE);
        }

        /// <summary>
        /// Sucht in der gegebenen Bibliothek mit dem gesuchten Text
        /// Groß- und Kleinschreibung wird ignoriert
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_bibliothek">Die Bibliothek</param>
        /// <param name="_modus">Der Suchmodus</param>
        /// <returns>Die treffer in der Bibliothek</returns>
        public static IEnumerable<Typ> GenerischeSuche(string _gesuchterText, IEnumerable<Typ> _bibliothek, Suchmodi _modus)
        {
            // Entries must be strings, because no property name is given.
            return GenerischeSuche(_gesuchterText, _bibliothek, KEIN_PROPERTY_ODER_DATAROW, _modus, IGNORE_CASE);
        }

        /// <summary>
        /// Sucht in der gegebenen Bibliothek mit dem gesuchten Text
        /// Suchmodus ist dabei auf Subsequenz gesetzt
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_bibliothek">Die Bibliothek</param>
        /// <param name="_propertyName">Die zu überprüfende Property des Objekts/die zu überprüfende Spalte der DataRow</param>
        /// <returns>Die treffer in der Bibliothek</returns>
        public static IEnumerable<Typ> GenerischeSuche(string _gesuchterText, IEnumerable<Typ> _bibliothek, string _propertyName)
        {
            // The default mode is Contains, which is substring matching, even though the summary
            // speaks of a subsequence.
            return GenerischeSuche(_gesuchterText, _bibliothek, _propertyName, Suchmodi.Contains, IGNORE_CASE);
        }

        /// <summary>
        /// Sucht in der gegebenen Bibliothek mit dem gesuchten Text
        /// Groß- und Kleinschreibung wird ignoriert
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_bibliothek">Die Bibliothek</param>
        /// <param name="_propertyName">Die zu überprüfende Property des Objekts/die zu überprüfende Spalte der DataRow</param>
        /// <param name="_modus">Der Suchmodus</param>
        /// <returns>Die treffer in der Bibliothek</returns>
        public static IEnumerable<Typ> GenerischeSuche(string _gesuchterText, IEnumerable<Typ> _bibliothek, string _propertyName, Suchmodi _modus)
        {
            return GenerischeSuche( _gesuchterText, _bibliothek, _propertyName, _modus, IGNORE_CASE);
        }
        #endregion

        /// <summary>
        /// Sucht in der Bibliothek (IEnumerable) nach dem gesuchten Text
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_bibliothek">Die Bibliothek</param>
        /// <param name="_propertyName">Die zu überprüfende Property des Objekts/die zu überprüfende Spalte der DataRow, wenn nicht vorhanden ist diese auf "KEIN_PROPERTY_ODER_DATAROW" zu setzen</param>
        /// <param name="_modus">Der Suchmodus</param>
        /// <param name="_kleinGrossSchreibungIgnorieren">Groß- und Kleinschreibung ignorieren</param>
        /// <returns>Die treffer in der Bibliothek</returns>
        public static IEnumerable<Typ> GenerischeSuche(string _gesuchterText, IEnumerable<Typ> _bibliothek, string _propertyName, Suchmodi _modus, Boolean _kleinGrossSchreibungIgnorieren)
        {
            // Every mode is passed to delegatSuche with the same arguments; only the comparison
            // delegate differs.
            IEnumerable<Typ> gefunden = null;
            switch (_modus)
            {
                case Suchmodi.Exact:
                    gefunden = delegatSuche(_gesuchterText, _bibliothek, IstExaktGleich, _propertyName, _kleinGrossSchreibungIgnorieren);
                    break;
                case Suchmodi.StartsWith:
                    gefunden = delegatSuche(_gesuchterText, _bibliothek, BeginntMit, _propertyName, _kleinGrossSchreibungIgnorieren);
                    break;
                case Suchmodi.Contains:
                    gefunden = delegatSuche(_gesuchterText, _bibliothek, Enthaelt, _propertyName, _kleinGrossSchreibungIgnorieren);
                    break;
                case Suchmodi.PhoneticStartsWith:
                    gefunden = delegatSuche(_gesuchterText, _bibliothek, IstAehnlichAbBeginn, _propertyName, _kleinGrossSchreibungIgnorieren);
                    break;
                case Suchmodi.PhoneticContains:
                    gefunden = delegatSuche(_gesuchterText, _bibliothek, IstAehnlichImWort, _propertyName, _kleinGrossSchreibungIgnorieren);
                    break;
                case Suchmodi.Abbreviation:
                    gefunden = delegatSuche(_gesuchterText, _bibliothek, IstAbkuerzungVon, _propertyName, _kleinGrossSchreibungIgnorieren);
                    break;
                case Suchmodi.AbbreviationStartsWith:
                    gefunden = delegatSuche(_gesuchterText, _bibliothek, IstAbkuerzungVonAbBeginn, _propertyName, _kleinGrossSchreibungIgnorieren);
                    break;
                default:
                    // Any enum value that has no case here is rejected rather than returning an
                    // empty result.
                    throw new NotImplementedException(SUCHMODUS_NICHT_UNTERSTUETZT);
            }
            // The sequence is lazy: comparisons run only when the caller enumerates it. Parameter
            // errors are still thrown here, before any enumeration.
            return gefunden;
        }

        /// <summary>
        /// Sucht in der Bibliothek (IEnumerable) nach dem gesuchten Text
        /// </summary>
        /// <typeparam name="TypDesComparers">Typ des Comparers</typeparam>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_bibliothek">Die Bibliothek</param>
        /// <param name="_propertyName">Die zu überprüfende Property des Objekts/die zu überprüfende Spalte der DataRow, wenn nicht vorhanden ist diese auf "KEIN_PROPERTY_ODER_DATAROW" zu setzen</param>
        /// <param name="_modus">Der Suchmodus</param>
        /// <param name="_kleinGrossSchreibungIgnorieren">Groß- und Kleinschreibung ignorieren</param>
        /// <returns>Die treffer in der Bibliothek</returns>
        public static IEnumerable<Typ> GenerischeSuche<TypDesComparers>(string _gesuchterText, IEnumerable<Typ> _bibliothek, string _propertyName, Suchmodi _modus, Boolean _kleinGrossSchreibungIgnorieren)
            where TypDesComparers : IComparer<Typ>, new()
        {
            // This search filters first, and only the remaining hits are sorted, using a new
            // comparer instance each time.
            var ergebnis = GenerischeSuche(_gesuchterText, _bibliothek, _propertyName, _modus, _kleinGrossSchreibungIgnorieren);
            // OrderBy is a stable sort, so hits the comparer ranks as equal keep their library
            // order.
            return ergebnis.OrderBy(datensatz => datensatz, new TypDesComparers());
        }

        #region Suchmodusmethoden 
        /// <summary>
        /// Prüft ob der Listeneintrag gleich dem gesuchten Text ist
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_listeneintrag">Der Listeneintrag</param>
        /// <returns>Wahrheitswert der Prüfung</returns>
        private static Boolean IstExaktGleich(string _gesuchterText, string _listeneintrag)
        {
            // An empty search text or entry never matches, in every mode. This also stops an empty
            // entry from matching everything through StartsWith or Contains.
            if (string.IsNullOrEmpty(_gesuchterText) || string.IsNullOrEmpty(_listeneintrag))
            {
                return false;
            }
            // This is an ordinal comparison. Case is folded beforehand by delegatSuche when that
            // is requested.
            return _listeneintrag.Equals(_gesuchterText);
        }

        /// <summary>
        /// Prüft ob der Listeneintrag mit dem gesuchten Text beginnt
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_listeneintrag">Der Listeneintrag</param>
        /// <returns>Wahrheitswert der Prüfung</returns>
        private static Boolean BeginntMit(string _gesuchterText, string _listeneintrag)
        {
            if (string.IsNullOrEmpty(_gesuchterText) || string.IsNullOrEmpty(_listeneintrag))
            {
                return false;
            }
            // StartsWith without a StringComparison uses the current culture.
            return _listeneintrag.StartsWith(_gesuchterText);
        }

        /// <summary>
        /// Prüft, ob der Listeneintrag den Gesuchten enthält
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_listeneintrag">Der Listeneintrag</param>
        /// <returns>Wahrheitswert der Prüfung</returns>
        private static Boolean Enthaelt(string _gesuchterText, string _listeneintrag)
        {
            if (string.IsNullOrEmpty(_gesuchterText) || string.IsNullOrEmpty(_listeneintrag))
            {
                return false;
            }
            // String.Contains compares ordinally.
            return _listeneintrag.Contains(_gesuchterText);
        }

        /// <summary>
        /// Prüft, ob der Listeneintrag dem gesuchten Text im Wortanfang ähnelt
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_listeneintrag">Der Listeneintrag</param>
        /// <returns>Wahrheitswert der Prüfung</returns>
        private static Boolean IstAehnlichAbBeginn(string _gesuchterText, string _listeneintrag)
        {
            if (string.IsNullOrEmpty(_gesuchterText) || string.IsNullOrEmpty(_listeneintrag))
            {
                return false;
            }
            int wortabstadAkzeptiert = DEFAULT_WORTABSTAND;
            int gesuchterText_Laenge = _gesuchterText.Length;
            int listeneintrag_Laenge = _listeneintrag.Length;
            // Only the entry's prefix, cut to the search length, is compared. Example: search
            // "MÜLER" against "MÜLLERSTRASSE" compares with "MÜLLE"; the distance is 1, so it
            // matches.
            int vergleichsLaenge = listeneintrag_Laenge > gesuchterText_Laenge ? gesuchterText_Laenge : listeneintrag_Laenge;
            // Substring cannot overrun, because vergleichsLaenge never exceeds the entry length.
            return damerauLevenshteinAbstand(_gesuchterText, _listeneintrag.Substring(0, vergleichsLaenge)) <= wortabstadAkzeptiert;
        }

        /// <summary>
        /// Prüft, ob der Listeneintrag dem gesuchten Text im Wort ähnelt
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_listeneintrag">Der Listeneintrag</param>
        /// <returns>Wahrheitswert der Prüfung</returns>
        private static Boolean IstAehnlichImWort(string _gesuchterText, string _listeneintrag)
        {
            if (string.IsNullOrEmpty(_gesuchterText) || string.IsNullOrEmpty(_listeneintrag))
            {
                return false;
            }
            int wortabstadAkzeptiert = DEFAULT_WORTABSTAND;
            int gesuchterText_Laenge = _gesuchterText.Length;
            int listeneintrag_Laenge = _listeneintrag.Length;
            int wortabstadAktuell = 0;

            // This slides a window along the entry. The loop also runs for up to
            // DEFAULT_WORTABSTAND positions past the last full-length window. Example: entry
            // length 10 and search length 4 give i = 0..7. At i = 7 the window is only 3
            // characters long, so a match needs a one-character deletion.
            for (int i = 0; listeneintrag_Laenge - gesuchterText_Laenge >= i - wortabstadAkzeptiert; i++)
            {
                // Window 0 accepts distance 2 and every later window accepts 1, but never as much
                // as the search length itself. The & on bools is a non-short-circuit AND and has
                // the same value as &&.
                wortabstadAktuell = Math.Min(wortabstadAkzeptiert + (WORTANFANG_HOEHER_GEWICHTEN & i == 0 ? 1 : 0), gesuchterText_Laenge - 1);
                // The window is clipped at the end of the entry, so trailing windows are shorter
                // than the search text.
                int vergleichsLaenge = listeneintrag_Laenge - i > gesuchterText_Laenge ? gesuchterText_Laenge : listeneintrag_Laenge - i;
                // The first window within tolerance ends the search. Cost is up to O(n·m²) per
                // entry.
                if (damerauLevenshteinAbstand(_gesuchterText, _listeneintrag.Substring(i, vergleichsLaenge)) <= wortabstadAktuell)
                {
                    return true;
                }
            }
            // This line is reached if the entry is shorter than the search by more than the
            // tolerance, because then the loop never runs.
            return false;
        }

        /// <summary>
        /// Prüft, ob der gesuchte Text den Listeneintrag abkürzt
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_listeneintrag">Der Listeneintrag</param>
        /// <returns>Wahrheitswert der Prüfung</returns>
        private static Boolean IstAbkuerzungVon(string _gesuchterText, string _listeneintrag)
        {
            Boolean gefunden = false;
            if (string.IsNullOrEmpty(_gesuchterText) || string.IsNullOrEmpty(_listeneintrag))
            {
                return gefunden;
            }
            // Dots and hyphens are removed only from the search text. The entry keeps them, and
            // they are simply skipped while scanning.
            string _gesuchterTextOhneTrennzeichen = _gesuchterText.Replace(".", "").Replace("-", "");
            int gessuchterText_Laenge = _gesuchterTextOhneTrennzeichen.Length;
            int gesuchterText_Zeiger = 0;
            // A search made only of separators, such as "..", never matches.
            if (gessuchterText_Laenge == 0)
            {
                return gefunden;
            }

            // jeden Buchstaben des Listeneintrag mit dem gesuchten text vergleichen
            for (int i = 0; i < _listeneintrag.Length; i++)
            {
                // The characters of the search must appear in the entry in order, with gaps
                // allowed. Example: "K.L.V" becomes "KLV", which matches
                // "KAPITALLEBENSVERSICHERUNG". The pointer stays in range because the loop breaks
                // as soon as the last character has been consumed.
                if (_listeneintrag[i] == _gesuchterTextOhneTrennzeichen[gesuchterText_Zeiger])
                {
                    gesuchterText_Zeiger++;
                    gessuchterText_Laenge--;
                    if (gessuchterText_Laenge == 0)
                    {
                        gefunden = true;
                        break;
                    }
                }
            }
            return gefunden;
        }

        /// <summary>
        /// Prüft, ob der gesuchte Text den Listeneintrag im Wortanfang abkürzt
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_listeneintrag">Der Listeneintrag</param>
        /// <returns>Wahrheitswert der Prüfung</returns>
        private static Boolean IstAbkuerzungVonAbBeginn(string _gesuchterText, string _listeneintrag)
        {
            Boolean gefunden = false;
            if (string.IsNullOrEmpty(_gesuchterText) || string.IsNullOrEmpty(_listeneintrag))
            {
                return gefunden;
            }
            // erster Buchstabe ist gleich
            if (_gesuchterText[0].Equals(_listeneintrag[0]))
            {
                gefunden = IstAbkuerzungVon(_gesuchterText, _listeneintrag);
            }  
            return gefunden;
        }

        /// <summary>
        /// Sucht in der gegebenen Bibliothek nach dem gegebenen gesuchten Text nach der vergleichsmethode
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_bibliothek">Die Bibliothek</param>
        /// <param name="_vergleichsMethode">Die Methode für den Vergleich</param>
        /// <param name="_propertyName">Die zu überprüfende Property des Objekts/die zu überprüfende Spalte der DataRow</param>
        /// <param name="_kleinGrossSchreibungIgnorieren">der Wahrheitswert, ob Klein- und Großschreibung ignoriert werden soll</param>
        /// <returns>Der gefunden Text</returns>
        private static IEnumerable<Typ> delegatSuche(string _gesuchterText, IEnumerable<Typ> _bibliothek, istAehnlichDelegat _vergleichsMethode, string _propertyName, Boolean _kleinGrossSchreibungIgnorieren)
        {
            // A null or empty search text, a null or empty library, or a property name of "" is
            // rejected up front with an ArgumentException.
            if (!parameterOK(_gesuchterText, _bibliothek, _propertyName))
            {
                throw new ArgumentException(UNGUELTIGER_PARAMETER);
            }

            // The search text is upper-cased again for every entry. Property and DataRow lookup
            // errors only show up while the result is being enumerated.
            return _bibliothek.Where(objekt => _vergleichsMethode(passeGrossKleinSchreibungAn(_gesuchterText, _kleinGrossSchreibungIgnorieren),
                                                                  passeGrossKleinSchreibungAn(extrahiereZeichenfolgeAusObjekt(objekt, _propertyName), _kleinGrossSchreibungIgnorieren)));
        }

        /// <summary>
        /// Ändert den gegebenen Text, auf Groß-/Kleinschreibung (falls dies _kleinGrossSchreibungIgnorieren angibt)
        /// </summary>
        /// <param name="_wort">Die Ausgangszeichenfolge</param>
        /// <param name="_kleinGrossSchreibungIgnorieren">der Wahrheitswert ob Großschreibung ignoriert werden soll</param>
        /// <returns>die geänderte Zeichenfolge</returns>
        private static string passeGrossKleinSchreibungAn(string _wort, Boolean _kleinGrossSchreibungIgnorieren)
        {
            // Null is passed through, so an entry whose value is null reaches the comparer and is
            // rejected there.
            return _kleinGrossSchreibungIgnorieren && _wort != null ? _wort.ToUpper() : _wort;
        }

        /// <summary>
        /// Prüft, ob einige Parameter null sind
        /// </summary>
        /// <param name="_gesuchterText">Der gesuchte Text</param>
        /// <param name="_bibliothek">Die Bibliothek</param>
        /// <param name="_propertyOderDatarowName">Die zu überprüfende Property des Objekts/die zu überprüfende Spalte der DataRow</param>
        /// <returns>der Wahrheitswert, ob alles OK ist (nicht null, enthält Eigenschaft)</returns>
        private static Boolean parameterOK(string _gesuchterText, IEnumerable<Typ> _bibliothek, string _propertyOderDatarowName)
        {
            // Count() enumerates the whole library once, just to check that it is not empty. The
            // search then enumerates it again.
            var result = string.IsNullOrEmpty(_gesuchterText) || _bibliothek == null || _bibliothek.Count() == 0 ? false : true;
            
            // A null name, meaning plain strings, skips the check. Only the empty string counts as
            // an invalid name.
            if (_propertyOderDatarowName != KEIN_PROPERTY_ODER_DATAROW)
            {
                result = result && !"".Equals(_propertyOderDatarowName);
            }

            return result;
        }

        /// <summary>
        /// Gibt das kleinste Leventheinstein-Abstadsmaß zurück
        /// </summary>
        /// <param name="_wort1">Das erste Wort</param>
        /// <param name="_wort2">Das zweite Wort</param>
        /// <returns>Das kleinste Abstandsmaß</returns>
        private static int damerauLevenshteinAbstand(string _wort1, string _wort2)
        {
            // Equal strings are answered directly, without building the matrix.
            if (_wort1.Equals(_wort2))
            {
                return 0;
            }
            if (_wort1.Length == 0)
            {
                return _wort2.Length;
            }
            if (_wort2.Length == 0)
            {
                return _wort1.Length;
            }
               
            // d[i,j] holds the cost of turning the first i characters of _wort1 into the first j
            // characters of _wort2. Memory is (n+1)·(m+1) ints.
            int[,] d = new int[_wort1.Length + 1, _wort2.Length + 1];
            int i, j;
            char[] wort1 = _wort1.ToCharArray();
            char[] wort2 = _wort2.ToCharArray();

            // The first row and column are the costs of deleting or inserting every character:
            // d[i,0] = i and d[0,j] = j.
            for (i = 0; i <= wort1.Length; d[i, 0] = i++) { }
            for (j = 0; j <= wort2.Length; d[0, j] = j++) { }

            for (i = 1; i <= wort1.Length; i++){
                for (j = 1; j <= wort2.Length; j++) {
                    
                    int kostenDerErsetzung = wort1[i - 1] == wort2[j - 1] ? 0 : 1;

                    d[i, j] = Math.Min(d[i - 1, j] + 1,                  // Löschung
                                       Math.Min(d[i, j - 1] + 1,         // Einfügung
                                                d[i - 1, j - 1] + kostenDerErsetzung)); //Ersetzung
                    // Adjacent transposition: "AB" against "BA" costs 1 rather than 2. This is the
                    // restricted variant, where a swapped pair is not edited again.
                    if (i > 1 && j > 1 && wort1[i - 1] == wort2[j - 2] && wort1[i - 2] == wort2[j - 1])
                    {
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + kostenDerErsetzung); // Vertauschung
                    }
                }
            }
            return d[wort1.Length, wort2.Length];
        }

        /// <summary>
        /// Holt die Zeichenfolge aus dem Objekt oder der DataRow
        /// </summary>
        /// <param name="_objekt">Die DataRow oder das Objekt für die Suche</param>
        /// <param name="_propertyOderDatarow">Die zu überprüfende Property des Objekts/die zu überprüfende Spalte der DataRow</param>
        /// <returns>Die Zeichenfolge oder null</returns>
        private static string extrahiereZeichenfolgeAusObjekt(object _objekt, string _propertyOderDatarow)
        {
            if (_objekt == null)
            {
                throw new ArgumentException(UNGUELTIGER_LISTENEINTRAG);
            }
            Type objektTyp = _objekt.GetType();
            // Plain strings are compared as they are, and the property name is ignored.
            if (objektTyp.Equals(typeof(string)))
            {
                return _objekt.ToString();
            }
            string rueckgabe = null;
            string message = "";
            try
            {
                //DataRow
                if (objektTyp.Equals(typeof(System.Data.DataRow)))
                {
                    message = DATAROW_NICHT_GEFUNDEN;
                    rueckgabe = ((System.Data.DataRow)_objekt)[_propertyOderDatarow].ToString();
                }
                //Objekt
                else
                {
                    message = PROPERTY_NICHT_GEFUNDEN;
                    // A missing property, or one whose value is not a string, causes an exception
                    // that is rethrown as ArgumentException. The inner exception is dropped. A
                    // property value of null returns null.
                    rueckgabe = (string)objektTyp.GetProperty(_propertyOderDatarow).GetValue(_objekt, null);
                }
            }
            catch (Exception)
            {
                throw new ArgumentException(message);
            }

            return rueckgabe;
        }
        #endregion
    }
}
