namespace SYRIVO.Net.BL.Basis.Auswahllisten
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis.Properties;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Schnittstelle;


    /// <summary>
    /// Informationen zu Gesetzlichen Krankenversicherungen welche sich aus Konfigurationsdaten ergibt.
    /// </summary>
    public class BT_ZalrorixInfo : BT_InfoBasis
    {
        /// <summary>
        /// Prvierter Konstruktor
        /// </summary>
        /// <param name="_text">Name der Versicherung</param>
        private BT_ZalrorixInfo(String _text) : base(_text)
        {
        }

        /// <summary>
        /// Liste mit allen ZALRORIX-Informationen.
        /// </summary>
        public static IEnumerable<BT_ZalrorixInfo> ListeZalrorix
        {
            // Each enumeration reparses the resource, so every caller gets fresh objects and sees
            // the whole list again; callers like ListeKind walk it several times.
            get
            {
                string resourceText = Resource.gesetzlicheKrankenversicherung;
                if (resourceText == null)
                {
                    yield break;
                }

                // Entries are separated by semicolons; the line breaks between them stay in the
                // pieces until the cleanup below.
                List<string> tempListe = resourceText.Split(new Char[] { ';' }).ToList();
                List<string> pkvListe = new List<string>();
                foreach (string tempitem in tempListe)
                {
                    // The split already removed every semicolon, so this line has no effect and
                    // its result is overwritten by the next line anyway.
                    string pkvitem = tempitem.Replace(";", string.Empty);
                    // Only the exact pair CR LF is removed; a lone LF or CR inside a piece is left
                    // for Trim to deal with at the ends only.
                    pkvitem = tempitem.Replace("\r\n", string.Empty);
                    pkvitem = pkvitem.Trim();
                    // Empty and whitespace-only pieces, such as the one after a trailing
                    // semicolon, are dropped here.
                    if (!string.IsNullOrWhiteSpace(pkvitem))
                    {
                        pkvListe.Add(pkvitem);
                    }
                }

                // Ordinal-insensitive culture sort, so the pick list appears alphabetically under
                // the current culture.
                pkvListe.Sort();
                foreach (string pkv in pkvListe)
                {
                    // Never true after the filter above; kept only as a second guard.
                    if (string.IsNullOrWhiteSpace(pkv))
                    {
                        continue;
                    }
                    yield return new BT_ZalrorixInfo(pkv);
                }
            }
        }

        /// <summary>
        /// Methode zum Erzeugen eines Helferobjektes mit Informationen über PS Datentypen.
        /// </summary>
        /// <param name="_text">Informationsstring, welcher mit der BIPRO-Datei geliefert wird
        /// und welche für ein Helferobjekt aufgelöst werden sollen.</param>
        /// <returns>Helferobjekt mit aufgelösten Porduktsparte-Informationen
        /// zum Zugriff auf Bezeichnung, Schlüssel und Zusatzinformationen</returns>
        public static BT_ZalrorixInfo Create(String _text)
        {
            if (_text == null)
            {
                return null;
            }

            // Matches on Text, the display name; a text not in the resource yields null.
            return ListeZalrorix.FirstOrDefault(_info => _info.Text == _text);
        }

        /// <summary>
        /// Überladene Methode, welches ein Objekt Zalrorix-Info für eine Person zurück liefert
        /// </summary>
        /// <param name="_person">Person, zu welcher die Versicherung bestimmt werden soll</param>
        /// <returns>Objekt, welches die Versicherung repräsentiert</returns>
        public static BT_ZalrorixInfo Create(BT_Person _person)
        {
            // Überprüfung, ob die Attribute gefüllt sind.
            if (_person == null)
            {
                return null;
            }

            if (_person.GesetzlicheKrankenversicherung == null)
            {
                return null;
            }

            // Here the stored ZalrorixName is compared with Schluessel, not Text, unlike the string
            // overload.
            return ListeZalrorix.FirstOrDefault(_info => _info.Schluessel == _person.GesetzlicheKrankenversicherung.ZalrorixName);
        }

        /// <summary>
        /// Füllt die Daten an der richtigen Stele in der Person ab
        /// </summary>
        /// <param name="_person">Person-Objekt, in welchem die Informationen einzutragen sind.</param>
        /// <param name="_text">Liste von BIPRO-Informationsstings (etwa ;;;" Bsp. von Benutzer-Schnittstelle)</param>
        public static void FuelleBipro(BT_Person _person, string _text)
        {
            // Sicherheitscheck
            if (_person == null)
            {
                // Keine Möglichkeit ein Ergebnis zu liefern.
                return;
            }

            // A null or empty text clears the stored name but keeps the insurance object itself.
            if (string.IsNullOrEmpty(_text))
            {
                if (_person.GesetzlicheKrankenversicherung != null)
                {
                    _person.GesetzlicheKrankenversicherung.ZalrorixName = null;
                }
                return;
            }

            if (_person.GesetzlicheKrankenversicherung == null)
            {
                _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
            }

            // Create returns null for a text not in the list; the stored name is then cleared.
            BT_ZalrorixInfo info = Create(_text);
            _person.GesetzlicheKrankenversicherung.ZalrorixName = info != null ? info.Schluessel : null;
        }

        /// <summary>
        /// Methode, welche eine Liste von Infos liefert
        /// </summary>
        /// <returns>Liste, welche die Auswahl enngenommenen Informationen enthält</returns>
        public static IEnumerable<BT_AuswahlEintrag<String>> Liste()
        {
            return ListeZalrorix.Select(info => info.AuswahlEintrag());
        }

        /// <summary>
        /// Liste für alle Gesetzlichen Kindervers. die zu einer KV einer Person in einem Haushalt passen.
        /// </summary>
        /// <param name="_personenListe">Personenliste mit denen zu vergleichende ZALRORIX holen.</param>
        /// <returns>Enumerator</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeKind(List<BT_Person> _personenListe)
        {
            // Throws if the list itself is null; persons with no insurance or an empty name are
            // skipped, duplicates are kept.
            List<string> kinderZALRORIXNamen =
                _personenListe.Where(
                    person =>
                    (person.GesetzlicheKrankenversicherung != null
                     && string.IsNullOrEmpty(person.GesetzlicheKrankenversicherung.ZalrorixName) == false))
                              .Select(person => person.GesetzlicheKrankenversicherung.ZalrorixName).ToList();

            // Genau eine bekannte Versicherung: diese zuerst, danach alle übrigen ausgeben.
            if (kinderZALRORIXNamen.Count == 1)
            {
                // With exactly one name, the first loop yields the matching entry, and the second
                // yields all others, so the household's insurer heads the list.
                foreach (var listeGk in ListeZalrorix)
                {
                    foreach (string t in kinderZALRORIXNamen)
                    {
                        if (t == listeGk.Schluessel)
                        {
                            yield return listeGk.AuswahlEintrag();
                        }
                    }
                }

                foreach (var listeGk in ListeZalrorix)
                {
                    foreach (string t in kinderZALRORIXNamen)
                    {
                        // With one name this check yields each non-matching entry once.
                        if (t != listeGk.Schluessel)
                        {
                            yield return listeGk.AuswahlEintrag();
                        }
                    }
                }
            }
            // sonst nur die Versicherungen ausgeben, die bei Personen im Haushalt bekannt sind
            else
            {
                // With zero names nothing is yielded; with two or more, each matching entry is
                // yielded once, even if several persons hold it.
                foreach (var listeGk in ListeZalrorix)
                {
                    foreach (string t in kinderZALRORIXNamen)
                    {
                        if (t == listeGk.Schluessel)
                        {
                            yield return listeGk.AuswahlEintrag();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Methode, welche den Auswahleintrag liefert
        /// </summary>
        /// <returns>Auswahlelement für die Anzeige in der GUI</returns>
        public override BT_AuswahlEintrag<String> AuswahlEintrag()
        {
            // Key and display text both come from the base class built from the single resource
            // line.
            return new BT_AuswahlEintrag<string>(Schluessel, Text);
        }
    }
}
