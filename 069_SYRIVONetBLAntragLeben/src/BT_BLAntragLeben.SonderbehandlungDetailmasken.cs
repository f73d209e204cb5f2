/*
 * Numbers the questions of a repeated detail group (a BT_Gliederungspunkt) by replacing the "*"
 * placeholder in their FachlicheID with a computed number, and marks them as required. The number
 * is the sum of three parts. The first is a block offset chosen from the group's heading text. The
 * second is a multiple of 10000 derived from the group's leading simple question. The third is a
 * running entry counter seeded from the group's "AnzahlEintraege" info. Starting at the insertion
 * position, the code walks forward through the local insertion list for as long as the entries
 * there are groups whose heading contains the same text, renumbering each such copy. It stops at
 * the first copy whose answer is missing, or at the first entry that does not match; in the second
 * case it also renumbers the passed group itself with the next counter value. Diagnose mode uses a
 * layout whose first element is a selection question; that question is hidden and made required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using System.Resources;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Static helper. _text selects both the numbering offset and which element of a group is
        /// examined. _diagnose selects the group layout, and _vorabanfrage leaves some free-text
        /// questions at their current Optional setting. The caller's _einfuegePos is only read and
        /// is never advanced. Of the other ref parameters, the content of _gliederungspunkt, the
        /// insertion-list groups it visits and _gliederungspunktAnlegen can be changed.
        /// </summary>
        private static void SonderbehandlungDetailmasken( 
            bool _diagnose, 
            string _text, 
            ref BT_Gliederungspunkt _gliederungspunkt, 
            ref bool _gliederungspunktAnlegen, 
            ref int _einfuegePos, 
            ref List<BT_Element> _lokaleEinfuegeListe, 
            ref List<BT_Element> _elemente,
            int _anzahlErkrankungAusVorabanfrage,
            bool _vorabanfrage = false
            )
        {
            // Same text as _text. The heading rename and the "Rauch", "Versicherung" and
            // "Rauchangaben" checks below use this copy, while matching against list entries uses
            // _text.
            string lokalerText = _text;
            // Position inside a group's Element list of the question whose "*" gets replaced. It
            // is either 0 or 1 and is fixed by the diagnose check further down.
            int frageTextIndex = 0;

            BT_WertMitID wert = _gliederungspunkt?.TechnischeInfo.Where(_t => (_t.ID == "OkButton")).FirstOrDefault();


            // Heading texts that match no case leave vpStart at 0, so their numbers come only from
            // index and the entry counter.
            int vpStart = 0;

            // Each case group owns its own offset, mostly in steps of 100; for example "Drogen"
            // gives 2600 and "HIV" gives 2800. Spelling variants of the same heading sit in one
            // case group, so they share one offset.
            switch (_text)
            {
                case "zu 1a) Herz-/Kreislauferkrankung":
                case "Herz-/Kreislauferkrankung":
                case "Erkrankung - Arbeitsunfähigkeit":
                case "Erkrankung letzte 5 Jahre":
                case "Erkrankung":
                case "zu 1a) Erkrankung/Beschwerden - Orthopäde / Chriurg":
                case "zu 1a) Erkrankung/Beschwerden - Orthopäde/Chriurg":
                    // The only offset taken from a parameter. With 3 diseases from a prior
                    // inquiry, vpStart is 3, so the first copy in this group is numbered index + 3
                    // + its counter and continues after those entries.
                    vpStart = 0 + _anzahlErkrankungAusVorabanfrage;
                    break;
                case "zu 1b) Erkrankung der Atmungsorgane":
                case "Erkrankung der Atmungsorgane":
                case "Erkrankung Krankenhausaufenthalt":
                case "zu 1b) Erkrankung/Beschwerden - Internist":
                    vpStart = 100;
                    break;
                case "Erkrankung der Verdauungsorgane":
                case "zu 1c) Erkrankung der Verdauungsorgane":
                case "zu 2. körperliches Gebrechen":
                case "zu 1c) Erkrankung/Beschwerden - Nervenarzt":
                    vpStart = 200;
                    break;
                case "Erkrankung der Harn-/Geschlechtsorgane":
                case "zu 1d) Erkrankung der Harn-/Geschlechtsorgane":
                case "zu 1d) Erkrankung/Beschwerden- Frauenarzt/Urologe":
                    vpStart = 300;
                    break;
                case "zu 1e) Stoffwechselerkrankung":
                case "Stoffwechselerkrankung":
                case "zu 1e) Erkrankung/Beschwerden - Krebsspezialist":
                    vpStart = 400;
                    break;
                case "zu 1f) Erkrankung des Gehirns oder des Nervensystems":
                case "Erkrankung des Gehirns oder des Nervensystems":
                case "zu 1f) Erkrankung/Beschwerden - Kinderarzt/Jugendmediziner":
                    vpStart = 500;
                    break;
                case "Erkrankung des Bewegungsapparates":
                case "zu 1g) Erkrankung des Bewegungsapparates":
                case "zu 1g) Erkrankung/Beschwerden - Röntgenarzt/Strahlentherapeut":
                case "zu 1g) Erkrankung/Beschwerden - Röntenarzt/Strahlentheapeut":
                    vpStart = 600;
                    break;
                case "zu 1i) Erkrankung des Gehörs":
                case "Erkrankung des Gehörs":
                case "zu 1i) Erkrankung/Beschwerden - Hausarzt/Allgemeinmediziner":
                    vpStart = 700;
                    break;
                case "Hauterkrankung oder Allergie":
                case "zu 1j) Hauterkrankung oder Allergie":
                case "zu 1j) Erkrankung/Beschwerden - sonstige Ärzte":
                    vpStart = 800;
                    break;
                case "Tumorerkrankung":
                case "zu 1k) gutartige Tumorerkrankung":
                case "zu 1k) Erkrankung/Beschwerden - Nichtärztliche Behandler":
                    vpStart = 900;
                    break;
                case "Infektionskrankheit":
                case "zu 1l) Infektionkrankheit":
                case "zu 1l) Erkrankung/Beschwerden - Physio-/Ergotherapeut":
                case "zu 1l) Erkrankung/Beschwerden - stationäre Einrichtungen":
                    vpStart = 1000;
                    break;
                case "zu 1m) psychische Erkrankung":
                case "zu 1m) Erkrankung/Beschwerden - Logopäde":
                    vpStart = 1100;
                    break;
                case "zu 2) bösartige Tumorerkrankung":
                case "zu 4) bösartige Tumorerkrankung":
                case "zu 2) sonstige Erkrankungen":
                    vpStart = 1200;
                    break;
                case "Minderung der Erwerbsfähigkeit":
                case "Detail":
                    vpStart = 1300;
                    break;
                case "zu 3) Behandlung - Untersuchung - Operation":
                    vpStart = 1400;
                    break;
                case "Operation - Krankenhausaufenthalt - Unfall":
                case "zu 4) Operation - Krankenhausaufenthalt - Unfall":
                    vpStart = 1500;
                    break;
                case "Erkrankung der Augen":
                case "zu 1h) Erkrankung der Augen":
                case "zu 1h) Erkrankung/Beschwerden - Narkosearzt/Intensivmediziner/Schmerztherapeut":
                    vpStart = 1600;
                    break;
                case "Bindewebserkrankung":
                case "Bindegewebserkrankung":
                    vpStart = 2500;
                    break;
                case "Berufsrisiko":
                    vpStart = 1700;
                    break;
                case "Freizeitrisiko":
                    vpStart = 1800;
                    break;
                case "Land":
                    vpStart = 2200;
                    break;
                case "Versicherung - erschwert":
                    vpStart = 1900;
                    break;
                case "zu 3) Medikament":
                case "zu 5) Medikament":
                    vpStart = 2000;
                    break;
                case "Versicherung - bestehend/beantragt":
                    vpStart = 2100;
                    break;
                case "Rauchangaben":
                    vpStart = 2300;
                    break;
                case "Erkrankung anerkannte Pflegestufe":
                    vpStart = 2400;
                    break;
                case "Minderung der Erwerbsfähigkeit, Wehrdienstbeschädigung":
                case "Beeinträchtigungen":
                    vpStart = 2500;
                    break;
                case "Drogen":
                    vpStart = 2600;
                    break;
                case "Alkohol":
                    vpStart = 2700;
                    break;
                case "HIV":
                    vpStart = 2800;
                    break;
                case "zu 1n) Erkrankung/Beschwerden - Psychologe/Psychotherapeut":
                    vpStart = 2900;
                    break;
                case "zu 1o) Erkrankung/Beschwerden- sonstige Behandler":
                    vpStart = 3000;
                    break;
                case "zu 1p) Erkrankung/Beschwerden- Krankenhaus":
                    vpStart = 3100;
                    break;
                case "zu 1q) Erkrankung/Beschwerden - Kureinrichtungen":
                    vpStart = 3200;
                    break;
                case "zu 1r) Erkrankung/Beschwerden - Rehabilitationsklinik":
                    vpStart = 3300;
                    break;
                case "zu 1s) Erkrankung/Beschwerden - Tagesklinik":
                    vpStart = 3400;
                    break;
                case "zu 1t) Erkrankung/Beschwerden - sonstige Klinik":
                    vpStart = 3500;
                    break;
                case "Auffälligkeiten Vorsorgeuntersuchung":
                    vpStart = 3600;
                    break;
            }

            // In diagnose mode, the listed headings keep the examined question at position 0. All
            // other headings examine position 1, the element behind the leading selection
            // question. Outside diagnose mode the position is always 0.
            if (_diagnose)
            {
                if (_text == "Erkrankung - Arbeitsunfähigkeit"
                    || _text == "Erkrankung letzte 5 Jahre"
                    || _text == "Erkrankung Krankenhausaufenthalt"
                    || _text == "zu 2. körperliches Gebrechen"
                    || _text == "Erkrankung anerkannte Pflegestufe"
                    || _text == "Minderung der Erwerbsfähigkeit, Wehrdienstbeschädigung"
                    || _text == "Erkrankung"
                    || _text == "Herz-/Kreislauferkrankung"
                    || _text == "Erkrankung der Atmungsorgane"
                    || _text == "Erkrankung der Verdauungsorgane"
                    || _text == "Erkrankung der Harn-/Geschlechtsorgane"
                    || _text == "Stoffwechselerkrankung"
                    || _text == "Erkrankung des Gehirns oder des Nervensystems"
                    || _text == "Bindegewebserkrankung"
                    || _text == "Bindewebserkrankung"
                    || _text == "Tumorerkrankung"
                    || _text == "Infektionkrankheit"
                    || _text == "Infektionskrankheit"
                    || _text == "Operation - Krankenhausaufenthalt - Unfall"
                    || _text == "Drogen"
                    || _text == "Alkohol"
                    || _text == "HIV"
                    || _text == "Beeinträchtigungen"
                    || _text == "Erkrankung des Bewegungsapparates"
                    || _text == "Erkrankung der Augen"
                    || _text == "Erkrankung des Gehörs"
                    || _text == "Hauterkrankung oder Allergie")
                {
                    frageTextIndex = 0;
                }
                else
                {
                    frageTextIndex = 1;
                }
            }
            else
            {
                frageTextIndex = 0;
            }

            // Without a group nothing is renamed or renumbered, and _gliederungspunktAnlegen keeps
            // the caller's value.
            if (_gliederungspunkt != null)
            {
                BT_Gliederungspunkt letztesGliederungspunkt = null;

                // The heading is reset when it does not contain the text or is not longer than it.
                // For example, "Erkrankung" becomes "Erkrankung 1", "Erkrankung 2" stays unchanged
                // because it already contains the text and is longer, and "Rauchangaben" is reset
                // without the " 1" suffix.
                if (!_gliederungspunkt.Text.Contains(lokalerText) || _gliederungspunkt.Text.Length <= lokalerText.Length)
                {
                    _gliederungspunkt.Text = lokalerText;
                    if (!lokalerText.Contains("Rauch"))
                    {
                        _gliederungspunkt.Text = _gliederungspunkt.Text + " 1";
                    }
                }

                // Cleared for every non-null group, whatever the scan below finds.
                _gliederungspunktAnlegen = false;

                // Local cursor. Moving it forward never changes the caller's _einfuegePos.
                int einfuegePosition = _einfuegePos;
                int anzahlErledigteKrankheiten = 0;
                // Running number added into every ID. It is incremented before each renumbering,
                // so the first copy found gets the seed + 1.
                int letztesEintragElement = 0;
                // Stays 10000 unless the examined element is a BT_EinfacheFrage.
                int index = 10000;

                // Guards the ElementAt call against groups with too few elements.
                if (_gliederungspunkt.Element.Count > frageTextIndex)
                {
                    if (_gliederungspunkt.Element.ElementAt(frageTextIndex) is BT_EinfacheFrage)
                    {
                        // For example, a result of 2 from ErmittleIndexvonVpAusFachlicheId gives
                        // 20000, and a result of 0 makes index 0, so only vpStart and the counter
                        // remain.
                        index =
                            ErmittleIndexvonVpAusFachlicheId(((BT_EinfacheFrage)_gliederungspunkt.Element.ElementAt(frageTextIndex)).FachlicheID) *
                            10000;
                    }
                }

                // In diagnose mode, or at position 0, the scan begins one entry after the
                // insertion position; otherwise it begins at the position itself.
                if (_diagnose || einfuegePosition == 0)
                {
                    einfuegePosition++;
                }

                if (!_diagnose)
                {
                    anzahlErledigteKrankheiten = 1;
                }

                // The seed for the running number. If the group has no "AnzahlEintraege" info, the
                // count starts at 0.
                var einTechnicheInfo = _gliederungspunkt.TechnischeInfo.Where(_t => (_t.ID == "AnzahlEintraege")).FirstOrDefault();

                if (einTechnicheInfo != null)
                {
                    // A value that is not an integer string makes Convert.ToInt32 throw, which
                    // leaves the method before any question is renumbered.
                    letztesEintragElement = Convert.ToInt32(einTechnicheInfo.Wert);
                }

                bool exitfor = false;

                // One pass per consecutive matching copy, plus at most one final pass that either
                // renumbers the passed group or ends at the list's end.
                while (exitfor == false)
                {
                    // Once the cursor reaches or passes the end of the list, the else branch ends
                    // the loop.
                    if (_lokaleEinfuegeListe.Count > einfuegePosition)
                    {
                        letztesGliederungspunkt = null;
                        // A negative position leaves letztesGliederungspunkt null, which is
                        // handled like a non-matching entry.
                        if (einfuegePosition >= 0)
                        {
                            letztesGliederungspunkt = _lokaleEinfuegeListe.ElementAt(einfuegePosition) as BT_Gliederungspunkt;
                        }

                        // An entry that is not a group, or whose heading lacks _text, ends the run
                        // of copies, and the passed group is numbered with the next counter value.
                        // Because exitfor is set to true right here, every later exitfor = true in
                        // this branch changes nothing, and the loop always stops after this pass.
                        if (letztesGliederungspunkt == null || !letztesGliederungspunkt.Text.Contains(_text))
                        {
                            anzahlErledigteKrankheiten++;
                            letztesEintragElement++;
                            exitfor = true;
                            // Example trace: with index 10000, vpStart 100 and a seed of 0, two
                            // matching copies get 10101 and 10102, and this group then gets 10103.
                            if (_diagnose)
                            {
                                // Element 0, if it is a selection list, is made required and
                                // hidden. The "Unsichtbar" info is added only when it is absent,
                                // so repeated calls do not duplicate it.
                                if (_gliederungspunkt.Element != null && _gliederungspunkt.Element.Count > 0)
                                {
                                    BT_FrageWertelisteMitID komplettetFrage = _gliederungspunkt.Element.ElementAt(0) as BT_FrageWertelisteMitID;

                                    if (komplettetFrage != null)
                                    {
                                        if (komplettetFrage.LiefereTechnischeInfo("Unsichtbar") == null)
                                        {
                                            komplettetFrage.AddTechnischeInfo("Unsichtbar", "true");
                                        }
                                        komplettetFrage.Optional = false;
                                    }
                                    // Expects Element to hold an entry at frageTextIndex, plus one
                                    // after it when that entry is a selection list. A free-text
                                    // question is used directly; otherwise the free text that
                                    // follows the list is used.
                                    BT_FrageText mitIDFrage = _gliederungspunkt.Element.ElementAt(frageTextIndex) as BT_FrageText;

                                    if (mitIDFrage == null)
                                    {
                                        BT_FrageWertelisteMitID werteFrage = _gliederungspunkt.Element.ElementAt(frageTextIndex) as BT_FrageWertelisteMitID;

                                        // An element that is neither free text nor a selection
                                        // list leaves this group unnumbered.
                                        if (werteFrage == null)
                                        {
                                            exitfor = true;
                                        }
                                        else
                                        {
                                            werteFrage.Optional = false;
                                            // The follow-up question is read at frageTextIndex + 1
                                            // without a length check, so the list must be followed
                                            // by another element.
                                            mitIDFrage = _gliederungspunkt.Element.ElementAt(frageTextIndex + 1) as BT_FrageText;

                                            // The follow-up free text is handled only when the
                                            // list already holds at least one chosen value.
                                            if (mitIDFrage != null && werteFrage.AntwortWertelisteMitID != null && werteFrage.AntwortWertelisteMitID.WertMitID != null && werteFrage.AntwortWertelisteMitID.WertMitID.Count > 0)
                                            {
                                                // Only when the first chosen value equals "999999"
                                                // is the follow-up text renumbered and made
                                                // required. Any other value just passes it to
                                                // AddTechnischeInfoNurAnzeige with its "*" left in
                                                // place.
                                                if (werteFrage.AntwortWertelisteMitID.WertMitID[0].Wert == "999999")
                                                {
                                                    mitIDFrage.FachlicheID = mitIDFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                                    mitIDFrage.Optional = false;
                                                    // AddTechnischeInfoNurAnzeige is applied only to
                                                    // questions whose free-text answer is non-empty.
                                                    if (mitIDFrage.AntwortText != null && mitIDFrage.AntwortText.Freitext != null && mitIDFrage.AntwortText.Freitext.Length > 0)
                                                    {
                                                        AddTechnischeInfoNurAnzeige(mitIDFrage);
                                                    }
                                                    else
                                                    {
                                                        exitfor = true;
                                                    }
                                                }
                                                else
                                                {
                                                    AddTechnischeInfoNurAnzeige(mitIDFrage);
                                                }
                                            }
                                            else
                                            {
                                                exitfor = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // string.Replace swaps every "*" in the ID. For example,
                                        // index 10000, vpStart 100 and counter 3 turn each "*"
                                        // into "10103".
                                        mitIDFrage.FachlicheID = mitIDFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                        // During a prior inquiry the free-text question keeps its
                                        // current Optional setting.
                                        if (!_vorabanfrage)
                                        {
                                            mitIDFrage.Optional = false;
                                        }

                                        if (mitIDFrage.AntwortText != null && mitIDFrage.AntwortText.Freitext != null && mitIDFrage.AntwortText.Freitext.Length > 0)
                                        {
                                            AddTechnischeInfoNurAnzeige(mitIDFrage);
                                        }
                                        else
                                        {
                                            exitfor = true;
                                        }
                                    }
                                }
                            }
                            else if (_gliederungspunkt.Element != null && _gliederungspunkt.Element.Count > 0)
                            {
                                // Outside diagnose mode frageTextIndex is always 0, so this reads
                                // the group's first element.
                                BT_FrageWertelisteMitID werteFrage = _gliederungspunkt.Element.ElementAt(frageTextIndex) as BT_FrageWertelisteMitID;

                                if (werteFrage != null)
                                {
                                    werteFrage.FachlicheID = werteFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                    werteFrage.Optional = false;
                                    // The question gets AddTechnischeInfoNurAnzeige only when it
                                    // already has chosen values.
                                    if (werteFrage.AntwortWertelisteMitID != null && werteFrage.AntwortWertelisteMitID.WertMitID != null && werteFrage.AntwortWertelisteMitID.WertMitID.Count > 0)
                                    {
                                        AddTechnischeInfoNurAnzeige(werteFrage);
                                    }
                                    else
                                    {
                                        exitfor = true;
                                    }

                                    // For headings containing "Versicherung", the free text that
                                    // follows the list receives the same number and becomes
                                    // required, but only when AntragMakler is false. Earlier
                                    // copies handled further down check the heading alone.
                                    if (lokalerText.Contains("Versicherung") && !AntragMakler)
                                    {
                                        BT_FrageText naechsteFrage = _gliederungspunkt.Element.ElementAt(frageTextIndex + 1) as BT_FrageText;

                                        if (naechsteFrage != null)
                                        {
                                            naechsteFrage.Optional = false;
                                            naechsteFrage.FachlicheID = naechsteFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                            if (naechsteFrage.AntwortText != null && naechsteFrage.AntwortText.Freitext != null && naechsteFrage.AntwortText.Freitext.Length > 0)
                                            {
                                                AddTechnischeInfoNurAnzeige(naechsteFrage);
                                            }
                                        }
                                    }
                                    else if (lokalerText.Contains("Rauchangaben"))
                                    {
                                        // The number-with-unit question that follows the smoking
                                        // list takes the same number, and its Optional setting is
                                        // left as it is.
                                        BT_FrageZahlMitEinheit naechsteFrage = _gliederungspunkt.Element.ElementAt(frageTextIndex + 1) as BT_FrageZahlMitEinheit;
                                        if (naechsteFrage != null)
                                        {
                                            naechsteFrage.FachlicheID = naechsteFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    // If there is no selection list, the free-text question at the
                                    // same position is numbered instead; when it is missing,
                                    // nothing else in this group changes.
                                    BT_FrageText naechsteFrage = _gliederungspunkt.Element.ElementAt(frageTextIndex) as BT_FrageText;
                                    if (naechsteFrage != null)
                                    {
                                        naechsteFrage.FachlicheID = naechsteFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                        // As in the diagnose branch, a prior inquiry leaves this
                                        // question's Optional setting untouched.
                                        if (!_vorabanfrage)
                                        {
                                            naechsteFrage.Optional = false;
                                        }

                                        if (naechsteFrage.AntwortText != null && naechsteFrage.AntwortText.Freitext != null && naechsteFrage.AntwortText.Freitext.Length > 0)
                                        {
                                            AddTechnischeInfoNurAnzeige(naechsteFrage);
                                        }
                                        else
                                        {
                                            exitfor = true;
                                        }
                                    }
                                    else
                                    {
                                        exitfor = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The entry is an earlier copy of the same mask, so the cursor moves
                            // on and the counter advances before its questions are renumbered.
                            // Unlike the branch above, exitfor is still false here, so the loop
                            // moves on to the next entry unless a check below finds a missing
                            // answer.
                            einfuegePosition++;
                            anzahlErledigteKrankheiten++;
                            letztesEintragElement++;

                            // Mirrors the diagnose handling of the passed group, applied to the
                            // copy found in the list.
                            if (_diagnose && letztesGliederungspunkt.Element != null && letztesGliederungspunkt.Element.Count > 0)
                            {
                                BT_FrageWertelisteMitID komplettetFrage = letztesGliederungspunkt.Element.ElementAt(0) as BT_FrageWertelisteMitID;

                                if (komplettetFrage != null)
                                {
                                    komplettetFrage.Optional = false;
                                    if (komplettetFrage.LiefereTechnischeInfo("Unsichtbar") == null)
                                    {
                                        komplettetFrage.AddTechnischeInfo("Unsichtbar", "true");
                                    }
                                }

                                BT_FrageText mitIDFrage = null;
                                // Here the position is checked against the element count before it
                                // is read, so a short copy ends the scan instead of being read out
                                // of range.
                                if (frageTextIndex < letztesGliederungspunkt.Element.Count)
                                {
                                    mitIDFrage = letztesGliederungspunkt.Element.ElementAt(frageTextIndex) as BT_FrageText;
                                }

                                if (mitIDFrage == null)
                                {
                                    BT_FrageWertelisteMitID werteFrage = null;
                                    if (frageTextIndex < letztesGliederungspunkt.Element.Count)
                                    {
                                        werteFrage = letztesGliederungspunkt.Element.ElementAt(frageTextIndex) as BT_FrageWertelisteMitID;
                                    }

                                    if (werteFrage == null)
                                    {
                                        exitfor = true;
                                    }
                                    else
                                    {
                                        werteFrage.Optional = false;
                                        // As above, the list must be followed by another element.
                                        mitIDFrage = letztesGliederungspunkt.Element.ElementAt(frageTextIndex + 1) as BT_FrageText;

                                        if (mitIDFrage != null && werteFrage.AntwortWertelisteMitID != null && werteFrage.AntwortWertelisteMitID.WertMitID != null && werteFrage.AntwortWertelisteMitID.WertMitID.Count > 0)
                                        {
                                            // The same "999999" rule as for the passed group
                                            // decides whether the follow-up text is renumbered or
                                            // only passed to AddTechnischeInfoNurAnzeige.
                                            if (werteFrage.AntwortWertelisteMitID.WertMitID[0].Wert == "999999")
                                            {
                                                mitIDFrage.FachlicheID = mitIDFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                                mitIDFrage.Optional = false;
                                                if (mitIDFrage.AntwortText != null && mitIDFrage.AntwortText.Freitext != null && mitIDFrage.AntwortText.Freitext.Length > 0)
                                                {
                                                    AddTechnischeInfoNurAnzeige(mitIDFrage);
                                                }
                                                else
                                                {
                                                    exitfor = true;
                                                }
                                            }
                                            else
                                            {
                                                AddTechnischeInfoNurAnzeige(mitIDFrage);
                                            }
                                        }
                                        else
                                        {
                                            // A copy whose list holds no chosen value, or has no
                                            // follow-up free text, stops the scan here, and the
                                            // passed group is not renumbered.
                                            exitfor = true;
                                        }
                                    }
                                }
                                else
                                {
                                    mitIDFrage.FachlicheID = mitIDFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                    // In this branch the free-text question becomes required even
                                    // during a prior inquiry.
                                    mitIDFrage.Optional = false;

                                    if (mitIDFrage.AntwortText != null && mitIDFrage.AntwortText.Freitext != null && mitIDFrage.AntwortText.Freitext.Length > 0)
                                    {
                                        AddTechnischeInfoNurAnzeige(mitIDFrage);
                                    }
                                    else
                                    {
                                        // A copy with empty free text ends the scan, so the copies
                                        // after it and the passed group keep their "*".
                                        exitfor = true;
                                    }
                                }
                            }
                            else if (letztesGliederungspunkt.Element != null && letztesGliederungspunkt.Element.Count > 0)
                            {
                                // Non-diagnose copies: the first element, since frageTextIndex is
                                // 0 here.
                                BT_FrageWertelisteMitID werteFrage = letztesGliederungspunkt.Element.ElementAt(frageTextIndex) as BT_FrageWertelisteMitID;

                                if (werteFrage != null)
                                {
                                    werteFrage.Optional = false;
                                    werteFrage.FachlicheID = werteFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                    // Checked after the replacement. An ID containing "45_" also
                                    // gives the simple question that follows it the same number,
                                    // and only copies in the list get this treatment.
                                    if (werteFrage.FachlicheID.Contains("45_"))
                                    {
                                        if (letztesGliederungspunkt.Element.Count > frageTextIndex + 1)
                                        {
                                            BT_EinfacheFrage naechsteFrage = letztesGliederungspunkt.Element.ElementAt(frageTextIndex + 1) as BT_EinfacheFrage;
                                            if (naechsteFrage != null)
                                            {
                                                naechsteFrage.FachlicheID = naechsteFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                            }
                                        }
                                    }
                                    // A copy without a chosen value ends the scan after its ID has
                                    // already been replaced.
                                    if (werteFrage.AntwortWertelisteMitID != null && werteFrage.AntwortWertelisteMitID.WertMitID != null && werteFrage.AntwortWertelisteMitID.WertMitID.Count > 0)
                                    {
                                        AddTechnischeInfoNurAnzeige(werteFrage);
                                    }
                                    else
                                    {
                                        exitfor = true;
                                    }

                                    // Copies with "Versicherung" headings have their follow-up
                                    // free text numbered and made required without the
                                    // AntragMakler check used for the passed group.
                                    if (lokalerText.Contains("Versicherung"))
                                    {
                                        BT_FrageText naechsteFrage = letztesGliederungspunkt.Element.ElementAt(frageTextIndex + 1) as BT_FrageText;

                                        if (naechsteFrage != null)
                                        {
                                            naechsteFrage.Optional = false;
                                            naechsteFrage.FachlicheID = naechsteFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                            if (naechsteFrage.AntwortText != null && naechsteFrage.AntwortText.Freitext != null && naechsteFrage.AntwortText.Freitext.Length > 0)
                                            {
                                                AddTechnischeInfoNurAnzeige(naechsteFrage);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A copy without a selection list has its free-text question
                                    // at the same position numbered instead.
                                    BT_FrageText naechsteFrage = letztesGliederungspunkt.Element.ElementAt(frageTextIndex) as BT_FrageText;
                                    if (naechsteFrage != null)
                                    {
                                        // Always made required here, regardless of _vorabanfrage.
                                        naechsteFrage.Optional = false;
                                        naechsteFrage.FachlicheID = naechsteFrage.FachlicheID.Replace("*", (index + vpStart + letztesEintragElement).ToString());
                                        if (naechsteFrage.AntwortText != null && naechsteFrage.AntwortText.Freitext != null && naechsteFrage.AntwortText.Freitext.Length > 0)
                                        {
                                            AddTechnischeInfoNurAnzeige(naechsteFrage);
                                        }
                                        else
                                        {
                                            exitfor = true;
                                        }
                                    }
                                    else
                                    {
                                        // A copy that has neither a list nor free text at that
                                        // position stops the scan.
                                        exitfor = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The list is exhausted. The counters still advance, but no group is
                        // renumbered in this pass, so the passed group keeps its "*" placeholders.
                        anzahlErledigteKrankheiten++;
                        letztesEintragElement++;
                        exitfor = true;
                    }
                }
            }
        }
    }
}
