/*
 * Builds the screen output that shows the detailed tariff check results of a life insurance
 * application. AusgabeDetailergebnisse walks the products of the first sales product and derives a
 * result key for each one. It hands each key to AusgabeDetailergebnisseJeVersicherung, with a
 * colour flag that is true only on the first call. AusgabeKonkreteTarifergebnisse turns the
 * results stored under one key into a headline, an icon and detail lines. Two flags inside it make
 * sure the "Zwischenergebnisse" and "Details" headings each appear at most once, directly before
 * the first detail line that follows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    /// <summary>
    /// Klasse, welche die generierten Ausgaben des Antrags anzeigt.
    /// </summary>
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Reads the sales products from _daten cast to BT_TAA and uses only the first one, so at
        /// least one sales product must exist. Each product that has a usable name yields a key
        /// into _tarifergebnisse, and output is appended to _ausgabe through the called method.
        /// </summary>
        private static void AusgabeDetailergebnisse(BT_Geschaeftsvorgang _daten, BT_Pruefergebnis _pruefergebnis,
            Dictionary<string, List<BT_DetailPruefergebnis>> _tarifergebnisse, ref List<BT_AusgabeObjekt> _ausgabe)
        {
            // The cast with as gives null if _daten is not a BT_TAA.
            var verkaufsprodukte = (_daten as BT_TAA).Verkaufsprodukt.Cast<BT_Verkaufsprodukt>().ToList();

            // Stays true only for the first product that reaches the call below; every later
            // product gets false.
            var farbe = true;
            foreach (BT_Produkt _p in verkaufsprodukte[0].Produkt.Cast<BT_Produkt>())
            {
                // Products without an elementary product are skipped, because the key is read from
                // the first elementary product.
                if (_p.Elementarprodukt == null || _p.Elementarprodukt.Count <= 0) continue;
                if (_p.Elementarprodukt[0].Bezeichnung == null && _p.Bezeichnung == null) continue;
                // The name of the first elementary product wins; the product's own name is the
                // fallback. For example, null and "TG6" give the key "TG6".
                var key = _p.Elementarprodukt[0].Bezeichnung ?? _p.Bezeichnung;
                if (_p.Elementarprodukt[0] is SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt &&
                    ((SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt) _p.Elementarprodukt[0]).IstBieneMaja())
                {
                    // When the first elementary product is a Leben elementary product and
                    // IstBieneMaja returns true, the key becomes the name of the BU_OPT enum value
                    // instead of any name.
                    key = BT_LebenBasis.BT_EnumProdukteVorabanfrage.BU_OPT.ToString();
                }
                AusgabeDetailergebnisseJeVersicherung(key, _daten, _pruefergebnis, _tarifergebnisse,
                    farbe, ref _ausgabe);
                // The flag is cleared only after a product has actually been passed on, so skipped
                // products do not use up the first-call colour.
                farbe = false;
            }
        }

        /// <summary>
        /// Looks up the results for key and appends headline and detail lines to
        /// _konkreteTarifergebnisse. The case is chosen from the TarifergebnisArtID of the first
        /// result. _ausgabe is passed through but is not used here. If the key is missing, nothing
        /// is added and _grafik stays null.
        /// </summary>
        private static void AusgabeKonkreteTarifergebnisse(string key, BT_Geschaeftsvorgang _daten,
            BT_Pruefergebnis _pruefergebnis,
            Dictionary<string, List<BT_DetailPruefergebnis>> _tarifergebnisse, ref List<BT_AusgabeObjekt> _ausgabe,
            ref List<BT_AusgabeObjekt> _konkreteTarifergebnisse, out BT_GraphikObjekt _grafik)
        {
            // Also stays null when the first result's kind matches none of the four switch cases.
            _grafik = null;
            List<BT_DetailPruefergebnis> tarifergebnisse;
            if (_tarifergebnisse.TryGetValue(key, out tarifergebnisse))
            {
                // Set when a Weiterleitung or Ablehnung reason list was written, or possibly by
                // AusgabeInfoanforderungen through ref. Once set, a "Zwischenergebnisse" heading
                // is put before the next detail line.
                var _zwischenergebnisse = false;
                // Set only by the Normal branches that accept with surcharge, clause or BU-option
                // exclusion. Once set, a "Details" heading is put before the first condition line.
                var _details = false;

                // Each of these flags checks the whole result list for this key, not just the
                // first entry. A single matching entry is enough to choose the wording below.
                var risikozuschlag = tarifergebnisse.Where(_d =>
                    _d.Kondition != null && (
                        _d.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag ||
                        _d.Kondition.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)).Any();
                var klausel = tarifergebnisse.Where(_d =>
                    _d.Kondition != null && _d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel)
                    .Any();
                var ausschlussDeckung = tarifergebnisse.Where(_d =>
                    _d.Kondition != null && _d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement)
                    .Any();
                // Compares the exact short clause text; only a clause with precisely this text
                // counts as a BU-option exclusion.
                var ausschlussBUOption = tarifergebnisse.Where(_d =>
                    _d.Kondition != null && _d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel &&
                    _d.Kondition.KlauselTextKurz == "Ausschluss BU-Option").Any();
                var formular = tarifergebnisse.Where(_d => _d.Formular != null).Any();
                // Because && binds tighter than ||, this is true for any condition whose kind is
                // neither RisikoZuAbschlag nor Klausel, or for any forwarding whose reason
                // contains "Bedarf". BerufsZuschlagAbschlag and AusschlussDeckungselement
                // conditions therefore count here.
                var weiteresAnliegen =
                    tarifergebnisse.Where(
                        _d =>
                            _d.Kondition != null && _d.Kondition.ArtID != BT_EnumKonditionBasis.RisikoZuAbschlag &&
                            _d.Kondition.ArtID != BT_EnumKonditionErweitert.Klausel ||
                            _d.Weiterleitung != null && _d.Weiterleitung.Grund != null && _d.Weiterleitung.Grund.Contains("Bedarf")
                        ).Any();

                // Collects the forwarding or rejection reasons to show, in the order of the
                // results, without repeats.
                var weiterleiungsgrund = new List<string>();
                var weiterleiung = tarifergebnisse.Where(_d => _d.Weiterleitung != null);
                if (weiterleiung.Any())
                {
                    foreach (var grund in weiterleiung)
                    {
                        if (grund.Weiterleitung.Grund != null)
                        {
                            // The duplicate check is a substring test against entries that may
                            // already carry ": Text". For example, after "Bedarf: Nachweis" has
                            // been added, a later reason "Bedarf" is skipped whatever its text is.
                            if (!weiterleiungsgrund.Where(_w => _w.Contains(grund.Weiterleitung.Grund)).Any())
                            {
                                weiterleiungsgrund.Add(grund.Weiterleitung.Grund +
                                                       (!string.IsNullOrEmpty(grund.Weiterleitung.Text)
                                                           ? ": " + grund.Weiterleitung.Text
                                                           : ""));
                            }
                        }
                        else if (grund.Weiterleitung.Text != null)
                        {
                            if (!weiterleiungsgrund.Where(_w => _w.Contains(grund.Weiterleitung.Text)).Any() &&
                                !grund.Weiterleitung.Text.Contains("unbekanntes Ergebnis"))
                            {
                                weiterleiungsgrund.Add(grund.Weiterleitung.Text);
                            }
                        }
                    }
                }
                
                // These two queries read the whole check result, not only the results under this
                // key, so requests and forms of other products are also passed to
                // AusgabeInfoanforderungen.
                var anfragen = _pruefergebnis.DetailPruefergebnis.Where(_d => _d.Nachfrage != null);
                var formulare = _pruefergebnis.DetailPruefergebnis.Where(_d => _d.Formular != null);

                // Subject of the headline. Key "TG6" gives "Eine Krankentagegeldversicherung
                // (TG6)". Any key that contains "Dread" gives the fixed NES wording. Every other
                // key is appended as it is.
                string desc = "Eine ";
                if (key == "TG6")
                {
                    desc += "Krankentagegeldversicherung (TG6)";
                }
                else if (key.Contains("Dread"))
                {
                    desc += "Dread Disease Versicherung (NES)";
                }
                else
                {
                    desc += key;
                }


                // First() throws on an empty list, so every list stored in _tarifergebnisse must
                // hold at least one result. Only that first result's kind decides the case.
                switch (tarifergebnisse.First().TarifergebnisArtID)
                {
                    case BT_ST_ArtPruefergebnis.Normal:
                        // Surcharge takes priority over every other acceptance wording. Clause and
                        // coverage exclusion are only added to the same sentence.
                        if (risikozuschlag)
                        {
                            desc += " kann mit Zuschlag ";
                            if (klausel)
                            {
                                if (ausschlussDeckung)
                                {
                                    // TrimEnd removes the space after "Zuschlag", giving "Eine X
                                    // kann mit Zuschlag, Klausel und Ausschluss Deckungselement
                                    // angenommen werden."
                                    desc = desc.TrimEnd() + ", Klausel und Ausschluss Deckungselement ";
                                }
                                else
                                {
                                    desc += "und Klausel ";
                                }
                            }
                            else if (ausschlussDeckung)
                            {
                                desc += "und Ausschluss Deckungselement ";
                            }
                            desc += "angenommen werden.";
                            _details = true;
                        }
                        else if (ausschlussBUOption)
                        {
                            // Replaces the whole sentence, so this headline does not contain the
                            // product name.
                            desc = "Die BU-Option wird ausgeschlossen.";
                            _details = true;
                        }
                        else if (klausel)
                        {
                            if (ausschlussDeckung)
                            {
                                desc += " kann mit Klausel und Ausschluss Deckungselement angenommen werden.";
                            }
                            else
                            {
                                desc += " kann mit Klausel angenommen werden.";
                            }
                            _details = true;
                        }
                        else if (ausschlussDeckung)
                        {
                            // _details stays false here, so condition lines for this case appear
                            // without a "Details" heading.
                            desc += " kann mit Ausschluss Deckungselement angenommen werden. ";
                        }
                        else if (weiteresAnliegen)
                        {
                            desc += " kann zu normalen Bedingungen angenommen werden.";
                            _details = false;
                        }
                        else
                        {
                            desc += " kann zu normalen Bedingungen angenommen werden.";
                            _details = false;
                        }
                        // Every Normal outcome shows the same OK icon and a single headline line.
                        _grafik = new BT_GraphikObjekt($"/Res/OK_20xp.png", HorizontaleAusrichtung.Linksbuendig, 1);
                        _konkreteTarifergebnisse.Add(
                            BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(desc, BT_Hintergrundfarbe.EvradorBlau1)
                            );
                        break;
                    case BT_ST_ArtPruefergebnis.Pruefung:
                        _grafik = new BT_GraphikObjekt($"/Res/AusfuehrenRot_20xp.png", HorizontaleAusrichtung.Linksbuendig, 1);
                        _konkreteTarifergebnisse.Add(
                            BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(
                                $"Für eine {key} sind weiterführende Informationen erforderlich.", BT_Hintergrundfarbe.EvradorBlau1));
                        // The flag is passed by ref, so changes made by the call decide whether
                        // the "Zwischenergebnisse" heading is written later.
                        AusgabeInfoanforderungen(formulare, anfragen, ref _konkreteTarifergebnisse,
                            ref _zwischenergebnisse);
                        break;
                    case BT_ST_ArtPruefergebnis.InfoAnforderung:
                        _grafik = new BT_GraphikObjekt($"/Res/AusfuehrenRot_20xp.png", HorizontaleAusrichtung.Linksbuendig, 1);
                        _konkreteTarifergebnisse.Add(
                            BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(
                                $"Für eine {key} ist eine Prüfung in der Generaldirektion erforderlich.", BT_Hintergrundfarbe.EvradorBlau1));
                        // The reason block is written only if at least one forwarding reason or
                        // text survived the filtering above.
                        if (weiterleiungsgrund.Count > 0)
                        {
                            _konkreteTarifergebnisse.Add(
                                BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                                    "Grund für die Weiterleitung: ", BT_Hintergrundfarbe.EvradorBlau1));
                            foreach (var _weiter in weiterleiungsgrund)
                            {
                                _konkreteTarifergebnisse.Add(
                                    BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(_weiter,
                                        BT_Hintergrundfarbe.EvradorBlau1));
                            }
                            _zwischenergebnisse = true;
                        }
                        // Form requests are shown only when some result under this key has a form.
                        // The lists passed in come from the whole check result.
                        if (formular)
                        {
                            AusgabeInfoanforderungen(formulare, anfragen, ref _konkreteTarifergebnisse, ref _zwischenergebnisse);
                        }
                        break;
                    case BT_ST_ArtPruefergebnis.Ablehnung:
                        _grafik = new BT_GraphikObjekt($"/Res/AusfuehrenRot_20xp.png", HorizontaleAusrichtung.Linksbuendig, 1);
                        _konkreteTarifergebnisse.Add(
                            BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch($"Eine {key} kann nicht angenommen werden.",
                                BT_Hintergrundfarbe.EvradorBlau1));
                        if (weiterleiungsgrund.Count > 0)
                        {
                            _konkreteTarifergebnisse.Add(
                                BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                                    "Grund für die Ablehnung: ", BT_Hintergrundfarbe.EvradorBlau1));
                            foreach (var _weiter in weiterleiungsgrund)
                            {
                                _konkreteTarifergebnisse.Add(
                                    BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(_weiter,
                                        BT_Hintergrundfarbe.EvradorBlau1));
                            }
                            _zwischenergebnisse = true;
                        }
                        break;
                }

                // Rejections show only the headline and reasons. All other kinds go on to list
                // each result's condition, medical report or question.
                if (tarifergebnisse.First().TarifergebnisArtID !=
                    BT_ST_ArtPruefergebnis.Ablehnung)
                {
                    // Each result is handled by the first of three branches that applies:
                    // condition, then medical report, then question. Results with none of these
                    // add nothing.
                    foreach (var d in tarifergebnisse)
                    {
                        if (d.Kondition != null)
                        {
                            string zeile = "";
                            if (d.Kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag)
                            {
                                // Keys containing "Kapital" or "Risiko" call GetRisikoZuschlagText
                                // with true; all other keys call it with false.
                                if (key.Contains("Kapital") || key.Contains("Risiko"))
                                {
                                    zeile = BT_LebenBasis.GetRisikoZuschlagText(d, true);
                                }
                                else
                                {
                                    zeile = BT_LebenBasis.GetRisikoZuschlagText(d, false);
                                }
                            }
                            else if (d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel ||
                                     d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement)
                            {
                                // If any result under this key is the BU-option exclusion, every
                                // clause line uses "Grund: long text". Otherwise it uses "short
                                // text wegen Grund". Conditions of other kinds leave zeile empty
                                // and still add a line.
                                if (ausschlussBUOption)
                                {
                                    zeile = zeile + d.Kondition.Grund + ": ";
                                    zeile += d.Kondition.KlauselTextLang;
                                }
                                else
                                {
                                    zeile += d.Kondition.KlauselTextKurz;
                                    zeile = zeile + " wegen " + d.Kondition.Grund;
                                }
                            }
                            // The heading is written once and the flag is cleared, so later lines
                            // in this loop follow without a repeated heading.
                            if (_zwischenergebnisse)
                            {
                                _konkreteTarifergebnisse.Add(
                                    BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                                        "Zwischenergebnisse: ", BT_Hintergrundfarbe.EvradorBlau1));
                                _zwischenergebnisse = false;
                            }
                            if (_details)
                            {
                                _konkreteTarifergebnisse.Add(
                                    BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch("Details: ",
                                        BT_Hintergrundfarbe.EvradorBlau1));
                                _details = false;
                            }
                            _konkreteTarifergebnisse.Add(
                                BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(zeile, BT_Hintergrundfarbe.EvradorBlau1));
                        }
                        else if (d.Arztbericht != null)
                        {
                            // The line starts with the attached file name if there is one;
                            // otherwise it starts empty.
                            string zeile = "";
                            if (d.Arztbericht.Datei != null)
                            {
                                zeile = d.Arztbericht.Datei.Dateiname;
                            }
                            if (d.Arztbericht.Untersuchungen != null && d.Arztbericht.Untersuchungen.Count > 0)
                            {
                                if (_zwischenergebnisse)
                                {
                                    _konkreteTarifergebnisse.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(
                                            "Zwischenergebnisse: ",
                                            BT_Hintergrundfarbe.EvradorBlau1));
                                    _zwischenergebnisse = false;
                                }
                                // Builds an introductory line followed by one "- " line for each
                                // examination, in list order.
                                zeile += "mit nachfolgenden Unterlagen: ";
                                _konkreteTarifergebnisse.Add(
                                    BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(zeile,
                                        BT_Hintergrundfarbe.EvradorBlau1));
                                foreach (var un in d.Arztbericht.Untersuchungen)
                                {
                                    zeile = "- " + un;
                                    _konkreteTarifergebnisse.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(zeile,
                                            BT_Hintergrundfarbe.EvradorBlau1));
                                }
                            }
                            else
                            {
                                // Without examinations, only the file name line is added, which is
                                // empty if there is no file.
                                if (_zwischenergebnisse)
                                {
                                    _konkreteTarifergebnisse.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                                            "Zwischenergebnisse: ", BT_Hintergrundfarbe.EvradorBlau1));
                                    _zwischenergebnisse = false;
                                }
                                _konkreteTarifergebnisse.Add(
                                    BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(zeile,
                                        BT_Hintergrundfarbe.EvradorBlau1));
                            }
                        }
                        else if (d.Nachfrage != null)
                        {
                            // zeile always starts with a space, so the length check passes and ":
                            // " always follows. For example, Frage "Raucher" and Text "ja" give "
                            // Raucher: ja".
                            string zeile = " " + d.Nachfrage.Frage;
                            if (zeile.Length > 0)
                            {
                                zeile += ": ";
                            }
                            zeile += d.Nachfrage.Text;
                            // A question is skipped when a line already in the list has this exact
                            // text as the first word of its first word group. This prevents the
                            // same question from appearing twice, for example after
                            // AusgabeInfoanforderungen has already added it.
                            if (!_konkreteTarifergebnisse.Any(_a => _a is BT_Zeile && (_a as BT_Zeile).WortgruppenListe != null &&
                                                                   (_a as BT_Zeile).WortgruppenListe.Count > 0 &&
                                                                   (_a as BT_Zeile).WortgruppenListe[0].WortListe != null &&
                                                                   (_a as BT_Zeile).WortgruppenListe[0].WortListe.Count > 0 &&
                                                                   (_a as BT_Zeile).WortgruppenListe[0].WortListe[0].Text == zeile))
                            {
                                if (_zwischenergebnisse)
                                {
                                    _konkreteTarifergebnisse.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                                            "Zwischenergebnisse: ", BT_Hintergrundfarbe.EvradorBlau1));
                                    _zwischenergebnisse = false;
                                }
                                _konkreteTarifergebnisse.Add(
                                    BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(
                                        zeile, BT_Hintergrundfarbe.EvradorBlau1));
                            }
                        }
                    }
                }
            }
        }
    }
}
