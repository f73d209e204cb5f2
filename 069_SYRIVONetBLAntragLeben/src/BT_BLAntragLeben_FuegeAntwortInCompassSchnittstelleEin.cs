/*
 * Turns one answered questionnaire question into data on the Case passed by ref. It reads the
 * object path after "caseObj" in the question's FachlicheID, finds or creates the target
 * CaseObject (an EventPayment for object type "3"), converts the answer into the matching value
 * type and attaches it as a CaseAttribute. It then links neighbouring path objects with
 * CaseObjectRelations and adds PosRequests. Free-text answers that map to a "DB Ref" attribute,
 * and attribute "89", first run RufeCompassSuche; if the hits are ambiguous or weak, the candidate
 * list is returned for the caller to choose from, otherwise null. The next and over-next questions
 * are read and sometimes rewritten, so they must be passed in questionnaire order;
 * _dualValueOrPeriodValue and _idPosRequest carry state from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben
    {
        /// <summary>
        /// Fuege die Antwort zu einer Frage in die entsprechenden Compass Objekte ein.
        /// Wenn die Frage auf eine Freitext-Antwort zeigt, wird von Compass die Objektgruppe abgefragt und gefiltert
        /// Wenn mehrere Antworten gefunden werden, werden diese zurück gegeben, sodasss diese abgefragt werden, welche genutzt werden soll.
        /// </summary>
        /// <param name="_istEquot">gibt an, ob es sich um einen eQuotArbeitsfaehigkeit handelt</param>
        private List<candidate> FuegeAntwortInCompassSchnittstelleEin(BT_EinfacheFrage _einfacheFrage, BT_EinfacheFrage _naechsteFrage, BT_EinfacheFrage _ueberNaechsteFrage, List<BT_Element> _elemente,
            ref Case _sourceCase, ref Boolean _dualValueOrPeriodValue, ref Int32 _idPosRequest, Boolean _istEquot, List<BT_WertMitID> anderewert = null)
        {
            // Cast once here and read again only in the doctor-relation branches further down,
            // where the first selected value is matched against existing type "24" objects; it is
            // null when the question is not a BT_FrageWertelisteMitID.
            BT_FrageWertelisteMitID frageWertelisteMitID = _einfacheFrage as BT_FrageWertelisteMitID;

            #region Antwort ist vorhanden

            // Die Frage hat eine Antwort
            if (FrageHatAntwort(_einfacheFrage) && !_einfacheFrage.TechnischeID.Contains("weitere"))
            {
              // Within answered questions that are not "weitere", a TechnischeID containing
              // "_115_A" marks a multi-select list. This block cuts it down to one selected entry,
              // copies that entry's name into the following text question and collects the other
              // selections in anderewert. The value "999999" never counts as a real choice;
              // together with a following BT_FrageText it carries that question's free text.
              if (_einfacheFrage.TechnischeID.Contains("_115_A"))
              {
                BT_FrageWertelisteMitID neu = _einfacheFrage as BT_FrageWertelisteMitID;

                BT_WertMitID welcheid;
                // When there are several selections and one of them is "999999", the first other
                // value is chosen; otherwise entry 0 is used. Example: ["999999","Asthma_12"]
                // chooses "Asthma_12".
                if(neu.AntwortWertelisteMitID.WertMitID.Count > 1 && neu.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert == "999999"))
                {
                    welcheid = neu.AntwortWertelisteMitID.WertMitID.FirstOrDefault(w => w.Wert != "999999");
                }
                else
                    welcheid = neu.AntwortWertelisteMitID.WertMitID[0];

                // eesrad is the text after the last underscore, e.g. "Asthma_12" gives "12". With
                // no underscore, LastIndexOf returns -1 and Substring(0) keeps the whole value.
                var stu = welcheid.Wert.LastIndexOf("_");
                var eesrad = welcheid.Wert.Substring(stu+1);

                // A collection list is created only for multi-selections when the caller passed
                // none. A single selection leaves anderewert null here, so the "999999" step below
                // is skipped.
                if(neu.AntwortWertelisteMitID.WertMitID.Count > 1 && anderewert == null)
                {
                    anderewert = new List<BT_WertMitID>();
                }
                // The following text question's free text is stored as a "999999" entry whose ID
                // holds the typed text. That question then loses its "letzteAktualisierung"
                // marker.
                if (neu.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert == "999999") && neu.AntwortWertelisteMitID.WertMitID.Count > 1 && anderewert != null && _naechsteFrage != null && _naechsteFrage is BT_FrageText)
                {
                    BT_WertMitID sonde = new BT_WertMitID();
                    sonde.Wert = "999999";
                    sonde.ID = (_naechsteFrage as BT_FrageText).AntwortText.Freitext;
                    anderewert.Add(sonde);
                    (_naechsteFrage as BT_FrageText).RemoveTechnischeInfo("letzteAktualisierung");
                }
                // Every real selection rewrites the next question's FachlicheID suffix. It is then
                // either written into the next text question or collected into anderewert.
                foreach (BT_WertMitID tag in neu.AntwortWertelisteMitID.WertMitID)
                {
                  if (tag.Wert != "999999")
                  {
                    if (_naechsteFrage != null)
                    {
                      // The next FachlicheID keeps everything up to and including its last
                      // underscore and gets eesrad appended, so "Frage_3" with eesrad "12" becomes
                      // "Frage_12". An underscore at index 0, or none at all, leaves the ID
                      // unchanged. Because eesrad is the same for every pass, repeating this gives
                      // the same result.
                      int zahlen = _naechsteFrage.FachlicheID.LastIndexOf("_");
                      if (zahlen > 0)
                      {
                        // When nothing follows the underscore, Remove is skipped and eesrad is
                        // simply appended.
                        if (_naechsteFrage.FachlicheID.Count() > zahlen + 1)
                        {
                          _naechsteFrage.FachlicheID = _naechsteFrage.FachlicheID.Remove(zahlen + 1);
                        }
                        _naechsteFrage.FachlicheID += eesrad;
                      }

                      // alt is the display name of the value: the text before the "[" minus the
                      // character in front of it, else the text before the first underscore, else
                      // the whole value. "Asthma [J45]" and "Asthma_12" both give "Asthma".
                      String alt;
                      if (tag.Wert.Contains("["))
                      {
                        alt = tag.Wert.Substring(0, tag.Wert.IndexOf("[") - 1);
                      }
                      else if (tag.Wert.Contains("_"))
                      {
                        int gig = tag.Wert.IndexOf("_");
                        alt = tag.Wert.Substring(0, gig);
                      }
                      else
                      {
                        alt = tag.Wert;
                      }

                      // Only a selection whose name occurs (via Contains) in the chosen value
                      // fills the next text question. It also sets "Verweis", which later lets the
                      // DB-Ref search accept several hits without returning them. The continue
                      // keeps that selection out of anderewert.
                      if (_naechsteFrage is BT_FrageText)
                      {
                        if (neu.AntwortWertelisteMitID.WertMitID.FirstOrDefault(w => w.Wert != "999999").Wert.Contains(alt))
                        {
                          (_naechsteFrage as BT_FrageText).AntwortText = new BT_AntwortText();
                          (_naechsteFrage as BT_FrageText).AntwortText.Freitext = alt;
                          _naechsteFrage.AddTechnischeInfo("Verweis", "true");

                          continue;
                        }
                      }

                      // Other selections are collected only while this question still carries
                      // "letzteAktualisierung". They go in before any "999999" entry so that entry
                      // stays last: ["999999"] plus "Diabetes_7" gives ["Diabetes_7","999999"].
                      if (_einfacheFrage.LiefereTechnischeInfo("letzteAktualisierung") != null)
                      {

                        if (anderewert == null)
                        {
                          anderewert = new List<BT_WertMitID>();
                        }
                        if (anderewert.Any(w => w.Wert == "999999"))
                        {
                          anderewert.Insert(anderewert.IndexOf(anderewert.FirstOrDefault(w => w.Wert == "999999")), tag);
                        }
                        else
                          anderewert.Add(tag);
                      }
                    }
                  }
                }
                // After the loop, a multi-selection keeps only its first non-"999999" entry.
                // ["999999","Asthma_12","Diabetes_7"] becomes ["Asthma_12"].
                if(neu.AntwortWertelisteMitID.WertMitID.Count > 1)
                {
                    neu.AntwortWertelisteMitID.WertMitID.RemoveAll(w => w.Wert == "999999");
                    neu.AntwortWertelisteMitID.WertMitID.RemoveRange(1,neu.AntwortWertelisteMitID.WertMitID.Count - 1);
                }
                // The list question is hidden. Once other selections were collected,
                // "letzteAktualisierung" is dropped, and with it the collecting step above on
                // later calls.
                _einfacheFrage.AddTechnischeInfo("Unsichtbar", "true");
                if (anderewert != null && anderewert.Count > 0)
                {
                  _einfacheFrage.RemoveTechnischeInfo("letzteAktualisierung");
                }
              }
              // objektZaehler holds the object path: segments of the form "Type_Id" separated by
              // ";". It stays "" when no "caseObj" is found, which gives a single empty path
              // segment below.
              String objektZaehler = "";
              if (_einfacheFrage.FachlicheID.Contains(";"))
              {
                // A ";" in the FachlicheID means the path names more than one object. Such
                // questions get the NurAnzeige info through AddTechnischeInfoNurAnzeige.
                AddTechnischeInfoNurAnzeige(_einfacheFrage);
              }
              // The path starts 7 characters after "caseObj", the length of that marker:
              // "..caseObj8_3;27_2" gives "8_3;27_2". A match at index 0 is ignored because the
              // test is > 0.
              int stelle = _einfacheFrage.FachlicheID.IndexOf("caseObj");
              if (stelle > 0)
              {
                objektZaehler = _einfacheFrage.FachlicheID.Substring(stelle + 7);
              }
              // A "_900" question takes its object path from the answered question that follows. A
              // text or yes/no next question supplies it directly. A list-with-ID next question
              // supplies it through the over-next text question. An unanswered over-next question
              // supplies it from its own FachlicheID.
              if (_einfacheFrage.TechnischeID.Contains("_900") && _naechsteFrage != null && FrageHatAntwort(_naechsteFrage))
              {
                if (_naechsteFrage is BT_FrageText || _naechsteFrage is BT_FrageJaNein)
                {
                  stelle = _naechsteFrage.FachlicheID.IndexOf("caseObj");
                  if (stelle > 0)
                  {
                    objektZaehler = _naechsteFrage.FachlicheID.Substring(stelle + 7);
                  }
                }
                else if (_ueberNaechsteFrage != null && FrageHatAntwort(_ueberNaechsteFrage))
                {
                  if (_naechsteFrage is BT_FrageWertelisteMitID)
                  {
                    BT_FrageWertelisteMitID tea = _naechsteFrage as BT_FrageWertelisteMitID;

                    // The suffix after the last underscore of the first selected value is the
                    // object id. If that is "999999" and a real value exists, entry 1 is used
                    // instead, and namensIndex records which entry gives the name.
                    var call02 = tea.AntwortWertelisteMitID.WertMitID[0].Wert.LastIndexOf("_");
                    var answer04CompartmentB = tea.AntwortWertelisteMitID.WertMitID[0].Wert.Substring(call02 + 1);
                    var namensIndex = 0;
                    if (answer04CompartmentB == "999999")
                    {
                      if (tea.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert != "999999"))
                      {
                        call02 = tea.AntwortWertelisteMitID.WertMitID[1].Wert.LastIndexOf("_");
                        namensIndex = 1;
                        answer04CompartmentB = tea.AntwortWertelisteMitID.WertMitID[1].Wert.Substring(call02 + 1);
                      }
                    }

                    // For a real choice, the over-next text question gets the id substituted for
                    // every "*" in its FachlicheID, and the display name as its answer. Example:
                    // "Asthma_12" puts "12" into the ID and "Asthma" into Freitext.
                    if (answer04CompartmentB != "999999")
                    {
                      BT_FrageText mitFreitext = _ueberNaechsteFrage as BT_FrageText;
                      // && binds tighter than ||. The text question is filled when it has no
                      // answer yet, or when "999999" was not selected and it already holds
                      // non-empty text, which is then overwritten.
                      if (mitFreitext != null && mitFreitext.AntwortText == null || mitFreitext != null && !tea.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert == "999999") && !String.IsNullOrEmpty(mitFreitext.AntwortText.Freitext))
                      {
                        mitFreitext.FachlicheID = mitFreitext.FachlicheID.Replace("*", answer04CompartmentB);
                        // As in the loop above, the underscore case cuts right at the underscore,
                        // so "Asthma_12" gives "Asthma"; the "[" case
                        // matches the loop.
                        string daene;
                        if (tea.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.Contains("["))
                          daene = (tea.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.Substring(0, tea.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.IndexOf("[") - 1));
                        else if (tea.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.Contains("_"))
                          daene = tea.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.Substring(0, tea.AntwortWertelisteMitID.WertMitID[namensIndex].Wert.IndexOf("_"));
                        else
                          daene = tea.AntwortWertelisteMitID.WertMitID[namensIndex].Wert;
                        mitFreitext.AntwortText = new BT_AntwortText();
                        mitFreitext.AntwortText.Freitext = daene;
                        // The path is read only after "*" has been replaced, so it carries the
                        // substituted id.
                        stelle = mitFreitext.FachlicheID.IndexOf("caseObj");
                        if (stelle > 0)
                        {
                          objektZaehler = mitFreitext.FachlicheID.Substring(stelle + 7);
                        }
                      }

                    }
                    else
                    {
                      // When only "999999" was selected, the method ends with null and writes
                      // nothing. The exception is a next question that is itself "_115_A"; then
                      // the path comes from the over-next question.
                      if (!_naechsteFrage.TechnischeID.Contains("_115_A"))
                      {
                        return null;
                      }
                      else
                      {
                        if (_ueberNaechsteFrage != null)
                        {
                          stelle = _ueberNaechsteFrage.FachlicheID.IndexOf("caseObj");
                          if (stelle > 0)
                          {
                            objektZaehler = _ueberNaechsteFrage.FachlicheID.Substring(stelle + 7);
                          }
                        }
                      }
                    }
                  }
                }
                else if (_ueberNaechsteFrage != null)
                {
                  // Reached when the next question is neither text nor yes/no and the over-next
                  // question exists but has no answer; the path is then taken from the over-next
                  // question.
                  stelle = _ueberNaechsteFrage.FachlicheID.IndexOf("caseObj");
                  if (stelle > 0)
                  {
                    objektZaehler = _ueberNaechsteFrage.FachlicheID.Substring(stelle + 7);
                  }
                }
              }
              if (_einfacheFrage is BT_FrageWertelisteMitID)
              {
                // List questions marked "auswahlDiagnose" or "auswahlVersicherung" are never
                // written into the case.
                if ((_einfacheFrage as BT_FrageWertelisteMitID).TechnischeInfo.Where(_t => _t.ID == "auswahlDiagnose").FirstOrDefault() != null || (_einfacheFrage as BT_FrageWertelisteMitID).TechnischeInfo.Where(_t => _t.ID == "auswahlVersicherung").FirstOrDefault() != null)
                {
                  return null;
                }
              }

              // Segments are collected from right to left, so the last path segment becomes
              // objekte[0], the object that receives the attribute. "27_2;8_5" gives
              // ["8_5","27_2"], and "" gives [""].
              List<String> objekte = new List<string>();
              stelle = objektZaehler.LastIndexOf(";");
              if (stelle < 0)
              {
                objekte.Add(objektZaehler);
              }
              while (stelle >= 0)
              {
                objekte.Add(objektZaehler.Substring(stelle + 1));
                objektZaehler = objektZaehler.Substring(0, stelle);
                stelle = objektZaehler.LastIndexOf(";");
                if (stelle < 0)
                {
                  // If the next or over-next list answer contains "Erkrankung neu eingeben", the
                  // leftmost segment is left out. No object relation to it is then created.
                  if (_naechsteFrage is BT_FrageWerteliste && (_naechsteFrage as BT_FrageWerteliste).AntwortWerteliste != null && (_naechsteFrage as BT_FrageWerteliste).AntwortWerteliste.Listeneintrag.Any(le => le.Contains("Erkrankung neu eingeben")))
                  {

                  }
                  else if (_ueberNaechsteFrage is BT_FrageWerteliste && (_ueberNaechsteFrage as BT_FrageWerteliste).AntwortWerteliste != null && (_ueberNaechsteFrage as BT_FrageWerteliste).AntwortWerteliste.Listeneintrag.Any(le => le.Contains("Erkrankung neu eingeben")))
                  {

                  }
                  else
                    objekte.Add(objektZaehler);
                }
              }
              // Always 0 here. It is the index of the target object and the start index of the
              // relation loops.
              Int32 aktiAlternativ = 0;
              // When the first two segments both contain "37_", the second one is replaced by the
              // third, so the relation chain continues from the third segment.
              if (objekte[aktiAlternativ].Contains("37_") && objekte[1].Contains("37_"))
              {
                objekte[1] = objekte[2];
              }
              // Each segment is split at its first underscore into (TypeId, Id): "8_5" gives
              // ("8","5"). Without an underscore the whole segment becomes TypeId and Id is "".
              stelle = objekte[aktiAlternativ].IndexOf("_");
              Tuple<String, String> objekt = new Tuple<string, string>(objekte[aktiAlternativ], "");
              Tuple<String, String> zusObjekt = null;
              // The second segment is resolved as well. It is only used to give attribute type
              // "100001046" to that object too.
              if (objekte.Count() > 1)
              {
                zusObjekt = new Tuple<string, string>(objekte[1], "");
                int stelle2 = objekte[1].IndexOf("_");
                if (stelle2 > -1)
                {
                  zusObjekt = new Tuple<string, string>(objekte[1].Substring(0, stelle2), objekte[1].Substring(stelle2 + 1));
                }
              }
              if (stelle > -1)
              {
                objekt = new Tuple<string, string>(objekte[aktiAlternativ].Substring(0, stelle), objekte[aktiAlternativ].Substring(stelle + 1));
              }
              // Deferred LINQ query over the case items. The lambda captures objekt, so it reads
              // whatever objekt holds when it is enumerated at the Count() check below.
              IEnumerable<object> co = _sourceCase.Items.Where(item => item is CaseObject && (item as CaseObject).TypeId == objekt.Item1 && (item as CaseObject).Id == objekt.Item2);
              IEnumerable<object> coZus = null;
              if (zusObjekt != null)
              {
                coZus = _sourceCase.Items.Where(item => item is CaseObject && (item as CaseObject).TypeId == zusObjekt.Item1 && (item as CaseObject).Id == zusObjekt.Item2);
              }
              // technischeId is the attribute type: the part after the last underscore of
              // TechnischeID, cut off first at "_FreieEingabe". "A_12_115_FreieEingabe" gives
              // "115", and "A_12_89" gives "89".
              String technischeId = "";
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
              CaseObject caseObjectZu = null;
              EventPayment eventPayment = null;
              Object itemZumEinpflegen = null;

              // A non-empty result moves the attribute to an object of that type. The path segment
              // starting with that type is tried first. Otherwise the first relation whose From
              // equals the returned value is used, and its To becomes the id.
              String abwCaseObj = AbweichendesCaseObject(technischeId);

              if (abwCaseObj.Length > 0)
              {
                var absstr = objekte.Where(oo => oo.StartsWith(abwCaseObj + "_")).FirstOrDefault();
                if (absstr != null)
                {
                  stelle = absstr.IndexOf("_");
                  objekt = new Tuple<string, string>(absstr.Substring(0, stelle), absstr.Substring(stelle + 1));
                  co = _sourceCase.Items.Where(item => item is CaseObject && (item as CaseObject).TypeId == objekt.Item1 && (item as CaseObject).Id == objekt.Item2);
                }
                else
                {
                  var ss = _sourceCase.Items.Where(item => item is CaseObjectRelation && (item as CaseObjectRelation).From == abwCaseObj).FirstOrDefault();
                  if (ss != null)
                  {
                    objekt = new Tuple<string, string>(abwCaseObj, (ss as CaseObjectRelation).To);
                    co = _sourceCase.Items.Where(item => item is CaseObject && (item as CaseObject).TypeId == objekt.Item1 && (item as CaseObject).Id == objekt.Item2);
                  }
                }
              }

              // With no matching object, type "3" gets an EventPayment, reusing one with the same
              // type and id if it exists. Any other type gets a new CaseObject. Both are added to
              // the case right away and are removed again further down if no value comes out of
              // the answer.
              if (co == null || co.Count() == 0)
              {
                if (objekt.Item1 == "3")
                {
                  IEnumerable<object> ep = _sourceCase.Items.Where(item => item is EventPayment && (item as EventPayment).TypeId == objekt.Item1 && (item as EventPayment).Id == objekt.Item2);
                  if (ep == null || ep.Count() == 0)
                  {
                    eventPayment = new EventPayment();
                    eventPayment.TypeId = objekt.Item1;
                    eventPayment.Id = objekt.Item2;
                    _sourceCase.Items.Add(eventPayment);
                  }
                  else
                  {
                    eventPayment = ep.FirstOrDefault() as EventPayment;
                  }
                }
                else
                {
                  caseObject = new CaseObject();
                  caseObject.TypeId = objekt.Item1;
                  caseObject.Id = objekt.Item2;
                  _sourceCase.Items.Add(caseObject);
                }
              }
              else
              {
                // The first match wins. The second path object is resolved only when the main
                // object already existed, so caseObjectZu stays null for a newly created object.
                caseObject = co.FirstOrDefault() as CaseObject;
                if (coZus != null)
                {
                  caseObjectZu = coZus.FirstOrDefault() as CaseObject;
                }
              }
              // itemZumEinpflegen is whichever item receives the value. It is also what gets
              // removed when an "Erkrankungs-ID" text is left empty.
              if (caseObject != null)
              {
                itemZumEinpflegen = caseObject;
              }
              else
              {
                itemZumEinpflegen = eventPayment;
              }

              // An attribute of the same TypeId on the object is reused. When none exists, a new
              // one is made and verwendeAttributNicht records that it still has to be attached to
              // the object further down.
              CaseAttribute caseAttribute = null;
              if (caseObject != null && caseObject.CaseAttribute != null && caseObject.CaseAttribute.Count > 0)
              {
                caseAttribute = caseObject.CaseAttribute.Where(_c => _c.TypeId == technischeId).FirstOrDefault();
              }
              Boolean verwendeAttributNicht = false;
              if (caseAttribute == null)
              {
                caseAttribute = new CaseAttribute();
                caseAttribute.TypeId = technischeId;
                verwendeAttributNicht = true;
              }
              // Erlaeuterung becomes the attribute name. A null value is set to "" so the Contains
              // check below cannot fail.
              if (_einfacheFrage.Erlaeuterung == null)
              {
                 _einfacheFrage.Erlaeuterung = "";

              }
              caseAttribute.TypeIdName=_einfacheFrage.Erlaeuterung;
              // The "DualValue" marker sets the ref flag. It is read by the number branch of this
              // same call and carries over to later calls; this method only ever sets it to true.
              if (_einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "DualValue").FirstOrDefault() != null)
              {
                _dualValueOrPeriodValue = true;
              }
              // The first "CCCvonCCC" is cut out of the name, so "ZeitraumCCCvonCCC" becomes
              // "Zeitraum".
              if (caseAttribute.TypeIdName.Contains("ZeitraumCCCvonCCC"))
              {
                var str = "CCCvonCCC";
                caseAttribute.TypeIdName = caseAttribute.TypeIdName.Remove(caseAttribute.TypeIdName.IndexOf(str), str.Length);
              }
              // Exactly one type branch below may set Item. If it stays null, no attribute is
              // attached, and an object left without attributes is removed from the case.
              CaseAttributeValue caseAttributeValue = new CaseAttributeValue();

              // Yes/no answers become a DBRefValue: "ja"/"1" for true, "nein"/"0" for false. An
              // undecided answer leaves Item null.
              if (_einfacheFrage is BT_FrageJaNein)
              {
                if ((_einfacheFrage as BT_FrageJaNein).AntwortJaNein != null && (_einfacheFrage as BT_FrageJaNein).AntwortJaNein.Entscheidung != null)
                {
                  DBRefValue dbRef = new DBRefValue();
                  if ((Boolean)(_einfacheFrage as BT_FrageJaNein).AntwortJaNein.Entscheidung)
                  {
                    dbRef.Name = "ja";
                    dbRef.Id = "1";
                    // On a yes answer, a "keinUpdateBeiFalse" info with value "true" is switched
                    // to "false".
                    BT_WertMitID check = (_einfacheFrage as BT_FrageJaNein).LiefereTechnischeInfo("keinUpdateBeiFalse", "true");
                    if (check != null)
                    {
                      check.Wert = "false";
                    }
                  }
                  else
                  {
                    dbRef.Name = "nein";
                    dbRef.Id = "0";
                  }
                  caseAttributeValue.Item = dbRef;
                }

              }
              else if (_einfacheFrage is BT_FrageText)
              {
                // The CaseObject is created only to call LiefereCaseObjectMitSchluesselAttributId.
                // The returned object's Datatype decides the path: with "DB Ref", the free text is
                // searched in engine.Database.
                CaseObject engine = new CaseObject();
                engine = engine.LiefereCaseObjectMitSchluesselAttributId(technischeId);
                if (engine != null && engine.Datatype.Contains("DB Ref"))
                {
                  int whichPart = -1;
                  List<BT_Element> suchzusatz = null;
                  Int32 zaehlerOuter = 0;
                  // This finds the element list that holds the question and the question's
                  // position, so that the element right after it can be checked for a suggestion
                  // list. The stelle test uses the last underscore position set above.
                  BT_BLAntrag.SucheElementListeMitEinfacherFrage(_elemente, _einfacheFrage.FachlicheID, _einfacheFrage.TechnischeID, ref suchzusatz, ref zaehlerOuter, ref whichPart);
                  if (suchzusatz != null && stelle > -1 && suchzusatz.Count() > whichPart + 1)
                  {
                    BT_Element sugg = suchzusatz[whichPart + 1];
                    if (sugg is BT_FrageWerteliste)
                    {
                      BT_FrageWerteliste derived = sugg as BT_FrageWerteliste;
                      // The following element counts as this question's suggestion list only if it
                      // has the same TechnischeID and its FachlicheID contains both this
                      // question's FachlicheID and "Suche".
                      if (derived.TechnischeID == (_einfacheFrage as BT_FrageText).TechnischeID && derived.FachlicheID.Contains((_einfacheFrage as BT_FrageText).FachlicheID) && derived.FachlicheID.Contains("Suche"))
                      {
                        //Eingegebener Suchbegriff aktualisiert ggfs. den Suchbegriff in den Suchvorschlaegen
                        if (derived.AntwortWerteliste != null)
                        {
                          // "beibehalten" or "neu eingeben" keeps the typed term as
                          // "alterBegriff", which skips a new search. "neu eingeben" also clears
                          // the answer, makes the question visible again and ends the call with
                          // null. Any other choice replaces the free text with the picked
                          // suggestion.
                          if (derived.AntwortWerteliste.Listeneintrag[0].Contains("beibehalten") || derived.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                          {
                            (_einfacheFrage as BT_FrageText).AddTechnischeInfo("letzteAktualisierung", "true");
                            (_einfacheFrage as BT_FrageText).AddTechnischeInfo("alterBegriff", "true");

                            if (derived.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                            {
                              (_einfacheFrage as BT_FrageText).AntwortText = null;
                              (_einfacheFrage as BT_FrageText).RemoveTechnischeInfo("NurAnzeige");
                              (_einfacheFrage as BT_FrageText).RemoveTechnischeInfo("Unsichtbar");
                              (_einfacheFrage as BT_FrageText).RemoveTechnischeInfo("alterBegriff");
                              return null;
                            }
                          }
                          else
                          {
                            (_einfacheFrage as BT_FrageText).AntwortText.Freitext = derived.AntwortWerteliste.Listeneintrag[0];
                            (_einfacheFrage as BT_FrageText).AddTechnischeInfo("letzteAktualisierung", "true");
                          }
                        }
                        // The suggestion list is taken out of the element list once it has been
                        // used, so it is not evaluated again.
                        suchzusatz.RemoveAt(whichPart + 1);
                      }
                    }
                  }

                  DBRefValue dbRefVal = new DBRefValue();
                  // For an empty text nothing is written. For "Erkrankungs-ID" the target item and
                  // its incoming relations are removed instead.
                  if (!String.IsNullOrEmpty((_einfacheFrage as BT_FrageText).AntwortText.Freitext))
                  {
                    #region vorherige Suche
                    // A stored "dbKey" comes from an earlier accepted search, and "alterBegriff"
                    // from a kept term. Either one skips the search.
                    BT_WertMitID dbKeyNachAntwort = _einfacheFrage.LiefereTechnischeInfo("dbKey");

                    bool wichtig = _einfacheFrage.LiefereTechnischeInfo("alterBegriff") != null;
                    bool hinweis = _einfacheFrage.LiefereTechnischeInfo("Verweis") != null;
                    if (dbKeyNachAntwort == null && !wichtig)
                    {
                      var text = (_einfacheFrage as BT_FrageText).AntwortText.Freitext;
                      // The "Hinweis" info is added or removed depending on HatSonderzeichen with
                      // the listed characters. The same check below can send even a single hit
                      // back to the caller.
                      if (HatSonderzeichen((_einfacheFrage as BT_FrageText).AntwortText.Freitext, "öäüßÖÄÜ-./()[] "))
                      {
                        _einfacheFrage.AddTechnischeInfo("Hinweis", "Bitte hier noch keine Detailangaben erfassen.");
                      }
                      else
                      {
                        BT_WertMitID hinw = _einfacheFrage.LiefereTechnischeInfo("Hinweis", "Bitte hier noch keine Detailangaben erfassen.");
                        if (hinw != null)
                        {
                          _einfacheFrage.TechnischeInfo.Remove(hinw);
                        }
                      }
                      List<candidate> result = RufeCompassSuche(engine.Database, text);

                      //return candidate list if more than one candidate is returned
                      if (result != null)
                      {
                        // The hits go back to the caller, and nothing is written, in two cases.
                        // One is several hits unless eQuot or "Verweis". The other is a single hit
                        // when HatSonderzeichen holds or quality is under 750. A single hit of
                        // quality 700 is returned; a hit of 900 on plain text is accepted.
                        if ((result.Count > 1 && !_istEquot && !hinweis) || (result.Count == 1 && (HatSonderzeichen((_einfacheFrage as BT_FrageText).AntwortText.Freitext, "öäüßÖÄÜ-./()[] ") || Convert.ToInt32(result[0].quality) < 750)))
                        {
                          return result;
                        }
                      }

                      // An accepted single hit supplies the key. The key is also stored as "dbKey"
                      // on this question and on a following list question, so later calls reuse it
                      // without searching again.
                      dbRefVal.Name = (_einfacheFrage as BT_FrageText).AntwortText.Freitext;
                      if (result != null && result.Count == 1)
                      {
                        dbRefVal.Key = result[0].key;
                        _einfacheFrage.AddTechnischeInfo("dbKey", result[0].key);
                        if (_naechsteFrage is BT_FrageWerteliste)
                        {
                          _naechsteFrage.AddTechnischeInfo("dbKey", result[0].key);
                        }

                      }
                      else if (hinweis)
                      {
                        // With "Verweis", several hits (or none) still write the typed name
                        // without a key.
                        dbRefVal.Name = (_einfacheFrage as BT_FrageText).AntwortText.Freitext;
                      }
                      else if (result != null && result.Count == 0)
                      {
                        // An empty result list goes back to the caller. A null result, or several
                        // hits in the eQuot case, falls through and writes the name without a key.
                        return result;
                      }
                    }
                    else
                    {
                      //Der Name ist ja manuell gesetzt
                      dbRefVal.Name = (_einfacheFrage as BT_FrageText).AntwortText.Freitext;
                      // The stored key is reused unless the term was kept via "alterBegriff".
                      if (!wichtig && dbKeyNachAntwort != null)
                      {
                        dbRefVal.Key = dbKeyNachAntwort.Wert;
                      }
                    }
                    caseAttributeValue.Item = dbRefVal;

                    if ((dbRefVal.Key == "Z01.9-028" || dbRefVal.Key == "Z00.0-057") && caseObject.CaseAttribute != null)
                    {
                      //Falls die Diagnose Z01.9-028 gewählt wurde (ärztliche Untersuchung, allgemein / Medical checkup/other notification) wird automatisch als weitere Frage der K.H.-Aufenthalt wegen Erkrankung mit "nein" eingepflegt.
                      if (caseObject.CaseAttribute.Where(_c => _c.TypeId == "25").FirstOrDefault() == null)
                      {
                        // The single "nein"/"0" value instance is shared by the new attributes
                        // "25", "60" and "195". They are added only when the object has no "25"
                        // attribute yet, so repeated calls do not add them twice.
                        DBRefValue kh = new DBRefValue();
                        kh.Name = "nein";
                        kh.Id = "0";
                        CaseAttributeValue khav = new CaseAttributeValue();
                        khav.Item = kh;
                        CaseAttribute khca = new CaseAttribute();
                        khca.TypeId = "25";
                        khca.TypeIdName = "mit Krankenhausaufenthalt (j/n)";
                        khca.CaseAttributeValue = new List<CaseAttributeValue>();
                        khca.CaseAttributeValue.Add(khav);
                        caseObject.CaseAttribute.Add(khca);

                        CaseAttribute folgen = new CaseAttribute();
                        folgen.TypeId = "60";
                        folgen.TypeIdName = "Folgen (j/n)";
                        folgen.CaseAttributeValue = new List<CaseAttributeValue>();
                        folgen.CaseAttributeValue.Add(khav);
                        caseObject.CaseAttribute.Add(folgen);

                        CaseAttribute mehrmals = new CaseAttribute();
                        mehrmals.TypeId = "195";
                        mehrmals.TypeIdName = "mehrmals (j/n)";
                        mehrmals.CaseAttributeValue = new List<CaseAttributeValue>();
                        mehrmals.CaseAttributeValue.Add(khav);
                        caseObject.CaseAttribute.Add(mehrmals);
                      }
                    }
                    #endregion
                  }
                  else if (_einfacheFrage.Erlaeuterung == "Erkrankungs-ID")
                  {
                    //entferne die Anmerkungszeile
                    _sourceCase.Items.Remove(itemZumEinpflegen);
                    // Relations whose To equals the removed object's Id are removed along with it.
                    _sourceCase.Items.RemoveAll(item => item is CaseObjectRelation && itemZumEinpflegen is CaseObject && (item as CaseObjectRelation).To == (itemZumEinpflegen as CaseObject).Id);
                  }
                }
                else if (technischeId == "89")
                {
                  // Attribute "89" goes through the same suggestion-list handling and then
                  // searches Wissensdatenbank.Sport_DB.
                  int whichPart = -1;
                  List<BT_Element> suchzusatz = null;
                  Int32 zaehlerOuter = 0;
                  BT_BLAntrag.SucheElementListeMitEinfacherFrage(_elemente, _einfacheFrage.FachlicheID, _einfacheFrage.TechnischeID, ref suchzusatz, ref zaehlerOuter, ref whichPart);
                  if (suchzusatz != null && stelle > -1 && suchzusatz.Count() > whichPart + 1)
                  {
                    BT_Element sugg = suchzusatz[whichPart + 1];
                    if (sugg is BT_FrageWerteliste)
                    {
                      BT_FrageWerteliste derived = sugg as BT_FrageWerteliste;
                      if (derived.TechnischeID == (_einfacheFrage as BT_FrageText).TechnischeID && derived.FachlicheID.Contains((_einfacheFrage as BT_FrageText).FachlicheID) && derived.FachlicheID.Contains("Suche"))
                      {
                        //Eingegebener Suchbegriff aktualisiert ggfs. den Suchbegriff in den Suchvorschlaegen
                        if (derived.AntwortWerteliste != null)
                        {
                          if (derived.AntwortWerteliste.Listeneintrag[0].Contains("beibehalten") || derived.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                          {
                            (_einfacheFrage as BT_FrageText).AddTechnischeInfo("letzteAktualisierung", "true");
                            (_einfacheFrage as BT_FrageText).AddTechnischeInfo("alterBegriff", "true");

                            if (derived.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                            {
                              (_einfacheFrage as BT_FrageText).AntwortText = null;
                              (_einfacheFrage as BT_FrageText).RemoveTechnischeInfo("NurAnzeige");
                              (_einfacheFrage as BT_FrageText).RemoveTechnischeInfo("Unsichtbar");
                              (_einfacheFrage as BT_FrageText).RemoveTechnischeInfo("alterBegriff");
                              return null;
                            }
                          }
                          else
                          {
                            (_einfacheFrage as BT_FrageText).AntwortText.Freitext = derived.AntwortWerteliste.Listeneintrag[0];
                            (_einfacheFrage as BT_FrageText).AddTechnischeInfo("letzteAktualisierung", "true");
                          }
                        }
                        suchzusatz.RemoveAt(whichPart + 1);
                      }
                    }
                  }

                  DBRefValue dbRefVal = new DBRefValue();
                  if (!String.IsNullOrEmpty((_einfacheFrage as BT_FrageText).AntwortText.Freitext))
                  {
                    BT_WertMitID dbKeyNachAntwort = _einfacheFrage.LiefereTechnischeInfo("dbKey");
                    bool wichtig = _einfacheFrage.LiefereTechnischeInfo("alterBegriff") != null;
                    if (dbKeyNachAntwort == null && !wichtig)
                    {
                      // The search term is cut at the first ",", then ".", then ";", each only
                      // when found after index 0. "Fußball, Verein" searches "Fußball".
                      var sportStr = (_einfacheFrage as BT_FrageText).AntwortText.Freitext;
                      if (sportStr.IndexOf(",") > 0)
                      {
                        sportStr = sportStr.Remove(sportStr.IndexOf(","));
                      }
                      if (sportStr.IndexOf(".") > 0)
                      {
                        sportStr = sportStr.Remove(sportStr.IndexOf("."));
                      }
                      if (sportStr.IndexOf(";") > 0)
                      {
                        sportStr = sportStr.Remove(sportStr.IndexOf(";"));
                      }
                      List<candidate> result = RufeCompassSuche(Wissensdatenbank.Sport_DB, sportStr);

                      //return candidate list if more than one candidate is returned
                      //Keine Duplicats -> neue Sportart
                      if (result != null)
                      {
                        // Zero hits, several hits, or one hit under quality 750 all go back to the
                        // caller, with no eQuot or "Verweis" exception. Only a null result or a
                        // single hit of 750 or more is written.
                        if ((result.Count == 0) || (result.Count() > 1) || (result.Count == 1 && Convert.ToInt32(result[0].quality) < 750))
                        {
                          return result;
                        }
                      }

                      dbRefVal.Name = (_einfacheFrage as BT_FrageText).AntwortText.Freitext;
                      // The hit's key and id are both stored. The saved "dbKey" falls back to the
                      // id when the key is null.
                      dbRefVal.Locale = "de";
                      if (result != null && result.Count == 1)
                      {
                        dbRefVal.Key = result[0].key;
                        dbRefVal.Id = result[0].id;
                        _einfacheFrage.AddTechnischeInfo("dbKey", result[0].key ?? result[0].id);
                        if (_naechsteFrage is BT_FrageWerteliste)
                        {
                          _naechsteFrage.AddTechnischeInfo("dbKey", result[0].key ?? result[0].id);
                        }
                      }
                    }
                    else
                    {
                      // Without "alterBegriff", this branch is reached only with a stored dbKey,
                      // so dbKeyNachAntwort is set. Unlike the DB Ref branch, it goes into Id and
                      // not Key.
                      dbRefVal.Name = (_einfacheFrage as BT_FrageText).AntwortText.Freitext;
                      dbRefVal.Locale = "de";
                      if (!wichtig)
                        dbRefVal.Id = dbKeyNachAntwort.Wert;
                    }

                    caseAttributeValue.Item = dbRefVal;
                  }
                }
                else
                {
                    // Any other free text is stored unchanged as a StringValue.
                    StringValue text = new StringValue();
                    text.Value = (_einfacheFrage as BT_FrageText).AntwortText.Freitext;
                    caseAttributeValue.Item = text;
                }
              }
              else if (_einfacheFrage is BT_FrageZahl && (_einfacheFrage as BT_FrageZahl).AntwortZahl != null && (_einfacheFrage as BT_FrageZahl).AntwortZahl.Zahl != null)
              {
                // With the flag set, Value1 comes from this question and Value2 from the next
                // number question. If the next question is a number with unit, its unit is taken,
                // or its first offered unit when none was picked; that check runs second and
                // overrides Value2.
                if (_dualValueOrPeriodValue)
                {
                  DualValue dualValue = new DualValue();
                  dualValue.Value1 = (_einfacheFrage as BT_FrageZahl).AntwortZahl.Zahl.ToString();
                  if (_naechsteFrage != null)
                  {
                    BT_FrageZahl weitereZahl = _naechsteFrage as BT_FrageZahl;
                    BT_FrageZahlMitEinheit weitereZahlWE = _naechsteFrage as BT_FrageZahlMitEinheit;
                    if (weitereZahl != null && weitereZahl.AntwortZahl != null && weitereZahl.AntwortZahl.Zahl != null)
                    {
                      dualValue.Value2 = weitereZahl.AntwortZahl.Zahl.ToString();
                    }

                    if (weitereZahlWE != null && weitereZahlWE.AntwortZahlMitEinheit != null && weitereZahlWE.AntwortZahlMitEinheit.Zahl != null)
                    {
                      dualValue.Value2 = weitereZahlWE.AntwortZahlMitEinheit.Zahl.ToString();
                      if (weitereZahlWE.AntwortZahlMitEinheit.WertMitID != null)
                      {
                        dualValue.Unit = weitereZahlWE.AntwortZahlMitEinheit.WertMitID.ID;
                        dualValue.UnitName = weitereZahlWE.AntwortZahlMitEinheit.WertMitID.Wert;
                      }
                      else
                      {
                        dualValue.Unit = weitereZahlWE.WertMitID[0].ID;
                        dualValue.UnitName = weitereZahlWE.WertMitID[0].Wert;
                      }
                    }
                  }
                  caseAttributeValue.Item = dualValue;
                }
                else
                {
                  // Without the flag, the number is written on its own.
                  SingleValue singleValue = new SingleValue();
                  singleValue.Value = (_einfacheFrage as BT_FrageZahl).AntwortZahl.Zahl.ToString();
                  caseAttributeValue.Item = singleValue;
                }
              }
              else if (_einfacheFrage is BT_FrageZahlMitEinheit && (_einfacheFrage as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit != null && (_einfacheFrage as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl != null
                && !(_einfacheFrage as BT_FrageZahlMitEinheit).TechnischeInfo.Any(w => w.ID == "redundant" && w.Wert == "true"))
              {
                // The picked unit is used; otherwise the first offered unit, if any. Questions
                // marked "redundant"="true" do not reach this branch and write nothing.
                SingleValue singleValue = new SingleValue();
                singleValue.Value = (_einfacheFrage as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl.ToString();
                if ((_einfacheFrage as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID != null)
                {
                  singleValue.Unit = (_einfacheFrage as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID.ID;
                  singleValue.UnitName = (_einfacheFrage as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID.Wert;
                }
                else if ((_einfacheFrage as BT_FrageZahlMitEinheit).WertMitID != null && (_einfacheFrage as BT_FrageZahlMitEinheit).WertMitID.Count>0)
                {
                  singleValue.Unit = (_einfacheFrage as BT_FrageZahlMitEinheit).WertMitID[0].ID;
                  singleValue.UnitName = (_einfacheFrage as BT_FrageZahlMitEinheit).WertMitID[0].Wert;
                }
                caseAttributeValue.Item = singleValue;
              }
              else if (_einfacheFrage is BT_FrageWerteliste)
              {
                // Multi-answer lists become a ListValue of names, and a list with no non-null
                // entries ends the call with null. Single answers go to the reset, keep or
                // DBRefValue steps below; for attribute "89" nothing is written here.
                BT_FrageWerteliste frageWerteliste = _einfacheFrage as BT_FrageWerteliste;
                if (frageWerteliste.AntwortWerteliste != null)
                {
                  if (frageWerteliste.MehrfachAntwortErlaubt == true)
                  {
                    ListValue listValue = new ListValue();
                    if (listValue.Items == null)
                    {
                      listValue.Items = new List<Object>();
                    }
                    foreach (String eintrag in frageWerteliste.AntwortWerteliste.Listeneintrag)
                    {
                      if (eintrag != null)
                      {
                        DBRefValue dbRefValue = new DBRefValue();
                        dbRefValue.Name = eintrag;
                        listValue.Items.Add(dbRefValue);
                      }
                    }
                    if (listValue.Items.Count > 0)
                    {
                      caseAttributeValue.Item = listValue;
                    }
                    else
                    {
                      return null;
                    }
                  }
                  else if (technischeId != "89" && frageWerteliste.AntwortWerteliste.Listeneintrag[0] != null)
                  {
                    // "neu eingeben" clears the answer, hides the question, flags
                    // "RisikoNeuEingabe" and ends the call without writing.
                    if (frageWerteliste.AntwortWerteliste.Listeneintrag[0].Contains("neu eingeben"))
                    {
                      frageWerteliste.AntwortWerteliste = null;
                      frageWerteliste.RemoveTechnischeInfo("NurAnzeige");
                      frageWerteliste.AddTechnischeInfo("Unsichtbar", "true");
                      frageWerteliste.AddTechnischeInfo("RisikoNeuEingabe", "true");
                      return null;
                    }
                    DBRefValue dbRefValue = new DBRefValue();
                    String auswahl = frageWerteliste.AntwortWerteliste.Listeneintrag[0];
                    if (auswahl == "eingegebenen Begriff beibehalten")
                    {
                      return null;
                    }
                    dbRefValue.Name = auswahl;
                    // The key is the "dbKey" stored on this list by an accepted search in the
                    // preceding text question.
                    BT_WertMitID dbKey = frageWerteliste.LiefereTechnischeInfo("dbKey");
                    if (dbKey != null)
                    {
                      dbRefValue.Key = dbKey.Wert;
                    }
                    caseAttributeValue.Item = dbRefValue;
                  }
                }
                else return null;
              }
              else if (_einfacheFrage is BT_FrageWertelisteMitID)
              {
                if ((_einfacheFrage as BT_FrageWertelisteMitID).AntwortWertelisteMitID != null)
                {
                  // For multi answers or "_900", a ListValue already on a reused attribute is
                  // extended instead of replaced. New entries are appended with no duplicate
                  // check, so [A] plus answer B gives [A,B].
                  if ((_einfacheFrage as BT_FrageWertelisteMitID).MehrfachAntwortErlaubt == true || (_einfacheFrage as BT_FrageWertelisteMitID).TechnischeID.Contains("_900"))
                  {
                    ListValue listValue = null;
                    if (caseAttribute.CaseAttributeValue != null)
                    {
                      var caseAttributeValueCand = caseAttribute.CaseAttributeValue.Where(_v => _v.Item != null && _v.Item is ListValue).FirstOrDefault();
                      if (caseAttributeValueCand != null)
                      {
                        listValue = caseAttributeValueCand.Item as ListValue;
                      }
                    }
                    if (listValue == null)
                    {
                      listValue = new ListValue();
                    }
                    if (listValue.Items == null)
                    {
                      listValue.Items = new List<Object>();
                    }
                    Boolean addIt = true;
                    foreach (BT_WertMitID eintrag in (_einfacheFrage as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID)
                    {
                      if (eintrag != null && eintrag.Wert != null)
                      {
                        DBRefValue dbRefValue = new DBRefValue();
                        // The name is looked up among the offered values by matching ID to the
                        // answer value. "none" and "unknown" are left out of the list, and
                        // "unknown" also clears addIt.
                        dbRefValue.Name = (_einfacheFrage as BT_FrageWertelisteMitID).WertMitID.Where(w => w.ID == eintrag.Wert).FirstOrDefault().Wert;
                        dbRefValue.Id = eintrag.Wert;
                        if (dbRefValue.Id != "none" && dbRefValue.Id != "unknown") // Änderung __UNKNOWN__ bzw. __NONE__ ist ein neuer Wert vom Compass-Team
                        listValue.Items.Add(dbRefValue);
                        if (dbRefValue.Id == "unknown")
                        {
                          addIt = false;
                        }
                      }
                    }
                    // An empty list is still written unless "unknown" was picked. Selecting only
                    // "none" writes an empty ListValue, while selecting only "unknown" takes the
                    // else branch.
                    if (listValue.Items.Count > 0 || addIt)
                    {
                      caseAttributeValue.Item = listValue;
                    }
                    else
                    {
                      // A new attribute is attached with one empty CaseAttributeValue, so the
                      // attribute exists without data before the call returns.
                      if (verwendeAttributNicht)
                      {
                        if (caseObject.CaseAttribute == null)
                        {
                            caseObject.CaseAttribute = new List<CaseAttribute>();
                            if (caseAttribute != null && caseAttribute.CaseAttributeValue != null)
                            {
                                caseAttribute.CaseAttributeValue.Add(caseAttributeValue);
                            }
                        }
                        if (caseAttribute.CaseAttributeValue == null)
                        {
                            caseAttribute.CaseAttributeValue = new List<CaseAttributeValue>();
                            caseAttribute.CaseAttributeValue.Add(new CaseAttributeValue());
                        }
                        caseObject.CaseAttribute.Add(caseAttribute);
                      }
                      // Every "PosRequest" info yields one PosRequest whose Id is taken from the
                      // ref counter. Example: with counter 5 and two infos, the ids are "5" and
                      // "6", and the counter ends at 7.
                      var hatpr = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "PosRequest");
                      if (hatpr.Any())
                      {
                        foreach (BT_WertMitID wenig in hatpr)
                        {
                          PosRequest posreq = new PosRequest();
                          posreq.Id = _idPosRequest.ToString();
                          posreq.ModuleId = wenig.Wert;
                          posreq.RelatedCaseObject = caseObject.Id;
                          posreq.SuppressedByResult = PosRequestSuppressedByResult.AnsweringRequestModule;
                          posreq.GeneratedInSource = "2";
                          _idPosRequest++;
                          if (_sourceCase.PosRequest == null)
                          {
                              _sourceCase.PosRequest = new List<PosRequest>();
                          }
                          _sourceCase.PosRequest.Add(posreq);
                        }
                      }
                      return null;
                    }
                  }
                  else if ((_einfacheFrage as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID[0] != null && (_einfacheFrage as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID[0].Wert != null)
                  {
                    // A TechnischeID containing "44" stores the looked-up display name as a
                    // StringValue. Any other stores a DBRefValue with name and id, except for
                    // "none" and "unknown". With no offered values, nothing is written.
                    DBRefValue dbRefValue = new DBRefValue();
                    if ((_einfacheFrage as BT_FrageWertelisteMitID).WertMitID.Count > 0)
                    {
                      if(!( _einfacheFrage as BT_FrageWertelisteMitID).TechnischeID.Contains("44"))
                      {
                        dbRefValue.Name = (_einfacheFrage as BT_FrageWertelisteMitID).WertMitID.Where(w => w.ID == (_einfacheFrage as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID[0].Wert).FirstOrDefault().Wert;
                        dbRefValue.Id = (_einfacheFrage as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID[0].Wert;
                        if (dbRefValue.Id != "none" && dbRefValue.Id != "unknown")
                        caseAttributeValue.Item = dbRefValue;
                      }
                      else
                      {
                        StringValue dbRefValue2 = new StringValue();
                        dbRefValue2.Value = (_einfacheFrage as BT_FrageWertelisteMitID).WertMitID.Where(w => w.ID == (_einfacheFrage as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID[0].Wert).FirstOrDefault().Wert;
                        caseAttributeValue.Item = dbRefValue2;
                      }
                    }
                  }
                }
                else return null;
              }
              else if (_einfacheFrage is BT_FrageDatum)
              {
                // Datum_DateTime.Value must be set here. With "EfiTyp" equal to "MM.JJJJ" the day
                // is left out.
                DateValue dateValue = new DateValue();
                BT_WertMitID welcheMaske = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "EfiTyp").FirstOrDefault();
                Boolean IstTagVorhanden = true;
                if (welcheMaske != null && welcheMaske.Wert == "MM.JJJJ")
                {
                  IstTagVorhanden = false;
                }
                if (IstTagVorhanden)
                {
                  dateValue.Day = (_einfacheFrage as BT_FrageDatum).AntwortDatum.Datum_DateTime.Value.Day.ToString();
                }
                dateValue.Month = (_einfacheFrage as BT_FrageDatum).AntwortDatum.Datum_DateTime.Value.Month.ToString();
                dateValue.Year = (_einfacheFrage as BT_FrageDatum).AntwortDatum.Datum_DateTime.Value.Year.ToString();
                caseAttributeValue.Item = dateValue;
              }
              else if (_einfacheFrage is BT_FrageZeitraum)
              {
                // From and to dates are each optional and follow the same "MM.JJJJ" rule. If a
                // next question exists, a Duration is always created, filled from that question
                // when it is an answered number with unit, and the dual/period flag is set.
                BT_WertMitID welcheMaske = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "EfiTyp").FirstOrDefault();
                Boolean IstTagVorhanden = true;
                if (welcheMaske != null && welcheMaske.Wert == "MM.JJJJ")
                {
                  IstTagVorhanden = false;
                }
                PeriodValue periodValue = new PeriodValue();
                if ((_einfacheFrage as BT_FrageZeitraum).AntwortZeitraum.Von != null)
                {
                  periodValue.DateFrom = new DateFrom();
                  periodValue.DateFrom.DateValue = new DateValue();
                  if (IstTagVorhanden)
                  {
                    periodValue.DateFrom.DateValue.Day = (_einfacheFrage as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.Value.Day.ToString();
                  }
                  periodValue.DateFrom.DateValue.Month = (_einfacheFrage as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.Value.Month.ToString();
                  periodValue.DateFrom.DateValue.Year = (_einfacheFrage as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.Value.Year.ToString();
                }
                if ((_einfacheFrage as BT_FrageZeitraum).AntwortZeitraum.Bis != null)
                {
                  periodValue.DateTo = new DateTo();
                  periodValue.DateTo.DateValue = new DateValue();
                  if (IstTagVorhanden)
                  {
                    periodValue.DateTo.DateValue.Day = (_einfacheFrage as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.Value.Day.ToString();
                  }
                  periodValue.DateTo.DateValue.Month = (_einfacheFrage as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.Value.Month.ToString();
                  periodValue.DateTo.DateValue.Year = (_einfacheFrage as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.Value.Year.ToString();
                }
                if (_naechsteFrage != null)
                {
                  BT_FrageZahlMitEinheit test = _naechsteFrage as BT_FrageZahlMitEinheit;
                  periodValue.Duration = new Duration();
                  periodValue.Duration.SingleValue = new SingleValue();
                  if (test != null && test.AntwortZahlMitEinheit != null && test.AntwortZahlMitEinheit.Zahl != null)
                  {
                    periodValue.Duration.SingleValue.Value = test.AntwortZahlMitEinheit.Zahl.ToString();
                    if (test.AntwortZahlMitEinheit.WertMitID != null)
                    {
                      periodValue.Duration.SingleValue.Unit = test.AntwortZahlMitEinheit.WertMitID.ID;
                      periodValue.Duration.SingleValue.UnitName = test.AntwortZahlMitEinheit.WertMitID.Wert;
                    }
                    else if (test.WertMitID.Count == 1)
                    {
                      periodValue.Duration.SingleValue.Unit = test.WertMitID[0].ID;
                      periodValue.Duration.SingleValue.UnitName = test.WertMitID[0].Wert;
                    }
                  }
                  _dualValueOrPeriodValue = true;
                }
                caseAttributeValue.Item = periodValue;
              }
              CaseObjectRelation caseObjectRelation = null;

              if (caseObject != null)
              {
                if (caseAttributeValue.Item != null)
                {
                  // The attribute's value list is replaced by a one-element list. A reused
                  // attribute loses its earlier values, except a ListValue carried over above.
                  caseAttribute.CaseAttributeValue = new List<CaseAttributeValue>();
                  caseAttribute.CaseAttributeValue.Add(caseAttributeValue);
                  if (verwendeAttributNicht)
                  {
                    if (caseObject.CaseAttribute == null)
                    {
                      caseObject.CaseAttribute = new List<CaseAttribute>();
                    }
                    caseObject.CaseAttribute.Add(caseAttribute);
                    // Attribute type "100001046" is added, as the same instance, to the second
                    // path object as well.
                    if (caseAttribute.TypeId == "100001046" && caseObjectZu != null)
                    {
                      if (caseObjectZu.CaseAttribute == null)
                      {
                        caseObjectZu.CaseAttribute = new List<CaseAttribute>();
                      }
                      caseObjectZu.CaseAttribute.Add(caseAttribute);
                    }
                  }
                  // Adjacent path segments become relations: objekte[i] is the To side and
                  // objekte[i+1] the From side. "27_2;8_5" gives objekte ["8_5","27_2"], so From
                  // "2" (type 27) points To "5" (type 8).
                  if (objekte.Count > 1)
                  {
                    for (int iiii = aktiAlternativ; iiii < objekte.Count() - 1; iiii++)
                    {
                      String from = "";
                      String to = "";
                      String fromOT = "";
                      String toOT = "";
                      stelle = objekte[iiii].IndexOf("_");
                      if (stelle >= 0)
                      {
                        toOT = objekte[iiii].Substring(0, stelle);
                        to = objekte[iiii].Substring(stelle + 1);
                      }
                      stelle = objekte[iiii + 1].IndexOf("_");
                      if (stelle >= 0)
                      {
                        fromOT = objekte[iiii + 1].Substring(0, stelle);
                        from = objekte[iiii + 1].Substring(stelle + 1);
                      }
                      caseObjectRelation = new CaseObjectRelation();
                      // The relation comes from the type pair (From type, To type); null means
                      // that pair has no relation and nothing is added.
                      caseObjectRelation = caseObjectRelation.LiefereCaseObjectRelation(fromOT, toOT);
                      if (caseObjectRelation != null)
                      {
                        caseObjectRelation.From = from;
                        caseObjectRelation.To = to;
                        // Duplicates are detected by the From and To ids alone, whatever the
                        // relation type.
                        if (_sourceCase.Items.Where(item => item is CaseObjectRelation && (item as CaseObjectRelation).From == from && (item as CaseObjectRelation).To == to).Count() == 0)
                        {
                          if (fromOT == "8" && toOT == "24")  //Erkrankung hat Arzt
                          {
                            // If the case already has a relation from type "8" to type "221", a
                            // doctor relation is built instead. "Maske" values "1334", "1543" or
                            // "1500" select the OP-in-hospital relation; all others use
                            // Erkrankung_hat_weitere_behandelnde_Ärzte.
                            if (_sourceCase.Items.Any(item => item is CaseObjectRelation && (item as CaseObjectRelation).TypeIdFrom == "8" && (item as CaseObjectRelation).TypeIdTo == "221"))
                            {
                              var vonLeet = _einfacheFrage.LiefereTechnischeInfo("Maske");
                              if (vonLeet != null)
                              {
                                if (vonLeet.Wert == "1334" || vonLeet.Wert == "1543" || vonLeet.Wert == "1500")
                                {
                                  caseObjectRelation = new CaseObjectRelation("Erkrankung hat Arzt für OP im Krankenhaus", "120", "8", "24");
                                }
                                else { caseObjectRelation = CaseObjectRelation.Erkrankung_hat_weitere_behandelnde_Ärzte; }
                              }
                              else { caseObjectRelation = CaseObjectRelation.Erkrankung_hat_weitere_behandelnde_Ärzte; }

                              if (caseObjectRelation != null)
                              {
                                if (frageWertelisteMitID != null && frageWertelisteMitID.AntwortWertelisteMitID != null)
                                {
                                  // An answer other than "999999" is matched to an existing type
                                  // "24" object whose attribute "44" holds that StringValue. If
                                  // the match is a different object, relations from type "8" to
                                  // the current To are removed and To is moved to the match, so
                                  // one answer keeps one object.
                                  String antw = frageWertelisteMitID.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert;
                                  if (antw != "999999")
                                  {
                                    var arzt200 = _sourceCase.Items.FirstOrDefault(item => (item is CaseObject && (item as CaseObject).TypeId == "24"
                                        && (item as CaseObject).CaseAttribute.Any(attr => attr.TypeId == "44" && attr.CaseAttributeValue.Any(attrvalue => attrvalue.Item is StringValue && (attrvalue.Item as StringValue).Value == antw))));

                                    if(arzt200 != null && ((arzt200 as CaseObject).Id != to))
                                    {
                                      _sourceCase.Items.RemoveAll(item => item is CaseObjectRelation && (item as CaseObjectRelation).TypeIdFrom == "8" && (item as CaseObjectRelation).To == to);
                                    }

                                    if (arzt200 != null)
                                      to = (arzt200 as CaseObject).Id;
                                  }
                                }
                                caseObjectRelation.From = from;
                                caseObjectRelation.To = to;
                                // The duplicate check is repeated because To may have changed.
                                if (!_sourceCase.Items.Any(item => item is CaseObjectRelation && (item as CaseObjectRelation).From == from && (item as CaseObjectRelation).To == to))
                                {
                                  _sourceCase.Items.Add(caseObjectRelation);
                                }
                              }
                            }
                            else
                            {
                              // Without the "221" relation the pair's own relation is used. The
                              // same answer matching applies, and the relation is added without
                              // checking again for duplicates on the possibly changed To.
                              if (caseObjectRelation != null)
                              {
                                if (frageWertelisteMitID != null && frageWertelisteMitID.AntwortWertelisteMitID != null)
                                {
                                  String antw = frageWertelisteMitID.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert;
                                  if (antw != "999999")
                                  {
                                    var arzt200 = _sourceCase.Items.FirstOrDefault(item => (item is CaseObject && (item as CaseObject).TypeId == "24" &&
                                                (item as CaseObject).CaseAttribute.Any(attr => attr.TypeId == "44" && attr.CaseAttributeValue.Any(attrvalue => attrvalue.Item is StringValue && (attrvalue.Item as StringValue).Value == antw))));

                                    if(arzt200 != null && ((arzt200 as CaseObject).Id != to))
                                    {
                                      _sourceCase.Items.RemoveAll(item => item is CaseObjectRelation && (item as CaseObjectRelation).TypeIdFrom == "8" && (item as CaseObjectRelation).To == to);
                                    }
                                    if (arzt200 != null)
                                      caseObjectRelation.To = (arzt200 as CaseObject).Id;
                                  }
                                }
                                _sourceCase.Items.Add(caseObjectRelation);
                              }
                            }
                          }
                          else if (fromOT == "27" && toOT == "8")   //Leistung bezieht sich auf Erkrankung
                          {
                            // A 27-to-8 relation is added only when the case already holds a
                            // relation from type "25" to type "8"; otherwise it is dropped.
                            if (_sourceCase.Items.Any(item => item is CaseObjectRelation && (item as CaseObjectRelation).TypeIdFrom == "25" && (item as CaseObjectRelation).TypeIdTo == "8"))
                            {                                                           //Erkrankung hat Krankenhausaufenthalt
                              _sourceCase.Items.Add(caseObjectRelation);
                            }
                          }
                          else
                          {
                            _sourceCase.Items.Add(caseObjectRelation);
                          }
                        }
                      }
                      var posreqs = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "PosRequest");
                      // PosRequests are created only on the first pair, so each call creates them
                      // at most once.
                      if (posreqs.Any() && iiii == aktiAlternativ)
                      {
                        foreach (var wenig in posreqs)
                        {
                          PosRequest posreq = new PosRequest();
                          posreq.Id = _idPosRequest.ToString();
                          posreq.ModuleId = wenig.Wert;
                          posreq.RelatedCaseObject = caseObject.Id;
                          posreq.SuppressedByResult = PosRequestSuppressedByResult.AnsweringRequestModule;
                          posreq.GeneratedInSource = "2";

                          _idPosRequest++;
                          if (_sourceCase.PosRequest == null)
                          {
                              _sourceCase.PosRequest = new List<PosRequest>();
                          }
                          _sourceCase.PosRequest.Add(posreq);
                        }
                      }
                      // A "Praezisierung" info on a "_115" question links To minus its last
                      // character to To. To "31" gives From "3" and To "31", and this is added
                      // unless such a From/To pair already exists.
                      if (_einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "Praezisierung").FirstOrDefault() != null && _einfacheFrage.TechnischeID.Contains("_115"))
                      {
                        CaseObjectRelation praezisieren = CaseObjectRelation.Erkrankung_hat_Praezisierung;
                        string fromPraezisierung = to.Substring(0, to.Length - 1);
                        string toPraezisierung = to;
                        praezisieren.From = fromPraezisierung;
                        praezisieren.To = toPraezisierung;
                        if (_sourceCase.Items.Where(_item => _item is CaseObjectRelation && (_item as CaseObjectRelation).From == fromPraezisierung && (_item as CaseObjectRelation).To == toPraezisierung).Count() == 0)
                        {
                          _sourceCase.Items.Add(praezisieren);
                        }
                      }

                      CaseObjectSubRelation caseObjectSubRelation = new CaseObjectSubRelation();
                      // The sub-relation is looked up by "AlteTechnischeID" when present, else by
                      // TechnischeID. Its type fields are copied into a new relation, which is
                      // added only when no relation with those ids exists yet.
                      caseObjectSubRelation = caseObjectSubRelation.LiefereCaseObjectSubRelation(_einfacheFrage.LiefereTechnischeInfoVonId("AlteTechnischeID") ?? _einfacheFrage.TechnischeID);
                      if (caseObjectSubRelation != null)
                      {
                        caseObjectSubRelation.From = from;
                        caseObjectSubRelation.To = to;
                        if (_sourceCase.Items.Where(item => item is CaseObjectRelation && (item as CaseObjectRelation).From == from && (item as CaseObjectRelation).To == to).Count() == 0)
                        {
                          CaseObjectRelation kantnNachloesen = new CaseObjectRelation();
                          kantnNachloesen.From = from;
                          kantnNachloesen.To = to;
                          kantnNachloesen.TypeId = caseObjectSubRelation.TypeId;
                          kantnNachloesen.TypeIdFrom = caseObjectSubRelation.TypeIdFrom;
                          kantnNachloesen.TypeIdName = caseObjectSubRelation.TypeIdName;
                          kantnNachloesen.TypeIdTo = caseObjectSubRelation.TypeIdTo;
                          _sourceCase.Items.Add(kantnNachloesen);
                        }
                      }
                    }
                  }
                }
                else if (caseObject.CaseAttribute == null || caseObject.CaseAttribute.Count == 0)
                {
                  // With no value and no attributes, the object is removed again. This undoes a
                  // creation above and also clears an existing empty object.
                  _sourceCase.Items.Remove(caseObject);
                }
              }
              else if (caseAttributeValue.Item != null)
              {
                // Here the target is the EventPayment. The attribute is always new and is
                // appended, followed by the same relation chain without the doctor special cases.
                caseAttribute.CaseAttributeValue = new List<CaseAttributeValue>();
                caseAttribute.CaseAttributeValue.Add(caseAttributeValue);

                if (eventPayment.CaseAttribute == null)
                {
                    eventPayment.CaseAttribute = new List<CaseAttribute>();
                }
                eventPayment.CaseAttribute.Add(caseAttribute);

                if (objekte.Count > 1)
                {
                  for (int iiii = aktiAlternativ; iiii < objekte.Count() - 1; iiii++)
                  {
                    String from = "";
                    String to = "";
                    String fromOT = "";
                    String toOT = "";
                    stelle = objekte[iiii].IndexOf("_");
                    if (stelle >= 0)
                    {
                      toOT = objekte[iiii].Substring(0, stelle);
                      to = objekte[iiii].Substring(stelle + 1);
                    }
                    stelle = objekte[iiii + 1].IndexOf("_");
                    if (stelle >= 0)
                    {
                      fromOT = objekte[iiii + 1].Substring(0, stelle);
                      from = objekte[iiii + 1].Substring(stelle + 1);
                    }
                    caseObjectRelation = new CaseObjectRelation();
                    caseObjectRelation = caseObjectRelation.LiefereCaseObjectRelation(fromOT, toOT);
                    if (caseObjectRelation != null)
                    {
                      caseObjectRelation.From = from;
                      caseObjectRelation.To = to;
                      if (_sourceCase.Items.Where(item => item is CaseObjectRelation && (item as CaseObjectRelation).From == from && (item as CaseObjectRelation).To == to).Count() == 0)
                      {
                        _sourceCase.Items.Add(caseObjectRelation);
                      }
                    }

                    CaseObjectSubRelation caseObjectSubRelation = new CaseObjectSubRelation();
                    // Unlike the CaseObject branch, this lookup uses TechnischeID directly,
                    // without "AlteTechnischeID".
                    caseObjectSubRelation = caseObjectSubRelation.LiefereCaseObjectSubRelation(_einfacheFrage.TechnischeID);
                    if (caseObjectSubRelation != null)
                    {
                      caseObjectSubRelation.From = from;
                      caseObjectSubRelation.To = to;
                      if (_sourceCase.Items.Where(item => item is CaseObjectRelation && (item as CaseObjectRelation).From == from && (item as CaseObjectRelation).To == to).Count() == 0)
                      {
                        CaseObjectRelation kantnNachloesen = new CaseObjectRelation();
                        kantnNachloesen.From = from;
                        kantnNachloesen.To = to;
                        kantnNachloesen.TypeId = caseObjectSubRelation.TypeId;
                        kantnNachloesen.TypeIdFrom = caseObjectSubRelation.TypeIdFrom;
                        kantnNachloesen.TypeIdName = caseObjectSubRelation.TypeIdName;
                        kantnNachloesen.TypeIdTo = caseObjectSubRelation.TypeIdTo;
                        _sourceCase.Items.Add(kantnNachloesen);
                      }
                    }
                    var hatpr = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "PosRequest").FirstOrDefault();
                    if (hatpr != null && caseObject != null)
                    {
                      PosRequest posreq = new PosRequest();
                      posreq.Id = _idPosRequest.ToString();
                      posreq.ModuleId = hatpr.Wert;
                      posreq.RelatedCaseObject = caseObject.Id;
                      posreq.SuppressedByResult = PosRequestSuppressedByResult.AnsweringRequestModule;
                      posreq.GeneratedInSource = "2";

                      _idPosRequest++;
                      if (_sourceCase.PosRequest == null)
                      {
                          _sourceCase.PosRequest = new List<PosRequest>();
                      }
                      _sourceCase.PosRequest.Add(posreq);
                    }
                  }
                }
              }
              else if (eventPayment.CaseAttribute == null || eventPayment.CaseAttribute.Count == 0)
              {
                // An EventPayment with no value and no attributes is removed again.
                _sourceCase.Items.Remove(eventPayment);
              }
              CaseObject hinzugefuegtesObjekt = null;
              Exception objektFehler = null;
              CaseObjectRelation hinzugefuegteRelation = null;
              Exception relationFehler = null;
              // "AddedByPosRequest" infos hold serialized CaseObjects. Each one that deserializes
              // is added to the case, and failures are skipped without error.
              // "RelationAddedByPosRequest" infos are read only inside this block, so their
              // relations are added only when at least one object info exists.
              var addedByPosRequest = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "AddedByPosRequest");
              if(addedByPosRequest.Any())
              {
                foreach(var addedByPosRequestObj in addedByPosRequest)
                {
                    if (EntityBase<CaseObject>.Deserialize(addedByPosRequestObj.Wert, out hinzugefuegtesObjekt, out objektFehler))
                    {
                        // For type "8" the key moves from SchluesselAttributId into a DBRefValue
                        // attribute "115" named "Erkrankungs-ID", and the key fields are emptied.
                        if (hinzugefuegtesObjekt.TypeId == "8")
                        {
                            // Behandlungsfehler Casebearbeitung, Diagnose ist ein benötigter Wert
                            CaseAttribute diagnosisId = new CaseAttribute();
                            diagnosisId.TypeId = "115";
                            diagnosisId.TypeIdName = "Erkrankungs-ID";
                            diagnosisId.CaseAttributeValue = new List<CaseAttributeValue>();
                            CaseAttributeValue diaSchluesselValue = new CaseAttributeValue();
                            DBRefValue diaSchluessel = new DBRefValue();
                            diaSchluessel.Key = hinzugefuegtesObjekt.SchluesselAttributId;
                            diaSchluesselValue.Item = diaSchluessel;
                            diagnosisId.CaseAttributeValue.Add(diaSchluesselValue);
                            // Löschung da im Unterschied zu anderen Schlüsseln hier ein CaseAttribute sein soll
                            hinzugefuegtesObjekt.SchluesselAttributName = "";
                            hinzugefuegtesObjekt.SchluesselAttributId = "";
                            hinzugefuegtesObjekt.CaseAttribute.Add(diagnosisId);
                        }
                        else if (hinzugefuegtesObjekt.TypeId == "26")
                        {
                            // Behandlungsfehler Casebearbeitung, Sport ist ein benötigter Wert
                            CaseAttribute diagnosisId = new CaseAttribute();
                            // Type "26" gets the same key move, into attribute "163" named
                            // "Sport-ID".
                            diagnosisId.TypeId = "163";
                            diagnosisId.TypeIdName = "Sport-ID";
                            diagnosisId.CaseAttributeValue = new List<CaseAttributeValue>();
                            CaseAttributeValue diaSchluesselValue = new CaseAttributeValue();
                            DBRefValue diaSchluessel = new DBRefValue();
                            diaSchluessel.Key = hinzugefuegtesObjekt.SchluesselAttributId;
                            diaSchluesselValue.Item = diaSchluessel;
                            diagnosisId.CaseAttributeValue.Add(diaSchluesselValue);
                            // Löschung da im Unterschied zu anderen Schlüsseln hier ein CaseAttribute sein soll
                            hinzugefuegtesObjekt.SchluesselAttributName = "";
                            hinzugefuegtesObjekt.SchluesselAttributId = "";
                            hinzugefuegtesObjekt.CaseAttribute.Add(diagnosisId);
                        }
                        _sourceCase.Items.Add(hinzugefuegtesObjekt);
                    }
                }
                var relationAddedByPosRequest = _einfacheFrage.TechnischeInfo.Where(_t => _t.ID == "RelationAddedByPosRequest");
                if(relationAddedByPosRequest.Any())
                {
                    foreach(var relationAddedByPosRequestObj in relationAddedByPosRequest)
                    {
                        // Each relation that deserializes is added without a duplicate check.
                        if (EntityBase<CaseObjectRelation>.Deserialize(relationAddedByPosRequestObj.Wert, out hinzugefuegteRelation, out relationFehler))
                        {
                            _sourceCase.Items.Add(hinzugefuegteRelation);
                        }
                    }
                }
              }
            #endregion
            }
            // Every path that writes into the case, and every unanswered or "weitere" question,
            // ends with null. A non-null result comes only from the two searches, and an empty
            // list means no hit was found.
            return null;
        }
    }
}
