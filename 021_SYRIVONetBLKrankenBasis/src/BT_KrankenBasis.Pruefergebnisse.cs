/*
 * Turns the result of the norm-risk health check, stored as a BT_Antragspruefung in the
 * application's additional data, into display decisions, summary texts and per-person exclusion
 * lists. Most methods read the first Pruefergebnis of that check. The display methods first cap
 * it: DarstellungPruefergebnisseFuerVP and Leistungsausschluss cap it for dental data and then by
 * result kind, ListeLeistungsausschluesse only for dental data, and TextGesamtergebnis only by
 * result kind. Those three that cap for dental data do so on a clone.
 * AnlegenDictionariesFuerPersonen separately numbers persons and insured persons into two
 * caller-supplied string indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Diagnostics;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

namespace SYRIVO.Net.BL.KrankenBasis
{
    /// <summary>
    /// Diese Klasse bietet die Basis für Krankenaktionen, wie z.B. Tarifierung, Testantrag etc.
    /// </summary>
    public partial class
        BT_KrankenBasis
        : BT_Basis
    {
        /// <summary>
        /// Anlegen der Dictionaries für Personen
        /// </summary>
        /// <param name="_persindex">Index für Versicherungspersonen</param>
        /// <param name="_vpersindex">Index für Versicherte Personen</param>
        public void AnlegenDictionariesFuerPersonen(
            ref Dictionary<String, String> _persindex,
            ref Dictionary<String, String> _vpersindex)
        {
            // One counter numbers persons from "0" upward in PartnerListe order; persons already
            // present in the index are skipped and consume no number.
            Int32 _l = 0;
            foreach (BT_Partner _pkt in PartnerListe)
            {
                if (_pkt is BT_Person && !_persindex.ContainsKey(_pkt.PartnerID))
                {
                    _persindex.Add(_pkt.PartnerID, (_l++).ToString());
                }
            }
            // Reset so the insured-person index is numbered from "0" independently of the person
            // index.
            _l = 0;

            // Only the products of the first Verkaufsprodukt are walked, and the cast requires
            // Daten to be a BT_TAA.
            foreach (BT_Produkt _pkt in (Daten as BT_TAA).Verkaufsprodukt[0].Produkt)
            {
                BT_KrankenProdukt _krkv = _pkt as BT_KrankenProdukt;

                if (_krkv != null)
                {

                    // Looks up the insured person of this health product in PartnerListe; null
                    // means no matching person was found.
                    BT_Person _kvn = _krkv.GetVersichertePerson(PartnerListe);

                    // Stops in the debugger only when one is attached; at runtime a missing person
                    // just falls through to the check below.
                    if (_kvn == null)
                        if (Debugger.IsAttached)
                            Debugger.Break();

                    // A product is skipped when its person is missing or does not want KV cover
                    // and none of its tariffs differs from KV_NT. A product with no tariffs is
                    // also skipped, because Any on an empty sequence is false.
                    if (_kvn == null ||
                        !_kvn.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KV)
                        )
                        if (!_krkv.Elementarprodukt.OfType<BT_Tarif>()
                                .Any(x => x.TarifID != BT_Tarif.KV_TARIFE.KV_NT.ToString()))
                            continue;
                    // Each insured person gets the next number once; someone already numbered
                    // through an earlier product keeps that first number. Example: A in product 1
                    // gets "0", B gets "1", and A in product 2 is skipped.
                    foreach (BT_VersichertePerson _vp in _krkv.VersichertePerson)
                    {
                        if (!_vpersindex.ContainsKey(_vp.PartnerID))
                        {
                            _vpersindex.Add(_vp.PartnerID, (_l++).ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// prüfen, ob die Ergebnisse der Gesundheitsprüfung im Antrag gezeigt werden dürfen
        /// </summary>
        /// <returns>true - wenn Ergebnisse gezeigt werden dürfen, false - wenn nicht</returns>
        protected internal Boolean PruefergebnisseImAntragErlaubt()
        {
            // Without permission for the health check, no results are shown, whatever the check
            // data holds.
            if (!GesundheitspruefungErlaubt())
                return false;

            // Only the norm-risk check counts here; a null Antrag gives no check and therefore
            // false.
            BT_Antragspruefung _ap = (Antrag != null ? Antrag
                .ZusaetzlicheAntragsdaten
                .OfType<BT_Antragspruefung>()
                .FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.Normrisikopruefung) : null);

            // Only the first result is used; an empty or null result list counts as no result.
            BT_Pruefergebnis _pe = (_ap != null && _ap.Pruefergebnis != null && _ap.Pruefergebnis.Count > 0 ?
                _ap.Pruefergebnis[0] : null);

            // Every result kind except Pruefung_nicht_moeglich allows the results to be shown.
            if (_pe != null && _pe.ArtID != BT_ST_ArtPruefergebnis.Pruefung_nicht_moeglich)
                return true;
          
            return false;
        }

        /// <summary>
        /// prüfen, ob die Ergebnisse der Gesundheitsprüfung im Antrag gezeigt werden dürfen
        /// </summary>
        /// <param name="_benutzer">angemeldeter Benutzer</param>
        /// <returns>true - wenn Ergebnisse gezeigt werden dürfen, false - wenn nicht</returns>
        public Boolean PruefergebnisseImAntragErlaubt(IBT_Benutzer _benutzer)
        {
            // Overload for a given user: it reads the application through TAA cast to BT_Antrag
            // rather than through Antrag.
            if (!GesundheitspruefungErlaubt(_benutzer))
                return false;

            // Null or empty additional data means there is no check to show, so the answer is
            // false.
            if ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null &&
                (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.Count > 0)
            {
                BT_Antragspruefung _ap = ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten
                    .OfType<BT_Antragspruefung>()
                    .FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.Normrisikopruefung));

                if (_ap != null &&
                    _ap.Pruefergebnis != null &&
                    _ap.Pruefergebnis.Count > 0)
                {
                    // Same rule as the overload without a user: only Pruefung_nicht_moeglich
                    // blocks display once a first result exists.
                    if ((_ap.Pruefergebnis[0]).ArtID == BT_ST_ArtPruefergebnis.Pruefung_nicht_moeglich)
                        return false;
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// zeigt den Infotext auf der Seite für das Gesamtergebnis
        /// </summary>
        /// <param name="_antragsDruck">Antragsdruck</param>
        /// <returns>FeldDarstellung</returns>
        public String TextGesamtergebnis(Boolean _antragsDruck)
        {
            String _text = "";
            // Looks only for the norm-risk check; unlike the display methods below, the stored
            // result is not cloned or capped for dental data.
            BT_Antragspruefung _ap = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten
                .OfType<BT_Antragspruefung>()
                .FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.Normrisikopruefung);

            if (_ap != null && _ap.Pruefergebnis != null && _ap.Pruefergebnis.Count > 0)
            {
                BT_Pruefergebnis _pe = _ap.Pruefergebnis[0];

                // The text is chosen from the capped result kind, not from the raw ArtID of the
                // stored result.
                BT_ST_ArtPruefergebnis _pruefergebnis = ErgebnisdeckelungPruefergebnis(_pe, _antragsDruck);

                if (_pruefergebnis == BT_ST_ArtPruefergebnis.kein_erhöhtes_Risiko)
                {
                    _text = "Der Antrag wird ohne Einschränkung angenommen";
                }
                else if (_pruefergebnis == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Angebot)
                {
                    _text = "Der Antrag wird mit Einschränkungen angenommen";
                }
                else if (_pruefergebnis == BT_ST_ArtPruefergebnis.gutachterliche_Pruefung_notwendig)
                {
                    _text = "Zum Antrag sind weiterführende Informationen erforderlich. Der Antrag wird an der Generaldirektion geprüft.";
                }
                else if (_pruefergebnis == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Ablehnung)
                {
                    _text = "Der Antrag wird an der Generaldirektion geprüft.";
                }
            }
            // Any other result kind, or no check result at all, yields an empty string.
            return _text;
        }

        /// <summary>
        /// gibt an, ob die Prüfergebnisse für die versicherten Personen dargestellt werden
        /// </summary>
        /// <param name="_antragsDruck">Antragsdruck</param>
        /// <returns>FeldDarstellung</returns>
        public Boolean DarstellungPruefergebnisseFuerVP(Boolean _antragsDruck)
        {
            // Takes the first Antragspruefung of any kind, not only the norm-risk one.
            BT_Antragspruefung _ap = (Antrag != null ? Antrag
                .ZusaetzlicheAntragsdaten
                .OfType<BT_Antragspruefung>()
                .FirstOrDefault() : null);

            // The capping steps below work on the object returned by Clone, not on the list entry
            // itself.
            BT_Pruefergebnis _pe = ((_ap != null && _ap.Pruefergebnis != null
                && _ap.Pruefergebnis.Count > 0) ?
                _ap.Pruefergebnis[0].Clone() as BT_Pruefergebnis : null);

            // Passed by ref, so the method can replace _pe; that is why _pe is tested again in the
            // return expression.
            ErgebnisDeckelungWegenZahnangaben(ref _pe, _antragsDruck);

            BT_ST_ArtPruefergebnis _pruefergebnis = ErgebnisdeckelungPruefergebnis(_pe, _antragsDruck);

            // Per-person results are shown only for an offer with restrictions or when an expert
            // review is needed.
            return (_pe!= null && 
                (_pruefergebnis == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Angebot ||
                _pruefergebnis == BT_ST_ArtPruefergebnis.gutachterliche_Pruefung_notwendig));
        }

        /// <summary>
        /// gibt an, ob auf der Seite der Leistungsausschluss angezeigt werden soll
        /// </summary>
        /// <param name="_person">betroffene Personen</param>
        /// <param name="_antragsDruck">Antragsdruck</param>
        /// <returns>true - wenn ein Leistungsausschluss vorliegt, false - wenn nicht</returns>
        public Boolean Leistungsausschluss(BT_Person _person, Boolean _antragsDruck)
        {
            BT_Antragspruefung _ap = (Antrag != null ? Antrag
                .ZusaetzlicheAntragsdaten
                .OfType<BT_Antragspruefung>()
                .FirstOrDefault() : null);

            BT_Pruefergebnis _pe = ((_ap != null && _ap.Pruefergebnis != null
                && _ap.Pruefergebnis.Count > 0) ?
                _ap.Pruefergebnis[0].Clone() as BT_Pruefergebnis : null);

            ErgebnisDeckelungWegenZahnangaben(ref _pe, _antragsDruck);

            BT_ST_ArtPruefergebnis _pruefergebnis = ErgebnisdeckelungPruefergebnis(_pe, _antragsDruck);

            // Rejection and impossible checks never show an exclusion, even if per-tariff clauses
            // exist.
            if (_pe != null &&
                _pruefergebnis != BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Ablehnung &&
                _pruefergebnis != BT_ST_ArtPruefergebnis.Pruefung_nicht_moeglich)
            {
                // Matches the person by PartnerID; _person must not be null.
                BT_PruefergebnisJeVP _ergPerson = _pe.PruefergebnisJeVP.OfType<BT_PruefergebnisJeVP>().Where
                   (p => p.BetroffenePerson != null && p.BetroffenePerson.PartnerID == _person.PartnerID)
                   .FirstOrDefault();

                if (_ergPerson != null)
                {
                 // True when at least one tariff of this person has an offer result whose first
                 // condition is a clause.
                 return _ergPerson.PruefergebnisJeTarif.OfType<BT_PruefergebnisJeTarif>().Where   
                      (p => p.ArtID == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Angebot &&
                           p.Kondition != null &&
                           p.Kondition.Count > 0 && p.Kondition[0].ArtID == BT_EnumKonditionErweitert.Klausel).Any();
                    }
            }
            return false;
        }
        /// <summary>
        /// gibt die Liste der Leistungsausschluesse pro Versicherter Person
        /// </summary>
        /// <param name="_person">betroffene Person</param>
        /// <param name="_antragsDruck">Antragsdruck</param>
        /// <returns>Dictionary</returns>
        public Dictionary<String, String>
            ListeLeistungsausschluesse(BT_Person _person, Boolean _antragsDruck)
        {
            // Maps clause text, possibly several clauses joined by a newline, to a comma-separated
            // list of display tariff IDs.
            Dictionary<String, String> _dict = new Dictionary<String, String>();

            BT_Antragspruefung _ap =
                (Antrag != null ? Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault() : null);

            // Same source and cloning as Leistungsausschluss, but only the dental capping is
            // applied here, not the capping by result kind.
            BT_Pruefergebnis _pe = ((_ap != null && _ap.Pruefergebnis != null && _ap.Pruefergebnis.Count > 0) ?
                _ap.Pruefergebnis[0].Clone() as BT_Pruefergebnis : null);

            ErgebnisDeckelungWegenZahnangaben(ref _pe, _antragsDruck);

            if (_pe != null)
            {
                // Text zu den Leistungsausschluessen holen
                BT_PruefergebnisJeVP _pev = _pe.PruefergebnisJeVP.OfType<BT_PruefergebnisJeVP>().Where(
                    p => p.BetroffenePerson != null && p.BetroffenePerson.PartnerID == _person.PartnerID)
                    .FirstOrDefault();

                if (_pev != null)
                {
                    // geänderte Prüfergebnisse die für die Person gelten holen und in Variable speichern
                    var _ausschluesse = _pev.PruefergebnisJeTarif.OfType<BT_PruefergebnisJeTarif>().Where
                        (p => p.ArtID == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Angebot
                        && p.Kondition != null
                        && p.Kondition.Count > 0 && p.Kondition[0].ArtID == BT_EnumKonditionErweitert.Klausel
                        && !String.IsNullOrWhiteSpace(((List<BT_Kondition>)p.Kondition)[0].Grund));// Klausel als Grund

                    // The query is lazy and runs again in the foreach below.
                    if (_ausschluesse.Any())
                    {
                        // Tarife der Personen holen
                        IEnumerable<BT_Tarif> _tarif = (HoleKrankenProdukt(_person) != null ? HoleKrankenProdukt(_person).Elementarprodukt.OfType<BT_Tarif>()
                            : new List<BT_Tarif>());

                        // For each tariff result, cost-type clauses are used when they exist;
                        // otherwise the tariff-level clause is used.
                        foreach (var _ausschluss in _ausschluesse)
                        {
                            // wenn ein Pruefergebnis je Kostenart vorhanden, den Ausschluss auf Kostenartenebene
                            // bezogen auf den Tarif herausholen
                            String _tarifIds = "";

                            // When any cost-type entry carries a clause, those entries replace the
                            // tariff-level clause for this result.
                            if (_ausschluss.PruefergebnisJeKostenart != null &&
                                _ausschluss.PruefergebnisJeKostenart.Count > 0)
                            {
                                if (_ausschluss.PruefergebnisJeKostenart.Where
                                    (_pk => _pk.Kondition != null && _pk.Kondition.Count > 0 &&
                                    _pk.Kondition[0].ArtID == BT_EnumKonditionErweitert.Klausel).Any())
                                {
                                    foreach (BT_PruefergebnisJeKostenart _pk in _ausschluss.PruefergebnisJeKostenart)
                                    {
                                        if (_pk.Kondition != null && _pk.Kondition.Count > 0 &&
                                            _pk.Kondition[0].ArtID == BT_EnumKonditionErweitert.Klausel)
                                        {
                                            // Only the first condition of each cost-type entry is
                                            // read.
                                            var _kond = _pk.Kondition[0];
                                            String _klausel = _kond.Grund;
                                            // Removes everything from the last "(" onward.
                                            // Example: "Zahnersatz (Z1)" becomes "Zahnersatz "
                                            // with the space kept, so cost-type clauses that
                                            // differ only in that part share one key.
                                            if (_klausel.Contains("("))
                                            {
                                                _klausel = _klausel.Remove(_klausel.LastIndexOf("("));
                                            }
                                            // When the clause is already listed, its tariff IDs
                                            // are taken over and the entry is removed, so it can
                                            // be re-added with this tariff appended. When it is
                                            // missing, _tarifIds becomes null, and null plus a
                                            // string gives just that string.
                                            if (_dict.TryGetValue(_klausel, out _tarifIds))
                                            {
                                                _dict.Remove(_klausel);
                                            }
                                            if (!String.IsNullOrWhiteSpace(_tarifIds))
                                            {
                                                _tarifIds += ", ";
                                            }

                                            // The tariff is matched by the first cost-type
                                            // classifier; when nothing matches, an empty ID is
                                            // appended and a trailing ", " can remain.
                                            var _tarif1 = _tarif.FirstOrDefault(
                                                t => t.TarifID == _pk.OrdnungsbegriffKostenart[0]);

                                            _tarifIds = _tarifIds + (_tarif1 != null ?
                                                   (TarifIdFuerAusgabe(KV_TarifID(_tarif1.TarifID)) ?? "") : "");

                                            String _gesKlausel = "";
                                            Boolean _remove = false;

                                            KeyValuePair<String, String> _entf = new KeyValuePair<string, string>("", "");

                                            // Finds the first existing entry whose tariff list
                                            // equals the new one, so that clauses for the same
                                            // tariffs are merged. Example: {"A":"T1"} plus clause
                                            // "B" for T1 becomes {"A\nB":"T1"}.
                                            foreach (KeyValuePair<String, String> _kv in _dict)
                                            {
                                                if (_kv.Value == _tarifIds)
                                                {
                                                    _gesKlausel = _gesKlausel + _kv.Key;
                                                    _remove = true;
                                                    _entf = _kv;
                                                    break;
                                                }
                                            }

                                            // The removal happens after the loop, because changing
                                            // a Dictionary while enumerating it throws.
                                            if (_remove)
                                            {
                                                _dict.Remove(_entf.Key);
                                            }
                                            if (!String.IsNullOrEmpty(_gesKlausel))
                                            {
                                                _gesKlausel += "\n";
                                            }
                                            _gesKlausel = _gesKlausel + _klausel;
                                            _dict.Add(_gesKlausel, _tarifIds);
                                        }
                                    }
                                    // Skips the tariff-level clause below, because the cost-type
                                    // clauses already cover this result.
                                    continue;
                                }
                            }

                            // The tariff-level path keys on the full Grund without removing the
                            // parenthesized part and does not merge entries by tariff list.
                            // Example: one Grund for T1 and T2 gives a single entry "T1, T2".
                            if (_dict.TryGetValue(_ausschluss.Kondition[0].Grund, out _tarifIds))
                            {
                                _dict.Remove(_ausschluss.Kondition[0].Grund);
                            }

                            if (!String.IsNullOrWhiteSpace(_tarifIds))
                            {
                                _tarifIds += ", ";
                            }

                            // Matched against the person's tariffs by TarifID; an unknown tariff
                            // appends an empty ID.
                            var _tarif3 = _tarif.FirstOrDefault(t => t.TarifID == _ausschluss.TarifID);

                            _tarifIds = _tarifIds + (_tarif3 != null ?
                                    (TarifIdFuerAusgabe(KV_TarifID(_tarif3.TarifID)) ?? "") : "");

                            _dict.Add(_ausschluss.Kondition[0].Grund, _tarifIds);
                        }
                    }
                }
            }
            // An empty dictionary is returned when there is no check, no result for the person or
            // no clause.
            return _dict;
        }
    }
}
