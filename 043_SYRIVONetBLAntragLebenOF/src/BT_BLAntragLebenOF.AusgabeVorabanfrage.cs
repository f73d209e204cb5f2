/*
 * Builds the on-screen result of a risk pre-check for a life insurance application as a flat list
 * of output objects, which the methods here append to through shared ref parameters.
 * ErzeugeAusgabeVorabanfrage takes the first BT_Antragspruefung attached to the application and
 * adds a pink heading and an optional hint. It then adds either a technical-failure notice or the
 * detail results grouped by product ID, which it hands to AusgabeDetailergebnisse. It then removes
 * "Zwischenergebnisse" lines left at the end of expanders or of the list, and closes with two
 * blank lines. AusgabeDetailergebnisseJeVersicherung builds one collapsible section per insurance,
 * AusgabeTarifergebnisse renders a heading and condition, medical report and follow-up lines per
 * tariff key, and CompareErgebnisse orders results by TAA.PersonIstErsteVP.
 */
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Appends a heading for each tariff key to _ausgabe, followed by one line per detail
        /// result, in the dictionary's key order. _inklZuschlaege is only ever set to " inkl.
        /// Zuschlag" and never cleared, so the caller's starting value survives when no qualifying
        /// surcharge occurs. A null or empty dictionary adds nothing.
        /// </summary>
        private static void AusgabeTarifergebnisse(Dictionary<string, List<BT_DetailPruefergebnis>> _tarifergebnisse, ref List<BT_AusgabeObjekt> _ausgabe, ref string _inklZuschlaege, bool _vorabanfrage = false)
        {
            if (_tarifergebnisse != null && _tarifergebnisse.Count > 0)
            {
                foreach (string tid in _tarifergebnisse.Keys)
                {

                    if (_tarifergebnisse.Keys.Count > 0)
                    {
                        // The keys "R", "Ra" and "B" must match exactly and get a fixed "Tarif"
                        // heading. Any other non-null key is shown as it stands unless
                        // _vorabanfrage is set.
                        if (tid == "R")
                            _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Tarif R", BT_Hintergrundfarbe.KeineFarbe));
                        else if (tid == "Ra")
                            _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Tarif Ra", BT_Hintergrundfarbe.KeineFarbe));
                        else if (tid == "B")
                            _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Tarif B", BT_Hintergrundfarbe.KeineFarbe));
                        else if (tid != null)
                        {
                            // In pre-check mode the key is matched by substring in this order, and
                            // the first hit wins. "NBP" is tested before the catch-all "N", so
                            // "NBP1" gets the care heading, while a key like "XN" falls through to
                            // "Risiko- und Kapitalversicherung". A key matching none of them is
                            // shown unchanged.
                            if (_vorabanfrage)
                            {
                                if (tid != null && tid.Contains("SBU"))
                                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Berufsunfähigkeitsversicherung", BT_Hintergrundfarbe.KeineFarbe));
                                else if (tid != null && tid.Contains("NBP"))
                                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Pflegeversicherung", BT_Hintergrundfarbe.KeineFarbe));
                                else if (tid != null && tid.Contains("SGU"))
                                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Grundfähigkeitsversicherung", BT_Hintergrundfarbe.KeineFarbe));
                                else if (tid != null && tid.Contains("IBA"))
                                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Basis-Erwerbsausfall-Versicherung", BT_Hintergrundfarbe.KeineFarbe));
                                else if (tid != null && tid.Contains("N"))
                                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Risiko- und Kapitalversicherung", BT_Hintergrundfarbe.KeineFarbe));
                                else
                                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe(tid, BT_Hintergrundfarbe.KeineFarbe));
                            }
                            else
                                _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe(tid, BT_Hintergrundfarbe.KeineFarbe));
                        }
                    }

                    List<BT_DetailPruefergebnis> tarifergebnis;

                    // The details of the current key are rendered in stored order. Each detail is
                    // checked for Kondition first, then Arztbericht, then Nachfrage, so a detail
                    // carrying several of these is shown only as the first.
                    if (_tarifergebnisse.TryGetValue(tid, out tarifergebnis))
                    {
                        foreach (BT_DetailPruefergebnis detail in tarifergebnis)
                        {
                            if (detail.Kondition != null)
                            {
                                string bezeichnung = "";

                                // Surcharges take their text from
                                // BT_LebenBasis.GetRisikoZuschlagText. Every surcharge except an
                                // occupational surcharge or discount marks the result as including
                                // a surcharge.
                                if (detail.Kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag)
                                {
                                    bezeichnung = BT_LebenBasis.GetRisikoZuschlagText(detail, false);

                                    if (detail.Kondition.ArtID != BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)
                                    {
                                        _inklZuschlaege = " inkl. Zuschlag";
                                    }
                                }
                                else if (detail.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel || detail.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement)
                                {
                                    // Clauses and cover exclusions read "<short clause text> wegen
                                    // <reason>". Any other condition kind leaves bezeichnung
                                    // empty, and an empty indented line is still added below.
                                    bezeichnung += detail.Kondition.KlauselTextKurz;
                                    bezeichnung += " wegen " + detail.Kondition.Grund;
                                }

                                // Condition lines get a left margin of 6 through the last
                                // argument; medical report lines below use 0.
                                _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(bezeichnung, BT_Hintergrundfarbe.KeineFarbe, null, 6));
                            }
                            else if (detail.Arztbericht != null)
                            {
                                string bezeichnung = "";

                                // The line starts with the report's file name when a file is
                                // attached, otherwise it starts empty.
                                if (detail.Arztbericht.Datei != null)
                                {
                                    bezeichnung = detail.Arztbericht.Datei.Dateiname;
                                }

                                // With examinations, a header line is followed by one "- " line
                                // per examination. For example, file "a.pdf" with ["EKG"] gives
                                // "a.pdf mit nachfolgenden Unterlagen: " and then "- EKG". Without
                                // examinations only the file name line is added, which is empty
                                // when there is no file.
                                if (detail.Arztbericht.Untersuchungen != null && detail.Arztbericht.Untersuchungen.Count > 0)
                                {
                                    // A space separates the file name from this phrase.
                                    bezeichnung += (bezeichnung.Length > 0 ? " " : "") + "mit nachfolgenden Unterlagen: ";

                                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(bezeichnung, BT_Hintergrundfarbe.KeineFarbe, null, 0));

                                    foreach (var untersuchung in detail.Arztbericht.Untersuchungen)
                                    {
                                        // bezeichnung is reused for each examination line, since
                                        // the header has already been added.
                                        bezeichnung = "- " + untersuchung;
                                        _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(bezeichnung, BT_Hintergrundfarbe.KeineFarbe, null, 0));
                                    }
                                }
                                else _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(bezeichnung, BT_Hintergrundfarbe.KeineFarbe, null, 0));
                            }
                            else if (detail.Nachfrage != null)
                            {
                                // ": " is appended only when Frage is neither null nor empty.
                                string bezeichnung = " " + detail.Nachfrage.Frage;

                                // Example: Frage "Raucher" and Text "ja" give " Raucher: ja",
                                // while a null Frage gives " ja". The leading space is removed by
                                // TrimStart before comparing and adding.
                                if (!string.IsNullOrEmpty(detail.Nachfrage.Frage))
                                {
                                    bezeichnung += ": ";
                                }

                                bezeichnung += detail.Nachfrage.Text;

                                // Skips a follow-up question whose text is already the first word
                                // of an existing line, so the same question listed under several
                                // products appears once. The comparison uses the same trimmed
                                // text that the line is added with.
                                string zeile = bezeichnung.TrimStart();
                                // Only BT_Zeile entries whose first word group and word list are
                                // non-empty take part, so other output objects never block the
                                // line. The scan covers everything added so far, including
                                // headings and lines from earlier tariff keys.
                                if (!_ausgabe.Where(_a => _a is BT_Zeile && (_a as BT_Zeile).WortgruppenListe != null && (_a as BT_Zeile).WortgruppenListe.Count > 0 && (_a as BT_Zeile).WortgruppenListe[0].WortListe != null && (_a as BT_Zeile).WortgruppenListe[0].WortListe.Count > 0 && (_a as BT_Zeile).WortgruppenListe[0].WortListe[0].Text == zeile).Any())
                                {
                                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(zeile, BT_Hintergrundfarbe.KeineFarbe, null, 6));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Comparison for ordering detail results: an entry whose BetroffenePerson passes
        /// TAA.PersonIstErsteVP comes before one that does not (-1, or 1 the other way round). If
        /// both pass, both fail, or either person is null, the result is 0. Passed to List.Sort,
        /// which is not stable, such entries keep no defined relative order.
        /// </summary>
        private int CompareErgebnisse(BT_DetailPruefergebnis a, BT_DetailPruefergebnis b)
        {
            if (a.BetroffenePerson != null && b.BetroffenePerson != null)
            {
                // The three branches cover all four true/false combinations of the two checks, so
                // the final return 0 is reached only when a person is missing.
                if ((TAA.PersonIstErsteVP(a.BetroffenePerson.PartnerID) && TAA.PersonIstErsteVP(b.BetroffenePerson.PartnerID)) || (!TAA.PersonIstErsteVP(a.BetroffenePerson.PartnerID) && !TAA.PersonIstErsteVP(b.BetroffenePerson.PartnerID)))
                {
                    return 0;
                }
                else if (TAA.PersonIstErsteVP(a.BetroffenePerson.PartnerID) && !TAA.PersonIstErsteVP(b.BetroffenePerson.PartnerID))
                {
                    return -1;
                }
                else if (!TAA.PersonIstErsteVP(a.BetroffenePerson.PartnerID) && TAA.PersonIstErsteVP(b.BetroffenePerson.PartnerID))
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds the complete pre-check output list. Setting _aufrufVonAngebotprogramm skips
        /// reading the capture fields, and _inhaus is only passed on to that read.
        /// </summary>
        public List<BT_AusgabeObjekt> ErzeugeAusgabeVorabanfrage(bool _inhaus = false, bool _aufrufVonAngebotprogramm = false)
        {
            if (!_aufrufVonAngebotprogramm)
            {
                //Bitte nicht überschreiben, Erfassungsfelder wurden bereits im Aufrufer gelesen!
                GetErfassungsfelderVorabPruefung(true, _inhaus, false);
            }

            List<BT_AusgabeObjekt> _ausgabe = new List<BT_AusgabeObjekt>();

            Log4BT.Info(BT_LogBereich.Tarifierungsaufbereitung, "ErzeugeAusgabeVorabanfrage");

            // Only the first BT_Antragspruefung among the additional application data is used.
            // Without one, or without a Pruefergebnis, the result holds only the two trailing
            // blank lines.
            if (((TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null) && ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0))
            {
                BT_Antragspruefung vorabPruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (vorabPruefung != null && vorabPruefung.Pruefergebnis != null)
                {
                    // When both the presets and the check flag a scanned application, an empty
                    // list is returned at once, without the trailing blank lines.
                    if (Voreinstellungsdaten.ScanAntrag == true && vorabPruefung.ScanAntrag == true)
                    {
                        return _ausgabe;
                    }

                    BT_Pruefergebnis pruefergebnis = vorabPruefung.Pruefergebnis;

                    string ueberschrift = "Ergebnis der Risikovoranfrage";

                    _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(ueberschrift, BT_Hintergrundfarbe.Rosa));

                    if (!string.IsNullOrEmpty(pruefergebnis.Hinweis))
                    {
                        _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(pruefergebnis.Hinweis, BT_Hintergrundfarbe.KeineFarbe, null, 6));
                    }

                    // A technical check result shows a red icon and two fixed messages instead of
                    // any detail results.
                    if (pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.PruefungTechnisch)
                    {
                        _ausgabe.Add(new BT_GraphikObjekt("/Res/AusfuehrenRot_20xp.png", HorizontaleAusrichtung.Linksbuendig, 1));
                        _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Leider ist die Risikoprüfung aus technischen Gründen nicht möglich.", BT_Hintergrundfarbe.KeineFarbe, null, 6));
                        _ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Deshalb ist eine Antragsprüfung in der Generaldirektion erforderlich.", BT_Hintergrundfarbe.KeineFarbe, null, 6));
                    }
                    else
                    {
                        Log4BT.Info(BT_LogBereich.Tarifierungsaufbereitung, "ErzeugeAusgabeVorabanfrage, hat Detailpruefergebnis");

                        Dictionary<string, List<BT_DetailPruefergebnis>> details = new Dictionary<string, List<BT_DetailPruefergebnis>>();

                        // Details are grouped by ProduktID, and entries with a null or empty ID
                        // are dropped. Each group keeps the arrival order, so IDs SBU, NBP, SBU
                        // give {SBU: [1st, 3rd], NBP: [2nd]}.
                        foreach (BT_DetailPruefergebnis detail in pruefergebnis.DetailPruefergebnis)
                        {
                            if (!string.IsNullOrEmpty(detail.ProduktID))
                            {
                                if (details.ContainsKey(detail.ProduktID))
                                {
                                    List<BT_DetailPruefergebnis> vorhD;

                                    if (details.TryGetValue(detail.ProduktID, out vorhD))
                                    {
                                        vorhD.Add(detail);
                                    }
                                }
                                else
                                {
                                    List<BT_DetailPruefergebnis> ersterD = new List<BT_DetailPruefergebnis> ();
                                    ersterD.Add(detail);
                                    details.Add(detail.ProduktID, ersterD);
                                }
                            }
                        }

                        Log4BT.Info(BT_LogBereich.Tarifierungsaufbereitung, "ErzeugeAusgabeVorabanfrage: ruft AusgabeDetailergebnisse auf");
                        // Daten and the grouped details go to AusgabeDetailergebnisse, which
                        // appends its output to the same list.
                        AusgabeDetailergebnisse(Daten, pruefergebnis, details, ref _ausgabe);
                    }
                }
            }

            // Each pass removes at most one "Zwischenergebnisse" line that is the last or
            // second-to-last child of an expander. After a removal both loops are left and the
            // scan restarts, so a line that moves into the last two places is caught on the next
            // pass. Example: children [Zw, A, Zw] first lose index 2, then [Zw, A] loses index 0,
            // leaving [A].
            bool loeschen = false;

            do
            {
                loeschen = false;

                var expander = _ausgabe.Where(_a => _a is BT_ExpanderObjekt);

                if (expander.Any())
                {
                    foreach (var _e in expander)
                    {
                        // count is the child's index and goes up for every child, line or not, so
                        // positions are measured over all children.
                        int count = 0;
                        BT_Zeile text = null;

                        foreach (var _ae in (_e as BT_ExpanderObjekt).KindAusgabeObjekte)
                        {
                            if (_ae is BT_Zeile)
                            {
                                // text holds the line just tested. Because the loop breaks as soon
                                // as loeschen is set, this is the line removed below.
                                text = _ae as BT_Zeile;

                                if (text.WortgruppenListe.Any(wg => wg.WortListe.Any(w => w.Text.Contains("Zwischenergebnisse"))))
                                {
                                    if ((count == ((_e as BT_ExpanderObjekt).KindAusgabeObjekte.Count - 1)) || (count == ((_e as BT_ExpanderObjekt).KindAusgabeObjekte.Count - 2)))
                                    {
                                        loeschen = true;
                                    }
                                }

                                if (loeschen)
                                {
                                    break;
                                }
                            }

                            count++;
                        }

                        if (loeschen)
                        {
                            (_e as BT_ExpanderObjekt).KindAusgabeObjekte.Remove(text);
                            break;
                        }
                    }
                }
            }
            while ((loeschen));

            // A top-level "Zwischenergebnisse" line in the final position is dropped once; an
            // earlier one that becomes last is not checked again.
            var letzter = _ausgabe.LastOrDefault() as BT_Zeile;

            if (letzter != null)
            {
                if (letzter.WortgruppenListe.Any(wg => wg.WortListe.Any(w => w.Text.Contains("Zwischenergebnisse"))))
                {
                    _ausgabe.Remove(letzter);
                }
            }

            _ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            Log4BT.Info(BT_LogBereich.Tarifierungsaufbereitung, "ErzeugeAusgabeVorabanfrage: ausgabe wird erzeugt.");

            return _ausgabe;
        }

        /// <summary>
        /// Adds a blank line, then a pink expander for one insurance, collapsed unless
        /// _expanderOeffnen is set, and then a status icon. Every tariff key containing
        /// _versicherung is rendered into the expander through AusgabeKonkreteTarifergebnisse, and
        /// the icon kept is the one from the last of those calls.
        /// </summary>
        private static void AusgabeDetailergebnisseJeVersicherung(string _versicherung, BT_Geschaeftsvorgang _daten, BT_Pruefergebnis _pruefergebnis, Dictionary<string, List<BT_DetailPruefergebnis>> _tarifergebnisse, bool _expanderOeffnen, ref List<BT_AusgabeObjekt> _ausgabe)
        {
            BT_GraphikObjekt graphik = null;

            string versicherung = _versicherung;

            _ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Only exactly "TG6" and any name containing "Dread" get a display name; other names
            // are shown unchanged.
            if (_versicherung == "TG6")
            {
                versicherung = "Krankentagegeldversicherung (TG6)";
            }
            else if (_versicherung.Contains("Dread"))
            {
                versicherung = "Dread Disease (NES)";
            }

            BT_ExpanderObjekt expander = new BT_ExpanderObjekt()
            {
                AnzeigeText = versicherung,
                ExpanderZu = !_expanderOeffnen
            };

            expander.FarbigHinterlegen = BT_Hintergrundfarbe.Rosa;

            List<BT_AusgabeObjekt> expanderInhalt = new List<BT_AusgabeObjekt>();

            if (_tarifergebnisse != null)
            {
                // This is a substring match, so "TG6" also picks up keys like "TG6A".
                var laufendeVersicherung = _tarifergebnisse.Keys.Where(_k => _k.Contains(_versicherung));

                if (laufendeVersicherung.Any())
                {
                    foreach (string erVersicherung in laufendeVersicherung)
                    {
                        // This call may also append to _ausgabe directly. Such entries appear
                        // before the expander, which is added to _ausgabe only after this loop.
                        AusgabeKonkreteTarifergebnisse(erVersicherung, _daten, _pruefergebnis, _tarifergebnisse, ref _ausgabe, ref expanderInhalt, out graphik);
                    }
                }
                else
                {
                    // No matching key means no findings for this insurance. It gets the OK icon
                    // and a sentence such as "Eine Krankentagegeldversicherung (TG6) kann zu
                    // normalen Bedingungen angenommen werden".
                    graphik = new BT_GraphikObjekt("/Res/OK_20xp.png", HorizontaleAusrichtung.Linksbuendig, 1);

                    if (versicherung.Contains("Dread"))
                    {
                        // The Dread name is lengthened again so the sentence reads "Eine Dread
                        // Disease Versicherung (NES) ...", while the expander keeps the shorter
                        // text.
                        versicherung = "Dread Disease Versicherung (NES)";
                    }

                    expanderInhalt.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Eine " + versicherung + " kann zu normalen Bedingungen angenommen werden", BT_Hintergrundfarbe.KeineFarbe, null, 6));
                }
            }
            else
            {
                // A null dictionary gets the same acceptance output as having no matching key.
                graphik = new BT_GraphikObjekt("/Res/OK_20xp.png", HorizontaleAusrichtung.Linksbuendig, 1);

                if (versicherung.Contains("Dread"))
                {
                    versicherung = "Dread Disease Versicherung (NES)";
                }

                expanderInhalt.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Eine " + versicherung + " kann zu normalen Bedingungen angenommen werden", BT_Hintergrundfarbe.KeineFarbe, null, 6));
            }

            _ausgabe.Add(expander);

            expander.KindAusgabeObjekte.AddRange(expanderInhalt);

            // The icon follows the expander and is left out only when the last
            // AusgabeKonkreteTarifergebnisse call returned null.
            if (graphik != null)
            {
                _ausgabe.Add(graphik);
            }
        }
    }
}
