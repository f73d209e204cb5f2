/*
 * Walks a list of form elements (simple questions, complex questions and sections) and passes each
 * answered question to FuegeAntwortInCompassSchnittstelleEin, together with up to two following
 * questions as lookahead. The case, the socket and the request position are passed by ref, so
 * nested calls all advance the same state. The walk stops and returns false as soon as a search
 * returns candidates or a question is marked for new risk entry. For sections, the method recurses
 * into the children. Any entries left in _anderewert afterwards become cloned sub-sections, one
 * per entry, inserted after the last sub-section.
 */
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : SYRIVO.Net.BL.Antrag.BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Returns false when processing had to stop early, either here or in a nested section;
        /// otherwise returns the result of the recursive section passes, starting from true.
        /// </summary>
        private bool FuegeAntwortenInCompassSchnittstelleEin(List<BT_Element> _elementliste, ref Case _sourceCase, bool _nurVerarbeiteteFragen, ref BT_BLCompassSocket _socketSearch, ref int _idPosRequest, bool _equot, List<BT_WertMitID> _anderewert = null)
        {
            // The loop runs over a copy, so removing a question from _elementliste further down
            // does not shift the indices being walked.
            var _elementlisteBack = new List<BT_Element>();
            _elementlisteBack.AddRange(_elementliste);
            Boolean erfolgreich = true;

            // The loop stops once erfolgreich turns false, which only happens through a recursive
            // section pass.
            for (int i = 0; i < _elementlisteBack.Count & erfolgreich; i++)
            {
                // Set by the callee when it has also consumed the following element; the loop then
                // skips that element.
                Boolean geaenderterSchleifenIndex = false;
                var frage = _elementlisteBack.ElementAt(i);
                if (frage is BT_EinfacheFrage)
                {
                    // A simple question counts as processed when it carries a "Verarbeitet" entry.
                    // When _nurVerarbeiteteFragen is true, only such questions are sent.
                    Boolean schonVerarbeitetOderNichtVerarbeiteteFragen = (frage as BT_EinfacheFrage).TechnischeInfo.Where(_t => _t.ID == "Verarbeitet").Any();

                    if (FrageHatAntwort(frage as BT_EinfacheFrage))
                    {

                        #region bearbeite Frage ohne Equot
                        // A yes/no question flagged as a section opener is reset to "no" when the
                        // section right after it is marked "Loeschen". This applies when another
                        // yes/no question follows that section, or when that section is the last
                        // element.
                        BT_FrageJaNein oe = frage as BT_FrageJaNein;
                        if (oe != null
                            && oe.LiefereTechnischeInfo("Gliederungspunkt", "True") != null
                            && _elementlisteBack.Count > i + 1)
                        {

                            // gp is null when the next element is not a section, and then neither
                            // branch below changes the answer.
                            BT_Gliederungspunkt gp = _elementlisteBack[i + 1] as BT_Gliederungspunkt;

                            if (_elementlisteBack.Count > i + 2
                                && gp != null
                                && gp.LiefereTechnischeInfo("Loeschen") != null
                                && _elementlisteBack[i + 2] is BT_FrageJaNein)
                            {
                                oe.AntwortJaNein.Entscheidung = false;
                            }

                            else if (_elementlisteBack.Count == i + 2
                                && gp != null
                                && gp.LiefereTechnischeInfo("Loeschen") != null)
                            {
                                oe.AntwortJaNein.Entscheidung = false;
                            }
                        }

                        #endregion


                        #region bearbeite einfache Frage

                        /*um die relevante Compassfrage zu antworten wird eine Suchanfrage an das Webservice geschickt*/
                        List<global::SYRIVO.Net.BL.Compass.candidate> antwort = null;
                        // How many following elements are passed as lookahead depends on the
                        // position. With at least two followers, both are passed; with one, that
                        // one plus _anderewert; at the end, none. A follower that is not a simple
                        // question is passed as null.
                        if (i < _elementlisteBack.Count - 2)
                        {
                            if (schonVerarbeitetOderNichtVerarbeiteteFragen || !_nurVerarbeiteteFragen)
                            {
                                antwort = FuegeAntwortInCompassSchnittstelleEin(ref _socketSearch, frage as BT_EinfacheFrage, _elementlisteBack.ElementAt(i + 1) as BT_EinfacheFrage, _elementlisteBack.ElementAt(i + 2) as BT_EinfacheFrage, _elementliste, ref _sourceCase, ref geaenderterSchleifenIndex, ref _idPosRequest, _equot, null);
                                // Skips the next element because the call above has already
                                // handled it as part of this question.
                                if (geaenderterSchleifenIndex) { i++; };
                            }
                        }

                        else if (i < _elementlisteBack.Count - 1)
                        {
                            if (schonVerarbeitetOderNichtVerarbeiteteFragen || !_nurVerarbeiteteFragen)
                            {
                                antwort = FuegeAntwortInCompassSchnittstelleEin(ref _socketSearch, frage as BT_EinfacheFrage, _elementlisteBack.ElementAt(i + 1) as BT_EinfacheFrage, null, _elementliste, ref _sourceCase, ref geaenderterSchleifenIndex, ref _idPosRequest, _equot, _anderewert);
                                if (geaenderterSchleifenIndex) { i++; };
                            }
                        }

                        else
                        {
                            if (schonVerarbeitetOderNichtVerarbeiteteFragen || !_nurVerarbeiteteFragen)
                                antwort = FuegeAntwortInCompassSchnittstelleEin(ref _socketSearch, frage as BT_EinfacheFrage, null, null, _elementliste, ref _sourceCase, ref geaenderterSchleifenIndex, ref _idPosRequest, _equot, null);
                            if (geaenderterSchleifenIndex) { i++; };
                        }
                        // A non-null candidate list means the search needs a choice. The
                        // candidates are turned into a question inside _elementliste, and the
                        // whole walk ends with false.
                        if (antwort != null)
                        {
                            ErzeugeBiPROFrageFuerSuche(frage as BT_EinfacheFrage, _elementliste, antwort);
                            return false;
                        }
                        #endregion

                        // A question carrying "RisikoNeuEingabe" is removed from the caller's
                        // list, not from the copy, and processing stops with false.
                        if ((frage as BT_EinfacheFrage).LiefereTechnischeInfo("RisikoNeuEingabe") != null)
                        {
                            _elementliste.Remove(frage);
                            return false;
                        }
                    }
                }
                else
                    if (frage is BT_KomplexeFrage)
                    {
                        // Each sub-question of a complex question is sent on its own with no
                        // lookahead. Candidates returned here end the walk with false, but no
                        // question is built for them.
                        for (int j = 0; j < (frage as BT_KomplexeFrage).EinfacheFrage.Count; j++)
                        {
                            Boolean ok = false;
                            var frage_2 = (frage as BT_KomplexeFrage).EinfacheFrage.ElementAt(j);
                            if (frage_2.TechnischeInfo.Where(_t => _t.ID == "Verarbeitet").Any() || !_nurVerarbeiteteFragen)
                            {
                                List<global::SYRIVO.Net.BL.Compass.candidate> antwort_2 = FuegeAntwortInCompassSchnittstelleEin(ref _socketSearch, frage_2, null, null, _elementliste, ref _sourceCase, ref ok, ref _idPosRequest, _equot, null);
                                // When the callee reports that it consumed an extra element, the
                                // next sub-question is skipped.
                                if (ok) { j++; };

                                if (antwort_2 != null)
                                {
                                    return false;
                                }
                            }
                        }

                    }
                    else
                        if (frage is BT_Gliederungspunkt && (frage).LiefereTechnischeInfo("Loeschen", "true") == null)
                        {

                            #region frage in Expander aufnehmen
                            // The list is created once and shared by reference with the nested
                            // call. Whatever entries it holds afterwards are read below.
                            if (_anderewert == null)
                                _anderewert = new List<BT_WertMitID>();

                            // erfolgreich takes the nested result, so a failed nested pass ends
                            // this loop after the current section.
                            erfolgreich = FuegeAntwortenInCompassSchnittstelleEin((frage as BT_Gliederungspunkt).Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot, _anderewert);
                            if(_anderewert.Count > 0)
                            {

                            // Only sub-sections whose text contains neither medication heading can
                            // serve as the template. Without such a sub-section, the collected
                            // entries are left untouched.
                            if (((frage as BT_Gliederungspunkt).Element.OfType<BT_Gliederungspunkt>().Where(ele => !ele.Text.Contains("zu 3) Medikament")
                                                                           && !ele.Text.Contains("zu 5) Medikament")).Count()) > 0)
                            {


                                var elverarbeite = (frage as BT_Gliederungspunkt);
                                // lastgp is the template: the last eligible sub-section. Its
                                // number is the starting point for the numbering of the copies.
                                var lastgp = elverarbeite.Element.OfType<BT_Gliederungspunkt>().Where(ele => !ele.Text.Contains("zu 3) Medikament")
                                                                           && !ele.Text.Contains("zu 5) Medikament")).LastOrDefault();
                                var lastordnungsnummer = lastgp.Ordnungsnummer;
                                // Offset added to the "caseObj27_" suffix. It grows by one per
                                // copy, so the copies get consecutive object numbers.
                                Int32 ordnummerzusatz = 1;
                                lastgp.RemoveTechnischeInfo("OKButton");

                                foreach (BT_WertMitID item in _anderewert)
                                {
                                    // Each entry produces one copy of the template, numbered one
                                    // higher than the previous copy. For example, template 4 gives
                                    // copies 5, 6, …, and the number inside the text is replaced
                                    // to match.
                                    BT_Gliederungspunkt GliederungspunktMitErkrankung = new BT_Gliederungspunkt();
                                    lastordnungsnummer++;
                                    GliederungspunktMitErkrankung.Ordnungsnummer = lastordnungsnummer;
                                    GliederungspunktMitErkrankung.Text = lastgp.Text.Replace(lastgp.Ordnungsnummer.ToString(), GliederungspunktMitErkrankung.Ordnungsnummer.ToString());

                                    foreach (var entry in lastgp.TechnischeInfo)
                                    {
                                        GliederungspunktMitErkrankung.AddTechnischeInfo(entry.ID, entry.Wert);
                                    }
                                    GliederungspunktMitErkrankung.RemoveTechnischeInfo("OKButton");

                                    foreach (var element in lastgp.Element)
                                    {
                                        // Children are deep-copied so that the answers written
                                        // into this copy leave the template unchanged.
                                        GliederungspunktMitErkrankung.Element.Add(DeepCopy(element as BT_EinfacheFrage));
                                     }


                                    // Display text of the entry. For "Asthma [J45]_12" it is the
                                    // part before '[' without the character just before it, giving
                                    // "Asthma". For "X_7" it is "X". For "999999" it is the
                                    // entry's ID. Otherwise it is the whole value.
                                    String erkrankung = String.Empty;
                                    if (item.Wert.Contains('['))
                                    {
                                        erkrankung = item.Wert.Substring(0, item.Wert.IndexOf('[') - 1);
                                    }

                                    else
                                        if (item.Wert.Contains('_'))
                                        {
                                            erkrankung = item.Wert.Substring(0, item.Wert.IndexOf('_'));
                                        }
                                     else
                                            if (item.Wert == "999999")
                                        {
                                            erkrankung = item.ID;
                                        }
                                     else
                                                erkrankung = item.Wert;


                                    String id = String.Empty;

                                    // Object id of the entry. For "Asthma [J45]_12" it is the text
                                    // after "]_", giving "12".
                                    if (item.Wert.Contains("]_")) id = item.Wert.Substring(item.Wert.IndexOf("]_") + 2);
                                    else
                                        if (item.Wert == "999999")
                                    {
                                        // For "999999" the id is the number found for the
                                        // template's text without its last word, followed by a
                                        // counter. erkrankungid + string concatenates, so with
                                        // base 27 and existing objects "271" and "272" the counter
                                        // stops at 3 and the id is "273".
                                        int erkrankungindex = 1;
                                        int erkrankungid = ErmittleObjektIdNachFrageText(lastgp.Text.Substring(0, lastgp.Text.LastIndexOf(" ")));

                                        while (_sourceCase.Items.Any(eintrag => { return (eintrag is CaseObject && (eintrag as CaseObject).Id == (erkrankungid + erkrankungindex.ToString())); }))
                                        {
                                            erkrankungindex = erkrankungindex + 1;
                                        }

                                        id = ErmittleObjektIdNachFrageText(lastgp.Text.Substring(0, lastgp.Text.LastIndexOf(" "))) + erkrankungindex.ToString();
                                        // The ID is overwritten only after the display text has
                                        // already been read from it above.
                                        item.ID = "<weitere Eingabe>";
                                    }


                                    // The last list question whose technical id contains "115_A"
                                    // gets this single entry as its only answer.
                                    var childfQ = GliederungspunktMitErkrankung.Element.OfType<BT_FrageWertelisteMitID>().LastOrDefault(e => e.TechnischeID.Contains("115_A"));


                                    childfQ.AntwortWertelisteMitID.WertMitID.Clear();
                                    childfQ.AntwortWertelisteMitID.WertMitID.Add(item);

                                    if (childfQ.FachlicheID.Contains("caseObj27_"))
                                    {
                                        // The numeric suffix after "caseObj27_" is raised by the
                                        // running offset. With suffix 4, the first copy gets 5 and
                                        // the second gets 6. A suffix that is not a number is left
                                        // unchanged.
                                        string korg = childfQ.FachlicheID.Substring(childfQ.FachlicheID.IndexOf("caseObj27_") + 10);
                                        int orgnr = 0;
                                        if (Int32.TryParse(korg, out orgnr))
                                        {
                                            int newOrgnr = orgnr + ordnummerzusatz++;
                                            childfQ.FachlicheID = childfQ.FachlicheID.Replace("caseObj27_" + korg, "caseObj27_" + newOrgnr.ToString());
                                        }
                                    }

                                    // The copy for the last entry is marked, so that its list
                                    // question carries "letzteAktualisierung" and the section
                                    // carries an OKButton entry.
                                    if (item.Equals(_anderewert.Last())) //das letzte Item
                                    {
                                        childfQ.AddTechnischeInfo("letzteAktualisierung", "true");
                                        GliederungspunktMitErkrankung.AddTechnischeInfo("OKButton", "");
                                    }


                                    // The last free-text question in the copy receives the display
                                    // text. Its FachlicheID keeps everything up to ";8_" and gets
                                    // the new id appended, so "a;8_99" becomes "a;8_12".
                                    var erlaqm = GliederungspunktMitErkrankung.Element.OfType<BT_FrageText>().LastOrDefault();
                                    erlaqm.AntwortText = new BT_AntwortText();
                                    erlaqm.AntwortText.Freitext = erkrankung;
                                    erlaqm.RemoveTechnischeInfo("dbKey");
                                    erlaqm.FachlicheID = erlaqm.FachlicheID.Substring(0, erlaqm.FachlicheID.IndexOf(";8_") + 3) + id;

                                    // The insertion point is after the template and after any
                                    // sections that directly follow it. Each new copy therefore
                                    // lands behind the copies inserted before it.
                                    Int32 index = elverarbeite.Element.IndexOf(lastgp) + 1;
                                    for (; index < elverarbeite.Element.Count; index++)
                                    {
                                        if (!(elverarbeite.Element[index] is BT_Gliederungspunkt))
                                        {
                                            break;
                                        }
                                    }

                                    // A copy for "999999" is processed right away with no
                                    // collected values. Its result is combined into erfolgreich,
                                    // and the copy is then marked with OKButton "true".
                                    if (item.Wert == "999999")
                                    {
                                        erfolgreich &= FuegeAntwortenInCompassSchnittstelleEin(GliederungspunktMitErkrankung.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot);
                                        GliederungspunktMitErkrankung.AddTechnischeInfo("OKButton", "true");
                                        erlaqm.AddTechnischeInfo("letzteAktualisierung", "true");
                                   }
                                    if (item == _anderewert.LastOrDefault())
                                    {
                                        GliederungspunktMitErkrankung.AddTechnischeInfo("ExpanderOeffnen", "true");
                                    }

                                    elverarbeite.Element.Insert(index, GliederungspunktMitErkrankung);
                                }

                                // OKButton stays off the template unless one of the entries was
                                // "999999".
                                if (!_anderewert.Any(a => a.Wert == "999999"))
                                {
                                    lastgp.RemoveTechnischeInfo("OKButton");
                                }
                                // Clears only this frame's reference, so a later section in this
                                // loop starts with a fresh list.
                                _anderewert = null;

                            }
                            #endregion
                            }
                            // Smoking sections are reset on every pass: their OKButton and the
                            // "letzteAktualisierung" marks on their children are removed.
                            if ((frage as BT_Gliederungspunkt).Text == "Rauchangaben" || (frage as BT_Gliederungspunkt).Text == "Rauchen")
                            {
                                //Reset
                                frage.RemoveTechnischeInfo("OKButton"); 

                                foreach (var element in (frage as BT_Gliederungspunkt).Element)
                                {
                                    element.RemoveTechnischeInfo("letzteAktualisierung");
                                }
                            }
                        }
            }
            // Reached only when no question stopped the walk early.
            return erfolgreich;
        }
    }
}
