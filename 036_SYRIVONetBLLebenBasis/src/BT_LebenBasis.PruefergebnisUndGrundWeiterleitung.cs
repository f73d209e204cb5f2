/*
 * Turns the automated risk check stored with the application into texts and string lists for
 * printing. Most methods cast TAA to BT_Antrag, take the first BT_Antragspruefung found in its
 * ZusaetzlicheAntragsdaten, and filter that entry's DetailPruefergebnis list by product, insured
 * person, follow-up question, forwarding or condition kind. Pruefergebnis builds a verdict
 * sentence and a note from the overall ArtID and from the kinds of conditions found.
 * GrundWeiterleitung and the ErforderlicheInfos methods return de-duplicated reasons and
 * questions. The Klauseln methods collect health clauses per insured person, moving any part
 * starting at "Abweichend" into a ref string, and add sport clauses from KlauselnSport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Returns the follow-up questions for one product, each formatted as "Frage: Text". For
        /// example, Frage "Blutdruck" and Text "Werte angeben" give "Blutdruck: Werte angeben". The
        /// list is empty when TAA is null, when no check entry or result exists, or when no
        /// question matches.
        /// </summary>
        public List<string> ErforderlicheInfosVorabanfrage(BT_Produkt _produkt)
        {
            List<string> infos = new List<string>();
            // The Count() > 0 guard ensures that the FirstOrDefault below finds an entry; only the
            // first check entry is ever read.
            if (TAA != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null &&
                ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung antpruef = ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (antpruef != null && antpruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis pruef = antpruef.Pruefergebnis;
                    string bezeichnung = "";
                    // The index 0 access requires a life product to have at least one elementary
                    // product; its Bezeichnung is the product key that ProduktID is compared
                    // against.
                    if (_produkt is SYRIVO.Net.DM.Bipro.Leben.BT_Produkt)
                        bezeichnung = _produkt.Elementarprodukt[0].Bezeichnung;
                    else
                        // #827/16: Krankheitsbausteinproduktnamen existieren aller Wahrscheinlichkeit noch nicht. Deshalb in
                        // dieser Version immer 'TG6' übergeben.
                        bezeichnung = "TG6";

                    // The Where is deferred, so Any and the foreach each run the filter. ProduktID
                    // must equal the key exactly, including case.
                    IEnumerable<BT_DetailPruefergebnis> detpruef = pruef.DetailPruefergebnis.Where(_d => _d.Nachfrage != null &&
                    _d.ProduktID == bezeichnung);
                    if (detpruef.Any())
                    {
                        foreach (BT_DetailPruefergebnis detpruefProdukt in detpruef)
                        {
                            string info = detpruefProdukt.Nachfrage.Frage;
                            // When Frage is null or empty, no separator is added and the entry is
                            // just Text; if both are null, the entry is the empty string.
                            if (!string.IsNullOrEmpty(info))
                                info += ": ";
                            info += detpruefProdukt.Nachfrage.Text;
                            // Only exact duplicates are dropped, and the first occurrence keeps
                            // its position.
                            if (!infos.Contains(info))
                                infos.Add(info);
                        }
                    }
                }
            }
            return infos;
        }

        /// <summary>
        /// Liefert den Prüfungstext für den Angebotsdruck
        /// </summary>
        /// <param name="_text">Infotext zum Prüfungsergebnis</param>
        public void Pruefergebnis(out string _text, out string _hinweis)
        {
            // If no check entry or result is present, callers get an empty _text with this default
            // note. The note is only replaced for InfoAnforderung, and it is cleared for
            // WeiterleitungErforderlich.
            _text = "";
            _hinweis = "In Einzelfällen kann eine hiervon abweichende Entscheidung durch die Generaldirektion erforderlich werden, z.B. aufgrund der Annahmerichtlinien oder Erkenntnissen aus einer Vorversicherung.";
            // The casts require TAA to be set and to be a BT_Antrag; this method does not test for
            // null first.
            if (((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null &&
                ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung antpruef =
                    ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (antpruef != null && antpruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis pruef = antpruef.Pruefergebnis;
                    // For acceptance without surcharge, at most one extra sentence is appended.
                    // The tests run in the order TA6, TG6, TS6, PEG, ZR, then accident, and the
                    // first match wins, so with both TA6 and PEG included only the TA6 sentence
                    // appears.
                    if (pruef.ArtID == BT_ST_ArtPruefergebnis.AnnahmeOhneZuschlagAusschluss)
                    {
                        _text = "Der Antrag wird zu normalen Bedingungen angenommen.";
                        // A new BT_LebenBasis over the same Daten supplies the TAA used for
                        // KrankenZusatzEingeschlossen, while the accident test uses this
                        // instance's TAA.
                        BT_TAA taa = new BT_LebenBasis(Daten).TAA;
                        if (taa.KrankenZusatzEingeschlossen("TA6"))
                            _text += " Die Normalannahme gilt auch für den Tarif TA6.";
                        else if (taa.KrankenZusatzEingeschlossen("TG6"))
                            _text += " Die Normalannahme gilt auch für den Tarif TG6.";
                        else if (taa.KrankenZusatzEingeschlossen("TS6"))
                            _text += " Die Normalannahme gilt auch für den Tarif TS6.";
                        else if (taa.KrankenZusatzEingeschlossen("PEG"))
                            _text += " Die Risikoprüfung für die Tarife PEG und SG1 erfolgt gesondert in der Generaldirektion.";
                        else if (taa.KrankenZusatzEingeschlossen("ZR"))
                            _text += " Die Risikoprüfung für den Tarif ZR erfolgt gesondert in der Generaldirektion.";
                        else if(TAA.GetUnfallZusatzProdukt() != null)
                        {
                            if(pruef.ArtID == BT_ST_ArtPruefergebnis.AnnahmeOhneZuschlagAusschluss)
                                _text += " Die Normalannahme gilt auch für die Unfallversicherung.";
                        }
                    }
                    else if (pruef.ArtID == BT_ST_ArtPruefergebnis.Ablehnung)
                        _text += "Leider ist die Risikoprüfung aus technischen Gründen nicht möglich. Deshalb ist eine Antragsprüfung in der Generaldirektion erforderlich.";
                    else
                    {
                        // All four flags scan every detail result, whatever its product or person.
                        // Both the risk surcharge/discount kind and the occupational
                        // surcharge/discount kind count as a surcharge.
                        bool hasZuschlag =
                            pruef.DetailPruefergebnis.Where(_d => _d.Kondition != null &&
                                (_d.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag ||
                                _d.Kondition.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)).Any();
                        bool hasKlausel =
                            pruef.DetailPruefergebnis.Where(_d => _d.Kondition != null &&
                                _d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel).Any();
                        bool hasAusschluss =
                            pruef.DetailPruefergebnis.Where(_d => _d.Kondition != null &&
                                _d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement).Any();
                        // isOption is true if any condition's short clause text contains "Option"
                        // (case-sensitive), whatever the condition's ArtID.
                        bool isOption =
                            pruef.DetailPruefergebnis.Where(_d => _d.Kondition != null &&
                                _d.Kondition.KlauselTextKurz != null &&
                                _d.Kondition.KlauselTextKurz.Contains("Option")).Any();

                        // With a surcharge, the sentence is built from parts. Surcharge, clause
                        // and exclusion give "Der Antrag wird mit Zuschlag, Klausel und Ausschluss
                        // Deckungselement angenommen."; surcharge and clause give "mit Zuschlag
                        // und Klausel"; surcharge alone gives "mit Zuschlag angenommen."
                        if (pruef.ArtID == BT_ST_ArtPruefergebnis.AnnahmeMitZuschlag)
                        {
                            if (hasZuschlag)
                            {
                                _text = "Der Antrag wird mit Zuschlag";
                                if (hasKlausel)
                                {
                                    if (hasAusschluss)
                                        _text += ", Klausel";
                                    else
                                        _text += " und Klausel";
                                }
                                if (hasAusschluss)
                                    _text += " und Ausschluss Deckungselement";
                                _text += " angenommen.";
                            }
                            else if (hasKlausel)
                            {
                                // Without a surcharge, an "Option" clause takes precedence over
                                // the exclusion text. If none of the three flags is set, _text
                                // stays empty and the add-on sentences below are skipped.
                                if (isOption)
                                    _text = "Die BU-Option wird ausgeschlossen.";
                                else if (hasAusschluss)
                                    _text = "Der Antrag wird mit Klausel und Ausschluss Deckungselement angenommen";
                                else
                                    _text = "Der Antrag wird mit Klausel angenommen.";
                            }
                            else if (hasAusschluss)
                                _text = "Der Antrag wird mit Ausschluss Deckungselement angenommen. ";
                        }
                        else if (pruef.ArtID == BT_ST_ArtPruefergebnis.InfoAnforderung)
                        {
                            // Only this case replaces the default note, which makes final
                            // acceptance depend on the head office.
                            _text = "Zum Antrag sind weiterführende Informationen erforderlich.";
                            _hinweis = "Die Annahme des Antrags ist abhängig von der abschließenden Risikoprüfung in der Generaldirektion.";
                        }
                        else if (pruef.ArtID == BT_ST_ArtPruefergebnis.WeiterleitungErforderlich)
                        {
                            // The note is emptied here because the text itself already states that
                            // a review is needed.
                            _text = "Es ist eine Antragsprüfung in der Generaldirektion erforderlich.";
                            _hinweis = "";
                        }

                        // The add-ons are only appended when a verdict text was set. An ArtID not
                        // handled above leaves _text empty, so nothing is added. Of PEG and ZR,
                        // only the first one found is mentioned, while the accident sentence is
                        // added on its own.
                        BT_TAA taa = new BT_LebenBasis(Daten).TAA;
                        if (!string.IsNullOrEmpty(_text))
                        {
                            if (taa.KrankenZusatzEingeschlossen("PEG"))
                                _text += " Die Risikoprüfung für die Tarife PEG und SG1 erfolgt gesondert in der Generaldirektion.";
                            else if (taa.KrankenZusatzEingeschlossen("ZR"))
                                _text += " Die Risikoprüfung für den Tarif ZR erfolgt gesondert in der Generaldirektion.";
                            // This sentence is independent of the PEG/ZR choice and may follow
                            // either of them.
                            if (TAA.GetUnfallZusatzProdukt() != null)
                                _text += " Die Risikoprüfung für die Unfallversicherung erfolgt gesondert in der Generaldirektion.";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects forwarding reasons over all persons and products. An entry with a Grund becomes
        /// "Grund: Text", or just Grund when Text is empty. Entries without a Grund contribute
        /// Text, unless that text already appears or contains "unbekanntes Ergebnis".
        /// </summary>
        public List<string> GrundWeiterleitung()
        {
            List<string> grundWeiterleitung = new List<string>();
            if (TAA != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null &&
                ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung antpruef =
                    ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (antpruef != null && antpruef.Pruefergebnis != null)
                {
                    IEnumerable<BT_DetailPruefergebnis> dPruef = antpruef.Pruefergebnis.DetailPruefergebnis.Where(_d =>
                        _d.Weiterleitung != null);
                    if (dPruef.Any())
                    {
                        foreach (BT_DetailPruefergebnis grund in dPruef)
                        {
                            // Only null counts as missing here. An empty Grund takes this branch,
                            // and because every string contains "", it is added (as ": Text" or
                            // "") only while the list is still empty.
                            if (grund.Weiterleitung.Grund != null)
                            {
                                // Duplicates are found by substring, not equality. With "Beruf:
                                // Pilot" already listed, a later Grund "Beruf" with another Text
                                // is skipped.
                                if (!grundWeiterleitung.Where(_w => _w.Contains(grund.Weiterleitung.Grund)).Any())
                                    grundWeiterleitung.Add(grund.Weiterleitung.Grund + (!string.IsNullOrEmpty(grund.Weiterleitung.Text) ? ": " + grund.Weiterleitung.Text : ""));
                            }
                            else if (grund.Weiterleitung.Text != null &&
                                !grundWeiterleitung.Where(_w => _w.Contains(grund.Weiterleitung.Text)).Any() &&
                                !grund.Weiterleitung.Text.Contains("unbekanntes Ergebnis"))
                                grundWeiterleitung.Add(grund.Weiterleitung.Text);
                        }
                    }
                }
            }
            return grundWeiterleitung;
        }

        /// <summary>
        /// Same rules as the overload above, but only for detail results whose
        /// BetroffenePerson.PartnerID equals _vpID. That property is only read on entries that have
        /// a Weiterleitung, and those entries need a BetroffenePerson.
        /// </summary>
        public List<string> GrundWeiterleitung(string _vpID)
        {
            List<string> grundWeiterleitung = new List<string>();
            if (TAA != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null &&
                ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung antpruef = ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (antpruef != null && antpruef.Pruefergebnis != null)
                {
                    IEnumerable<BT_DetailPruefergebnis> dPruef = antpruef.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Weiterleitung != null &&
                        _d.BetroffenePerson.PartnerID == _vpID);
                    if (dPruef.Any())
                    {
                        foreach (BT_DetailPruefergebnis grund in dPruef)
                        {
                            // IsNullOrEmpty sends an empty Grund to the Text branch. The Text
                            // branch also drops empty texts, so no blank reasons come from this
                            // overload.
                            if (!string.IsNullOrEmpty(grund.Weiterleitung.Grund))
                            {
                                if (!grundWeiterleitung.Where(_w => _w.Contains(grund.Weiterleitung.Grund)).Any())
                                    grundWeiterleitung.Add(grund.Weiterleitung.Grund + (!string.IsNullOrEmpty(grund.Weiterleitung.Text) ? ": " + grund.Weiterleitung.Text : ""));
                            }
                            else if (!string.IsNullOrEmpty(grund.Weiterleitung.Text) &&
                                !grundWeiterleitung.Where(_w => _w.Contains(grund.Weiterleitung.Text)).Any() &&
                                !grund.Weiterleitung.Text.Contains("unbekanntes Ergebnis"))
                                grundWeiterleitung.Add(grund.Weiterleitung.Text);
                        }
                    }
                }
            }
            return grundWeiterleitung;
        }

        /// <summary>
        /// Returns the follow-up questions over all products. If a check entry exists but has no
        /// result, the forms list from GetErfassbareFormulare(true, false) is returned instead. If
        /// there is no check entry at all, the list is empty.
        /// </summary>
        public List<string> ErforderlicheInfos()
        {
            List<string> infos = new List<string>();
            if (((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null &&
                ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung antpruef =
                    ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (antpruef != null && antpruef.Pruefergebnis != null)
                {
                    IEnumerable<BT_DetailPruefergebnis> detpruef = antpruef.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Nachfrage != null &&
                        _d.Nachfrage.Frage != null);
                    if (detpruef.Any())
                    {
                        foreach (BT_DetailPruefergebnis detpruefXpertenregel in detpruef)
                        {
                            string info = detpruefXpertenregel.Nachfrage.Frage;
                            // The filter guarantees Frage is not null, so Length is safe. An empty
                            // Frage gives just Text, with no separator.
                            if (info.Length > 0)
                                info += ": ";
                            info += detpruefXpertenregel.Nachfrage.Text;
                            if (!infos.Contains(info))
                                infos.Add(info);
                        }
                    }
                }
                else
                    return GetErfassbareFormulare(true, false);
            }
            return infos;
        }

        /// <summary>
        /// 23422
        /// </summary>
        public List<string> Klauseln()
        {
            // Health clauses for all insured persons come first, then the sport clauses person by
            // person, in the order returned by GetVersichertePersonen. No de-duplication is done
            // across the two sources.
            List<string> klauseln = new List<string>();
            klauseln.AddRange(KlauselnGesundheit());
            foreach(var p in GetVersichertePersonen())
                klauseln.AddRange(KlauselnSport(p));
            return klauseln;
        }

        /// <summary>
        /// 23422
        /// </summary>
        public List<string> KlauselnGesundheit()
        {
            // Wrapper for callers that do not need the "Abweichend" text; it is discarded.
            string awdText = "";
            return KlauselnGesundheit(ref awdText);
        }

        /// <summary>
        /// 23422
        /// </summary>
        public List<string> KlauselnGesundheit(ref string _awdText)
        {
            List<string> klauseln = new List<string> ();
            // Cleared first so that, if no person has such a text, the result is empty. Otherwise
            // the last person with a non-empty text wins: persons A "x" then B "" give "x", while
            // B "y" gives "y".
            _awdText = "";
            foreach (var p in GetVersichertePersonen())
            {
                string awdPerson = "";
                klauseln.AddRange(KlauselnGesundheit(p, ref awdPerson));
                if (awdPerson.Length > 0)
                    _awdText = awdPerson;
            }
            return klauseln;
        }

        /// <summary>
        /// 23422
        /// </summary>
        public List<string> KlauselnGesundheit(BT_Person _person,  ref string _awdText)
        {
            // If KlauselnGesundheitMaja returns any entry for this person, an empty list is
            // returned and _awdText stays empty.
            List<string> klauseln = new List<string>();
            // This is reset on every call, so it holds only this person's text.
            _awdText = "";
            // #9022
            if (KlauselnGesundheitMaja(_person).Count > 0)
                return klauseln;

            //////////////25696 //////////////////////////////
            if (TAA != null && TAA is BT_Antrag && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null &&
                ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                // As in the other methods, only the first check entry is read.
                BT_Antragspruefung antpruef =
                    ((BT_Antrag)(object)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (antpruef != null && antpruef.Pruefergebnis != null)
                {
                    // Keeps health clauses for this person that have a non-empty long text. The
                    // person test comes first, so every detail result needs a BetroffenePerson.
                    IEnumerable<BT_DetailPruefergebnis> dPruef = antpruef.Pruefergebnis.DetailPruefergebnis.Where(_d =>
                        _d.BetroffenePerson.PartnerID == _person.PartnerID &&
                        _d.Kondition != null && _d.Kondition.KlauselTextLang != null &&
                        _d.Kondition.KlauselTextLang.Length > 0 &&
                        _d.Kondition.ArtID != null && _d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel &&
                        _d.Kondition.ArtIDGrund != null &&
                        _d.Kondition.ArtIDGrund == BT_EnumFragenkomplexArtBasis.Gesundheit);

                    if (dPruef.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in dPruef)
                        {
                            // Clauses for the TA6, TS6 and TG6 products are never listed here.
                            // Duplicates are skipped by exact match on the text as it is stored.
                            if (klausel.ProduktID != "TA6" && klausel.ProduktID != "TS6" && klausel.ProduktID != "TG6" &&
                                klauseln.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                            {
                                // The text is split at the first "Abweichend". For "Text A.
                                // Abweichend B", index 8 gives _awdText "Abweichend B" and the
                                // head Substring(0, 6) = "Text A", which drops the two characters
                                // before it. Math.Max keeps the length at zero or more when the
                                // word sits at index 0 or 1. A later matching clause overwrites
                                // _awdText.
                                if (klausel.Kondition.KlauselTextLang.Contains("Abweichend"))
                                {
                                    _awdText = klausel.Kondition.KlauselTextLang.Substring(klausel.Kondition.KlauselTextLang.IndexOf("Abweichend"));
                                    string klauseltextNormal = klausel.Kondition.KlauselTextLang.Substring(0,
                                        Math.Max(0, klausel.Kondition.KlauselTextLang.IndexOf("Abweichend") - 2));
                                    if (!klauseln.Contains(klauseltextNormal))
                                        klauseln.Add(klauseltextNormal);
                                }
                                else
                                    klauseln.Add(klausel.Kondition.KlauselTextLang);
                            }
                        }
                    }
                }
            }
            // Clauses appear in the same order as their detail results.
            return klauseln;
        }
    }
}
