namespace SYRIVO.Net.BL.Basis.Auswahllisten
{
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis.Properties;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Schnittstelle;


    /// <summary>
    /// Informationen zu Privaten Krankenversicherungen welche sich aus Konfigurationsdaten ergibt.
    /// </summary>
    public class BT_PkvInfo : BT_InfoBasis
    {
        /// <summary>
        /// Prvierter Konstruktor
        /// </summary>
        /// <param name="_text">Name der Versicherung</param>
        private BT_PkvInfo(string _text) : base(_text)
        {
        }

        /// <summary>
        /// Liste mit allen PKV-Informationen.
        /// </summary>
        public static IEnumerable<BT_PkvInfo> ListePkv
        {
            // The resource is split and sorted anew on each enumeration, as in the statutory list.
            get
            {
                string resourceText = Resource.privateKrankenversicherungen;
                if (resourceText == null)
                {
                    yield break;
                }

                List<string> tempListe = resourceText.Split(new char[] { ';' }).ToList();
                List<string> pkvListe = new List<string>();
                foreach (string tempitem in tempListe)
                {
                    // The split already removed the semicolons, and the next line starts again
                    // from tempitem, so this result is discarded.
                    string pkvitem = tempitem.Replace(";", string.Empty);
                    // Only CR LF pairs are stripped; other line endings are left to Trim at the
                    // ends.
                    pkvitem = tempitem.Replace("\r\n", string.Empty);
                    pkvitem = pkvitem.Trim();
                    if (!string.IsNullOrWhiteSpace(pkvitem))
                    {
                        pkvListe.Add(pkvitem);
                    }
                }

                // Sorted with the current culture's string comparison before the entries are
                // built.
                pkvListe.Sort();
                foreach (string pkv in pkvListe)
                {
                    if( string.IsNullOrWhiteSpace(pkv))
                    {
                        continue;
                    }
                    yield return new BT_PkvInfo(pkv);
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
        public static BT_PkvInfo Create(string _text)
        {
            if (_text == null)
            {
                return null;
            }

            // Compares the display text; an unknown text returns null.
            return ListePkv.FirstOrDefault(_info => _info.Text == _text);
        }

        /// <summary>
        /// Überladene Methode, welches ein Objekt Pkv-Info für eine Person zurück liefert
        /// </summary>
        /// <param name="_person">Person, zu welcher die Versicherung bestimmt werden soll</param>
        /// <returns>Objekt, welches die Versicherung repräsentiert</returns>
        public static BT_PkvInfo Create(BT_Person _person)
        {
            // Überprüfung, ob die Attribute gefüllt sind.
            if (_person == null || _person.PrivateKrankenversicherung == null)
            {
                return null;
            }

            BT_PrivateKrankenversicherung tempPKV = _person.PrivateKrankenversicherung;
            // An empty or null PkvName means no insurer is chosen, so no lookup is done.
            if (string.IsNullOrEmpty(tempPKV.PkvName) == false)
            {
                // Null if the stored name is not in the current resource list.
                return ListePkv.FirstOrDefault(_info => _info.Schluessel == tempPKV.PkvName);
            }

            return null;
        }

        /// <summary>
        /// Füllt die Daten an der richtigen Stele in der Person ab
        /// </summary>
        /// <param name="_person">Person-Objekt, in welchem die Informationen einzutragen sind.</param>
        /// <param name="_text">Liste von BIPRO-Informationsstings (etwa ;;;" Bsp. von Benutzer-Schnittstelle)</param>
        public static void FuelleBipro(BT_Person _person, string _text)
        {
            // Unlike the statutory variant, no insurance object is created here; the person must
            // already have one.
            if (_person == null || _person.PrivateKrankenversicherung == null)
            {
                return;
            }

            // An empty text leaves the stored name unchanged, and the text is stored as given
            // without checking it against the list.
            if (string.IsNullOrEmpty(_text) == false)
            {
                _person.PrivateKrankenversicherung.PkvName = _text;
            }
        }

        /// <summary>
        /// Methode, welche eine Liste von Infos liefert
        /// </summary>
        /// <returns>Liste, welche die Auswahl enngenommenen Informationen enthält</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            return ListePkv.Select(info => info.AuswahlEintrag());
        }

        /// <summary>
        /// Methode, welche den Auswahleintrag liefert
        /// </summary>
        /// <returns>Auswahlelement für die Anzeige in der GUI</returns>
        public override BT_AuswahlEintrag<string> AuswahlEintrag()
        {
            return new BT_AuswahlEintrag<string>(Schluessel, Text);
        }
    }
}
