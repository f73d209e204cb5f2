/*
 * Writes answers from a tree of questionnaire elements into a Compass case and expands repeated
 * subsections for multi-value answers. The method walks the elements and, for each answered simple
 * question and each sub-question of a complex question, calls
 * FuegeAntwortInCompassSchnittstelleEin, giving it up to two following elements. Subsection
 * elements are handled by recursion, with a shared list of extra values passed along. When that
 * list comes back non-empty, the last subsection is cloned once per value and the clones are
 * inserted into the tree. A false result means processing stopped early, and the callers up the
 * recursion stop their loops too.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Returns false as soon as a single-answer call yields candidates, a question carrying
        /// RisikoNeuEingabe is removed, or a nested call returned false; otherwise returns true.
        /// _sourceCase and _idPosRequest are threaded by ref through every nested call, so all of
        /// them write to the same case and counter.
        /// </summary>
        private bool FuegeAntwortenInCompassSchnittstelleEin(List<BT_Element> _elementliste, ref Case _sourceCase, bool _nurVerarbeiteteFragen, ref int _idPosRequest, bool _equot, List<BT_WertMitID> _anderewert = null)
        {
            // Iterates over a copy because _elementliste itself can be changed during the loop (a
            // Remove), and the copy keeps the indexes stable until the early return.
            List<BT_Element> loopliste = new List<BT_Element>();
            loopliste.AddRange(_elementliste);

            bool loop = true;
            // loop becomes false only through a recursive subsection call, which ends this
            // iteration as well.
            for (int param = 0; param < loopliste.Count && loop; param++)
            {
                // Set by the callee when it also consumed the following element, so that element
                // is skipped below.
                bool hadErhaltenLetzterParameter = false;
                var param1 = loopliste.ElementAt(param);

                if (param1 is BT_EinfacheFrage)
                {
                    // Questions without the "Verarbeitet" marker are passed on only when
                    // _nurVerarbeiteteFragen is false.
                    bool temp1 = (param1 as BT_EinfacheFrage).TechnischeInfo.Where(_t => _t.ID == "Verarbeitet").Any();

                    if (BT_BLAntrag.FrageHatAntwort(param1 as BT_EinfacheFrage))
                    {
                        BT_FrageJaNein _temp = param1 as BT_FrageJaNein;
                        // For a yes/no question that opens a subsection, the answer is forced to
                        // "no" when the next element is a subsection marked Loeschen that is
                        // followed by another yes/no question, or is the final element.
                        if (_temp != null && _temp.LiefereTechnischeInfo("Gliederungspunkt", "True") != null)
                        {
                            if (loopliste.Count > (param + 2) && loopliste[param + 1] is BT_Gliederungspunkt && loopliste[param + 1] != null && (loopliste[param + 1] as BT_Gliederungspunkt).LiefereTechnischeInfo("Loeschen") != null && loopliste[(param + 2)] is BT_FrageJaNein)
                            {
                                _temp.AntwortJaNein.Entscheidung = false;
                            }
                            else if (loopliste.Count == param + 2 && loopliste[param + 1] is BT_Gliederungspunkt && (loopliste[param + 1] as BT_Gliederungspunkt).LiefereTechnischeInfo("Loeschen") != null)
                            {
                                _temp.AntwortJaNein.Entscheidung = false;
                            }
                        }
                        // Picks how many following elements to pass, so that no index runs past
                        // the end. With 5 elements, index 2 gets two followers, index 3 gets one,
                        // and index 4 gets none. An element that is not a simple question is
                        // passed as null by the cast.
                        List<candidate> caneli = null;

                        if (param < loopliste.Count - 2)
                        {
                            if (temp1 || !_nurVerarbeiteteFragen)
                            {
                                caneli = FuegeAntwortInCompassSchnittstelleEin(param1 as BT_EinfacheFrage, loopliste.ElementAt(param + 1) as BT_EinfacheFrage, loopliste.ElementAt(param + 2) as BT_EinfacheFrage, _elementliste, ref _sourceCase, ref hadErhaltenLetzterParameter, ref _idPosRequest, _equot, null);
                                if (hadErhaltenLetzterParameter)
                                {
                                    // Together with the loop's own increment this moves two
                                    // places, skipping the follower already handled.
                                    param = param + (1);
                                }
                            }
                        }
                        else if (param < loopliste.Count - 1)
                        {
                            if (temp1 || !_nurVerarbeiteteFragen)
                            {
                                // The extra-values list is passed only in the one-follower case,
                                // that is, for the second-to-last element.
                                caneli = FuegeAntwortInCompassSchnittstelleEin(param1 as BT_EinfacheFrage, loopliste.ElementAt(param + 1) as BT_EinfacheFrage, null, _elementliste, ref _sourceCase, ref hadErhaltenLetzterParameter, ref _idPosRequest, _equot, _anderewert);
                                if (hadErhaltenLetzterParameter)
                                {
                                    param = param + (1);
                                }
                            }
                        }
                        else
                        {
                            if (temp1 || !_nurVerarbeiteteFragen)
                            {
                                caneli = FuegeAntwortInCompassSchnittstelleEin(param1 as BT_EinfacheFrage, null, null, _elementliste, ref _sourceCase, ref hadErhaltenLetzterParameter, ref _idPosRequest, _equot, null);
                                if (hadErhaltenLetzterParameter)
                                {
                                    param = param + (1);
                                }
                            }
                        }


                        // A candidate list turns this question into a search question inside
                        // _elementliste, and processing stops.
                        if (caneli != null)
                        {
                            ErzeugeBiPROFrageFuerSuche(param1 as BT_EinfacheFrage, _elementliste, caneli);
                            return false;
                        }

                        // The question is removed from the original list, not from the copy, and
                        // processing stops.
                        if ((param1 as BT_EinfacheFrage).LiefereTechnischeInfo("RisikoNeuEingabe") != null)
                        {
                            _elementliste.Remove(param1);
                            return false;
                        }
                    }
                }
                else if (param1 is BT_KomplexeFrage)
                {
                    // Each sub-question is handled alone, with no followers. A consumed-next flag
                    // skips the next sub-question.
                    for (int i = 0; i < (param1 as BT_KomplexeFrage).EinfacheFrage.Count; i++)
                    {
                        bool hadErhaltenLetztenParameter = false;

                        var testSubFrage = (param1 as BT_KomplexeFrage).EinfacheFrage.ElementAt(i);

                        bool temp1b = testSubFrage.TechnischeInfo.Where(_t => _t.ID == "Verarbeitet").Any();

                        if (temp1b || !_nurVerarbeiteteFragen)
                        {
                            var cane = FuegeAntwortInCompassSchnittstelleEin(testSubFrage, null, null, _elementliste, ref _sourceCase, ref hadErhaltenLetztenParameter, ref _idPosRequest, _equot, null);

                            if (hadErhaltenLetztenParameter)
                            {
                                i = i + (1);
                            }

                            // Unlike the simple-question case, no search question is built here
                            // before returning.
                            if (cane != null)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (param1 is BT_Gliederungspunkt && param1.LiefereTechnischeInfo("Loeschen", "true") == null)
                {
                    // Created before the recursion so that the nested calls add to this same list
                    // object.
                    if (_anderewert == null)
                    {
                        _anderewert = new List<BT_WertMitID>();
                    }
                    // The result replaces loop, so a false result from the subsection ends
                    // iteration at this level after this element.
                    loop = FuegeAntwortenInCompassSchnittstelleEin((param1 as BT_Gliederungspunkt).Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _idPosRequest, _equot, _anderewert);

                    if (_anderewert.Count > 0)
                    {
                        // The template is the last direct child subsection whose text names
                        // neither of the two medication items.
                        if ((param1 as BT_Gliederungspunkt).Element.OfType<BT_Gliederungspunkt>().Where(ele => !ele.Text.Contains("zu 3) Medikament") && !ele.Text.Contains("zu 5) Medikament")).Count() > 0)
                        {
                            BT_Gliederungspunkt seh = param1 as BT_Gliederungspunkt;
                            BT_Gliederungspunkt puo = seh.Element.OfType<BT_Gliederungspunkt>().Where(ele => !ele.Text.Contains("zu 3) Medikament") && !ele.Text.Contains("zu 5) Medikament")).LastOrDefault();

                            int? erzeugteOrdnungsnummer = puo.Ordnungsnummer;
                            // Per-clone offset added to the caseObj27_ number below: 1 for the
                            // first clone, 2 for the second, and so on.
                            int omar = 1;
                            puo.RemoveTechnischeInfo("OKButton");

                            foreach (var _ele in _anderewert)
                            {
                                // Each clone gets the next Ordnungsnummer, and that number also
                                // replaces the old one in the text. For example, a template
                                // numbered 3 with text "Diagnose 3" gives clones 4 and 5 with
                                // texts "Diagnose 4" and "Diagnose 5".
                                BT_Gliederungspunkt wetw = new BT_Gliederungspunkt() { Ordnungsnummer = ++erzeugteOrdnungsnummer, Text = puo.Text.Replace(puo.Ordnungsnummer.ToString(), erzeugteOrdnungsnummer.ToString()) };

                                foreach (var _eletech in puo.TechnischeInfo)
                                {
                                    wetw.AddTechnischeInfo(_eletech.ID, _eletech.Wert);
                                }
                                wetw.RemoveTechnischeInfo("OKButton");

                                // Child elements are deep-copied so that changes to a clone do not
                                // reach the template.
                                foreach (var _elepo in puo.Element)
                                {
                                    wetw.Element.Add(DeepCopy(_elepo as BT_EinfacheFrage));
                                }

                                // The display text comes from the value. "Abc [x]_7" gives "Abc",
                                // dropping the character before the bracket. "Abc_7" gives "Abc".
                                // For "999999" the value's ID is used. Any other value is used
                                // whole.
                                string thk = string.Empty;
                                if (_ele.Wert.Contains("["))
                                {
                                    thk = _ele.Wert.Substring(0, _ele.Wert.IndexOf("[") - 1);
                                }
                                else if (_ele.Wert.Contains("_"))
                                {
                                    thk = _ele.Wert.Substring(0, _ele.Wert.IndexOf("_"));
                                }
                                else if (_ele.Wert == "999999")
                                {
                                    thk = _ele.ID;
                                }
                                else
                                {
                                    thk = _ele.Wert;
                                }
                                string ttk = string.Empty;
                                // The key suffix is what follows "]_", so "Abc [x]_7" gives "7".
                                // It stays empty unless the value is "999999".
                                if (_ele.Wert.Contains("]_"))
                                {
                                    ttk = _ele.Wert.Substring(_ele.Wert.IndexOf("]_") + 2);
                                }
                                else if (_ele.Wert == "999999")
                                {
                                    // For "999999" the smallest free object id is found by joining
                                    // the looked-up id and an index as a string. With an id of 40
                                    // and objects "401" and "402" already in the case, the index
                                    // ends at 3 and the suffix becomes "403".
                                    int erkrankungindex = 1;
                                    int erkrankungid = ErmittleObjektIdNachFrageText(puo.Text.Substring(0, puo.Text.LastIndexOf(" ")));
                                    while (_sourceCase.Items.Any(item => (item is CaseObject) && (item as CaseObject).Id == erkrankungid + erkrankungindex.ToString()))
                                    {
                                        erkrankungindex = erkrankungindex + 1;
                                    }

                                    ttk = ErmittleObjektIdNachFrageText(puo.Text.Substring(0, puo.Text.LastIndexOf(" "))) + erkrankungindex.ToString();
                                    // Done after the suffix is built, because the ID was already
                                    // used as the display text above.
                                    _ele.ID = "<weitere Eingabe>";
                                }

                                // The template's list question for "115_A" is made to hold only
                                // this one value.
                                BT_FrageWertelisteMitID uyt = wetw.Element.OfType<BT_FrageWertelisteMitID>().Where(e => e.TechnischeID.Contains("115_A")).LastOrDefault();
                                uyt.AntwortWertelisteMitID.WertMitID.Clear();
                                uyt.AntwortWertelisteMitID.WertMitID.Add(_ele);

                                if (uyt.FachlicheID.Contains("caseObj27_"))
                                {
                                    // The whole remainder after the marker must parse as an
                                    // integer. For example, "caseObj27_4" becomes "caseObj27_5" in
                                    // the first clone and "caseObj27_6" in the second.
                                    string teststr = uyt.FachlicheID.Substring(uyt.FachlicheID.IndexOf("caseObj27_") + 10); ;
                                    int teststrint = 0;
                                    if (int.TryParse(teststr, out teststrint))
                                    {
                                        int testst = (teststrint) + (omar++);
                                        uyt.FachlicheID = uyt.FachlicheID.Replace("caseObj27_" + teststr, "caseObj27_" + testst.ToString());
                                    }
                                }

                                // Only the clone for the last value gets the update marker and the
                                // OKButton entry.
                                if (_ele.Equals(_anderewert.Last()))
                                {
                                    uyt.AddTechnischeInfo("letzteAktualisierung", "true");
                                    wetw.AddTechnischeInfo("OKButton", "");
                                }


                                BT_FrageText toet = wetw.Element.OfType<BT_FrageText>().LastOrDefault();
                                toet.AntwortText = new BT_AntwortText();
                                toet.AntwortText.Freitext = thk;
                                toet.RemoveTechnischeInfo("dbKey");

                                // Keeps the FachlicheID up to and including ";8_" and appends the
                                // key suffix, so "…;8_old" becomes "…;8_403".
                                toet.FachlicheID = toet.FachlicheID.Substring(0, toet.FachlicheID.IndexOf(";8_") + 3) + ttk;


                                // The insert position is after the template and after any
                                // subsections that directly follow it. Successive clones therefore
                                // end up in value order, before the first element that is not a
                                // subsection.
                                int pos = seh.Element.IndexOf(puo) + 1;
                                for (; pos < seh.Element.Count; pos++)
                                {
                                    if (!(seh.Element[pos] is BT_Gliederungspunkt))
                                    {
                                        break;
                                    }
                                }

                                if (_ele.Wert == "999999")
                                {
                                    // A clone created for "999999" is processed right away. Its
                                    // result is combined with AND, so one false result keeps loop
                                    // false.
                                    loop = FuegeAntwortenInCompassSchnittstelleEin(wetw.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _idPosRequest, _equot, null) && loop;
                                    wetw.AddTechnischeInfo("OKButton", "true");
                                    toet.AddTechnischeInfo("letzteAktualisierung", "true");
                                }

                                if (_ele == _anderewert.LastOrDefault())
                                {
                                    wetw.AddTechnischeInfo("ExpanderOeffnen", "true");
                                }
                                seh.Element.Insert(pos, wetw);
                            }

                            if (!_anderewert.Any(a => a.Wert == "999999"))
                            {
                                puo.RemoveTechnischeInfo("OKButton");
                            }

                            // Only the local reference is cleared. The next sibling subsection
                            // starts with a fresh list, while the caller's reference is left
                            // unchanged.
                            _anderewert = null;
                        }
                    }

                    // For the smoking subsections, the OK button marker and the per-question
                    // update markers are removed after processing.
                    if ((param1 as BT_Gliederungspunkt).Text == "Rauchangaben" || (param1 as BT_Gliederungspunkt).Text == "Rauchen")
                    {
                        param1.RemoveTechnischeInfo("OKButton");

                        foreach (var _ele in (param1 as BT_Gliederungspunkt).Element)
                        {
                            _ele.RemoveTechnischeInfo("letzteAktualisierung");
                        }
                    }
                }
            }
            // True unless a subsection recursion returned false. The early returns above already
            // reported false on their own.
            return loop;
        }
    }
}
