/*
 * Records one answered question of the application form in the Compass case. It finds the
 * CaseObject or EventPayment the answer belongs to from the key chain after "caseObj" in a
 * FachlicheID, builds a CaseAttribute whose value shape follows the concrete question type, and
 * links the keyed objects through relations, sub-relations and PosRequests. Free-text answers
 * backed by a "DB Ref" attribute, and those with technical ID "89", are matched through
 * RufeCompassSuche. The candidate list is handed back when the user still has to choose; every
 * other path returns null. The method also rewrites neighbouring questions, can remove an element
 * from a list inside _elemente, and updates the ref arguments _dualValueOrPeriodValue and
 * _idPosRequest, so each call depends on the state that earlier calls left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Helper.Common;
using Linq = System.Linq.Enumerable;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// The result is a Compass candidate list only from the two search branches: the "DB Ref"
        /// text branch and the technical ID "89" branch. Every other exit, including the final one,
        /// returns null, so the caller reads a non-null list as "let the user pick". _naechsteFrage
        /// and _ueberNaechsteFrage are the questions that follow _einfacheFrage, and both may be
        /// changed here. _dualValueOrPeriodValue is only ever set to true in this method, never
        /// reset. _idPosRequest is increased once per PosRequest created, which keeps request ids
        /// distinct across calls.
        /// </summary>
        private List<candidate> FuegeAntwortInCompassSchnittstelleEin(
      ref BT_BLCompassSocket _socketSearch,
      BT_EinfacheFrage _einfacheFrage,
      BT_EinfacheFrage _naechsteFrage,
      BT_EinfacheFrage _ueberNaechsteFrage,
      List<BT_Element> _elemente,
      ref Case _sourceCase,
      ref bool _dualValueOrPeriodValue,
      ref int _idPosRequest,
      bool _istEquot,
      List<BT_WertMitID> anderewert = null)
        {
            // Each cast yields null unless the question has that runtime type. The if/else chain
            // further down picks its value branch by testing these in a fixed order: yes/no, text,
            // number, number with unit, value list, value list with ID, date, period.
            BT_FrageWertelisteMitID frageWertelisteMitID = _einfacheFrage as BT_FrageWertelisteMitID;
            BT_FrageWerteliste frageWerteliste = _einfacheFrage as BT_FrageWerteliste;
            BT_FrageZeitraum frageZeitraum = _einfacheFrage as BT_FrageZeitraum;
            BT_FrageDatum frageDatum = _einfacheFrage as BT_FrageDatum;
            BT_FrageZahl frageZahl = _einfacheFrage as BT_FrageZahl;
            BT_FrageZahlMitEinheit frageZahlMitEinheit = _einfacheFrage as BT_FrageZahlMitEinheit;
            BT_FrageJaNein frageJaNein = _einfacheFrage as BT_FrageJaNein;
            BT_FrageText frageText = _einfacheFrage as BT_FrageText;
            // Unanswered questions and those whose TechnischeID contains "weitere" skip everything
            // and fall through to the final return null, leaving the case unchanged.
            if (FrageHatAntwort(_einfacheFrage) && !_einfacheFrage.TechnischeID.Contains("weitere"))
            {
                // length is reused for several index lookups. The text-search branches read
                // whatever the key parsing stored in it last, so at that point "length > -1" means
                // the primary key string contained a '_'.
                int length;
                // A "_115_A" value list with IDs is prepared before any case data is written. The
                // chosen entry's name goes into the following text question, the other chosen
                // entries are gathered in anderewert, and the answer list is cut down to a single
                // entry.
                if (_einfacheFrage.TechnischeID.Contains("_115_A") && _einfacheFrage is BT_FrageWertelisteMitID)
                {
                    BT_FrageWertelisteMitID frageWertelisteMitId = _einfacheFrage as BT_FrageWertelisteMitID;
                    BT_WertMitID tmp;
                    int position;
                    // When several entries are chosen and one of them is "999999", the first other
                    // entry becomes the reference entry. For example ["Asthma_12","999999"] picks
                    // "Asthma_12". Otherwise the first entry is used.
                    if (frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.Count > 1 && frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert == "999999"))
                    {
                        tmp = frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.FirstOrDefault(w => w.Wert != "999999");
                    }
                    else
                    {
                        tmp = frageWertelisteMitId.AntwortWertelisteMitID.WertMitID[0];
                    }
                    // zahl is the text after the last '_', so "Asthma_12" gives "12". A value
                    // without '_' gives LastIndexOf -1, and Substring(0) then returns the whole
                    // value.
                    position = tmp.Wert.LastIndexOf("_");
                    string zahl = tmp.Wert.Substring(position + 1);
                    // The collecting list is only created when more than one entry is chosen. A
                    // list created here stays local to this call; a list passed in by the caller
                    // receives the added entries.
                    if (frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.Count > 1 && anderewert == null)
                    {
                        anderewert = new List<BT_WertMitID>();
                    }
                    // With several entries that include "999999", and a text question next, the
                    // text question's free text is kept in anderewert as an entry with Wert
                    // "999999" and that text as ID. The text question then loses its
                    // "letzteAktualisierung" marker.
                    if (frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert == "999999") && frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.Count > 1 && anderewert != null && _naechsteFrage != null && _naechsteFrage is BT_FrageText)
                    {
                        BT_WertMitID neu = new BT_WertMitID();
                        neu.Wert = "999999";
                        neu.ID = (_naechsteFrage as BT_FrageText).AntwortText.Freitext;
                        anderewert.Add(neu);
                        (_naechsteFrage as BT_FrageText).RemoveTechnischeInfo("letzteAktualisierung");
                    }
                    // Only entries other than "999999" are handled, and only when a following
                    // question exists, because every step below writes into that question.
                    foreach (BT_WertMitID antwort in frageWertelisteMitId.AntwortWertelisteMitID.WertMitID)
                    {
                        if (antwort.Wert != "999999" && _naechsteFrage != null)
                        {
                            // The suffix after the last '_' of the next question's FachlicheID is
                            // replaced by zahl. For example "A_B_3" with zahl "12" becomes
                            // "A_B_12", and "A_B_" becomes "A_B_12". An index of 0 or -1 leaves
                            // the ID unchanged. zahl comes from the reference entry, so it is the
                            // same for every pass.
                            int zI = _naechsteFrage.FachlicheID.LastIndexOf("_");
                            if (zI > 0)
                            {
                                if (_naechsteFrage.FachlicheID.Count() > zI + 1)
                                {
                                    _naechsteFrage.FachlicheID = _naechsteFrage.FachlicheID.Remove(zI + 1);
                                }
                                _naechsteFrage.FachlicheID += zahl;
                            }
                            string name;
                            // A value containing '[' keeps only the part before it, minus one more
                            // character. For example "Name [x]" gives "Name" because the blank
                            // before the bracket is dropped too.
                            if (antwort.Wert.Contains("["))
                            {
                                name = antwort.Wert.Substring(0, antwort.Wert.IndexOf("[") - 1);
                            }
                            else if (antwort.Wert.Contains("_"))
                            {
                                int zI2 = antwort.Wert.IndexOf("_");
                                name = antwort.Wert.Substring(0, zI2);
                            }
                            else
                            {
                                name = antwort.Wert;
                            }
                            if (_naechsteFrage is BT_FrageText)
                            {
                                // The reference entry always contains its own name, so it is
                                // always written into the following text question, marked
                                // "Verweis", and skipped for anderewert. Any other entry whose
                                // name is a substring of the reference entry is treated the same
                                // way and overwrites that text.
                                if (frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.FirstOrDefault(w => w.Wert != "999999").Wert.Contains(name))
                                {
                                    (_naechsteFrage as BT_FrageText).AntwortText = new BT_AntwortText();
                                    (_naechsteFrage as BT_FrageText).AntwortText.Freitext = name;
                                    _naechsteFrage.AddTechnischeInfo("Verweis", "true");
                                    continue;
                                }
                            }
                            // The remaining entries are collected only while the list question
                            // carries "letzteAktualisierung". Each one is inserted just before an
                            // existing "999999" entry, so that entry stays at the end of
                            // anderewert.
                            if (frageWertelisteMitId.LiefereTechnischeInfo("letzteAktualisierung") != null)
                            {
                                if (anderewert == null)
                                {
                                    anderewert = new List<BT_WertMitID>();
                                }
                                if (anderewert.Any(w => w.Wert == "999999"))
                                {
                                    anderewert.Insert(anderewert.IndexOf(anderewert.FirstOrDefault(w => w.Wert == "999999")), antwort);
                                }
                                else
                                {
                                    anderewert.Add(antwort);
                                }
                            }
                        }
                    }
                    // After collecting, the answer is cut to one entry: "999999" entries are
                    // removed and then everything after the first. For example [A, 999999, B]
                    // becomes [A, B] and then [A].
                    if (frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.Count > 1)
                    {
                        frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.RemoveAll(w => w.Wert == "999999");
                        frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.RemoveRange(1, frageWertelisteMitId.AntwortWertelisteMitID.WertMitID.Count - 1);
                    }
                    // The list question is hidden from then on. Its "letzteAktualisierung" marker
                    // is dropped once other chosen entries have been collected.
                    frageWertelisteMitId.AddTechnischeInfo("Unsichtbar", "true");
                    if (anderewert != null && anderewert.Count > 0)
                    {
                        frageWertelisteMitId.RemoveTechnischeInfo("letzteAktualisierung");
                    }
                }
                // zusatzFachlicheId will hold the ';'-separated chain of object keys that follows
                // "caseObj". The later split and relation building depend on it.
                string zusatzFachlicheId = "";
                if (_einfacheFrage.FachlicheID.Contains(";"))
                {
                    // A FachlicheID holding a ';' refers to several objects;
                    // AddTechnischeInfoNurAnzeige is applied to the question in that case.
                    AddTechnischeInfoNurAnzeige(_einfacheFrage);
                }
                // The condition coI > 0 requires "caseObj" to appear after the start of the ID.
                // The 7 skipped characters are the marker itself, so "Q1caseObj8_3;24_5" yields
                // "8_3;24_5".
                int coI = _einfacheFrage.FachlicheID.IndexOf("caseObj");
                if (coI > 0)
                {
                    zusatzFachlicheId = _einfacheFrage.FachlicheID.Substring(coI + 7);
                }
                // For "_900" questions with an answered follow-up, the key chain is taken from the
                // follow-up, or from the question after it, instead of from the question itself.
                if (_einfacheFrage.TechnischeID.Contains("_900") && _naechsteFrage != null && FrageHatAntwort(_naechsteFrage))
                {
                    // A text or yes/no follow-up supplies its own "caseObj" suffix directly.
                    if (_naechsteFrage is BT_FrageText || _naechsteFrage is BT_FrageJaNein)
                    {
                        coI = _naechsteFrage.FachlicheID.IndexOf("caseObj");
                        if (coI > 0)
                        {
                            zusatzFachlicheId = _naechsteFrage.FachlicheID.Substring(coI + 7);
                        }
                    }
                    else if (_ueberNaechsteFrage != null && FrageHatAntwort(_ueberNaechsteFrage))
                    {
                        // For a value list with IDs as follow-up, the number after the last '_' of
                        // its first chosen entry is read. If that is "999999" and another entry
                        // exists, the second entry is used instead.
                        if (_naechsteFrage is BT_FrageWertelisteMitID)
                        {
                            var tmpFrage = _naechsteFrage as BT_FrageWertelisteMitID;
                            int zI3 = tmpFrage.AntwortWertelisteMitID.WertMitID[0].Wert.LastIndexOf("_");
                            String zahl = tmpFrage.AntwortWertelisteMitID.WertMitID[0].Wert.Substring(zI3 + 1);
                            int namensIndex = 0;
                            if (zahl == "999999")
                            {
                                if (tmpFrage.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert != "999999"))
                                {
                                    zI3 = tmpFrage.AntwortWertelisteMitID.WertMitID[1].Wert.LastIndexOf("_");
                                    namensIndex = 1;
                                    zahl = tmpFrage.AntwortWertelisteMitID.WertMitID[1].Wert.Substring(zI3 + 1);
                                }
                            }
                            // With a real number, the question after next must be a text question
                            // that is either unanswered, or answered with no "999999" among the
                            // chosen entries. Its "*" placeholder is then filled, so
                            // "...caseObj24_*" with zahl "12" becomes "...caseObj24_12". It also
                            // receives the entry's name, and its key chain is taken.
                            if (zahl != "999999")
                            {
                                var tmpFrageText = _ueberNaechsteFrage as BT_FrageText;
                                if (tmpFrageText != null && tmpFrageText.AntwortText == null
                                    || tmpFrageText != null && !tmpFrage.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert == "999999") && !String.IsNullOrEmpty(tmpFrageText.AntwortText.Freitext))
                                {
                                    tmpFrageText.FachlicheID = tmpFrageText.FachlicheID.Replace("*", zahl);
                                    string name;
                                    // The name is cut the same way as in the loop above: text
                                    // before '[' minus one more character, otherwise text before
                                    // '_', otherwise the whole value.
                                    if (tmpFrage.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.Contains("["))
                                    {
                                        name = tmpFrage.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.Substring(0, tmpFrage.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.IndexOf("[") - 1);
                                    }
                                    else if (tmpFrage.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.Contains("_"))
                                    {
                                        // As in the split-off loop above, the name ends before
                                        // '_'. For example "Asthma_12" gives "Asthma".
                                        name = tmpFrage.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.Substring(0, tmpFrage.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.IndexOf("_"));
                                    }
                                    else
                                    {
                                        name = tmpFrage.AntwortWertelisteMitID.WertMitID[namensIndex].Wert;
                                    }
                                    tmpFrageText.AntwortText = new BT_AntwortText();
                                    tmpFrageText.AntwortText.Freitext = name;
                                    coI = tmpFrageText.FachlicheID.IndexOf("caseObj");
                                    if (coI > 0)
                                    {
                                        zusatzFachlicheId = tmpFrageText.FachlicheID.Substring(coI + 7);
                                    }
                                }
                            }
                            else
                            {
                                // When only "999999" is chosen, the question is dropped unless the
                                // follow-up is itself a "_115_A" list. In that case the question
                                // after next supplies the key chain.
                                if (!_naechsteFrage.TechnischeID.Contains("_115_A"))
                                {
                                    return null;
                                }
                                if (_ueberNaechsteFrage != null)
                                {
                                    coI = _ueberNaechsteFrage.FachlicheID.IndexOf("caseObj");
                                    if (coI > 0)
                                    {
                                        zusatzFachlicheId = _ueberNaechsteFrage.FachlicheID.Substring(coI + 7);
                                    }
                                }
                            }
                        }
                    }
                    else if (_ueberNaechsteFrage != null)
                    {
                        // Reached when the question after next exists but has no answer; its key
                        // chain is used as it stands.
                        coI = _ueberNaechsteFrage.FachlicheID.IndexOf("caseObj");
                        if (coI > 0)
                        {
                            zusatzFachlicheId = _ueberNaechsteFrage.FachlicheID.Substring(coI + 7);
                        }
                    }
                }
                // Value lists with IDs flagged "auswahlDiagnose" or "auswahlVersicherung" add
                // nothing to the case. Changes already made to the neighbouring questions above
                // remain.
                if (_einfacheFrage is BT_FrageWertelisteMitID)
                {
                    if (((_einfacheFrage as BT_FrageWertelisteMitID).TechnischeInfo).Where(_t => _t.ID == "auswahlDiagnose").FirstOrDefault() != null
                        || ((_einfacheFrage as BT_FrageWertelisteMitID).TechnischeInfo).Where(_t => _t.ID == "auswahlVersicherung").FirstOrDefault() != null)
                    {
                        return null;
                    }
                }
                // The chain is split at ';' from the right, so the last key comes first. For
                // example "27_1;24_5;8_3" gives ["8_3","24_5","27_1"]. An empty chain gives [""].
                List<string> zusatzfachlicheIDs = new List<string>();
                do
                {
                    length = zusatzFachlicheId.LastIndexOf(";");
                    if (length < 0)
                    {
                        zusatzfachlicheIDs.Add(zusatzFachlicheId);
                        break;
                    }
                    zusatzfachlicheIDs.Add(zusatzFachlicheId.Substring(length + 1));
                    zusatzFachlicheId = zusatzFachlicheId.Substring(0, length);
                    length = zusatzFachlicheId.LastIndexOf(";");
                    // The leftmost key is dropped when either neighbouring value list has chosen
                    // an entry containing "Erkrankung neu eingeben". For example "24_5;8_3" then
                    // gives only ["8_3"].
                    if (length < 0 && !(_naechsteFrage is BT_FrageWerteliste && (_naechsteFrage as BT_FrageWerteliste).AntwortWerteliste != null
                        && (_naechsteFrage as BT_FrageWerteliste).AntwortWerteliste.Listeneintrag.Any(le => le.Contains("Erkrankung neu eingeben"))))
                    {
                        if (_ueberNaechsteFrage is BT_FrageWerteliste && (_ueberNaechsteFrage as BT_FrageWerteliste).AntwortWerteliste != null
                            && (_ueberNaechsteFrage as BT_FrageWerteliste).AntwortWerteliste.Listeneintrag.Any(le => le.Contains("Erkrankung neu eingeben")))
                            break;
                        else
                        {
                            zusatzfachlicheIDs.Add(zusatzFachlicheId);
                            break;
                        }
                    }
                }
                while (length >= 0);

                // index stays 0. The first list element, which is the rightmost key in the chain,
                // is the primary object.
                int index = 0;
                // When the first two keys both contain "37_", the second is replaced by the third.
                // This only applies when there are at least three keys.
                if (zusatzfachlicheIDs.Count > 2 && zusatzfachlicheIDs[index].Contains("37_") && zusatzfachlicheIDs[1].Contains("37_"))
                {
                    // For example ["37_2","37_1","8_3"] becomes ["37_2","8_3","8_3"].
                    zusatzfachlicheIDs[1] = zusatzfachlicheIDs[2];
                }

                Tuple<String, String> PrimaryObjectKey;
                Tuple<String, String> SecondaryObjectKey;

                // A key is split at its first '_' into type and id, so "24_5" becomes ("24","5").
                // A key without '_' becomes (key, ""), and an empty chain gives ("","").
                length = zusatzfachlicheIDs[index].IndexOf("_");
                PrimaryObjectKey = new Tuple<string, string>(zusatzfachlicheIDs[index], "");
                SecondaryObjectKey = null;
                // The second key only serves to locate an additional object. That object receives
                // attribute "100001046" further down.
                if (zusatzfachlicheIDs.Count > 1)
                {
                    SecondaryObjectKey = new Tuple<string, string>(zusatzfachlicheIDs[1], "");
                    int length2 = zusatzfachlicheIDs[1].IndexOf("_");
                    if (length2 > -1)
                    {
                        SecondaryObjectKey = new Tuple<string, string>(zusatzfachlicheIDs[1].Substring(0, length2), zusatzfachlicheIDs[1].Substring(length2 + 1));
                    }
                }
                if (length > -1)
                {
                    PrimaryObjectKey = new Tuple<string, string>(zusatzfachlicheIDs[index].Substring(0, length), zusatzfachlicheIDs[index].Substring(length + 1));
                }
                // These queries are deferred: they are only evaluated when Any or FirstOrDefault
                // runs below. They match CaseObjects by type and id.
                IEnumerable<object> citems = _sourceCase.Items.Where(item => item is CaseObject
                    && ((item as CaseObject).TypeId == PrimaryObjectKey.Item1 && (item as CaseObject).Id == PrimaryObjectKey.Item2));
                IEnumerable<object> zusOn = null;
                if (SecondaryObjectKey != null)
                {
                    zusOn = _sourceCase.Items.Where(item => item is CaseObject
                        && ((item as CaseObject).TypeId == SecondaryObjectKey.Item1 && (item as CaseObject).Id == SecondaryObjectKey.Item2));
                }

                // technischeId is the last '_'-separated part of the TechnischeID, taken before
                // "_FreieEingabe" when present. For example "F_12_115_FreieEingabe" gives "115",
                // "F_12_89" gives "89", and an ID without '_' is used whole.
                var technischeId = "";
                if (_einfacheFrage.TechnischeID.Contains("_FreieEingabe"))
                {
                    technischeId = _einfacheFrage.TechnischeID.Substring(0, _einfacheFrage.TechnischeID.IndexOf("_FreieEingabe"));
                    technischeId = technischeId.Contains("_") ? technischeId.Substring(technischeId.LastIndexOf("_") + 1) : technischeId;
                }
                else
                {
                    technischeId = _einfacheFrage.TechnischeID.Contains("_") ? _einfacheFrage.TechnischeID.Substring(_einfacheFrage.TechnischeID.LastIndexOf("_") + 1) : _einfacheFrage.TechnischeID;
                }

                CaseObject caseObject = null;
                CaseObject zusCaseObject = null;
                EventPayment eventPayment = null;
                object itemZumEinpflegen = null;

                // AbweichendesCaseObject can redirect the answer to another object type. A key of
                // that type in the chain is then used, matching any object of that type regardless
                // of id. Otherwise the To end of the first relation whose From is "1" supplies the
                // id.
                string abwCaseObj = AbweichendesCaseObject(technischeId);
                if(abwCaseObj.Length > 0)
                {
                    string zusatzfachlich = Linq.FirstOrDefault(Linq.Where(zusatzfachlicheIDs, f => f.StartsWith(abwCaseObj + "_")));
                    if (zusatzfachlich != null)
                    {
                        length = zusatzfachlich.IndexOf("_");
                        PrimaryObjectKey = new Tuple<string, string>(zusatzfachlich.Substring(0, length), zusatzfachlich.Substring(length + 1));
                        citems = _sourceCase.Items.Where(item => item is CaseObject
                            && ((item as CaseObject).TypeId == PrimaryObjectKey.Item1));
                        
                    }
                    else
                    {
                        var relation = Linq.FirstOrDefault(_sourceCase.Items.Where(item => item is CaseObjectRelation && (item as CaseObjectRelation).From == "1"));
                        if (relation != null)
                        {
                            PrimaryObjectKey = new Tuple<string, string>(abwCaseObj, (relation as CaseObjectRelation).To);
                            citems = _sourceCase.Items.Where(item => item is CaseObject
                            && ((item as CaseObject).TypeId == PrimaryObjectKey.Item1 && (item as CaseObject).Id == PrimaryObjectKey.Item2));
                        }
                    }
                }

                // When nothing matches, type "3" leads to an EventPayment, which is looked up by
                // type and id and created if missing. Every other type creates a new CaseObject in
                // the case. When objects do match, the first one and the optional secondary object
                // are used.
                if (citems == null || !citems.Any())
                {
                    if(PrimaryObjectKey.Item1 == "3")
                    {
                        var items = _sourceCase.Items.Where(item => item is EventPayment && ((item as EventPayment).TypeId == PrimaryObjectKey.Item1 && (item as EventPayment).Id == PrimaryObjectKey.Item2));
                        if (items == null || !items.Any())
                        {
                            eventPayment = new EventPayment();
                            eventPayment.TypeId = PrimaryObjectKey.Item1;
                            eventPayment.Id = PrimaryObjectKey.Item2;
                            _sourceCase.Items.Add(eventPayment);
                        }
                        else
                        {
                            eventPayment = Linq.FirstOrDefault(items) as EventPayment;
                        }
                    }
                    else
                    {
                        caseObject = new CaseObject();
                        caseObject.TypeId = PrimaryObjectKey.Item1;
                        caseObject.Id = PrimaryObjectKey.Item2;
                        _sourceCase.Items.Add(caseObject);
                    }
                }
                else
                {
                    caseObject = Linq.FirstOrDefault(citems) as CaseObject;
                    if (zusOn != null)
                    {
                        zusCaseObject = Linq.FirstOrDefault(zusOn) as CaseObject;
                    }
                }

                // itemZumEinpflegen is the object the answer is written into. Below it is only
                // needed to remove that object when an "Erkrankungs-ID" text is empty.
                if (caseObject != null)
                {
                    itemZumEinpflegen = caseObject;
                }
                else
                {
                    itemZumEinpflegen = eventPayment;
                }

                // An existing attribute with the same TypeId on the object is reused; otherwise a
                // new one is made and flagged so it gets attached later. For EventPayments no
                // lookup is done, so the attribute is always new.
                CaseAttribute caseAttribute = null;
                if (caseObject != null)
                {
                    if(caseObject.CaseAttribute != null && caseObject.CaseAttribute.Count > 0)
                    {
                        caseAttribute = Linq.Where(caseObject.CaseAttribute, ca1 => ca1.TypeId == technischeId).FirstOrDefault();
                    }
                }
                bool neuesCaseAttribut = false;
                if (caseAttribute == null)
                {
                    caseAttribute = new CaseAttribute();
                    caseAttribute.TypeId = technischeId;
                    neuesCaseAttribut = true;
                }
                // A missing explanation becomes "" because it is copied to TypeIdName and searched
                // with Contains right after.
                if (_einfacheFrage.Erlaeuterung == null)
                {
                    _einfacheFrage.Erlaeuterung = "";
                }
                caseAttribute.TypeIdName = _einfacheFrage.Erlaeuterung;
                // A "DualValue" marker switches the caller's flag on. A later number question then
                // pairs its value with the question that follows it.
                if (((_einfacheFrage.TechnischeInfo).Where(_t => _t.ID == "DualValue").FirstOrDefault() != null))
                {
                    _dualValueOrPeriodValue = true;
                }
                // The first "CCCvonCCC" is cut out of the attribute name, so
                // "DauerZeitraumCCCvonCCC" becomes "DauerZeitraum".
                if (caseAttribute.TypeIdName.Contains("ZeitraumCCCvonCCC"))
                {
                    string zusatztext = "CCCvonCCC";
                    caseAttribute.TypeIdName = caseAttribute.TypeIdName.Remove(caseAttribute.TypeIdName.IndexOf(zusatztext), zusatztext.Length);
                }

                // cav receives a value only in the branch matching the question type. If its Item
                // stays null, nothing is stored and a CaseObject left without attributes is
                // removed again.
                var cav = new CaseAttributeValue();
                // Yes maps to DBRefValue "ja"/"1", no maps to "nein"/"0", and an undecided answer
                // stores nothing. A "keinUpdateBeiFalse" marker with value "true" is switched to
                // "false" once the answer is yes.
                if (frageJaNein != null)
                {
                    if (frageJaNein.AntwortJaNein != null)
                    {
                        if (frageJaNein.AntwortJaNein.Entscheidung != null)
                        {
                            DBRefValue value = new DBRefValue();
                            if (frageJaNein.AntwortJaNein.Entscheidung == true)
                            {
                                value.Name = "ja";
                                value.Id = "1";
                                if (frageJaNein.LiefereTechnischeInfo("keinUpdateBeiFalse", "true") != null)
                                {
                                    frageJaNein.LiefereTechnischeInfo("keinUpdateBeiFalse", "true").Wert = "false";
                                }
                            }
                            else
                            {
                                value.Name = "nein";
                                value.Id = "0";
                            }
                            cav.Item = value;
                        }
                    }
                }
                else if (frageText != null)
                {
                    // The attribute schema for technischeId decides the path: a "DB Ref" datatype
                    // sends the free text through the Compass search of that schema's database.
                    CaseObject beschreibung = new CaseObject();
                    beschreibung = beschreibung.LiefereCaseObjectMitSchluesselAttributId(technischeId);
                    if (beschreibung != null && beschreibung.Datatype.Contains("DB Ref"))
                    {
                        int suchergebnissPosi = -1;
                        List<BT_Element> listeElement = null;
                        int zaehler = 0;
                        // SucheElementListeMitEinfacherFrage finds the element list holding this
                        // question and its position. The element right after it is examined as a
                        // possible "Suche" follow-up list for the same question.
                        SucheElementListeMitEinfacherFrage(_elemente, frageText.FachlicheID, frageText.TechnischeID, ref listeElement, ref zaehler, ref suchergebnissPosi);
                        if (listeElement != null && length > -1 && listeElement.Count > suchergebnissPosi + 1)
                        {
                            BT_Element uFrage = listeElement[suchergebnissPosi + 1];
                            if (uFrage is BT_FrageWerteliste)
                            {
                                BT_FrageWerteliste uFrage1 = uFrage as BT_FrageWerteliste;
                                if (uFrage1.TechnischeID == frageText.TechnischeID && uFrage1.FachlicheID.Contains(frageText.FachlicheID) && uFrage1.FachlicheID.Contains("Suche"))
                                {
                                    if (uFrage1.AntwortWerteliste != null)
                                    {
                                        // "beibehalten" and "neu eingeben" mark the text as an old
                                        // term. "neu eingeben" additionally clears the answer and
                                        // visibility markers and stops, leaving the follow-up in
                                        // place. Any other entry is a chosen search hit and
                                        // replaces the free text.
                                        if (uFrage1.AntwortWerteliste.Listeneintrag[0].Contains("beibehalten") || uFrage1.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                                        {
                                            frageText.AddTechnischeInfo("letzteAktualisierung", "true");
                                            frageText.AddTechnischeInfo("alterBegriff", "true");
                                            if (uFrage1.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                                            {
                                                frageText.AntwortText = null;
                                                frageText.RemoveTechnischeInfo("NurAnzeige");
                                                frageText.RemoveTechnischeInfo("Unsichtbar");
                                                frageText.RemoveTechnischeInfo("alterBegriff");
                                                return null;
                                            }
                                        }
                                        else
                                        {
                                            frageText.AntwortText.Freitext = uFrage1.AntwortWerteliste.Listeneintrag[0];
                                            frageText.AddTechnischeInfo("letzteAktualisierung", "true");
                                        }
                                    }
                                    // The handled follow-up list is removed from the element list
                                    // so it is not treated as a question of its own.
                                    listeElement.RemoveAt(suchergebnissPosi + 1);
                                }
                            }
                        }
                        DBRefValue value = new DBRefValue();
                        // An empty text stores nothing. For an "Erkrankungs-ID" question it
                        // instead removes the target object and every relation pointing to its id.
                        if (!String.IsNullOrEmpty(frageText.AntwortText.Freitext))
                        {
                            BT_WertMitID dbSchluessel = frageText.LiefereTechnischeInfo("dbKey");
                            bool alterBegriff = frageText.LiefereTechnischeInfo("alterBegriff") != null;
                            bool verweis = frageText.LiefereTechnischeInfo("Verweis") != null;
                            // The search runs only when no database key was stored earlier and the
                            // text is not marked as an old term. Otherwise the stored key is
                            // reused below.
                            if (dbSchluessel == null && !alterBegriff)
                            {
                                String text = frageText.AntwortText.Freitext;
                                // The hint about detail entries is added or removed according to
                                // what HatSonderzeichen reports for the text and this character
                                // set. The same test also affects whether a single hit is accepted
                                // below.
                                if (HatSonderzeichen(text, "öäüßÖÄÜ-./()[] "))
                                {
                                    frageText.AddTechnischeInfo("Hinweis", "Bitte hier noch keine Detailangaben erfassen.");
                                }
                                else
                                {
                                    BT_WertMitID test = frageText.LiefereTechnischeInfo("Hinweis", "Bitte hier noch keine Detailangaben erfassen.");
                                    if (test != null)
                                    {
                                        frageText.TechnischeInfo.Remove(test);
                                    }
                                }
                                List<candidate> werte = RufeCompassSuche(ref _socketSearch, beschreibung.Database, text);
                                if (werte != null)
                                {
                                    // The candidates go back to the caller when there are several
                                    // (unless _istEquot or "Verweis" is set), or when there is one
                                    // but the special-character test hits or its quality is below
                                    // 750. For example a lone candidate with quality "700" is
                                    // returned, while one with "800" is accepted.
                                    if ((werte.Count > 1 && !_istEquot && !verweis)
                                        || (werte.Count == 1 && (HatSonderzeichen(text, "öäüßÖÄÜ-./()[] ") || Convert.ToInt32(werte[0].quality) < 750)))
                                    {
                                        return werte;
                                    }
                                }
                                value.Name = frageText.AntwortText.Freitext;
                                // An accepted single hit stores its key in the value and as
                                // "dbKey" on the question and on a following value list. Later
                                // passes then take the stored-key path, and the value list picks
                                // the key up.
                                if (werte != null && werte.Count == 1)
                                {
                                    value.Key = werte[0].key;
                                    frageText.AddTechnischeInfo("dbKey", werte[0].key);
                                    if (_naechsteFrage is BT_FrageWerteliste)
                                    {
                                        _naechsteFrage.AddTechnischeInfo("dbKey", werte[0].key);
                                    }
                                }
                                else if (verweis)
                                {
                                    value.Name = frageText.AntwortText.Freitext;
                                }
                                else
                                {
                                    // Zero candidates are returned as an empty list. Several
                                    // candidates while _istEquot is set keep only the typed name.
                                    if (werte != null && werte.Count == 0)
                                    {
                                        return werte;
                                    }
                                }
                            }
                            else
                            {
                                // With a stored key the name comes from the text. The key is
                                // applied only when the text is not an old term.
                                value.Name = frageText.AntwortText.Freitext;
                                if (!alterBegriff)
                                {
                                    value.Key = dbSchluessel.Wert;
                                }
                            }
                            cav.Item = value;

                            // For these two keys a new object without attribute "25" receives
                            // three attributes "25", "60" and "195". All three share one
                            // CaseAttributeValue holding "nein"/"0".
                            if ((value.Key == "Z01.9-028" || value.Key == "Z00.0-057") && (caseObject.CaseAttribute != null))
                            {
                                if (caseObject.CaseAttribute.Where(_c => _c.TypeId == "25").FirstOrDefault() == null)
                                {
                                    DBRefValue valueMKA = new DBRefValue();
                                    valueMKA.Name = "nein";
                                    valueMKA.Id = "0";
                                    CaseAttributeValue cavMKA = new CaseAttributeValue();
                                    cavMKA.Item = valueMKA;
                                    CaseAttribute caMKA = new CaseAttribute();
                                    caMKA.TypeId = "25";
                                    caMKA.TypeIdName = "mit Krankenhausaufenthalt (j/n)";
                                    caMKA.CaseAttributeValue = new List<CaseAttributeValue>();
                                    caMKA.CaseAttributeValue.Add(cavMKA);
                                    caseObject.CaseAttribute.Add(caMKA);
                                    CaseAttribute caMKA2 = new CaseAttribute();
                                    caMKA2.TypeId = "60";
                                    caMKA2.TypeIdName = "Folgen (j/n)";
                                    caMKA2.CaseAttributeValue = new List<CaseAttributeValue>();
                                    caMKA2.CaseAttributeValue.Add(cavMKA);
                                    caseObject.CaseAttribute.Add(caMKA2);
                                    CaseAttribute caMKA3 = new CaseAttribute();
                                    caMKA3.TypeId = "195";
                                    caMKA3.TypeIdName = "mehrmals (j/n)";
                                    caMKA3.CaseAttributeValue = new List<CaseAttributeValue>();
                                    caMKA3.CaseAttributeValue.Add(cavMKA);
                                    caseObject.CaseAttribute.Add(caMKA3);
                                }
                            }
                        }
                        else if (frageText.Erlaeuterung == "Erkrankungs-ID")
                        {
                            // The empty answer discards the object this question would have
                            // filled, together with every relation whose To equals its id.
                            _sourceCase.Items.Remove(itemZumEinpflegen);
                            _sourceCase.Items.RemoveAll(x => x is CaseObjectRelation && (x as CaseObjectRelation).To == caseObject.Id);
                        } 
                    }
                    else if (technischeId == "89")
                    {
                        // Versicherungsunternehmen-DB
                        int suchergebnissPosi = -1;
                        // Follow-up handling for "89" repeats the DB Ref branch above; only the
                        // search text and the value fields differ.
                        List<BT_Element> listeElement = null;
                        int zaehler = 0;
                        SucheElementListeMitEinfacherFrage(_elemente, frageText.FachlicheID, frageText.TechnischeID, ref listeElement, ref zaehler, ref suchergebnissPosi);
                        if (listeElement != null && length > -1 && listeElement.Count > suchergebnissPosi + 1)
                        {
                            BT_Element uFrage = listeElement[suchergebnissPosi + 1];
                            if (uFrage is BT_FrageWerteliste)
                            {
                                BT_FrageWerteliste uFrage1 = uFrage as BT_FrageWerteliste;
                                if (uFrage1.TechnischeID == frageText.TechnischeID && uFrage1.FachlicheID.Contains(frageText.FachlicheID) && uFrage1.FachlicheID.Contains("Suche"))
                                {
                                    if (uFrage1.AntwortWerteliste != null)
                                    {
                                        if (uFrage1.AntwortWerteliste.Listeneintrag[0].Contains("beibehalten") || uFrage1.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                                        {
                                            frageText.AddTechnischeInfo("letzteAktualisierung", "true");
                                            frageText.AddTechnischeInfo("alterBegriff", "true");
                                            if (uFrage1.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                                            {
                                                frageText.AntwortText = null;
                                                frageText.RemoveTechnischeInfo("NurAnzeige");
                                                frageText.RemoveTechnischeInfo("Unsichtbar");
                                                frageText.RemoveTechnischeInfo("alterBegriff");
                                                return null;
                                            }

                                        }
                                        else
                                        {
                                            frageText.AntwortText.Freitext = uFrage1.AntwortWerteliste.Listeneintrag[0];
                                            frageText.AddTechnischeInfo("letzteAktualisierung", "true");
                                        }
                                    }
                                    listeElement.RemoveAt(suchergebnissPosi + 1);
                                }
                            }
                        }
                        DBRefValue value = new DBRefValue();
                        if (!String.IsNullOrEmpty(frageText.AntwortText.Freitext))
                        {
                            BT_WertMitID dbSchluessel = frageText.LiefereTechnischeInfo("dbKey");
                            bool alterBegriff = frageText.LiefereTechnischeInfo("alterBegriff") != null;
                            if(dbSchluessel == null && !alterBegriff)
                            {
                                String text = frageText.AntwortText.Freitext;
                                // The search text is cut at the first ',', '.' or ';' found after
                                // the start, so "Abc, Def" is searched as "Abc". A separator at
                                // position 0 is kept.
                                if (text.IndexOf(",") > 0)
                                {
                                    text = text.Remove(text.IndexOf(","));
                                }
                                if (text.IndexOf(".") > 0)
                                {
                                    text = text.Remove(text.IndexOf("."));
                                }
                                if (text.IndexOf(";") > 0)
                                {
                                    text = text.Remove(text.IndexOf(";"));
                                }
                                // This search always uses the database
                                // "Versicherungsunternehmen-DB", regardless of the attribute
                                // schema.
                                List<candidate> werte = RufeCompassSuche(ref _socketSearch, "Versicherungsunternehmen-DB", text);
                                if (werte != null)
                                {
                                    // Only a single candidate with quality of at least 750 is
                                    // accepted here. Zero, several or a weak hit are all returned,
                                    // and _istEquot and "Verweis" play no part in this branch.
                                    if (werte.Count == 0 || werte.Count > 1 || (werte.Count == 1 && Convert.ToInt32(werte[0].quality) < 750))
                                    {
                                        return werte;
                                    }
                                }
                                value.Name = frageText.AntwortText.Freitext;
                                value.Locale = "de";
                                // The accepted hit fills Key and Id. "dbKey" stores the key, or
                                // the id when the key is null.
                                if (werte != null && werte.Count == 1)
                                {
                                    value.Key = werte[0].key;
                                    value.Id = werte[0].id;
                                    frageText.AddTechnischeInfo("dbKey", werte[0].key ?? werte[0].id);
                                    if (_naechsteFrage is BT_FrageWerteliste)
                                    {
                                        _naechsteFrage.AddTechnischeInfo("dbKey", werte[0].key ?? werte[0].id);
                                    }
                                }
                            }
                            else
                            {
                                // A stored key is written to Id here, not to Key as in the DB Ref
                                // branch.
                                value.Name = frageText.AntwortText.Freitext;
                                value.Locale = "de";
                                if (!alterBegriff)
                                {
                                    value.Id = dbSchluessel.Wert;
                                }
                            }
                            cav.Item = value;
                        }
                    }
                    else
                    {
                        // Text attributes that are neither "DB Ref" nor "89" are stored verbatim
                        // as a StringValue.
                        StringValue wert = new StringValue();
                        wert.Value = frageText.AntwortText.Freitext;
                        cav.Item = wert;
                    }
                }
                else if (frageZahl != null)
                {
                    if (frageZahl.AntwortZahl != null)
                    {
                        if (frageZahl.AntwortZahl.Zahl != null)
                        {
                            // While the flag is set, this number becomes the first half of a
                            // DualValue and the following question supplies the second half.
                            // Because the flag may come from an earlier call, the order of calls
                            // changes the result.
                            if (_dualValueOrPeriodValue)
                            {
                                DualValue value = new DualValue();
                                value.Value1 = frageZahl.AntwortZahl.Zahl.ToString();
                                if (_naechsteFrage != null)
                                {
                                    BT_FrageZahl uFrage = _naechsteFrage as BT_FrageZahl;
                                    BT_FrageZahlMitEinheit frageZahlMitEin = _naechsteFrage as BT_FrageZahlMitEinheit;
                                    if (uFrage != null && uFrage.AntwortZahl != null && uFrage.AntwortZahl.Zahl != null)
                                    {
                                        value.Value2 = uFrage.AntwortZahl.Zahl.ToString();
                                    }
                                    // A number-with-unit follow-up also sets the unit. It uses the
                                    // chosen unit if present, else the first unit the question
                                    // offers.
                                    if (frageZahlMitEin != null && frageZahlMitEin.AntwortZahlMitEinheit != null && frageZahlMitEin.AntwortZahlMitEinheit.Zahl != null)
                                    {
                                        value.Value2 = frageZahlMitEin.AntwortZahlMitEinheit.Zahl.ToString();

                                        if (frageZahlMitEin.AntwortZahlMitEinheit.WertMitID != null)
                                        {
                                            value.Unit = frageZahlMitEin.AntwortZahlMitEinheit.WertMitID.ID;
                                            value.UnitName = frageZahlMitEin.AntwortZahlMitEinheit.WertMitID.Wert;
                                        }
                                        else
                                        {
                                            value.Unit = frageZahlMitEin.WertMitID[0].ID;
                                            value.UnitName = frageZahlMitEin.WertMitID[0].Wert;
                                        }
                                    }
                                }
                                cav.Item = value;
                            }
                            else
                            {
                                SingleValue wert = new SingleValue();
                                wert.Value = frageZahl.AntwortZahl.Zahl.ToString() ;
                                cav.Item = wert;
                            }
                        }
                    }
                }
                else if (frageZahlMitEinheit != null)
                {
                    if (frageZahlMitEinheit.AntwortZahlMitEinheit != null)
                    {
                        if (frageZahlMitEinheit.AntwortZahlMitEinheit.Zahl != null)
                        {
                            // A number with unit marked "redundant"="true" stores nothing.
                            // Otherwise its unit comes from the answer, or falls back to the first
                            // offered unit.
                            if (frageZahlMitEinheit.TechnischeInfo.Where(_t => _t.ID == "redundant" && _t.Wert == "true").Any() ==  false)
                            {
                                SingleValue wert = new SingleValue();
                                wert.Value = frageZahlMitEinheit.AntwortZahlMitEinheit.Zahl.ToString();
                                if (frageZahlMitEinheit.AntwortZahlMitEinheit.WertMitID != null)
                                {
                                    wert.Unit = frageZahlMitEinheit.AntwortZahlMitEinheit.WertMitID.ID;
                                    wert.UnitName = frageZahlMitEinheit.AntwortZahlMitEinheit.WertMitID.Wert;
                                }
                                else if (frageZahlMitEinheit.WertMitID != null && frageZahlMitEinheit.WertMitID.Count > 0)
                                {
                                    wert.Unit = frageZahlMitEinheit.WertMitID[0].ID;
                                    wert.UnitName = frageZahlMitEinheit.WertMitID[0].Wert;
                                }
                                cav.Item = wert;
                            }
                        }
                    }
                }
                else if (frageWerteliste != null)
                {
                    if (frageWerteliste.AntwortWerteliste != null)
                    {
                        // A multi-select list stores every non-null entry as a DBRefValue name. If
                        // none remain, the method returns null and the attribute is not attached.
                        if (frageWerteliste.MehrfachAntwortErlaubt == true)
                        {
                            ListValue lv = new ListValue();
                            if (lv.Items == null)
                            {
                                lv.Items = new List<object>();
                            }
                            foreach (var eintrag in frageWerteliste.AntwortWerteliste.Listeneintrag)
                            {
                                if (eintrag != null)
                                {
                                    DBRefValue value = new DBRefValue();
                                    value.Name = eintrag;
                                    lv.Items.Add(value);
                                }
                            }
                            if (lv.Items.Count > 0)
                            {
                                cav.Item = lv;
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            // Single-choice lists are skipped for "89", whose value comes from the
                            // text branch.
                            if (technischeId != "89")
                            {
                            if (frageWerteliste.AntwortWerteliste.Listeneintrag[0] != null)
                            {
                                // Choosing "neu eingeben" clears the answer, hides the list, marks
                                // it "RisikoNeuEingabe" and stops without storing anything.
                                if (frageWerteliste.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                                {
                                    frageWerteliste.AntwortWerteliste = null;
                                    _einfacheFrage.RemoveTechnischeInfo("NurAnzeige");
                                    _einfacheFrage.AddTechnischeInfo("Unsichtbar", "true");
                                    _einfacheFrage.AddTechnischeInfo("RisikoNeuEingabe", "true");
                                    return null;
                                }
                                DBRefValue value = new DBRefValue();
                                value.Name = frageWerteliste.AntwortWerteliste.Listeneintrag[0];
                                // The "dbKey" written earlier by the text branch becomes the
                                // value's Key.
                                BT_WertMitID dbSchluessel = frageWerteliste.LiefereTechnischeInfo("dbKey");
                                if (dbSchluessel != null)
                                {
                                    value.Key = dbSchluessel.Wert;
                                }
                                cav.Item = value;
                            }
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (frageWertelisteMitID != null)
                {
                    if (frageWertelisteMitID.AntwortWertelisteMitID != null)
                    {
                        // Multi-select lists with IDs and every "_900" list build a ListValue. An
                        // existing ListValue on a reused attribute is extended, so answers from
                        // several questions collect under one attribute.
                        if (frageWertelisteMitID.MehrfachAntwortErlaubt == true || _einfacheFrage.TechnischeID.Contains("_900"))
                        {
                            ListValue lv = null;
                            // Prüfe, ob für "technischeID" bereits Antworten
                            if (caseAttribute.CaseAttributeValue != null)
                            {
                                var cat = caseAttribute.CaseAttributeValue.Where(_v => _v.Item != null && _v.Item is ListValue).FirstOrDefault();
                                if (cat != null)
                                {
                                    lv = cat.Item as ListValue;
                                }
                            }
                            if (lv == null)
                            {
                                lv = new ListValue();
                            }
                            if (lv.Items == null)
                            {
                                lv.Items = new List<object>();
                            }
                            bool alleAntwortenSindSnomedCode = true;
                            foreach (var eintrag in frageWertelisteMitID.AntwortWertelisteMitID.WertMitID)
                            {
                                if (eintrag != null && eintrag.Wert != null)
                                {
                                    DBRefValue value = new DBRefValue();
                                    // Each chosen ID is stored together with the label of the
                                    // matching offered option. "none" and "unknown" are not added,
                                    // and "unknown" also marks the list as not fully coded.
                                    value.Name = frageWertelisteMitID.WertMitID.Where(w => w.ID == eintrag.Wert).FirstOrDefault().Wert;
                                    value.Id = eintrag.Wert;
                                    if (value.Id != "none" && value.Id != "unknown")
                                    {
                                        lv.Items.Add(value);
                                    }
                                    else if (value.Id == "unknown")
                                    {
                                        alleAntwortenSindSnomedCode = false;
                                    }
                                }
                            }
                            // The list is stored when it has items, or when nothing was "unknown".
                            // So ["none"] stores an empty list, while ["unknown"] leads to the
                            // branch below.
                            if (lv.Items.Count > 0 || alleAntwortenSindSnomedCode)
                            {
                                cav.Item = lv;
                            }
                            else
                            {
                                // An all-"unknown" answer still attaches a new attribute, holding
                                // one empty CaseAttributeValue. It also creates the "PosRequest"
                                // requests and then returns without relations.
                                if (neuesCaseAttribut)
                                {
                                    if (caseObject.CaseAttribute == null)
                                    {
                                        caseObject.CaseAttribute = new List<CaseAttribute>();
                                        if(caseAttribute != null && caseAttribute.CaseAttributeValue != null)
                                        {
                                            caseAttribute.CaseAttributeValue.Add(cav);
                                        }
                                    }
                                    if (caseAttribute.CaseAttributeValue == null)
                                    {
                                        caseAttribute.CaseAttributeValue = new List<CaseAttributeValue>();
                                        caseAttribute.CaseAttributeValue.Add(new CaseAttributeValue());
                                    }
                                    caseObject.CaseAttribute.Add(caseAttribute);
                                }

                                IEnumerable<BT_WertMitID> petitionParameters1 = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "PosRequest");
                                if (petitionParameters1.Any())
                                {
                                    foreach (BT_WertMitID petiPau in petitionParameters1)
                                    {
                                        PosRequest request = new PosRequest();
                                        // Request ids come from the shared counter, which is
                                        // increased after each use, so consecutive calls keep
                                        // numbering on.
                                        request.Id = _idPosRequest.ToString();
                                        request.ModuleId = petiPau.Wert;
                                        request.RelatedCaseObject = caseObject.Id;
                                        request.SuppressedByResult = PosRequestSuppressedByResult.SuppressedByRuleResult;
                                        request.GeneratedInSource = "2";
                                        _idPosRequest = _idPosRequest + 1;
                                        if (_sourceCase.PosRequest == null)
                                        {
                                            _sourceCase.PosRequest = new List<PosRequest>();
                                        }
                                        _sourceCase.PosRequest.Add(request);
                                    }
                                }
                                return null;
                            }
                        }
                        else
                        {
                            if (frageWertelisteMitID.AntwortWertelisteMitID.WertMitID[0] != null)
                            {
                                if (frageWertelisteMitID.AntwortWertelisteMitID.WertMitID[0].Wert != null)
                                {
                                    DBRefValue value = new DBRefValue();
                                    if (frageWertelisteMitID.WertMitID.Count > 0)
                                    {
                                        // IDs containing "44", except those containing "2000044",
                                        // store the option label as a StringValue. For example
                                        // "F_44" and "F_144" do, while "F_2000044" stores a
                                        // DBRefValue. "none" and "unknown" leave the DBRefValue
                                        // unset.
                                        if (!_einfacheFrage.TechnischeID.Contains("44") || _einfacheFrage.TechnischeID.Contains("2000044"))
                                        {
                                            value.Name = frageWertelisteMitID.WertMitID.Where(w => w.ID == frageWertelisteMitID.AntwortWertelisteMitID.WertMitID[0].Wert).FirstOrDefault().Wert;
                                            value.Id = frageWertelisteMitID.AntwortWertelisteMitID.WertMitID[0].Wert;
                                            if (value.Id != "none" && value.Id != "unknown")
                                            {
                                                cav.Item = value;
                                            }
                                        }
                                        else
                                        {
                                            StringValue wert = new StringValue();
                                            wert.Value = frageWertelisteMitID.WertMitID.Where(w => w.ID == frageWertelisteMitID.AntwortWertelisteMitID.WertMitID[0].Wert).FirstOrDefault().Wert;
                                            cav.Item = wert;
                                        }
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (frageDatum != null)
                {
                    DateValue value = new DateValue();
                    // The "EfiTyp" marker "MM.JJJJ" omits the day. Parts are written without
                    // leading zeros, so month three becomes "3".
                    BT_WertMitID EfiTyp = frageDatum.TechnischeInfo.Where(_t => _t.ID == "EfiTyp").FirstOrDefault();
                    bool useDay = true;
                    if (EfiTyp != null && EfiTyp.Wert == "MM.JJJJ")
                    {
                        useDay = false;
                    }
                    if (useDay)
                    {
                        value.Day = frageDatum.AntwortDatum.Datum_DateTime.Value.Day.ToString();
                    }
                    value.Month = frageDatum.AntwortDatum.Datum_DateTime.Value.Month.ToString();
                    value.Year = frageDatum.AntwortDatum.Datum_DateTime.Value.Year.ToString();
                    cav.Item = value;
                }
                else if (frageZeitraum != null)
                {
                    // Each end of the period is filled only when given, using the same "MM.JJJJ"
                    // rule as dates.
                    BT_WertMitID EfiTyp = frageZeitraum.TechnischeInfo.Where(_t => _t.ID == "EfiTyp").FirstOrDefault();
                    bool useDay = true;
                    if (EfiTyp != null && EfiTyp.Wert == "MM.JJJJ")
                    {
                        useDay = false;
                    }
                    PeriodValue value = new PeriodValue();
                    if (frageZeitraum.AntwortZeitraum.Von != null)
                    {
                        value.DateFrom = new DateFrom();
                        value.DateFrom.DateValue = new DateValue();
                        if (useDay)
                        {
                            value.DateFrom.DateValue.Day = frageZeitraum.AntwortZeitraum.Von_DateTime.Value.Day.ToString();
                        }
                        value.DateFrom.DateValue.Month = frageZeitraum.AntwortZeitraum.Von_DateTime.Value.Month.ToString();
                        value.DateFrom.DateValue.Year = frageZeitraum.AntwortZeitraum.Von_DateTime.Value.Year.ToString();
                    }
                    if (frageZeitraum.AntwortZeitraum.Bis != null)
                    {
                        value.DateTo = new DateTo();
                        value.DateTo.DateValue = new DateValue();
                        if (useDay)
                        {
                            value.DateTo.DateValue.Day = frageZeitraum.AntwortZeitraum.Bis_DateTime.Value.Day.ToString();
                        }
                        value.DateTo.DateValue.Month = frageZeitraum.AntwortZeitraum.Bis_DateTime.Value.Month.ToString();
                        value.DateTo.DateValue.Year = frageZeitraum.AntwortZeitraum.Bis_DateTime.Value.Year.ToString();
                    }
                    // With a following question a Duration is always attached and the flag is set.
                    // The flag stays on for later calls. The duration takes its number and unit
                    // only when that question is an answered number with unit; a fallback unit is
                    // used only if exactly one is offered.
                    if (_naechsteFrage != null)
                    {
                        BT_FrageZahlMitEinheit frageZahlMitEin = _naechsteFrage as BT_FrageZahlMitEinheit;
                        value.Duration = new Duration();
                        value.Duration.SingleValue = new SingleValue();
                        if (frageZahlMitEin != null && frageZahlMitEin.AntwortZahlMitEinheit != null && frageZahlMitEin.AntwortZahlMitEinheit.Zahl != null)
                        {
                            value.Duration.SingleValue.Value = frageZahlMitEin.AntwortZahlMitEinheit.Zahl.ToString();
                            if (frageZahlMitEin.AntwortZahlMitEinheit.WertMitID != null)
                            {
                                value.Duration.SingleValue.Unit = frageZahlMitEin.AntwortZahlMitEinheit.WertMitID.ID;
                                value.Duration.SingleValue.UnitName = frageZahlMitEin.AntwortZahlMitEinheit.WertMitID.Wert;
                            }
                            else if (frageZahlMitEin.WertMitID.Count == 1)
                            {
                                value.Duration.SingleValue.Unit = frageZahlMitEin.WertMitID[0].ID;
                                value.Duration.SingleValue.UnitName = frageZahlMitEin.WertMitID[0].Wert;
                            }
                        }
                        _dualValueOrPeriodValue = true;
                    }
                    cav.Item = value;

                }

                CaseObjectRelation crel = null;

                if (caseObject != null)
                {
                    if (cav.Item != null)
                    {
                        // The attribute keeps just this one value entry. A reused ListValue stays
                        // intact because cav holds the same list object.
                        caseAttribute.CaseAttributeValue = new List<CaseAttributeValue>();
                        caseAttribute.CaseAttributeValue.Add(cav);
                        if (neuesCaseAttribut)
                        {
                            if (caseObject.CaseAttribute == null)
                            {
                                caseObject.CaseAttribute = new List<CaseAttribute>();
                            }
                            caseObject.CaseAttribute.Add(caseAttribute);

                            // An attribute of type "100001046" is also attached to the secondary
                            // object, as the same instance.
                            if (caseAttribute.TypeId == "100001046" && zusCaseObject != null)
                            {
                                if (zusCaseObject.CaseAttribute == null)
                                {
                                    zusCaseObject.CaseAttribute = new List<CaseAttribute>();
                                }
                                zusCaseObject.CaseAttribute.Add(caseAttribute);
                            }
                        }
                        // Each pair of neighbouring keys becomes a relation: key i is the target
                        // and key i+1 the source. For example ["24_5","8_3"] links type "8" id "3"
                        // to type "24" id "5". LiefereCaseObjectRelation returns null for pairs
                        // without a defined relation.
                        if (zusatzfachlicheIDs.Count > 1)
                        {
                            for (int i = index; i < zusatzfachlicheIDs.Count - 1; i++)
                            {
                                string fromTechnisch = "";
                                string toTechnisch = "";
                                string from = "";
                                string TargetId = "";
                                length = zusatzfachlicheIDs[i].IndexOf("_");
                                if (length >= 0)
                                {
                                    toTechnisch = zusatzfachlicheIDs[i].Substring(0, length);
                                    TargetId = zusatzfachlicheIDs[i].Substring(length + 1);
                                }
                                length = zusatzfachlicheIDs[i + 1].IndexOf("_");
                                if (length >= 0)
                                {
                                    fromTechnisch = zusatzfachlicheIDs[i + 1].Substring(0, length);
                                    from = zusatzfachlicheIDs[i + 1].Substring(length + 1);
                                }
                                crel = new CaseObjectRelation();
                                crel = crel.LiefereCaseObjectRelation(fromTechnisch, toTechnisch);
                                if (crel != null)
                                {
                                    crel.From = from;
                                    crel.To = TargetId;
                                    // A pair is only linked when no relation of any type already
                                    // joins the same From and To.
                                    if (_sourceCase.Items.Where(i1 => i1 is CaseObjectRelation && (i1 as CaseObjectRelation).From == from && (i1 as CaseObjectRelation).To == TargetId).Count() == 0)
                                    {
                                        if (fromTechnisch == "8" && toTechnisch == "24")
                                        {
                                            // Source type "8" to target type "24" is linked more
                                            // than once. When a relation of this type already
                                            // starts at the same source, a second one is picked by
                                            // the "Maske" marker.
                                            if (_sourceCase.Items.Any(i1 => i1 is CaseObjectRelation && (i1 as CaseObjectRelation).From == from && (i1 as CaseObjectRelation).TypeId == crel.TypeId))
                                            {
                                                BT_WertMitID maske = _einfacheFrage.LiefereTechnischeInfo("Maske");
                                                if (maske != null && (maske.Wert == "1334" || maske.Wert == "1543" || maske.Wert == "1500"))
                                                {
                                                    crel = new CaseObjectRelation("Erkrankung hat Arzt für OP im Krankenhaus", "120", "8", "24");
                                                }
                                                else
                                                {
                                                    crel = CaseObjectRelation.Erkrankung_hat_weitere_behandelnde_Ärzte;
                                                }
                                                if (crel != null)
                                                {
                                                    if (frageWertelisteMitID != null && frageWertelisteMitID.AntwortWertelisteMitID != null)
                                                    {
                                                        // A chosen existing doctor replaces the placeholder
                                                        // object: the placeholder with TargetId is removed
                                                        // and the relation points to the doctor found by
                                                        // attribute "44". If no doctor matches, the placeholder
                                                        // is kept.
                                                        string antw = frageWertelisteMitID.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert;
                                                        if (antw != "999999")
                                                        {
                                                            CaseObject arzt = _sourceCase.Items.FirstOrDefault(item => item is CaseObject && (item as CaseObject).TypeId == "24"
                                                                && (item as CaseObject).CaseAttribute.Any(attr => attr.TypeId == "44"
                                                                    && attr.CaseAttributeValue.Any(attrvalue => attrvalue.Item is StringValue && (attrvalue.Item as StringValue).Value == antw))) as CaseObject;
                                                            if (arzt != null && arzt.Id != TargetId)
                                                            {
                                                                _sourceCase.Items.RemoveAll(x => x is CaseObject && (x as CaseObject).Id == TargetId);
                                                            }
                                                            TargetId = arzt != null ? arzt.Id : TargetId;
                                                        }
                                                    }
                                                    crel.From = from;
                                                    crel.To = TargetId;
                                                    // The second relation is skipped if one of the same
                                                    // type already joins these ends.
                                                    if (!_sourceCase.Items.Any(i1 => i1 is CaseObjectRelation && (i1 as CaseObjectRelation).From == from && (i1 as CaseObjectRelation).To == TargetId && (i1 as CaseObjectRelation).TypeId == crel.TypeId))
                                                    {
                                                        _sourceCase.Items.Add(crel);
                                                    }
                                                }
                                            }
                                            else if (crel != null)
                                            {
                                                // The first such relation gets the same substitution
                                                // of the target by an existing object of type "24".
                                                // It is added without a further check, since the
                                                // pair check above already passed.
                                                if (frageWertelisteMitID != null && frageWertelisteMitID.AntwortWertelisteMitID != null)
                                                {
                                                    string antw = frageWertelisteMitID.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert;
                                                    if (antw != "999999")
                                                    {
                                                        CaseObject arzt = _sourceCase.Items.FirstOrDefault(item => item is CaseObject && (item as CaseObject).TypeId == "24"
                                                            && (item as CaseObject).CaseAttribute.Any(attr => attr.TypeId == "44"
                                                                && attr.CaseAttributeValue.Any(attrvalue => attrvalue.Item is StringValue && (attrvalue.Item as StringValue).Value == antw))) as CaseObject;
                                                        if (arzt != null && arzt.Id != TargetId)
                                                        {
                                                            _sourceCase.Items.RemoveAll(x => x is CaseObject && (x as CaseObject).Id == TargetId);
                                                        }
                                                        crel.To = arzt != null ? arzt.Id : TargetId;
                                                    }
                                                }
                                                _sourceCase.Items.Add(crel);
                                            }
                                        }
                                        else if (fromTechnisch == "27" && toTechnisch == "8")
                                        {
                                            // A type "27" to type "8" link is added only when the
                                            // source id is already the To end of some relation.
                                            if (_sourceCase.Items.Any(i1 => i1 is CaseObjectRelation && (i1 as CaseObjectRelation).To == crel.From))
                                            {
                                                _sourceCase.Items.Add(crel);
                                            }
                                        }
                                        else
                                        {
                                            _sourceCase.Items.Add(crel);
                                        }
                                    }
                                }
                                IEnumerable<BT_WertMitID> petitionParameters1 = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "PosRequest");
                                // PosRequests are created only on the first pair, so a chain of
                                // several keys does not repeat them.
                                if (i == index && petitionParameters1.Any())
                                {
                                    foreach (BT_WertMitID petiPau in petitionParameters1)
                                    {
                                        PosRequest request = new PosRequest();
                                        request.Id = _idPosRequest.ToString();
                                        request.ModuleId = petiPau.Wert;
                                        request.RelatedCaseObject = caseObject.Id;
                                        request.SuppressedByResult = PosRequestSuppressedByResult.SuppressedByRuleResult;
                                        request.GeneratedInSource = "2";
                                        _idPosRequest = _idPosRequest + 1;
                                        if (_sourceCase.PosRequest == null)
                                        {
                                            _sourceCase.PosRequest = new List<PosRequest>();
                                        }
                                        _sourceCase.PosRequest.Add(request);
                                    }
                                }
                                // For "_115" questions marked "Praezisierung", the object is
                                // linked from the id without its last character. For example
                                // TargetId "31" gives From "3" and To "31", added unless these
                                // ends are already joined.
                                if (_einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "Praezisierung").FirstOrDefault() != null && _einfacheFrage.TechnischeID.Contains("_115"))
                                {
                                    CaseObjectRelation praezisierung = CaseObjectRelation.Erkrankung_hat_Praezisierung;
                                    string fromPraezisierung = TargetId.Substring(0, TargetId.Length - 1);
                                    string toPraezisierung = TargetId;
                                    praezisierung.From = fromPraezisierung;
                                    praezisierung.To = toPraezisierung;
                                    if (_sourceCase.Items.Where(_item => _item is CaseObjectRelation && (_item as CaseObjectRelation).From == fromPraezisierung && (_item as CaseObjectRelation).To == toPraezisierung).Count() == 0)
                                    {
                                        _sourceCase.Items.Add(praezisierung);
                                    }
                                }
                                // A sub-relation defined for the question's TechnischeID is copied
                                // into a plain CaseObjectRelation and added once per type, From
                                // and To.
                                var subrel = new CaseObjectSubRelation();
                                subrel = subrel.LiefereCaseObjectSubRelation(_einfacheFrage.TechnischeID);
                                if (subrel != null)
                                {
                                    subrel.From = from;
                                    subrel.To = TargetId;
                                    if (_sourceCase.Items.Where(i1 => i1 is CaseObjectRelation && (i1 as CaseObjectRelation).TypeId == subrel.TypeId && (i1 as CaseObjectRelation).From == from && (i1 as CaseObjectRelation).To == TargetId).Count() == 0)
                                    {
                                        CaseObjectRelation csrel = new CaseObjectRelation();
                                        csrel.From = from;
                                        csrel.To = TargetId;
                                        csrel.TypeId = subrel.TypeId;
                                        csrel.TypeIdFrom = subrel.TypeIdFrom;
                                        csrel.TypeIdName = subrel.TypeIdName;
                                        csrel.TypeIdTo = subrel.TypeIdTo;
                                        _sourceCase.Items.Add(csrel);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a value, an object that has no attributes is removed again. This
                        // undoes the empty object possibly created above.
                        if (caseObject.CaseAttribute == null || caseObject.CaseAttribute.Count == 0)
                        {
                            _sourceCase.Items.Remove(caseObject);
                        }
                    }
                }
                else if (eventPayment != null)
                {
                    // EventPayments get every new attribute appended, since no existing attribute
                    // was looked up for them.
                    if (cav.Item != null)
                    {
                        caseAttribute.CaseAttributeValue = new List<CaseAttributeValue>();
                        caseAttribute.CaseAttributeValue.Add(cav);
                        if (eventPayment.CaseAttribute == null)
                        {
                            eventPayment.CaseAttribute = new List<CaseAttribute>();
                        }
                        eventPayment.CaseAttribute.Add(caseAttribute);
                        if (zusatzfachlicheIDs.Count > 1)
                        {
                            // Relations for EventPayments follow the same pairing rule, without
                            // the type-specific special cases or target substitution.
                            for (int i = index; i < zusatzfachlicheIDs.Count - 1; i++)
                            {
                                string fromTechnisch = "";
                                string toTechnisch = "";
                                string from = "";
                                string to = "";
                                length = zusatzfachlicheIDs[i].IndexOf("_");
                                if (length >= 0)
                                {
                                    toTechnisch = zusatzfachlicheIDs[i].Substring(0, length);
                                    to = zusatzfachlicheIDs[i].Substring(length + 1);
                                }
                                length = zusatzfachlicheIDs[i + 1].IndexOf("_");
                                if (length >= 0)
                                {
                                    fromTechnisch = zusatzfachlicheIDs[i + 1].Substring(0, length);
                                    from = zusatzfachlicheIDs[i + 1].Substring(length + 1);
                                }
                                crel = new CaseObjectRelation();
                                crel = crel.LiefereCaseObjectRelation(fromTechnisch, toTechnisch);
                                if (crel != null)
                                {
                                    crel.From = from;
                                    crel.To = to;
                                    if (_sourceCase.Items.Where(i1 => i1 is CaseObjectRelation && (i1 as CaseObjectRelation).From == from && (i1 as CaseObjectRelation).To == to).Count() == 0)
                                    {
                                        _sourceCase.Items.Add(crel);
                                    }
                                }
                                var subrel = new CaseObjectSubRelation();
                                subrel = subrel.LiefereCaseObjectSubRelation(_einfacheFrage.TechnischeID);
                                if (subrel != null)
                                {
                                    subrel.From = from;
                                    subrel.To = to;
                                    // The sub-relation is stored as a plain CaseObjectRelation,
                                    // checked for duplicates by type, From and To.
                                    if (_sourceCase.Items.Where(i1 => i1 is CaseObjectRelation && (i1 as CaseObjectRelation).TypeId == subrel.TypeId && (i1 as CaseObjectRelation).From == from && (i1 as CaseObjectRelation).To == to).Count() == 0)
                                    {
                                        CaseObjectRelation csrel = new CaseObjectRelation();
                                        csrel.From = from;
                                        csrel.To = to;
                                        csrel.TypeId = subrel.TypeId;
                                        csrel.TypeIdFrom = subrel.TypeIdFrom;
                                        csrel.TypeIdName = subrel.TypeIdName;
                                        csrel.TypeIdTo = subrel.TypeIdTo;
                                        _sourceCase.Items.Add(csrel);
                                    }
                                }
                                BT_WertMitID petitionParameters1 = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "PosRequest").FirstOrDefault();
                                if (petitionParameters1 != null && caseObject != null)
                                {
                                    PosRequest request = new PosRequest();
                                    request.Id = _idPosRequest.ToString();
                                    request.ModuleId = petitionParameters1.Wert;
                                    request.RelatedCaseObject = caseObject.Id;
                                    request.SuppressedByResult = PosRequestSuppressedByResult.SuppressedByRuleResult;
                                    request.GeneratedInSource = "2";
                                    _idPosRequest = _idPosRequest + 1;
                                    if (_sourceCase.PosRequest == null)
                                    {
                                        _sourceCase.PosRequest = new List<PosRequest>();
                                    }
                                    _sourceCase.PosRequest.Add(request);
                                }
                            }
                        }
                    }
                    else
                    {
                        // An EventPayment left without attributes is removed, just as an empty
                        // CaseObject is.
                        if (eventPayment.CaseAttribute == null || eventPayment.CaseAttribute.Count == 0)
                        {
                            _sourceCase.Items.Remove(eventPayment);
                        }
                    }
                }

                // Each "AddedByPosRequest" marker holds a serialized CaseObject that is added to
                // the case. Entries that fail to deserialize are skipped.
                IEnumerable<BT_WertMitID> petitionParameters = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "AddedByPosRequest");
                if (petitionParameters.Any())
                {
                    foreach (BT_WertMitID petiPau in petitionParameters)
                    {
                        CaseObject item;
                        Exception exmessage;
                        if(CaseObject.Deserialize(petiPau.Wert, out item, out exmessage))
                        {
                            // Type "8" and type "26" objects move their key attribute id into a
                            // new DBRefValue attribute, "115" and "163" respectively, and clear
                            // the key fields.
                            if(item.TypeId == "8")
                            {
                                CaseAttribute itemPause = new CaseAttribute();
                                itemPause.TypeId = "115";
                                itemPause.TypeIdName = "Erkrankungs-ID";
                                itemPause.CaseAttributeValue = new List<CaseAttributeValue>();
                                CaseAttributeValue value = new CaseAttributeValue();
                                DBRefValue wert = new DBRefValue();
                                wert.Key = item.SchluesselAttributId;
                                value.Item = wert;
                                itemPause.CaseAttributeValue.Add(value);
                                item.SchluesselAttributName = "";
                                item.SchluesselAttributId = "";
                                item.CaseAttribute.Add(itemPause);
                            }
                            else if (item.TypeId == "26")
                            {
                                CaseAttribute itemPause = new CaseAttribute();
                                itemPause.TypeId = "163";
                                itemPause.TypeIdName = "Sport-ID";
                                itemPause.CaseAttributeValue = new List<CaseAttributeValue>();
                                CaseAttributeValue value = new CaseAttributeValue();
                                DBRefValue wert = new DBRefValue();
                                wert.Key = item.SchluesselAttributId;
                                value.Item = wert;
                                itemPause.CaseAttributeValue.Add(value);
                                item.SchluesselAttributName = "";
                                item.SchluesselAttributId = "";
                                item.CaseAttribute.Add(itemPause);
                            }
                            _sourceCase.Items.Add(item);
                        }
                    }

                    // Serialized relations are read only when "AddedByPosRequest" markers exist,
                    // and are added without a duplicate check.
                    IEnumerable<BT_WertMitID> zusatzPetitionParameters = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "RelationAddedByPosRequest");
                    if (zusatzPetitionParameters.Any())
                    {
                        foreach (BT_WertMitID zPP in zusatzPetitionParameters)
                        {
                            CaseObjectRelation beziehung;
                            Exception exmessage;
                            if(CaseObjectRelation.Deserialize(zPP.Wert, out beziehung, out exmessage))
                            {
                                _sourceCase.Items.Add(beziehung);
                            }
                        }
                    }
                }
            }
            // Every path that does not return candidates for the user to choose from ends here.
            return null;
        }

    }

}
