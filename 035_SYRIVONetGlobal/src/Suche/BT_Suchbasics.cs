using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SYRIVO.Net.Global.Suche
{
    /// <summary>
    /// Grundlegende Hilfsroutinen für die Suche
    /// </summary>
    public static class BT_Suchbasics
    {
        #region Shared (Static) Variables

        /// <summary>
        /// Keeps only ASCII letters, German umlauts and ß. Digits, spaces, dashes and dots are
        /// removed.
        /// </summary>
        private static readonly Regex nurBuchstabenRegEx = new Regex("[^a-zA-ZöäüßÖÄÜ]", RegexOptions.Compiled);
        /// <summary>
        /// The same as above, but dots are kept.
        /// </summary>
        private static readonly Regex nurBuchstabenUndPunktRegEx = new Regex("[^a-zA-ZöäüßÖÄÜ\\.]", RegexOptions.Compiled);
        
        #endregion

        /// <summary>
        /// Konstante, wird bei nicht unterstütztem Suchmodus geworfen
        /// </summary>
        public const string SUCHMODUS_NICHT_UNTERSTUETZT = "Suchmodus wird nicht unterstützt";

        /// <summary>
        /// Exceptionmeldung bei ungültigem Parameter in einer Suchmethode
        /// </summary>
        public const string UNGUELTIGER_PARAMETER = "Ungültiger Parameter";

        #region Internal constants

        /// <summary>
        /// Bewertung für exakten Treffer
        /// </summary>
        internal const int EXACT_HIT = 100;

        /// <summary>
        /// Bewertung für "StimmtUeberein"
        /// </summary>
        internal const int STARTSWITH_HIT = 90;
        
        /// <summary>
        /// Bewertung für "EnthältInhalt"
        /// </summary>
        internal const int CONTAINS_HIT = 80;

        /// <summary>
        /// Bewertung für Abkürzung, die mit dem gleichen Wort anfängt
        /// </summary>
        internal const int ABBREVIATION_FROM_START_HIT = 80;

        /// <summary>
        /// Bewertung für Abkürzung, die irgendwo im String anfängt
        /// </summary>
        internal const int ABBREVIATION_HIT = 70;

        /// <summary>
        /// Malus pro Abweichungsschritt
        /// </summary>
        internal const int HIT_MALUS_PER_DEVIATION = 15;

        /// <summary>
        /// Benötigte Zeichen zum Erhalt der vollen Wertung
        /// </summary>
        internal const int CHARS_REQUIRED_FOR_FULL_CONFIDENCE = 5;

        /// <summary>
        /// Malus pro fehlendem Zeichen
        /// </summary>
        internal const int HIT_MALUS_PER_MISSING_CHAR = 5;

        /// <summary>
        /// Längenunterschiede wiegen geringer als Buchstabenunterschiede wg. evtl. Abkürzungssuche
        /// </summary>
        internal const int HIT_MALUS_CHARSET_LENGTH = 2;

        /// <summary>
        /// Anzahl der gefundenen Elemente, die mindestens gefunden werden müssen, bevor bei einem Score von 100 abgebrochen werden darf
        /// </summary>
        internal const int MIN_FUZZY_HITS_FOR_BREAK = 5;

        #endregion

        /// <summary>
        /// Prüft, ob GroßKleinschreibung ignoriert werden soll
        /// wenn nein, wird der String zurückgegeben sonst ToUpper
        /// </summary>
        /// <param name="_wort">Wort mit veränderter Schreibung</param>
        /// <param name="_kleinGrossSchreibungIgnorieren">Anspruch an korrekte Groß-Klein-Schreibung: true=beliebig,  false=exakt</param>
        public static string PasseGrossKleinSchreibungAn(string _wort, bool _kleinGrossSchreibungIgnorieren)
        {
            if (!_kleinGrossSchreibungIgnorieren)
            {
                return _wort;
            }

            // ToUpper uses the current culture, so "ß" and other letters are folded by that
            // culture's rules.
            return _wort.ToUpper();
        }

        /// <summary>
        /// Erstellt einen String in der Standardschreibweise (der erste Buchstabe groß; die restlichen klein)
        /// </summary>
        /// <param name="_input">Der zu konvertierende input.</param>
        public static string StandardSchreibweise(string _input)
        {
            if (string.IsNullOrEmpty(_input))
            {
                return _input;
            }

            // The first character is upper-cased and the rest are lower-cased before dashes are
            // handled.
            string upperString = _input.Substring(0, 1).ToUpper();

            if (_input.Length == 1)
            {
                return upperString;
            }
            string lowerString = upperString + _input.Substring(1).ToLower();
            int nextDashPosition = 0;
            do
            {
                // Falls ein Bindestrich vorhanden ist, muss dieser vorhanden und der darauf folgende Buchstabe ebenfalls groß geschrieben werden.
                // Dashes, die am Ende des Strings stehen, sollen nicht berücksichtigt werden. Sie werden dann auch nicht groß geschrieben.
                int currentDashPosition = lowerString.IndexOf('-', nextDashPosition);
                // Each loop pass looks for the next dash from nextDashPosition, so every dash is
                // visited once.
                if (currentDashPosition >= 0)
                {
                    // Wenn der gefundene Trenner nicht der letztmöglichste gefunden wird, also nicht das letzte Zeichen im String ist
                    if (currentDashPosition + 1 < lowerString.Length)
                    {
                        // Replace upper-cases every occurrence of this dash pair, not just this
                        // one. "a-b-a-b" becomes "A-B-A-B" in one pass.
                        lowerString = lowerString.Replace(lowerString.Substring(currentDashPosition, 2), lowerString.Substring(currentDashPosition, 2).ToUpper());
                    }
                    // The search resumes after this dash, so the loop always advances and ends.
                    nextDashPosition = currentDashPosition + 1;
                    continue;
                }
                break;
            } while (nextDashPosition < lowerString.Length);
            return lowerString;
        }

        /// <summary>
        /// Lässt nur Buchstaben und Punkte im Wort zurück
        /// </summary>
        /// <param name="_input">String, von dem nur die Buchstaben und Punkte zurückgegeben werden sollen</param>
        /// <returns>der Eingabe-String, aber nur mit Buchstaben, Punkt als Token und ohne Leerzeichen bei unveränderter Groß-/Kleinschreibung</returns>
        public static string NurBuchstabenUndPunkt(string _input)
        {
            string erg = nurBuchstabenUndPunktRegEx.Replace(_input, "");
            return erg;
        }

        /// <summary>
        /// Lässt nur Buchstaben im Wort zurück
        /// </summary>
        /// <param name="_input">String, von dem nur die Buchstaben zurückgegeben werden sollen</param>
        /// <returns>der Eingabe-String, aber nur mit Buchstaben, ohne Leerzeichen bei unveränderter Groß-/Kleinschreibung</returns>
        public static string NurBuchstaben(string _input)
        {
            string erg = nurBuchstabenRegEx.Replace(_input, "");
            return erg;
        }

        /// <summary>
        /// Schneidet die Suchergebnisliste anhand einer Referenzposition so ab dass alle Elemente mit gleichen Rang behalten werden
        /// </summary>
        /// <param name="_ergebnis">Liste, die geschnitten werden soll</param>
        /// <param name="_referenzTrefferPosition">Über welche Positionsangabe soll geschnitten werden</param>
        /// <returns>Liste mit abgeschnittenen Ergebnis</returns>
        public static IEnumerable<BT_Suchergebniselement> TrefferAufReferenzRelevanzBegrenzen(
            IEnumerable<BT_Suchergebniselement> _ergebnis, int _referenzTrefferPosition)
        {
            // A non-positive position, null or an empty list gives an empty list.
            if (_referenzTrefferPosition <= 0 || _ergebnis == null || _ergebnis.Count() == 0)
            {
                return new List<BT_Suchergebniselement>();
            }

            // A position beyond the list end is capped to the last element.
            int referenceCutPosition = Math.Min(_referenzTrefferPosition, _ergebnis.Count());

            if (referenceCutPosition == 0)
            {
                return new List<BT_Suchergebniselement>();
            }
            
            // The relevance at the cut position sets the bar. For relevances 100, 90, 90, 80 and
            // position 2, the bar is 90 and three elements are kept.
            int lastRank = _ergebnis.ToArray()[referenceCutPosition - 1].Relevanz;
            // TakeWhile stops at the first lower relevance, so the cut holds only for input sorted
            // by descending relevance.
            return _ergebnis.TakeWhile(_btSuchergebniselement => _btSuchergebniselement.Relevanz >= lastRank).ToList();
        }

        /// <summary>
        /// Fasst Suchergebnisse zu Gruppen zusammen. Zwei Ergebnisse bilden eine Gruppe, wenn das erste Wort bis zum ersten Leerzeichen gleich ist.
        /// </summary>
        /// <param name="_ergebnis">Liste der Ergebnisse</param>
        /// <returns>Führt die Ergebnisse mit gleichem Startwort zusammen</returns>
        public static IEnumerable<BT_GruppiertesSuchergebniselement> TrefferGruppieren(IEnumerable<BT_Suchergebniselement> _ergebnis)
        {
            // Group IDs count up from 1. A GruppenID of 0 means the element is not in a group.
            int aktuelleGruppe = 0;

            // Wenn das Ursprungs-Ergebnis null oder leer ist, dann wird eine leere Ergebnis-Liste zurückgegeben.
            if (_ergebnis == null || _ergebnis.Count() == 0)
            {
                return new List<BT_GruppiertesSuchergebniselement>();
            }

            // isolierte Trefferliste abfragen
            var lstTrefferListe = _ergebnis.ToList();

            // nur ein Treffer: Relevanz und Treffer werden ohne Gruppierung übernommen
            if (lstTrefferListe.Count() == 1)
            {
                // A single hit gets no group ID and no group label.
                return new List<BT_GruppiertesSuchergebniselement>()
                           {
                               new BT_GruppiertesSuchergebniselement()
                                   {
                                       Relevanz = lstTrefferListe[0].Relevanz,
                                       Treffer = lstTrefferListe[0].Treffer
                                   }
                           };
            }

            // legt die Ergebnis Liste an
            List<BT_GruppiertesSuchergebniselement> sgeListeGruppieren = new List<BT_GruppiertesSuchergebniselement>();

            // Schleife über alle Ergebnisse
            for (int i = 0; i < _ergebnis.Count(); i++)
            {
                // bis zum ersten Leerzeichen die aktuellen Wörter lesen
                string aktuellesProduktAnfang = lstTrefferListe[i].Treffer.Split(' ')[0];

                // zählt, wie viele Wörter in der Gruppe enthalten sind.
                int anzahlDerWoerterInGruppe = 0;

                // aktuellen Groupdif auf 0
                int aktuelleGroupDif = 0;

                // über die folgenden Elemente in der Liste iterieren, um Wörter mit gleichem Anfangswort zu finden.
                for (int j = i + 1; j < _ergebnis.Count(); j++)
                {
                    // This is a plain prefix test, so "Autobahn" also joins the group "Auto". The
                    // inner loop stops at the first non-matching element, so only neighbouring
                    // elements are grouped.
                    if (lstTrefferListe[j].Treffer.StartsWith(aktuellesProduktAnfang))
                    {
                        // beim ersten Gruppenmitglied eine neue Gruppe anlegen
                        if (aktuelleGroupDif == 0)
                        {
                            // The leading element is added only when its first group member
                            // appears, which gives it the new group ID.
                            aktuelleGroupDif = ++aktuelleGruppe;
                            // fügt Element "aktuellesElement" in die Liste "sgeListeGruppieren"
                            sgeListeGruppieren.Add(new BT_GruppiertesSuchergebniselement
                                                       {
                                                           GruppenID = aktuelleGroupDif,
                                                           Relevanz = lstTrefferListe[i].Relevanz,
                                                           Treffer = lstTrefferListe[i].Treffer,
                                                           GruppenBezeichnung = aktuellesProduktAnfang
                                                       });
                        }
                        // fügt Element "aktuellesElement" in die Liste "sgeListeGruppieren"
                        sgeListeGruppieren.Add(new BT_GruppiertesSuchergebniselement
                                                   {
                                                       GruppenID = aktuelleGroupDif,
                                                       Relevanz = lstTrefferListe[j].Relevanz,
                                                       Treffer = lstTrefferListe[j].Treffer,
                                                       GruppenBezeichnung = aktuellesProduktAnfang
                                                   });

                        // The count includes the members but not the leading element. "Auto A",
                        // "Auto B", "Auto C" gives a count of 2.
                        ++anzahlDerWoerterInGruppe;
                    }
                    else
                    {
                        // wenn keine doppelten eintrage vorkommen
                        // wird das element einfach in der liste gelassen
                        if (anzahlDerWoerterInGruppe == 0)
                        {
                            // An element with no following member is kept as it is, without a
                            // label.
                            sgeListeGruppieren.Add(new BT_GruppiertesSuchergebniselement
                                                       {
                                                           GruppenID = aktuelleGroupDif,
                                                           Relevanz = lstTrefferListe[i].Relevanz,
                                                           Treffer = lstTrefferListe[i].Treffer,
                                                       });
                        }
                        break;
                    }
                }
                // das letzte Element ohne Gruppe ebenfalls in der Liste lassen
                if (anzahlDerWoerterInGruppe == 0 && i == lstTrefferListe.Count - 1)
                {
                    sgeListeGruppieren.Add(new BT_GruppiertesSuchergebniselement
                                               {
                                                   GruppenID = aktuelleGroupDif,
                                                   Relevanz = lstTrefferListe[i].Relevanz,
                                                   Treffer = lstTrefferListe[i].Treffer,
                                               });
                }
                // hatte das aktuelle Wort Gruppenmitglieder?
                if (anzahlDerWoerterInGruppe > 0)
                {
                    // Schleife über alle Ergebnisse der Gruppe
                    // und ordnet die Gruppenanzahl zu
                    for (int k = i; k <= i + anzahlDerWoerterInGruppe; k++)
                    {
                        sgeListeGruppieren[k].GruppenAnzahl = anzahlDerWoerterInGruppe;
                    }

                    // die Gruppenmitglieder überspringen
                    i = i + anzahlDerWoerterInGruppe;
                }
            }
            return sgeListeGruppieren;
        }
    }
}
