/*
 * Provides occupation search, lookup and checks for the Leben_010 Sparte. The list of occupation
 * names is unpacked from an embedded zip resource, cached as text in BT_BerufsbezeichnungenCache
 * and split into lines on each call. Berufesuche runs weighted searches over that list through
 * BT_Basis.Suche and falls back to the unconverted spelling and then a four-character prefix.
 * GetBerufkriterien resolves a name to BT_Berufkriterien through BT_BerufkriterienCache and parses
 * with BT_Berufkriterien.Create on a miss. The person-based methods read the occupation from
 * BT_Person and hand it to these lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Suche;
using SYRIVO.Net.BL.BerufsgruppenScoring;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_LebenBerufe
    {
        /// <summary>
        /// Returns null when the unpacked text is blank. Only the text is cached, so each call
        /// splits it again into a new array.
        /// </summary>
        public static string[] LebenBerufsbezeichnungenAlsArray()
        {
            string lebenBerufsbezeichnungenKomprimiert= BT_BerufsbezeichnungenCache.AusCache(BT_ST_Sparte.Leben_010);

			if (string.IsNullOrEmpty(lebenBerufsbezeichnungenKomprimiert))
			{
				lebenBerufsbezeichnungenKomprimiert = BT_AllgemeineFunktionen.EntpackenZip(Resources.LVBerufsbezeichnungen, System.Text.Encoding.UTF8, Basis.Druck.PdfHelfer.BtpdfPasswort);

				BT_BerufsbezeichnungenCache.Add(lebenBerufsbezeichnungenKomprimiert, BT_ST_Sparte.Leben_010);
			}
            if (!string.IsNullOrWhiteSpace(lebenBerufsbezeichnungenKomprimiert))
            {
                string[] lebenBerufsbezeichnungen = lebenBerufsbezeichnungenKomprimiert.Split('\n');
                return lebenBerufsbezeichnungen;
            }

            return null;
        }

        /// <summary>
        /// Returns a one-item list when the term is exactly an entry of the list. Otherwise it
        /// searches with the umlaut-converted term, adds hits for the unconverted term when the two
        /// differ, and as a last resort searches the first four characters. The flag only chooses
        /// which of the two search functions is passed to BT_Basis.Suche.
        /// </summary>
        public static List<string> Berufesuche(string _suchbegriff, bool _sucheTrotzExaktemTreffer = false)
        {
            if (!string.IsNullOrWhiteSpace(_suchbegriff))
            {
                //prüfung ob genau der eintrag in der Liste vorhanden ist
                string[] alleBerufe = LebenBerufsbezeichnungenAlsArray();

                if (alleBerufe != null && alleBerufe.Any())
                {
                    string exakterTreffer = alleBerufe.FirstOrDefault(_b => _b == _suchbegriff);

                    if (exakterTreffer != null)
                    {
                        return new List<string>() { exakterTreffer };
                    }
                }
            }

            // Die Berufesuche soll auch bei falscher Schreibweise mit Umlauten zu Treffern führen
            string _suchbegr = BT_AllgemeineFunktionen.ZuUmlautmachen(_suchbegriff);

			// The converted term is searched first.
			List<string> alleTreffer = _sucheTrotzExaktemTreffer ? BT_Basis.Suche(_suchbegr, SucheTrotzExaktemTrefferBerufesuche) : BT_Basis.Suche(_suchbegr, EinfacheBerufesuche);

			//_suchbegriff=Suchbegriff der Anwender eingibt, = _suchbegr wenn eine Umlaut im Suchbegriff vorhanden ist
			//Die Suche wurde mit dem geänderten Suchbegriff(_suchbegr) durchgeführt. Wenn sich die beiden nicht unterscheiden, dann sind die gefundenen Berufe genau das was wir wollen
			if ( (_suchbegr == _suchbegriff) && alleTreffer.Any())
			{
				// The conversion left the term unchanged and found hits, so a second search with
				// the same term is skipped.
				SortiereBerufeliste(alleTreffer, _suchbegriff);

                return alleTreffer;
			}
            //alternative Suche für falsche Schreibweise z.B. Bezirfleiter wird zu Bezirksleiter mit einem k
			var nachBegriff = _sucheTrotzExaktemTreffer ? BT_Basis.Suche(_suchbegriff, SucheTrotzExaktemTrefferBerufesuche) : BT_Basis.Suche(_suchbegriff, EinfacheBerufesuche);

			// Union places the hits for the unconverted term first and drops duplicates.
			List<string> ergebnis = nachBegriff.Union(alleTreffer).ToList();

            SortiereBerufeliste(ergebnis, _suchbegriff);

            if (!ergebnis.Any())
            {
                // es werden die 4 ersten Buchstaben gesucht
                if (!string.IsNullOrWhiteSpace(_suchbegriff))
                {
                    const int duchsuchLaenge = 4;
                    // das entstehende Problem des längeren Ladens (wenn z.B. nicht gefunden wird) soll so abgedeckt werden, dass der Suchbegriff länger als x ist
                    if (_suchbegriff.Length > duchsuchLaenge)
                    {
                        // Remove(4) keeps the first four characters, so 'Bezirfleiter' is searched
                        // as 'Bezi'; terms of four characters or fewer skip this step and return
                        // the empty result.
                        string suchbegriff5 = _suchbegriff.Remove(duchsuchLaenge);
                        List<string> alleTreffer2 = _sucheTrotzExaktemTreffer ? BT_Basis.Suche(suchbegriff5, SucheTrotzExaktemTrefferBerufesuche) : BT_Basis.Suche(suchbegriff5, EinfacheBerufesuche);

                        SortiereBerufeliste(alleTreffer2, suchbegriff5);
                        return alleTreffer2;
                    }
                }
            }
            return ergebnis;
        }

		/// <summary>
		/// Weighted search over all names in mode Berufe with the value 65; it differs from
		/// SucheTrotzExaktemTrefferBerufesuche only in the last boolean argument.
		/// </summary>
		public static List<string> EinfacheBerufesuche(string _suchbegriff)
		{
			var suchergebnisse = BT_StringlistenSuche.GewichteteSuche(_suchbegriff, LebenBerufsbezeichnungenAlsArray(), Suchmodi.Berufe, 65, true, true, true, false, false, false);

			return suchergebnisse.Select(_se => _se.Treffer).ToList();
		}

		public static List<string> SucheTrotzExaktemTrefferBerufesuche(string _suchbegriff)
		{
			var suchergebnisse = BT_StringlistenSuche.GewichteteSuche(_suchbegriff, LebenBerufsbezeichnungenAlsArray(), Suchmodi.Berufe, 65, true, true, true, false, false, true);

			return suchergebnisse.Select(_se => _se.Treffer).ToList();
		}
        /// <summary>
        /// Changes the list in place by moving the first entry that equals the term plus '/in' to
        /// the front, ignoring case under the current culture. For example, the term 'Maler' moves
        /// 'Maler/in' to index 0. Nothing changes when no such entry exists.
        /// </summary>
        public static void SortiereBerufeliste(List<string> _liste, string _suchbegriff)
        {
            if (!string.IsNullOrWhiteSpace(_suchbegriff))
            {
                string exakterTreffer = _liste.FirstOrDefault(x => x.Equals(_suchbegriff + "/in", StringComparison.CurrentCultureIgnoreCase));

                if (exakterTreffer != null)
                {
                    _liste.Remove(exakterTreffer);
                    _liste.Insert(0,exakterTreffer);
                }
            }
        }

		/// <summary>
		/// Writes KlauselSchluessel and Berufsschluessel back to the person only when criteria are
		/// found; a null KlauselSchluessel becomes an empty string through Nullable.ToString.
		/// </summary>
		public static void SetBerufeklauselUndBerufsschluessel(BT_Person _person)
        {
            if (_person == null)
            {
                return;
            }

			string beruf = _person.GetBeruf();

            if (string.IsNullOrWhiteSpace(beruf))
            {
                return;
            }

            BT_Berufkriterien berufkriterien = GetBerufkriterien(beruf);

            if(berufkriterien !=null)
            {
                _person.SetBerufeklausel(berufkriterien.KlauselSchluessel.ToString());
                _person.SetBerufsschluessel(berufkriterien.Berufsschluessel);
            }
        }

        /// <summary>
        /// Checks the cache first and parses through Create on a miss. Only non-null results are
        /// cached, so an unknown name is parsed again on every call. The cache key ignores case
        /// while Create compares exactly, so a hit can return an entry stored under a differently
        /// cased name.
        /// </summary>
        public static BT_Berufkriterien GetBerufkriterien(string _beruf)
        {
            BT_Berufkriterien berufkriterien = BT_BerufkriterienCache.AusCache(_beruf);

            if(berufkriterien!=null)
            {
                return berufkriterien;
            }

            berufkriterien = BT_Berufkriterien.Create(_beruf);

            if (berufkriterien != null)
            {
                BT_BerufkriterienCache.Add(_beruf,berufkriterien);
                return berufkriterien;
            }

            return null;
        }

        public static BT_Berufkriterien GetBerufkriterien(BT_Person _person)
        {
            if (_person != null)
            {
                return GetBerufkriterien(_person.GetBeruf());
            }

            return null;
        }

        public static int? GetBuzMaxEndalterAnhandBeruf(BT_Person _person)
        {
            BT_Berufkriterien berufkriterien = GetBerufkriterien(_person);

            if(berufkriterien!=null)
            {
                return berufkriterien.BuzMaxEndalter;
            }

            return null;
        }

        public static int? GetBuzcMaxEndalterAnhandBeruf(BT_Person _person)
        {
            BT_Berufkriterien berufkriterien = GetBerufkriterien(_person);

            if (berufkriterien != null)
            {
                return berufkriterien.BuzcMaxEndalter;
            }

            return null;
        }

        /// <summary>
        /// Returns EuzMaxEndalter of the person's criteria.
        /// </summary>
        public static int? GetBazMaxEndalterAnhandBeruf(BT_Person _person)
        {
            BT_Berufkriterien berufkriterien = GetBerufkriterien(_person);

            if (berufkriterien != null)
            {
                return berufkriterien.EuzMaxEndalter;
            }

            return null;
        }

        /// <summary>
        /// True when either clause key equals 700 or 701; false also when no criteria are found for
        /// the person.
        /// </summary>
        public static bool IstBerufGruppeSoldatBundespolizei(BT_Person _person)
        {
            BT_Berufkriterien berufkriterien = GetBerufkriterien(_person);

            if (berufkriterien != null)
            {
                return 
                    (berufkriterien.KlauselSchluessel == 700 || berufkriterien.KlauselSchluessel == 701 || berufkriterien.KlauselSchluessel2 == 700 || berufkriterien.KlauselSchluessel2 == 701);
            }

            return false;
        }

        /// <summary>
        /// Returns null when there is no person, no occupation, or the occupation is an exact entry
        /// of the list. Otherwise, more than one search hit asks the user to use the search button,
        /// and zero or one hit reports the occupation as not found.
        /// </summary>
        public static IBT_Meldung PruefeBeruf(BT_Person _vp)
        {
            if (_vp == null)
            {
                return null;
            }

            string beruf = _vp.GetBeruf();

            if (!string.IsNullOrWhiteSpace(beruf))
            {

                if (!LebenBerufsbezeichnungenAlsArray().Contains(beruf))
                {
					//da der Beruf nicht in der Liste enthalten ist, muss nun geprüft werden, ob es Treffer bei einer Suche gibt

					if (Berufesuche(beruf).Count > 1)
                    {
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerBerufeSuche, "Bitte starten Sie die Berufesuche über den Suchbutton. Für diesen Suchbegriff gibt es mehrere Treffer.");
                    }

                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerBerufeSuche, "Der erfasste Beruf " + beruf + " konnte nicht in der Berufeliste gefunden werden. Bitte neu erfassen.");
                }
            }

            return null;
        }
    }
}
