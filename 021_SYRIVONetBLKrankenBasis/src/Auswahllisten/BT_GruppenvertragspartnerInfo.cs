using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

namespace SYRIVO.Net.BL.KrankenBasis.Auswahllisten
{
    /// <summary>
    /// Diese Klasse BT_GruppenvertragspartnerInfo enthält die Liste von Zusätzlicher Tarifpaketinformationen für den Antrag Kranken.
    /// </summary>
    public class BT_GruppenvertragspartnerInfo : BT_InfoBasis
    {
        /// <summary>
        /// Die Variable NkvGruppenTarife repräsentiert die Liste von Tarifen, die den Gruppenvertragspartnern bzw. den Tarifpaketgruppen zugeordnet werden können.
        /// </summary>
        private static readonly List<KV_TARIFE> NkvGruppenTarife = MakeKvGruppenTarifeList();

        /// <summary>
        /// Privater Konstruktor
        /// </summary>
        /// <param name="text">Anzeige der Tarifgruppe bzw. Gruppenvertragspartner.</param>
        /// <param name="schluessel">Tarifpaket-ID bzw. Gruppenvertragspartner-Schlüssel</param>
        /// <param name="vertragsNummer">Gruppenvertragsnummer</param>
        /// <param name="kategorie">Kategorie des Gruppenvertragspartners.</param>
        /// <param name="tarife">Tarife, die den Gruppenvertragspartnern zugeordnet sind.</param>
        private BT_GruppenvertragspartnerInfo(string text, string schluessel, int vertragsNummer, string kategorie, List<KV_TARIFE> tarife) : base(text)
        {
            Schluessel = schluessel;
            Vertragsnummer = vertragsNummer;

            // Empty category means no category; any unknown non-empty value aborts enumeration of
            // the whole list with a BT_Exception.
            if (string.IsNullOrEmpty(kategorie))
            {
                Kategorie = null;
            }
            else
            {
                KategorieEnum katgorieEnum;
                if (!Enum.TryParse(kategorie, out katgorieEnum))
                {
                    throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.E, BT_ST_Meldung.I600003, "Fehler in BT_GruppenvertragspartnerInfo: Kategorie + " + kategorie + " nicht bekannt."));
                }
                Kategorie = katgorieEnum;
            }
            Tarife = tarife;
        }

        /// <summary>
        /// Über die Eigenschaft Schlüssel kann auf den eindeutigen Schlüssel des Gruppenvertragspartner zugegriffen werden.
        /// </summary>
        public override sealed string Schluessel { get; set; }

        /// <summary>
        /// Über die Eigenschaft Vertragsnummer kann auf die Gruppenvertragsnummer bzw. Tarifpaket-ID zugegriffen werden.
        /// </summary>
        public int Vertragsnummer { get; set; }

        /// <summary>
        /// Über die Eigenschaft Tarife kann auf die Tarife, die dem Gruppenvertragspartner bzw. der Tartifpaketgruppe zugeordnet sind, zugegriffen werden.
        /// </summary>
        public List<KV_TARIFE> Tarife { get; set; }

        /// <summary>
        /// Uns dieser Eigenschaft kann auf die Kategorie des Gruppenvertragspartners zugegriffen werden. 
        /// </summary>
        public KategorieEnum? Kategorie { get; set; }

        /// <summary>
        /// Diese Methode ermittelt die Liste von den Gruppenvertragspartnern bzw. Tarifpaketgruppen.
        /// </summary>
        public static IEnumerable<BT_GruppenvertragspartnerInfo> ListeGruppenvertragspartner
        {
            get
            {
                // The resource is parsed anew on every enumeration, and every lookup below
                // enumerates again, so each call rereads and resplits the whole CSV.
                var tarifeCsv = HoleListeAusResource(Properties.Resources.GruppenvertragspartnerCSV);
                // Plain ordinal-culture string sort of whole lines, so entries come out ordered by
                // the text column, not by contract number.
                tarifeCsv.Sort();
                foreach (var eintrag in tarifeCsv)
                {
                    string[] split = eintrag.Split(';');
                    // Lines without text or contract number are skipped; a non-numeric contract
                    // number still reaches Convert.ToInt32 below and throws a FormatException
                    // mid-enumeration.
                    if (split.Length < 2 || string.IsNullOrEmpty(split[0]) || string.IsNullOrEmpty(split[1]))
                    {
                        continue;
                    }

                    var tarifList = new List<KV_TARIFE>();
                    // Columns from index 3 on are tariff names; column 2 is the category. Example:
                    // "Name;138;Reiter;TarifA;TarifB" yields two tariff candidates.
                    for (int i = 3; i < split.Length; i++)
                    {
                        // Only tariffs in NkvGruppenTarife are matched; unknown names give
                        // default(KV_TARIFE).
                        var gruppenTarif = NkvGruppenTarife.FirstOrDefault(item => item.ToString() == split[i]);
                        // The second test lets the enum's default member through when its name is
                        // listed explicitly, since FirstOrDefault cannot tell that hit from a
                        // miss.
                        if (gruppenTarif != default(KV_TARIFE) || gruppenTarif.ToString() == split[i])
                        {
                            tarifList.Add(gruppenTarif);
                        }
                    }
                    // The text column serves as both display text and key, so Schluessel equals
                    // Text for every entry.
                    yield return new BT_GruppenvertragspartnerInfo(split[0], split[0], Convert.ToInt32(split[1]), split.Length > 2 ? split[2] : null, tarifList);
                }
            }
        }

        /// <summary>
        /// Mit dieser Methode wird der Name des nummerierten Gruppenvertragspartners zurückgegeben bzw. null, wenn die Nummer nicht bekannt ist.
        /// </summary>
        /// <param name="nummer">Nummer des Gruppenvertragspartners.</param>
        /// <returns>Name des Gruppenvertragspartners</returns>
        public static string GetGruppenvertragspartner(int nummer)
        {
            return ListeGruppenvertragspartner
                .Where(eintrag => eintrag.Vertragsnummer == nummer)
                .Select(eintrag => eintrag.Text)
                .FirstOrDefault();
        }

        /// <summary>
        /// Mit dieser Methode wird die Nummer des Gruppenvertragspartners mit dem angegebenen Namen zurückgegeben bzw. null, wenn der Name leer oder nicht bekannt ist.
        /// </summary>
        /// <param name="name">Name des Gruppenvertragspartners.</param>
        /// <returns>Nummer des Gruppenvertragspartners</returns>
        public static int? GetGruppenvertragspartnerNummer(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            // Returns the first match in sorted order; duplicate names with different numbers
            // yield only the first number.
            foreach (var info in ListeGruppenvertragspartner.Where(eintrag => eintrag.Text == name))
            {
                return info.Vertragsnummer;
            }

            return null;
        }

        /// <summary>
        /// Mit dieser Methode werden die Tarife des nummerierten Gruppenvertragspartners zurückgegeben bzw. wenn die Nummer des Gruppenvertragspartners nicht korrekt ist, dann wird null zurückgegeben. 
        /// </summary>
        /// <param name="nummer">Nummer des Gruppenvertragspartners.</param>
        /// <returns>Liste von Tarifen</returns>
        public static List<KV_TARIFE> GetTarife(int nummer)
        {
            // Returns null when the number is unknown, and an empty list when the partner has no
            // matching tariff columns.
            return ListeGruppenvertragspartner
                .Where(item => item.Vertragsnummer == nummer)
                .Select(item => item.Tarife)
                .FirstOrDefault();
        }

        /// <summary>
        /// Die Methode Create ermittelt einen Schlüssel aus einer Person.
        /// </summary>
        /// <param name="_person">Person, die GVP beinhaltet.</param>
        /// <param name="_fuerNormRisk">Gibt an, ob der Schlüssel für NormRisk aufbereitet werden soll (true) oder nicht (false)</param>
        /// <returns>Liefert den Schlüssel.</returns>
        public static string Create(BT_Person _person, bool _fuerNormRisk = false)
        {
            // Leere Person
            if (_person == null)
            {
                return null;
            }

            // Keine GVP in Person
            if (_person.Gruppenvertragspartner == null)
            {
                return null;
            }

            // int.Parse throws when the stored number is null or not numeric; no guard precedes
            // it.
            int gruppenvertragsnummer = int.Parse(_person.Gruppenvertragspartner.Gruppenvertragsnummer);
            string name = _person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner;

            // Sonderfall: Wenn kein Name angegeben ist, den Namen zur Nummer aus der Liste übernehmen
            if (string.IsNullOrEmpty(name) && ListeGruppenvertragspartner.Any(_eintrag => _eintrag.Vertragsnummer == gruppenvertragsnummer))
            {
                var eintrag = ListeGruppenvertragspartner.FirstOrDefault(_eintrag => _eintrag.Vertragsnummer == gruppenvertragsnummer);
                if (eintrag != null)
                {
                    name = eintrag.Text;
                }

                // Writes back into the person as a side effect, so a later call sees the resolved
                // name.
                _person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner = name;
            }

            // Both number and name must match; a free-text name that differs from the CSV text
            // gives null.
            BT_GruppenvertragspartnerInfo gvpnInfo = ListeGruppenvertragspartner.FirstOrDefault(_eintrag => _eintrag.Vertragsnummer == gruppenvertragsnummer && _eintrag.Text == name);
            if (gvpnInfo == null)
            {
                return null;
            }

            string schluessel = gvpnInfo.Schluessel;
            // Without the NormRisk flag the key is returned unchanged, including for 267.
            if (!_fuerNormRisk || string.IsNullOrEmpty(schluessel))
            {
                return schluessel;
            }

            // Spezialfall!!! Bei der Gruppenvertragsnummer 267 muss der Schlüssel in Großbuchstaben gefüllt werden.
            if (gruppenvertragsnummer == 267)
            {
                // Uses the current culture's upper-casing.
                return schluessel.ToUpper();
            }

            return schluessel;
        }

        /// <summary>
        /// Die Methode FuelleBipro übernimmt die Werte aus der Liste vom GVP in das BIPRO.
        /// </summary>
        public static void FuelleBipro(BT_Person _person, string _wert)
        {
            if (_person == null)
            {
                return;
            }

            // Stays -1 when no entry has the given key, which leads to contract number "0" below.
            int vertragsnummer = -1;
            if (_wert == null)
            {
                // Null value removes the partner entirely; an empty string instead falls through
                // and sets number "0".
                _person.Gruppenvertragspartner = null;
                return;
            }

            foreach (BT_GruppenvertragspartnerInfo item in ListeGruppenvertragspartner)
            {
                // No break, so with duplicate keys the last matching entry in sorted order wins.
                if (item.Schluessel == _wert)
                {
                    vertragsnummer = item.Vertragsnummer;
                }
            }

            if (_person.Gruppenvertragspartner == null)
            {
                _person.Gruppenvertragspartner = new BT_Gruppenvertragspartner();
            }

            // The ID is always set to "other partner", whatever the value; the name then carries
            // the actual partner.
            _person.Gruppenvertragspartner.SetID(BT_EnumGruppenvertragspartnerErweitert.SonstigerGruppenvertragspartner.Wert.ToString());

            // Number and name are only stored for a known key with a positive contract number.
            if (_person.Gruppenvertragspartner.ID != null && vertragsnummer > 0)
            {
                _person.Gruppenvertragspartner.Gruppenvertragsnummer = vertragsnummer.ToString();
                _person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner = _wert;
                return;
            }
            
            // The name already on the person is left unchanged in this case.
            _person.Gruppenvertragspartner.Gruppenvertragsnummer = "0";
        }

        /// <summary>
        /// Eine gefilterte Liste - enthält nur die Gruppe-267.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeGildemeister()
        {
            var eintrag = ListeGruppenvertragspartner.FirstOrDefault(_eintrag => _eintrag.Vertragsnummer == 267);
            if (eintrag != null)
            {
                yield return eintrag.AuswahlEintrag();
            }
        }

        /// <summary>
        /// Eine gefilterte Liste - enthält nur die Gruppe-999.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeGopTarife()
        {
            var eintrag = ListeGruppenvertragspartner.FirstOrDefault(_eintrag => _eintrag.Vertragsnummer == 999);
            if (eintrag != null)
            {
                yield return eintrag.AuswahlEintrag();
            }
        }

        /// <summary>
        /// Die Liste beginnt mit der Gruppe-138 und 139, danach folgen alle übrigen Gruppen außer 999.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            var eintrag = ListeGruppenvertragspartner.FirstOrDefault(_eintrag => _eintrag.Vertragsnummer == 138);
            if (eintrag != null)
            {
                yield return eintrag.AuswahlEintrag();
            }

            eintrag = ListeGruppenvertragspartner.FirstOrDefault(_eintrag => _eintrag.Vertragsnummer == 139);
            if (eintrag != null)
            {
                yield return eintrag.AuswahlEintrag();
            }

            // 138 and 139 are excluded here so they appear only once, at the top; 999 is offered
            // only through ListeGopTarife.
            foreach (BT_GruppenvertragspartnerInfo info in ListeGruppenvertragspartner.Where(_eintrag => _eintrag.Vertragsnummer != 138 && _eintrag.Vertragsnummer != 139 && _eintrag.Vertragsnummer != 999))
            {
                yield return info.AuswahlEintrag();
            }
        }

        /// <summary>
        /// Die Methode MakeKvGruppenTarifeList erstellt die Liste von den Tarifen, die den Tarifpaketgruppen zugeordnet werden können. 
        /// </summary>
        private static List<KV_TARIFE> MakeKvGruppenTarifeList()
        {
            var list = new List<KV_TARIFE>();
            // Excluded by enum member name, in addition to all subsidy tariffs.
            var exclude = new List<string>{ "FIT" };
            foreach (KV_TARIFE tarif in Enum.GetValues(typeof(KV_TARIFE)).Cast<KV_TARIFE>())
            {
                // Namen, die länger sind als eine TarifID sein darf, können keine Tarife sein.
                BT_Exception keineTarifID;
                if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_KVTarifID.IsValid(tarif.ToString(), out keineTarifID)) { continue; }
                var tmpTarif = new BT_Tarif { TarifID = tarif.ToString() };
                // A temporary tariff is built only to ask IstBeihilfeTarif by its ID.
                if(tmpTarif.IstBeihilfeTarif()) { continue; }
                if(exclude.Contains(tarif.ToString())) { continue; }
                list.Add(tarif);

            }

            return list;
        }

        private static List<string> HoleListeAusResource(byte[] _array)
        {
            var liste = new List<string>();
            using (Stream stream = new MemoryStream(_array))
            {
                // Encoding.Default is the machine's ANSI code page, so the resource's text is read
                // in whatever encoding the host is set to.
                using (StreamReader reader = new StreamReader(stream, Encoding.Default))
                {
                    // Peek returns -1 at the end; a value of 0 would also stop reading, so a NUL
                    // character at a line start ends the list early.
                    while (reader.Peek() > 0)
                    {
                        liste.Add(reader.ReadLine());
                    }
                }
            }

            return liste;
        }

        public enum KategorieEnum
        {
            Reiter
        }
    }
}
